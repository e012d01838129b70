using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

// Lo que hace Unity al cargar una escena: crear sus objetos y rellenar los campos públicos (del inspector)
// de sus scripts. El arte es un marcador vacío con nombre.
public static class Construir {

	static int celda;

	// Cada escena reparte de nuevo las celdas de la pantalla
	public static void NuevaEscena () {
		celda = 0;
	}

	public static GameObject Objeto (string nombre, params Type[] componentes) {
		GameObject go = new GameObject(nombre);
		foreach (Type t in componentes)
			go.AddComponent(t);
		return go;
	}

	public static GameObject Objeto (string nombre, Vector3 posicion, params Type[] componentes) {
		GameObject go = Objeto(nombre, componentes);
		go.transform.position = posicion;
		return go;
	}

	public static GameObject Hijo (GameObject padre, string nombre, Vector3 posicion_local, params Type[] componentes) {
		GameObject go = Objeto(nombre, componentes);
		go.transform.parent = padre.transform;
		go.transform.position = padre.transform.TransformPoint(posicion_local);
		return go;
	}

	public static T Script<T> (string nombre) where T : Component {
		return Objeto(nombre, typeof(T)).GetComponent<T>();
	}

	// El script principal de una escena va en "Logic", con el sonido de sus botones
	public static T Logica<T> (params object[] longitudes) where T : Component {
		GameObject logica = Objeto("Logic", typeof(AudioSource), typeof(T));
		logica.audio.clip = Clip("sonido_boton");
		T script = logica.GetComponent<T>();
		Rellenar(script, longitudes);
		return script;
	}

	public static AudioClip Clip (string nombre) {
		return new AudioClip { name = nombre, length = 0.1f };
	}

	public static Texture2D Textura (string nombre) {
		return new Texture2D { name = nombre };
	}

	// Cada objeto de la interfaz en su celda, apartado de los demás, para poder tocarlo
	static Vector3 SiguienteCelda () {
		int n = celda++;
		return new Vector3(0.05f + 0.085f * (n % 9), 0.95f - 0.06f * (n / 9), 0);
	}

	public static GUITexture Boton (string nombre) {
		GameObject go = Objeto(nombre, SiguienteCelda(), typeof(GUITexture));
		go.transform.localScale = new Vector3(0.07f, 0.05f, 1);
		go.guiTexture.texture = Textura(nombre);
		return go.guiTexture;
	}

	public static GUIText Texto (string nombre) {
		return Objeto(nombre, SiguienteCelda(), typeof(GUIText)).GetComponent<GUIText>();
	}

	// Crea lo que nombran los campos públicos aún vacíos: longitudes da pares (campo, número de elementos)
	public static void Rellenar (Component script, params object[] longitudes) {
		Dictionary<string, int> n = new Dictionary<string, int>();
		for (int i = 0; i + 1 < longitudes.Length; i += 2)
			n[(string)longitudes[i]] = (int)longitudes[i + 1];
		foreach (FieldInfo campo in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public)) {
			object actual = campo.GetValue(script);
			if (actual != null && !(actual is UnityEngine.Object && !(UnityEngine.Object)actual))
				continue;
			Type tipo = campo.FieldType;
			if (tipo.IsArray && n.ContainsKey(campo.Name)) {
				Array a = Array.CreateInstance(tipo.GetElementType(), n[campo.Name]);
				for (int i = 0; i < a.Length; i++)
					a.SetValue(Crear(tipo.GetElementType(), campo.Name + "_" + i), i);
				campo.SetValue(script, a);
			}
			else if (!tipo.IsArray) {
				object nuevo = Crear(tipo, campo.Name);
				if (nuevo != null)
					campo.SetValue(script, nuevo);
			}
		}
	}

	static object Crear (Type tipo, string nombre) {
		if (tipo == typeof(GUITexture)) return Boton(nombre);
		if (tipo == typeof(GUIText)) return Texto(nombre);
		if (tipo == typeof(GameObject)) return new GameObject(nombre);
		if (tipo == typeof(Texture) || tipo == typeof(Texture2D)) return Textura(nombre);
		if (tipo == typeof(AudioClip)) return Clip(nombre);
		if (tipo == typeof(Material)) return new Material { name = nombre };
		if (tipo == typeof(GUISkin)) return new GUISkin { name = nombre };
		if (tipo == typeof(AudioSource)) {
			AudioSource fuente = Objeto(nombre, typeof(AudioSource)).audio;
			fuente.clip = Clip(nombre);
			return fuente;
		}
		return null;
	}

	public static void Inactivos (params UnityEngine.Object[] objetos) {
		foreach (UnityEngine.Object o in objetos)
			(o is GameObject ? (GameObject)o : ((Component)o).gameObject).SetActive(false);
	}

	public static void Hijos (GameObject padre, params Component[] hijos) {
		foreach (Component c in hijos)
			c.transform.parent = padre.transform;
	}
}
