// Stand-in for the Unity engine: the host's side of it. Motor holds the loaded scene's objects and runs
// the life cycle as Unity does (Awake, OnEnable/OnDisable, Start, FixedUpdate, Update, coroutines,
// LateUpdate, OnGUI), loads scenes, clones objects and plays the physics contacts that the host asks for.
// Unity is the host of the game and is not rebuilt: no renderer and no physics simulation.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Motor
	{
		// Paso fijo de un frame, en segundos de juego
		public static float paso = 0.02f;
		public static int frame;
		// Lo que los scripts lanzaron, como lo registra Unity
		public static readonly List<string> errores = new List<string>();

		internal static readonly List<GameObject> objetos = new List<GameObject>();
		static readonly Dictionary<string, Action> cargadores = new Dictionary<string, Action>();
		static readonly List<Rutina> rutinas = new List<Rutina>();
		static readonly List<Object> por_destruir = new List<Object>();
		static readonly Dictionary<(Type, string), MethodInfo> mensajes = new Dictionary<(Type, string), MethodInfo>();
		static bool construyendo;
		internal static string nivel_pendiente;

		public static IList<GameObject> Objetos { get { return objetos.AsReadOnly(); } }

		public static void RegistrarEscena(string nombre, Action cargador)
		{
			cargadores[nombre] = cargador;
		}

		internal static void Registrar(GameObject go)
		{
			objetos.Add(go);
		}

		// El objeto y sus hijos salen de la escena: son un prefab, fuera del ciclo de vida
		public static void Prefab(GameObject go)
		{
			foreach (GameObject o in Jerarquia(go))
			{
				o.es_prefab = true;
				objetos.Remove(o);
			}
		}

		// Destruye la escena cargada, construye la siguiente y despierta sus objetos en orden de creación
		public static void CargarEscena(string nombre)
		{
			Action cargador;
			if (!cargadores.TryGetValue(nombre, out cargador))
				throw new ArgumentException("Escena no registrada: " + nombre);
			// Scene unload here marks every object destroyed without calling OnDisable or
			// OnDestroy, while Unity calls both on each script of the scene it unloads.
			foreach (GameObject go in objetos.ToArray())
				MarcarDestruido(go);
			rutinas.Clear();
			por_destruir.Clear();
			nivel_pendiente = null;
			GUI.dibujado.Clear();
			Application.loadedLevelName = nombre;
			construyendo = true;
			try
			{
				cargador();
			}
			finally
			{
				construyendo = false;
			}
			foreach (GameObject go in objetos.ToArray())
				if (go.activeInHierarchy)
					DespertarObjeto(go);
		}

		public static void Frame()
		{
			frame++;
			// FixedUpdate runs once per frame whenever timeScale is above zero, with
			// fixedDeltaTime equal to deltaTime; Unity runs FixedUpdate on its own fixed timestep,
			// zero or more times in one frame.
			Time.deltaTime = paso * Time.timeScale;
			Time.fixedDeltaTime = Time.deltaTime;
			Time.time += Time.deltaTime;
			IniciarPendientes();
			if (Time.timeScale > 0)
				Difundir("FixedUpdate");
			Difundir("Update");
			AvanzarRutinas();
			Difundir("LateUpdate");
			GUI.Comenzar();
			Difundir("OnGUI");
			GUI.Terminar();
			foreach (Object o in por_destruir.ToArray())
				Eliminar(o);
			por_destruir.Clear();
			if (nivel_pendiente != null)
				CargarEscena(nivel_pendiente);
		}

		// Deja pasar tantos frames como caben en esos segundos
		public static void Esperar(float segundos)
		{
			for (int i = Mathf.FloorToInt(segundos / paso + 0.5f); i > 0; i--)
				Frame();
		}

		// Reproduce un contacto entre dos objetos: disparador si uno de ellos lo es, si no colisión
		public static void Contacto(GameObject a, GameObject b)
		{
			Collider ca = a.GetComponent<Collider>(), cb = b.GetComponent<Collider>();
			// The contact is sent even when neither object has a Rigidbody, while Unity sends
			// trigger and collision messages only when at least one of the two has one.
			if (!ca || !cb || !ca.enabled || !cb.enabled || !a.activeInHierarchy || !b.activeInHierarchy)
				return;
			if (ca.isTrigger || cb.isTrigger)
			{
				Enviar(a, "OnTriggerEnter", cb);
				Enviar(b, "OnTriggerEnter", ca);
			}
			else
			{
				Enviar(a, "OnCollisionEnter", new Collision(b));
				Enviar(b, "OnCollisionEnter", new Collision(a));
			}
		}

		static void Enviar(GameObject go, string mensaje, object argumento)
		{
			foreach (Component c in go.componentes.ToArray())
				if (c is MonoBehaviour)
					Llamar((MonoBehaviour)c, mensaje, argumento);
		}

		static void IniciarPendientes()
		{
			bool alguno = true;
			while (alguno)
			{
				alguno = false;
				foreach (MonoBehaviour mb in Activos())
					if (!mb.iniciado && Vivo(mb))
					{
						mb.iniciado = alguno = true;
						Llamar(mb, "Start");
					}
			}
		}

		static void Difundir(string mensaje)
		{
			foreach (MonoBehaviour mb in Activos())
				if (mb.iniciado && Vivo(mb))
					Llamar(mb, mensaje);
		}

		static List<MonoBehaviour> Activos()
		{
			List<MonoBehaviour> lista = new List<MonoBehaviour>();
			foreach (GameObject go in objetos)
				if (go.activeInHierarchy)
					foreach (Component c in go.componentes)
						if (c is MonoBehaviour)
							lista.Add((MonoBehaviour)c);
			return lista;
		}

		static bool Vivo(MonoBehaviour mb)
		{
			return !mb.destruido && mb.habilitado && mb.despierto && mb.go.activeInHierarchy;
		}

		static void Llamar(MonoBehaviour mb, string mensaje, params object[] argumentos)
		{
			// Methods are matched by name and exact argument count, so an OnCollisionEnter
			// declared without its Collision parameter is never called here, while Unity calls it.
			MethodInfo metodo = Buscar(mb.GetType(), mensaje, argumentos.Length);
			if (metodo == null)
				return;
			try
			{
				object resultado = metodo.Invoke(mb, argumentos);
				if (resultado is IEnumerator)
					IniciarRutina(mb, (IEnumerator)resultado);
			}
			catch (TargetInvocationException e)
			{
				Registrar(e.InnerException, mb);
			}
		}

		static void Registrar(Exception e, MonoBehaviour mb)
		{
			string texto = e.GetType().Name + ": " + e.Message + " (" + mb.GetType().Name + " en " + mb.name + ")\n" + e.StackTrace;
			errores.Add(texto);
			Console.WriteLine(texto);
		}

		// Los mensajes se buscan por nombre, públicos o no, en la clase y en sus bases
		static MethodInfo Buscar(Type tipo, string mensaje, int parametros)
		{
			MethodInfo metodo;
			if (mensajes.TryGetValue((tipo, mensaje), out metodo))
				return metodo;
			for (Type t = tipo; metodo == null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == mensaje && m.GetParameters().Length == parametros)
						metodo = m;
			mensajes[(tipo, mensaje)] = metodo;
			return metodo;
		}

		// Awake una vez, cuando el objeto está activo por primera vez; OnEnable si está habilitado
		static void DespertarObjeto(GameObject go)
		{
			foreach (Component c in go.componentes.ToArray())
				if (c is MonoBehaviour)
					Despertar((MonoBehaviour)c);
			foreach (Transform hijo in go.transform.hijos.ToArray())
				if (hijo.gameObject.activeInHierarchy)
					DespertarObjeto(hijo.gameObject);
		}

		static void Despertar(MonoBehaviour mb)
		{
			if (mb.destruido || !mb.go.activeInHierarchy)
				return;
			if (!mb.despierto)
			{
				mb.despierto = true;
				Llamar(mb, "Awake");
			}
			if (mb.habilitado && !mb.en_onenable && mb.go.activeInHierarchy && !mb.destruido)
			{
				mb.en_onenable = true;
				Llamar(mb, "OnEnable");
			}
		}

		static void Dormir(MonoBehaviour mb)
		{
			if (!mb.en_onenable)
				return;
			mb.en_onenable = false;
			Llamar(mb, "OnDisable");
		}

		internal static void AlAnadirComponente(Component c)
		{
			if (!construyendo && !c.go.es_prefab && c is MonoBehaviour && c.go.activeInHierarchy)
				Despertar((MonoBehaviour)c);
		}

		internal static void AlHabilitar(Behaviour b)
		{
			MonoBehaviour mb = b as MonoBehaviour;
			if (mb == null || construyendo || !mb.despierto || !mb.go.activeInHierarchy)
				return;
			if (mb.habilitado)
				Despertar(mb);
			else
				Dormir(mb);
		}

		internal static void CambiarActivo(GameObject go, bool valor)
		{
			if (go.activo == valor)
				return;
			if (construyendo || go.es_prefab)
			{
				go.activo = valor;
				return;
			}
			if (valor)
			{
				go.activo = true;
				if (go.activeInHierarchy)
					DespertarObjeto(go);
				return;
			}
			List<GameObject> activos = go.activeInHierarchy ? Jerarquia(go).FindAll(o => o.activeInHierarchy) : new List<GameObject>();
			go.activo = false;
			foreach (GameObject o in activos)
				foreach (Component c in o.componentes.ToArray())
					if (c is MonoBehaviour)
					{
						rutinas.RemoveAll(r => r.dueno == c);
						Dormir((MonoBehaviour)c);
					}
		}

		static List<GameObject> Jerarquia(GameObject go)
		{
			List<GameObject> lista = new List<GameObject> { go };
			for (int i = 0; i < lista.Count; i++)
				foreach (Transform hijo in lista[i].transform.hijos)
					lista.Add(hijo.gameObject);
			return lista;
		}

		internal static void Destruir(Object o)
		{
			if (o && !por_destruir.Contains(o))
				por_destruir.Add(o);
		}

		static void Eliminar(Object o)
		{
			GameObject go = o as GameObject;
			if (go == null)
			{
				Component c = (Component)o;
				rutinas.RemoveAll(r => r.dueno == c);
				c.destruido = true;
				c.go.componentes.Remove(c);
				return;
			}
			if (go.transform.parent != null)
				go.transform.parent.hijos.Remove(go.transform);
			// Destroy here calls neither OnDisable nor OnDestroy, for a whole object or for one
			// component, while Unity calls both before the object goes.
			MarcarDestruido(go);
		}

		static void MarcarDestruido(GameObject go)
		{
			foreach (GameObject o in Jerarquia(go))
			{
				o.destruido = true;
				objetos.Remove(o);
				foreach (Component c in o.componentes)
				{
					c.destruido = true;
					rutinas.RemoveAll(r => r.dueno == c);
				}
			}
		}

		// ---- Corrutinas ----

		class Rutina
		{
			public MonoBehaviour dueno;
			public IEnumerator pasos;
			public float hasta;
			public int frame_espera;
		}

		internal static Coroutine IniciarRutina(MonoBehaviour mb, IEnumerator e)
		{
			Rutina r = new Rutina { dueno = mb, pasos = e };
			rutinas.Add(r);
			Avanzar(r);
			return new Coroutine();
		}

		// Corre la rutina hasta su próximo yield
		static void Avanzar(Rutina r)
		{
			bool sigue;
			try
			{
				sigue = r.pasos.MoveNext();
			}
			catch (Exception e)
			{
				Registrar(e, r.dueno);
				sigue = false;
			}
			if (!sigue)
			{
				rutinas.Remove(r);
				return;
			}
			r.frame_espera = frame;
			if (r.pasos.Current is WaitForSeconds)
				r.hasta = Time.time + ((WaitForSeconds)r.pasos.Current).segundos;
		}

		static void AvanzarRutinas()
		{
			foreach (Rutina r in rutinas.ToArray())
			{
				object espera = r.pasos.Current;
				if (!rutinas.Contains(r) || r.frame_espera == frame)
					continue;
				if (espera is WaitForSeconds && Time.time < r.hasta)
					continue;
				if (espera is WWW && !((WWW)espera).Esperar())
					continue;
				Avanzar(r);
			}
		}

		// ---- Clonación (Instantiate) ----

		internal static Object Instanciar(Object original, Vector3? posicion, Quaternion? rotacion)
		{
			GameObject raiz = original is GameObject ? (GameObject)original : ((Component)original).gameObject;
			Dictionary<Object, Object> copias = new Dictionary<Object, Object>();
			List<GameObject> fuentes = Jerarquia(raiz);
			foreach (GameObject o in fuentes)
			{
				GameObject copia = new GameObject(o == raiz ? o.name + "(Clone)" : o.name);
				copia.tag = o.tag;
				copia.activo = o.activo;
				copias[o] = copia;
				copias[o.transform] = copia.transform;
				foreach (Component c in o.componentes)
					if (!(c is Transform))
					{
						Component nuevo = (Component)Activator.CreateInstance(c.GetType(), true);
						nuevo.go = copia;
						copia.componentes.Add(nuevo);
						copias[c] = nuevo;
					}
			}
			foreach (GameObject o in fuentes)
			{
				Transform t = ((GameObject)copias[o]).transform;
				t.posicion_local = o.transform.posicion_local;
				t.rotacion_local = o.transform.rotacion_local;
				t.escala_local = o.transform.escala_local;
				if (o != raiz)
				{
					t.padre = (Transform)copias[o.transform.parent];
					t.padre.hijos.Add(t);
				}
				foreach (Component c in o.componentes)
					if (!(c is Transform))
					{
						CopiarCampos(c, copias[c], copias);
						if (c is Behaviour)
							((Behaviour)copias[c]).habilitado = ((Behaviour)c).habilitado;
					}
			}
			GameObject nueva_raiz = (GameObject)copias[raiz];
			if (posicion.HasValue)
			{
				nueva_raiz.transform.position = posicion.Value;
				nueva_raiz.transform.rotation = rotacion.Value;
			}
			if (!construyendo && nueva_raiz.activeInHierarchy)
				DespertarObjeto(nueva_raiz);
			return copias[original];
		}

		// Unity copia lo que serializa: los campos públicos de los scripts, y todo el estado de sus propios componentes
		static void CopiarCampos(object origen, object destino, Dictionary<Object, Object> copias)
		{
			bool propio = origen.GetType().Assembly == typeof(Motor).Assembly;
			for (Type t = origen.GetType(); t != typeof(Component) && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsInitOnly && (propio || f.IsPublic))
						f.SetValue(destino, CopiarValor(f.GetValue(origen), copias));
		}

		static object CopiarValor(object valor, Dictionary<Object, Object> copias)
		{
			if (valor is Object)
			{
				Object copia;
				return copias.TryGetValue((Object)valor, out copia) ? copia : valor;
			}
			if (valor is System.Array)
			{
				System.Array a = (System.Array)((System.Array)valor).Clone();
				for (int i = 0; i < a.Length; i++)
					a.SetValue(CopiarValor(a.GetValue(i), copias), i);
				return a;
			}
			if (valor != null && !(valor is string) && valor.GetType().IsClass && valor.GetType().IsDefined(typeof(SerializableAttribute), false))
			{
				object copia = Activator.CreateInstance(valor.GetType());
				CopiarCampos(valor, copia, copias);
				return copia;
			}
			return valor;
		}
	}
}
