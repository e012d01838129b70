using System.Collections.Generic;
using UnityEngine;
using Xunit;

// El motor es uno para todo el proceso: las pruebas corren una tras otra
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Cada prueba empieza con las escenas del ejemplo registradas, sin preferencias ni entrada
public abstract class Prueba {

	/// <summary>
	/// xUnit creates one instance per test, so this resets the shared static engine before each
	/// test.
	/// </summary>
	protected Prueba () {
		Escenas.Registrar();
		PlayerPrefs.DeleteAll();
		Motor.errores.Clear();
		Time.time = 0;
		Time.timeScale = 1;
		AudioListener.volume = 1;
		Input.touches = new Touch[0];
		Input.acceleration = Vector3.zero;
		Application.salir = false;
		Application.systemLanguage = SystemLanguage.Spanish;
		// A fixed seed so the random draws repeat.
		Random.seed = 7;
	}

	protected static void Escena (string nombre) {
		Motor.CargarEscena(nombre);
		// One frame after loading so the scene's objects have started.
		Motor.Frame();
	}

	protected static void Toca (string nombre) {
		Sesion.Pulsar(Sesion.Centro(nombre), 0);
	}

	protected static T Buscar<T> (string nombre) where T : Component {
		return Sesion.Buscar(nombre).GetComponent<T>();
	}

	// Las filas de etiquetas que OnGUI dibujó en el último frame
	protected static List<List<string>> Filas () {
		List<List<string>> filas = new List<List<string>> { new List<string>() };
		foreach (ElementoGUI e in GUI.dibujado)
			if (e.tipo == "fila")
				filas.Add(new List<string>());
			else if (e.tipo == "etiqueta")
				filas[filas.Count - 1].Add(e.texto);
		// Empty rows are dropped, including the first one when the first element is a row.
		return filas.FindAll(f => f.Count > 0);
	}

	// El coche (por su etiqueta) pasa por los puntos de control siguientes, uno por frame
	protected static void Cruzar (string coche, int desde, int veces) {
		for (int k = desde; k < desde + veces; k++) {
			// k % 10 wraps around the ten control points: from 8, three crossings go 8, 9, 0.
			Motor.Contacto(Sesion.Buscar(coche), Sesion.Buscar("PuntoControl_" + k % 10));
			Motor.Frame();
		}
	}

	protected static bool Visible (string nombre) {
		GameObject go = GameObject.Find(nombre);
		// GameObject.Find doesn't see inactive objects, so hidden means missing or texture
		// disabled.
		return go != null && go.GetComponent<GUITexture>().enabled;
	}
}
