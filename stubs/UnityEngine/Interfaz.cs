// Stand-in for the Unity engine: GUIText, GUITexture and the immediate GUI (GUI, GUILayout, GUISkin...).
// Unity is the host of the game and is not rebuilt: nothing is drawn; what OnGUI draws is recorded for
// the host each frame, and the host clicks OnGUI buttons and moves sliders.
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GUIText : Behaviour
	{
		public string text = "";
		public Vector2 pixelOffset;
	}

	public sealed class GUITexture : Behaviour
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;

		// El rectángulo en pantalla: posición y escala del transform (fracciones de la pantalla) más pixelInset
		public Rect GetScreenRect()
		{
			Vector3 p = transform.position, e = transform.localScale;
			return new Rect(p.x * Screen.width - e.x * Screen.width / 2 + pixelInset.x, p.y * Screen.height - e.y * Screen.height / 2 + pixelInset.y,
				e.x * Screen.width + pixelInset.width, e.y * Screen.height + pixelInset.height);
		}

		public bool HitTest(Vector3 posicion)
		{
			return GetScreenRect().Contains(posicion);
		}
	}

	public enum TextAnchor { MiddleCenter }

	public class RectOffset
	{
		public int right, top;
	}

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public int fontSize;
		public RectOffset margin = new RectOffset();
		public TextAnchor alignment;
		public GUIStyleState normal = new GUIStyleState();
		public float fixedWidth, fixedHeight;
	}

	public class GUISkin : Object
	{
		public GUIStyle label = new GUIStyle(), textField = new GUIStyle();
		public GUIStyle horizontalSlider = new GUIStyle(), horizontalSliderThumb = new GUIStyle();
	}

	public sealed class GUILayoutOption
	{
		internal float ancho;
	}

	// Lo que OnGUI dibujó en el frame: etiquetas, botones, texturas, deslizadores y finales de fila
	public struct ElementoGUI
	{
		public string tipo, texto;
		public override string ToString() { return tipo + ": " + texto; }
	}

	public static class GUI
	{
		public static GUISkin skin = new GUISkin();
		public static Matrix4x4 matrix = Matrix4x4.identity;

		public static readonly List<ElementoGUI> dibujado = new List<ElementoGUI>();
		// El anfitrión pulsa un botón por su texto, y mueve el deslizador n (por su orden en el frame)
		public static string boton_pulsado;
		public static readonly Dictionary<int, float> deslizadores = new Dictionary<int, float>();
		internal static int indice_deslizador;

		internal static void Comenzar()
		{
			dibujado.Clear();
			indice_deslizador = 0;
			matrix = Matrix4x4.identity;
		}

		internal static void Terminar()
		{
			boton_pulsado = null;
			deslizadores.Clear();
		}

		internal static void Anotar(string tipo, string texto)
		{
			dibujado.Add(new ElementoGUI { tipo = tipo, texto = texto });
		}

		public static void Label(Rect posicion, string texto) { Anotar("etiqueta", texto); }

		public static bool Button(Rect posicion, string texto)
		{
			Anotar("boton", texto);
			return boton_pulsado == texto;
		}

		public static void DrawTexture(Rect posicion, Texture textura) { Anotar("textura", textura ? textura.name : ""); }
	}

	public static class GUILayout
	{
		public static GUILayoutOption Width(float ancho) { return new GUILayoutOption { ancho = ancho }; }
		public static void BeginArea(Rect area) { }
		public static void EndArea() { }
		public static void BeginHorizontal(params GUILayoutOption[] opciones) { }
		public static void EndHorizontal() { GUI.Anotar("fila", ""); }
		public static void BeginVertical(params GUILayoutOption[] opciones) { }
		public static void EndVertical() { }
		public static void Space(float pixeles) { }
		public static Vector2 BeginScrollView(Vector2 posicion, params GUILayoutOption[] opciones) { return posicion; }
		public static void EndScrollView() { }
		public static void Label(string texto, params GUILayoutOption[] opciones) { GUI.Anotar("etiqueta", texto); }

		public static float HorizontalSlider(float valor, float min, float max, params GUILayoutOption[] opciones)
		{
			int n = GUI.indice_deslizador++;
			float nuevo;
			if (GUI.deslizadores.TryGetValue(n, out nuevo))
				valor = nuevo;
			valor = Mathf.Clamp(valor, min, max);
			GUI.Anotar("deslizador " + n, valor.ToString("0.##"));
			return valor;
		}
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot(float angulo, Vector2 pivote)
		{
			System.Numerics.Matrix4x4 giro = System.Numerics.Matrix4x4.CreateRotationZ(angulo * Mathf.Deg2Rad, new System.Numerics.Vector3(pivote.x, pivote.y, 0));
			GUI.matrix = new Matrix4x4 { m = giro } * GUI.matrix;
		}
	}
}
