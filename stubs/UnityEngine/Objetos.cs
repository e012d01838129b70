// Stand-in for the Unity engine: Object, GameObject, Component, Behaviour, MonoBehaviour and Transform.
// Unity is the host of the game and is not rebuilt; the life cycle behind these is in Motor.cs.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string nombre = "";
		internal bool destruido;

		public virtual string name
		{
			get { return nombre; }
			set { nombre = value; }
		}

		// Un objeto nulo o destruido es falso, y es igual a null
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destruido; }

		public static bool operator ==(Object a, Object b)
		{
			// Two different destroyed objects compare equal here, while Unity compares them by
			// instance ID, so they are unequal.
			bool vivo_a = a, vivo_b = b;
			if (!vivo_a || !vivo_b)
				return !vivo_a && !vivo_b;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }
		/// <summary>
		/// Equals only compares references, so a destroyed object does not equal null here, while
		/// Unity's Equals uses the same test as ==.
		/// </summary>
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

		public static Object Instantiate(Object original)
		{
			return Motor.Instanciar(original, null, null);
		}

		public static Object Instantiate(Object original, Vector3 posicion, Quaternion rotacion)
		{
			return Motor.Instanciar(original, posicion, rotacion);
		}

		// Como en Unity, el objeto se destruye al final del frame
		public static void Destroy(Object o)
		{
			Motor.Destruir(o);
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool activo = true;
		internal bool es_prefab;
		internal readonly List<Component> componentes = new List<Component>();
		readonly Transform mi_transform;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			mi_transform = new Transform();
			mi_transform.go = this;
			componentes.Add(mi_transform);
			Motor.Registrar(this);
		}

		public Transform transform { get { return mi_transform; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activo; } }

		public bool activeInHierarchy
		{
			get { return activo && (mi_transform.parent == null || mi_transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool valor)
		{
			Motor.CambiarActivo(this, valor);
		}

		public Component GetComponent(Type tipo)
		{
			foreach (Component c in componentes)
				if (!c.destruido && tipo.IsInstanceOfType(c))
					return c;
			return null;
		}

		public Component GetComponent(string tipo)
		{
			foreach (Component c in componentes)
				if (!c.destruido && c.GetType().Name == tipo)
					return c;
			return null;
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		public Component AddComponent(Type tipo)
		{
			Component c = (Component)Activator.CreateInstance(tipo, true);
			c.go = this;
			componentes.Add(c);
			Motor.AlAnadirComponente(c);
			return c;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }

		// Búsquedas en la escena: solo ven los objetos activos
		public static GameObject Find(string nombre)
		{
			// A leading slash is trimmed, so "/name" also finds a child object; in Unity, a
			// leading slash finds only root objects.
			string[] ruta = nombre.Trim('/').Split('/');
			foreach (GameObject go in Motor.objetos)
				if (go.activeInHierarchy && go.name == ruta[ruta.Length - 1] && CoincideRuta(go.transform, ruta))
					return go;
			return null;
		}

		static bool CoincideRuta(Transform t, string[] ruta)
		{
			for (int i = ruta.Length - 2; i >= 0; i--)
			{
				t = t.parent;
				if (t == null || t.name != ruta[i])
					return false;
			}
			return true;
		}

		/// <summary>
		/// A tag that is not defined gives null here, and an empty array in FindGameObjectsWithTag,
		/// unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string etiqueta)
		{
			foreach (GameObject go in Motor.objetos)
				if (go.activeInHierarchy && go.tag == etiqueta)
					return go;
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string etiqueta)
		{
			return Motor.objetos.FindAll(go => go.activeInHierarchy && go.tag == etiqueta).ToArray();
		}
	}

	public class Component : Object
	{
		internal GameObject go;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }

		public override string name
		{
			get { return go.name; }
			set { go.name = value; }
		}

		public string tag
		{
			get { return go.tag; }
			set { go.tag = value; }
		}

		public Component GetComponent(Type tipo) { return go.GetComponent(tipo); }
		public Component GetComponent(string tipo) { return go.GetComponent(tipo); }
		public T GetComponent<T>() where T : Component { return go.GetComponent<T>(); }

		// Atajos de Unity 4 a los componentes del mismo objeto
		public Rigidbody rigidbody { get { return go.rigidbody; } }
		public Renderer renderer { get { return go.renderer; } }
		public AudioSource audio { get { return go.audio; } }
		public GUITexture guiTexture { get { return go.guiTexture; } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public Light light { get { return GetComponent<Light>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
	}

	public class Behaviour : Component
	{
		internal bool habilitado = true;

		public bool enabled
		{
			get { return habilitado; }
			set
			{
				if (habilitado == value)
					return;
				habilitado = value;
				Motor.AlHabilitar(this);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool despierto, iniciado, en_onenable;

		public Coroutine StartCoroutine(IEnumerator rutina)
		{
			// The coroutine starts even on an inactive object, while Unity refuses to start it and
			// logs an error.
			return Motor.IniciarRutina(this, rutina);
		}
	}

	public enum Space { World, Self }

	public class Transform : Component
	{
		internal Vector3 posicion_local;
		internal Quaternion rotacion_local = Quaternion.identity;
		internal Vector3 escala_local = Vector3.one;
		internal Transform padre;
		internal readonly List<Transform> hijos = new List<Transform>();

		internal Transform() { }

		public Transform parent
		{
			get { return padre; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				Vector3 e = lossyScale;
				if (padre != null)
					padre.hijos.Remove(this);
				padre = value;
				if (padre != null)
					padre.hijos.Add(this);
				position = p;
				rotation = r;
				Vector3 ep = padre == null ? Vector3.one : padre.lossyScale;
				escala_local = new Vector3(Dividir(e.x, ep.x), Dividir(e.y, ep.y), Dividir(e.z, ep.z));
			}
		}

		static float Dividir(float a, float b) { return b == 0 ? 0 : a / b; }

		public Vector3 localScale { get { return escala_local; } set { escala_local = value; } }
		public Quaternion localRotation { get { return rotacion_local; } set { rotacion_local = value; } }

		public Vector3 localEulerAngles
		{
			get { return rotacion_local.eulerAngles; }
			set { rotacion_local = Quaternion.Euler(value); }
		}

		Vector3 lossyScale
		{
			get { return padre == null ? escala_local : Vector3.Scale(padre.lossyScale, escala_local); }
		}

		public Vector3 position
		{
			get { return padre == null ? posicion_local : padre.TransformPoint(posicion_local); }
			set { posicion_local = padre == null ? value : padre.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return padre == null ? rotacion_local : padre.rotation * rotacion_local; }
			set { rotacion_local = padre == null ? value : Quaternion.Inverse(padre.rotation) * value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public Vector3 up { get { return rotation * Vector3.up; } }

		public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
		public Vector3 TransformPoint(float x, float y, float z) { return TransformPoint(new Vector3(x, y, z)); }
		public Vector3 TransformDirection(Vector3 d) { return rotation * d; }

		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 e = lossyScale;
			Vector3 local = Quaternion.Inverse(rotation) * (p - position);
			return new Vector3(Dividir(local.x, e.x), Dividir(local.y, e.y), Dividir(local.z, e.z));
		}

		public void Rotate(Vector3 angulos) { rotacion_local = rotacion_local * Quaternion.Euler(angulos); }

		public void Translate(Vector3 d) { Translate(d, Space.Self); }

		public void Translate(Vector3 d, Space relativo)
		{
			position += relativo == Space.Self ? TransformDirection(d) : d;
		}

		public void LookAt(Vector3 objetivo)
		{
			if (objetivo != position)
				rotation = Quaternion.LookRotation(objetivo - position);
		}

		// Busca un hijo por su ruta "a/b", activo o no
		public Transform Find(string ruta)
		{
			Transform t = this;
			foreach (string nombre in ruta.Split('/'))
			{
				t = t.hijos.Find(h => h.name == nombre);
				if (t == null)
					return null;
			}
			return t;
		}
	}

	public sealed class Coroutine { }

	public sealed class WaitForSeconds
	{
		internal readonly float segundos;
		public WaitForSeconds(float seconds) { segundos = seconds; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class RangeAttribute : Attribute
	{
		/// <summary>
		/// The bounds are ignored, while Unity's RangeAttribute keeps them in its min and max
		/// fields.
		/// </summary>
		public RangeAttribute(float min, float max) { }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute { }
}
