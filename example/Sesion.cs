/*
 * Reads the host's commands, turns each one into engine input (touches, mouse, keyboard text,
 * OnGUI buttons and sliders, tilt, car speed, contacts), advances one or more frames through
 * Motor, and then prints the visible screen. Programa calls the static Iniciar before the first
 * command, so scenes are registered before any command loads one. Ejecutar parses the line and
 * acts on it, and most commands end with MostrarPantalla. MostrarPantalla prints active GUIText
 * and GUITexture objects, what OnGUI recorded, and any exceptions logged in Motor.errores since
 * the last print.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

// Las órdenes que se escriben, una por línea, y lo que la pantalla muestra tras cada una
public class Sesion {

	readonly TextWriter salida;
	/// <summary>
	/// Index of the first entry in Motor.errores not yet printed; MostrarPantalla moves it forward
	/// so each exception is shown once per session.
	/// </summary>
	int errores_mostrados;

	public Sesion (TextWriter salida) {
		this.salida = salida;
	}

	// Como Unity: registra las escenas y abre la primera, la presentación
	public static void Iniciar () {
		Escenas.Registrar();
		Motor.CargarEscena("ESCENA_PRESENTACION");
	}

	// Devuelve false cuando la sesión termina
	public bool Ejecutar (string linea) {
		// Splits into at most two parts so the rest keeps its spaces: "pulsa boton 0.5" gives verb
		// "pulsa", resto "boton 0.5" and argumentos ["boton", "0.5"].
		string[] partes = linea.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
		// A blank line is ignored: nothing is echoed and the screen is not printed.
		if (partes.Length == 0)
			return true;
		string resto = partes.Length > 1 ? partes[1] : "";
		string[] argumentos = resto.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		// The command is echoed before it runs, so any error message Main prints appears after it.
		salida.WriteLine("> " + linea.Trim());
		switch (partes[0]) {
			case "escena": Motor.CargarEscena(resto); break;
			case "espera": Motor.Esperar(Numero(resto)); break;
			// Without a name, "toca" taps the screen centre; a hold of 0 seconds means press and
			// release with no held frames.
			case "toca": Pulsar(resto == "" ? new Vector2(Screen.width / 2f, Screen.height / 2f) : Centro(resto), 0); break;
			// A missing argument throws here; Main catches it and prints the message.
			case "pulsa": Pulsar(Centro(argumentos[0]), Numero(argumentos[1])); break;
			case "arrastra": Arrastrar(Numero(resto)); break;
			case "escribe":
				TouchScreenKeyboard.abierto.text += resto;
				Motor.Frame();
				break;
			case "desliza":
				// The slider index is parsed as a number and truncated to int. The value applies
				// only to the next frame, because GUI.Terminar clears deslizadores.
				GUI.deslizadores[(int)Numero(argumentos[0])] = Numero(argumentos[1]);
				Motor.Frame();
				break;
			case "boton":
				GUI.boton_pulsado = resto;
				Motor.Frame();
				break;
			case "inclina":
				Input.acceleration = new Vector3(Numero(resto), 0, 0);
				Motor.Frame();
				break;
			case "velocidad":
				GameObject player = GameObject.FindGameObjectWithTag("Player");
				player.rigidbody.velocity = player.transform.TransformDirection(Vector3.forward) * Numero(resto);
				// Como la física: las ruedas giran a esa velocidad
				foreach (WheelCollider rueda in Ruedas(player))
					rueda.rpm = Numero(resto) * 60 / (2 * Mathf.PI * rueda.radius);
				Motor.Frame();
				break;
			case "contacto":
				Motor.Contacto(Buscar(argumentos[0]), Buscar(argumentos[1]));
				Motor.Frame();
				break;
			// "coche" and "prefs" only report, so they return early and skip the screen print.
			case "coche": MostrarCoche(); return true;
			case "prefs":
				foreach (var par in PlayerPrefs.valores)
					salida.WriteLine("  " + par.Key + " = " + Convert.ToString(par.Value, CultureInfo.InvariantCulture));
				return true;
			case "salir": return false;
			default:
				salida.WriteLine("  orden desconocida: " + partes[0]);
				return true;
		}
		MostrarPantalla();
		// Returns false once the game has asked to quit, which ends the loop in Main.
		return !Application.salir;
	}

	static float Numero (string texto) {
		// Invariant culture, so "0.5" parses the same under any system locale; malformed text
		// throws FormatException.
		return float.Parse(texto, CultureInfo.InvariantCulture);
	}

	// Un objeto activo por su nombre, o si no por su etiqueta
	public static GameObject Buscar (string nombre) {
		// Name first, tag second; the exception replaces a null result, so callers never get null.
		GameObject go = GameObject.Find(nombre) ?? GameObject.FindGameObjectWithTag(nombre);
		if (go == null)
			throw new ArgumentException("No hay en la escena un objeto activo " + nombre);
		return go;
	}

	public static Vector2 Centro (string nombre) {
		// Requires a GUITexture on the object; the result is the centre of its screen rectangle in
		// pixels.
		Rect r = Buscar(nombre).GetComponent<GUITexture>().GetScreenRect();
		return new Vector2(r.x + r.width / 2, r.y + r.height / 2);
	}

	// Un dedo toca la pantalla (y el ratón pulsa) en ese punto, lo mantiene esos segundos de juego y lo suelta
	public static void Pulsar (Vector2 posicion, float segundos) {
		Input.touches = new[] { new Touch { position = posicion, phase = TouchPhase.Began } };
		Input.mousePosition = posicion;
		// The mouse button counts as pressed only during the first frame.
		Input.boton_raton_pulsado = true;
		Motor.Frame();
		Input.boton_raton_pulsado = false;
		// Held frames = seconds / Motor.paso rounded to nearest; with paso 0.02, 0.5 s gives 25
		// Stationary frames, so a press spans 27 frames in all.
		for (int i = Mathf.FloorToInt(segundos / Motor.paso + 0.5f); i > 0; i--) {
			Input.touches = new[] { new Touch { position = posicion, phase = TouchPhase.Stationary } };
			Motor.Frame();
		}
		// The frame with no touches is the release.
		Input.touches = new Touch[0];
		Motor.Frame();
	}

	public static void Arrastrar (float dy) {
		Vector2 centro = new Vector2(Screen.width / 2f, Screen.height / 2f);
		Input.touches = new[] { new Touch { position = centro, phase = TouchPhase.Began } };
		Motor.Frame();
		// Moves straight up or down from the centre by dy pixels; the drag spans three frames:
		// begin, move, end.
		Input.touches = new[] { new Touch { position = new Vector2(centro.x, centro.y + dy), deltaPosition = new Vector2(0, dy), phase = TouchPhase.Moved } };
		Motor.Frame();
		Input.touches = new Touch[0];
		Motor.Frame();
	}

	public void MostrarPantalla () {
		salida.WriteLine("[" + Application.loadedLevelName + "]");
		// Objects are printed in Motor.Objetos order, and only those active in the hierarchy.
		foreach (GameObject go in Motor.Objetos.Where(o => o.activeInHierarchy)) {
			GUIText texto = go.GetComponent<GUIText>();
			if (texto && texto.enabled && texto.text != "")
				salida.WriteLine("  " + go.name + ": " + texto.text.Replace("\n", " / "));
		}
		// Only enabled GUITextures are listed; a texture name is added in brackets when one is
		// set.
		string texturas = string.Join(", ", Motor.Objetos.Where(o => o.activeInHierarchy && o.GetComponent<GUITexture>() && o.GetComponent<GUITexture>().enabled)
			.Select(o => o.name + (o.GetComponent<GUITexture>().texture ? "[" + o.GetComponent<GUITexture>().texture.name + "]" : "")));
		if (texturas != "")
			salida.WriteLine("  texturas: " + texturas);
		// Lo que OnGUI dibujó, una línea por fila
		string gui = "";
		string separador = "";
		foreach (ElementoGUI e in GUI.dibujado) {
			// A "fila" element starts a new indented line and clears the separator, so a row's
			// first element has no leading " | ".
			gui += e.tipo == "fila" ? "\n   " : separador + e;
			separador = e.tipo == "fila" ? "" : " | ";
		}
		if (gui != "")
			salida.WriteLine("  OnGUI: " + gui.TrimEnd());
		for (; errores_mostrados < Motor.errores.Count; errores_mostrados++)
			salida.WriteLine("  EXCEPCIÓN: " + Motor.errores[errores_mostrados].Split('\n')[0]);
		if (Application.salir)
			salida.WriteLine("  (el juego se cierra)");
	}

	// Las ruedas del coche: delantera derecha, delantera izquierda, trasera derecha y trasera izquierda
	static WheelCollider[] Ruedas (GameObject player) {
		ParametrosCoche parametros = player.GetComponent<ParametrosCoche>();
		// Order matters: MostrarCoche reads the steering angle from index 1, the front-left wheel.
		return new[] { parametros.GetWheelColliderDelanteroDerecho(), parametros.GetWheelColliderDelanteroIzquierdo(),
			parametros.GetWheelColliderTraseroDerecho(), parametros.GetWheelColliderTraseroIzquierdo() };
	}

	void MostrarCoche () {
		GameObject player = GameObject.FindGameObjectWithTag("Player");
		ControlCochePlayer control = player.GetComponent<ControlCochePlayer>();
		ParametrosEspecialesCoche especiales = player.GetComponent<ParametrosEspecialesCoche>();
		WheelCollider[] ruedas = Ruedas(player);
		salida.WriteLine("  marcha " + control.GetMarchaActual() + ", motor " + control.GetInputMotor() + ", giro " + control.GetInputGiro().ToString("0.00", CultureInfo.InvariantCulture)
			+ ", par " + string.Join("/", ruedas.Select(r => r.motorTorque.ToString("0", CultureInfo.InvariantCulture)))
			+ ", dirección " + ruedas[1].steerAngle.ToString("0.0", CultureInfo.InvariantCulture) + "°, rpm " + player.GetComponent<RPM>().GetRpm().ToString("0", CultureInfo.InvariantCulture));
		salida.WriteLine("  salud " + especiales.GetSalud() + ", gasolina " + especiales.GetGasolina().ToString("0.#", CultureInfo.InvariantCulture) + ", munición " + especiales.GetMunicion()
			+ ", posición " + player.transform.position + ", velocidad " + player.rigidbody.velocity.magnitude.ToString("0.#", CultureInfo.InvariantCulture));
	}
}
