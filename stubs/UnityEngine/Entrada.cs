// Stand-in for the Unity engine: input, time, screen, application, PlayerPrefs, Debug, the on-screen
// keyboard, Resources and WWW. Unity is the host of the game and is not rebuilt; the host (the example,
// the tests) sets the input and the screen, and registers the Resources prefabs; the language is the machine's.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Canceled }

	public struct Touch
	{
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public TouchPhase phase { get; set; }
	}

	public enum KeyCode { Space, Mouse0, Mouse1 }

	public static class Input
	{
		// Lo fija el anfitrión antes de cada frame
		public static Touch[] touches = new Touch[0];
		public static Vector3 acceleration;
		public static Vector3 mousePosition;
		public static bool boton_raton_pulsado;
		public static float eje_horizontal;
		public static readonly HashSet<KeyCode> teclas = new HashSet<KeyCode>(), teclas_pulsadas = new HashSet<KeyCode>(), teclas_soltadas = new HashSet<KeyCode>();

		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int i) { return touches[i]; }
		/// <summary>
		/// Only button 0 can report a press in this stub, unlike Unity, where buttons 1 and 2 also
		/// report theirs.
		/// </summary>
		public static bool GetMouseButtonDown(int boton) { return boton == 0 && boton_raton_pulsado; }
		public static bool GetKey(KeyCode k) { return teclas.Contains(k); }
		public static bool GetKeyDown(KeyCode k) { return teclas_pulsadas.Contains(k); }
		public static bool GetKeyUp(KeyCode k) { return teclas_soltadas.Contains(k); }
		/// <summary>
		/// Any axis but "Horizontal" reads 0 in this stub, while Unity also reads "Vertical" and
		/// every other axis set up in its input settings.
		/// </summary>
		public static float GetAxis(string eje) { return eje == "Horizontal" ? eje_horizontal : 0; }
	}

	public static class Time
	{
		public static float time;
		public static float deltaTime;
		public static float fixedDeltaTime;
		public static float timeScale = 1;
	}

	public static class Screen
	{
		/// <summary>
		/// This stub has a fixed size, while Unity reports the real size of the window or device
		/// screen.
		/// </summary>
		public static int width = 1280;
		public static int height = 720;
	}

	public enum SystemLanguage { Spanish, English, French }

	public static class Application
	{
		// El idioma de la máquina (LANG): es... español, si no inglés
		public static SystemLanguage systemLanguage = (Environment.GetEnvironmentVariable("LANG") ?? "").StartsWith("es") ? SystemLanguage.Spanish : SystemLanguage.English;
		public static string loadedLevelName;
		// Application.Quit levanta esta bandera para el anfitrión
		public static bool salir;

		public static void LoadLevel(string nombre) { Motor.nivel_pendiente = nombre; }
		public static void Quit() { salir = true; }
	}

	public static class PlayerPrefs
	{
		// En memoria, durante el proceso
		public static readonly SortedDictionary<string, object> valores = new SortedDictionary<string, object>();

		static T Leer<T>(string clave, T defecto)
		{
			object v;
			return valores.TryGetValue(clave, out v) && v is T ? (T)v : defecto;
		}

		public static int GetInt(string clave) { return GetInt(clave, 0); }
		public static int GetInt(string clave, int defecto) { return Leer(clave, defecto); }
		public static float GetFloat(string clave, float defecto) { return Leer(clave, defecto); }
		public static string GetString(string clave) { return GetString(clave, ""); }
		public static string GetString(string clave, string defecto) { return Leer(clave, defecto); }
		public static void SetInt(string clave, int valor) { valores[clave] = valor; }
		public static void SetFloat(string clave, float valor) { valores[clave] = valor; }
		public static void SetString(string clave, string valor) { valores[clave] = valor; }
		public static void DeleteAll() { valores.Clear(); }
	}

	public static class Debug
	{
		public static void Log(object mensaje) { Console.WriteLine(mensaje); }
		public static void Log(object mensaje, Object contexto) { Console.WriteLine(mensaje + " (" + contexto.name + ")"); }
	}

	public enum TouchScreenKeyboardType { Default }

	public class TouchScreenKeyboard
	{
		// El último teclado abierto: el anfitrión escribe en él
		public static TouchScreenKeyboard abierto;
		public string text;

		public static TouchScreenKeyboard Open(string texto, TouchScreenKeyboardType tipo, bool autocorreccion, bool multilinea, bool seguro, bool alerta)
		{
			abierto = new TouchScreenKeyboard { text = texto };
			return abierto;
		}
	}

	public static class Resources
	{
		static readonly Dictionary<string, Object> recursos = new Dictionary<string, Object>();

		// El anfitrión registra el prefab de cada ruta
		public static void Registrar(string ruta, GameObject prefab)
		{
			Motor.Prefab(prefab);
			recursos[ruta] = prefab;
		}

		public static Object Load(string ruta, Type tipo)
		{
			Object o;
			return recursos.TryGetValue(ruta, out o) && tipo.IsInstanceOfType(o) ? o : null;
		}
	}

	public class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> campos = new List<KeyValuePair<string, string>>();

		public void AddField(string campo, string valor) { campos.Add(new KeyValuePair<string, string>(campo, valor)); }
	}

	// Un POST HTTP real con los campos del formulario
	public class WWW
	{
		static readonly HttpClient cliente = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		readonly Task peticion;

		public string text { get; private set; }
		public string error { get; private set; }
		public bool isDone { get { return peticion.IsCompleted; } }

		public WWW(string url, WWWForm formulario)
		{
			text = "";
			peticion = Enviar(url, formulario);
		}

		async Task Enviar(string url, WWWForm formulario)
		{
			try
			{
				HttpResponseMessage respuesta = await cliente.PostAsync(url, new FormUrlEncodedContent(formulario.campos)).ConfigureAwait(false);
				text = await respuesta.Content.ReadAsStringAsync().ConfigureAwait(false);
				if (!respuesta.IsSuccessStatusCode)
					error = (int)respuesta.StatusCode + " " + respuesta.ReasonPhrase;
			}
			catch (Exception e)
			{
				error = e.Message;
			}
		}

		// Unity suelta aquí la petición nativa; la de este sustituto no deja nada abierto
		public void Dispose() { }

		// La corrutina que espera la petición no sigue hasta que termina
		internal bool Esperar()
		{
			peticion.Wait(TimeSpan.FromSeconds(10));
			return isDone;
		}
	}
}
