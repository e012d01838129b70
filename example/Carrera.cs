/*
 * Builds the race scene in code, the way Unity would load it. Each object is created by name with
 * its scripts added and their public fields set, and the cars are registered under Resources
 * paths. Construir is the entry point and calls the helpers in a fixed order, because later steps
 * look up earlier objects: the drone prefab reads Waypoint_6 from Circuito, and the pause menu
 * reads the camera button from GameLogic. PuntoPista turns an angle and an offset into a point on
 * the circular track, and the waypoints, control points, spawn points and pit trigger are placed
 * with it. Rellenar fills only the public fields that are still empty, so fields set by hand
 * before it are kept.
 */
using System;
using UnityEngine;
using static Construir;

// La escena de carrera (CIRCUITO_n): lo que los scripts de la carrera buscan por nombre, etiqueta o ruta
// de Resources. El circuito es una circunferencia de radio 150 que sale del origen hacia +z.
public static class Carrera {

	const float radio = 150;

	/// <summary>
	/// The circle is centred on (radio, 0, 0), so 0 degrees is the origin and growing angles head
	/// toward +z. desvio adds to the radius: positive values move outward and negative values move
	/// inward. Examples: PuntoPista(90) is (150, 0, 150), PuntoPista(180) is about (300, 0, 0), and
	/// PuntoPista(0, -15) is (15, 0, 0), on a circle of radius 135.
	/// </summary>
	public static Vector3 PuntoPista (float grados, float desvio = 0) {
		float a = grados * Mathf.Deg2Rad;
		return new Vector3(radio - (radio + desvio) * (float)Math.Cos(a), 0, (radio + desvio) * (float)Math.Sin(a));
	}

	public static void Construir () {
		// Every wheel of every car records this collider as its ground, so it must exist before
		// the cars are built.
		Collider suelo = Objeto("Suelo", typeof(Collider)).GetComponent<Collider>();
		suelo.tag = "Tierra";
		// Indices 0 to 3 give four player cars and four AI cars. Each is registered under a
		// Resources path built from its index; for example, i = 2 gives
		// Coches_Player/Coche_2_Player.
		for (int i = 0; i < 4; i++) {
			Resources.Registrar("Coches_Player/Coche_" + i + "_Player", CochePlayer(i, suelo));
			Resources.Registrar("Coches_IA/Coche_IA_" + i, CocheIA(i, suelo));
		}

		// Su Awake pone el coche del player en la escena antes de que otros lo busquen
		GameObject configurador = Objeto("ConfiguradorPartida", typeof(ConfiguradorPartida), typeof(ControlLucesTraseras));
		// Creates eleven textures in the named array; the pair only applies if the script has a
		// field with exactly that name.
		Rellenar(configurador.GetComponent<ConfiguradorPartida>(), "array_texturas_caras_pilotos", 11);
		configurador.GetComponent<ControlLucesTraseras>().velocidad = 4;
		configurador.GetComponent<ControlLucesTraseras>().rango = 1;
		Objeto("SistemaVentajas", typeof(SistemaVentajas));
		// Twelve grid slots in two columns, at x = -3 and x = 3, with a row every 6 m behind the
		// origin: slots 1 and 2 at z = -6, slots 11 and 12 at z = -36. The track leaves the origin
		// toward +z, so the grid sits behind PuntoControl_0.
		for (int i = 0; i < 12; i++)
			Objeto("Punto_" + (i + 1), new Vector3(i % 2 == 0 ? -3 : 3, 0, -6 - 6 * (i / 2)));
		// Circuito must run before Enemigos, whose drone prefab looks up Waypoint_6 by name.
		Circuito();
		PuntosDeControl();

		// Buscan los enemigos antes de que GestionEnemigos los desactive
		Script<SistemaDisparoHelicopteroIA>("SistemaDisparoHelicopteroIA").damage = 0.2f;
		Script<GestionGruposZombies>("GestionGruposZombies").distancia_activacion = 120;
		// Creates the GameLogic object, which Controles later finds by name, so this call must
		// come before Controles.
		LogicaCarrera();
		Enemigos();
		Pool();
		Controles();
		Camaras();
		Ambiente();
		PitStop();
		Interfaz();
	}

	static void LogicaCarrera () {
		// All nine scripts share one object named GameLogic.
		Type[] scripts = { typeof(GameLogic), typeof(GUICarrera), typeof(GestionarSalida), typeof(GestionEnemigos), typeof(ElementosPlayer),
			typeof(CambioCamara), typeof(GestionItems), typeof(SistemaDisparoCochesIA), typeof(MensajesPlayerIATrasero) };
		GameObject logica = Objeto("GameLogic", scripts);
		GameObject item = Objeto("Item", typeof(Collider));
		Motor.Prefab(item);
		// Set before the Rellenar loop, which skips fields already holding a live object, so this
		// prefab is kept.
		logica.GetComponent<GestionItems>().prefab_item = item;
		// Fills each script's empty non-array fields. Only an array field named
		// array_texturas_enemigos gets four elements; other empty arrays are left as they are.
		foreach (Type t in scripts)
			Rellenar(logica.GetComponent(t), "array_texturas_enemigos", 4);
		// A float field is never null, so Rellenar never touches it and the value has to be set
		// explicitly.
		logica.GetComponent<SistemaDisparoCochesIA>().damage = 0.5f;
		Objeto("MetrallaImpactoBulletPlayer");
		Objeto("MetrallaImpactoBulletPlayerHelicoptero");
		Objeto("SonidoImpactoBullet_1", typeof(AudioSource)).audio.clip = Clip("impacto_bullet_1");
		Objeto("SonidoImpactoBullet_2", typeof(AudioSource)).audio.clip = Clip("impacto_bullet_2");
		Objeto("Sonido_Motor", typeof(AudioSource));
		Objeto("GestionAudioSalidaIA", typeof(AudioSource), typeof(GestionAudioSalidaIA)).audio.clip = Clip("salida");
	}

	// Una cadena cerrada de waypoints y, antes de la meta, un waypoint de pitlane por coche IA con su parada:
	// se toma en Waypoint_10, a más de distancia_minima_punto (40 m) de los boxes
	static void Circuito () {
		// Waypoint_i sits at 15 + 30i degrees: Waypoint_0 at 15, Waypoint_6 at 195, Waypoint_10 at
		// 315 and Waypoint_11 at 345.
		Waypoint[] cadena = new Waypoint[12];
		for (int i = 0; i < cadena.Length; i++)
			cadena[i] = Objeto("Waypoint_" + i, PuntoPista(15 + 30 * i), typeof(Waypoint)).GetComponent<Waypoint>();
		// The modulo closes the loop, making Waypoint_11.next point to Waypoint_0.
		for (int i = 0; i < cadena.Length; i++)
			cadena[i].next = cadena[(i + 1) % cadena.Length];
		Waypoint[] pitlane = new Waypoint[11];
		// Pitlane point k sits at 350 + k degrees on the inner radius 135, from 350 up to 360,
		// which is (15, 0, 0). Each point leads back to Waypoint_0 at 15 degrees.
		for (int k = 0; k < pitlane.Length; k++) {
			GameObject punto = Objeto("WaypointPitlane_" + k, PuntoPista(350 + k, -15), typeof(Waypoint), typeof(Collider), typeof(EntradaPitStopIA));
			pitlane[k] = punto.GetComponent<Waypoint>();
			pitlane[k].next = cadena[0];
			punto.GetComponent<Collider>().isTrigger = true;
			// Each pitlane trigger is tied to one AI tag, from Player_IA_0 for k = 0 up to
			// Player_IA_10.
			punto.GetComponent<EntradaPitStopIA>().tag_ia = "Player_IA_" + k;
		}
		// Only Waypoint_10 carries the pitlane branch.
		cadena[10].array_waypoints_pitlane = pitlane;
		// All other waypoints, and the pitlane points below, get an empty array instead of null,
		// so every waypoint ends up holding a non-null array.
		foreach (Waypoint w in cadena)
			if (w.array_waypoints_pitlane == null)
				w.array_waypoints_pitlane = new Waypoint[0];
		foreach (Waypoint w in pitlane)
			w.array_waypoints_pitlane = new Waypoint[0];
	}

	// Los diez puntos de control de una vuelta; el primero, la línea de meta, delante de la parrilla
	static void PuntosDeControl () {
		// Control point i sits at 36i degrees, from 0 to 324; indice matches the number in the
		// name.
		for (int i = 0; i < 10; i++) {
			GameObject punto = Objeto("PuntoControl_" + i, PuntoPista(36 * i), typeof(Collider), typeof(PuntoControl));
			punto.GetComponent<Collider>().isTrigger = true;
			punto.GetComponent<PuntoControl>().indice = i;
		}
	}

	/// <summary>
	/// Builds the player car for index n; the four cars differ only in drive type and torque.
	/// </summary>
	static GameObject CochePlayer (int n, Collider suelo) {
		GameObject coche = Objeto("Coche_" + n + "_Player", typeof(Rigidbody), typeof(Collider), typeof(ParametrosCoche), typeof(ParametrosEspecialesCoche),
			typeof(ControlCochePlayer), typeof(EfectosCoche), typeof(RPM), typeof(DamageManagerPlayer), typeof(GestionGasolinaPlayer),
			typeof(MaterialesCoche), typeof(ControlSonidosMotor), typeof(Collisionador), typeof(SistemaDisparoPlayer));
		coche.tag = "Player";
		coche.rigidbody.mass = 600;
		ParametrosCoche p = coche.GetComponent<ParametrosCoche>();
		p.tipo_reglajes = TipoReglajes.Formula_1;
		// n = 1 gives front-wheel drive, n = 2 gives all-wheel drive, and n = 0 and 3 give
		// rear-wheel drive.
		p.tipo_traccion = n == 1 ? TipoTraccion.Delantera : n == 2 ? TipoTraccion.Total : TipoTraccion.Trasera;
		// Torque rises by 20 per index: 200, 220, 240 and 260 for n = 0 to 3.
		p.engine_torque = 200 + 20 * n;
		p.engine_torque_salida_drifting = 300;
		p.min_input_frenos = 1;
		p.max_input_frenos = 2;
		p.min_sensibilidad_controles = 1;
		p.max_sensibilidad_controles = 3;
		p.angulo_giro = 30;
		p.velocidad_comienzo_reduccion_giro = 10;
		p.divisor_drag = 100;
		p.divisor_enderezar_direccion = 2;
		p.centro_de_masa = -0.3f;
		p.altura_suspension = 0.2f;
		p.sideways_slip_minimo_derrape = 0.3f;
		// Seven gear ratios, the same list the AI cars use.
		p.array_gear_ratio = new float[] { 4, 3.2f, 2.6f, 2.2f, 1.9f, 1.6f, 1.4f };
		p.curva_de_friccion = new CurvaDeFriccion { forward_friction_extremum_slip = 0.4f, forward_friction_extremum_value = 1, forward_friction_asymptote_slip = 0.8f,
			forward_friction_asymptote_value = 0.5f, forward_friction_stiffness_factor = 1, sideways_friction_extremum_slip = 0.2f, sideways_friction_extremum_value = 1,
			sideways_friction_asymptote_slip = 0.5f, sideways_friction_asymptote_value = 0.75f, sideways_friction_stiffness_factor = 1 };
		p.factor_stiffness_friccion_lateral_drifting = 0.6f;
		// The four assignments below rely on Ruedas returning front-right, front-left, rear-right,
		// rear-left in that order.
		WheelCollider[] ruedas = Ruedas(coche, "WheelColliderPlayer", suelo);
		p.wheel_collider_delantero_derecho = ruedas[0];
		p.wheel_collider_delantero_izquierdo = ruedas[1];
		p.wheel_collider_trasero_derecho = ruedas[2];
		p.wheel_collider_trasero_izquierdo = ruedas[3];
		foreach (WheelCollider rueda in ruedas) {
			// The visual wheel's name drops Collider from the wheel's name, so
			// FrontRightWheelColliderPlayer becomes FrontRightWheelPlayer, and it is placed at the
			// collider's position. Its Llanta child becomes rueda_rotacion_x.
			Rueda visual = Hijo(coche, rueda.name.Replace("Collider", ""), rueda.transform.position, typeof(Rueda)).GetComponent<Rueda>();
			visual.wheel_collider_rueda = rueda;
			visual.rueda_rotacion_x = Hijo(visual.gameObject, "Llanta", Vector3.zero);
			visual.player = coche;
		}

		ParametrosEspecialesCoche especiales = coche.GetComponent<ParametrosEspecialesCoche>();
		especiales.salud_original = 100;
		especiales.municion_original = 200;
		especiales.gasolina_original = 100;
		coche.GetComponent<RPM>().rpm_modo_0 = true;

		EfectosCoche efectos = coche.GetComponent<EfectosCoche>();
		efectos.clip_derrape_asfalto = Clip("derrape");
		efectos.clip_escape = Clip("escape");
		efectos.objeto_estela_general_arena = Hijo(coche, "EstelaArena", Vector3.zero, typeof(ParticleSystem));
		efectos.objeto_particulas_derrape_asfalto = Hijo(coche, "ParticulasDerrape", Vector3.zero);
		efectos.shadow = Hijo(coche, "Sombra", Vector3.zero);
		efectos.fuego_escape = Hijo(coche, "FuegoEscape", new Vector3(0, 0.3f, -2));
		// fuego_escape and, below, humo_reventado start inactive.
		efectos.fuego_escape.SetActive(false);
		DamageManagerPlayer danos = coche.GetComponent<DamageManagerPlayer>();
		danos.humo_reventado = Hijo(coche, "HumoReventado", Vector3.zero);
		danos.humo_reventado.SetActive(false);
		MaterialesCoche materiales = coche.GetComponent<MaterialesCoche>();
		materiales.carroceria = Hijo(coche, "Carroceria", Vector3.zero, typeof(Renderer));
		materiales.aleron_delantero = Hijo(coche, "AleronDelantero", new Vector3(0, 0, 2), typeof(Renderer));
		materiales.aleron_trasero = Hijo(coche, "AleronTrasero", new Vector3(0, 0, -2), typeof(Renderer));
		materiales.array_materiales = new Material[4];
		for (int i = 0; i < 4; i++)
			materiales.array_materiales[i] = new Material { name = "PinturaCoche_" + i };
		ControlSonidosMotor sonidos = coche.GetComponent<ControlSonidosMotor>();
		sonidos.array_sonidos_motor = new GameObject[3];
		// Three engine sound children, each with its own AudioSource, clip and a pitch range of
		// 0.5 to 2.
		for (int i = 0; i < 3; i++) {
			GameObject sonido = Hijo(coche, "SonidoMotor_" + i, Vector3.zero, typeof(AudioSource), typeof(SonidoMotor));
			sonido.audio.clip = Clip("motor_" + i);
			SonidoMotor motor = sonido.GetComponent<SonidoMotor>();
			motor.min_pitch = 0.5f;
			motor.max_pitch = 2;
			motor.divisor_pitch = 3000;
			sonidos.array_sonidos_motor[i] = sonido;
		}
		Collisionador colisiones = coche.GetComponent<Collisionador>();
		colisiones.clip_impacto = Clip("impacto");
		colisiones.particulas_impacto = Hijo(coche, "ParticulasImpacto", Vector3.zero);

		SistemaDisparoPlayer arma = coche.GetComponent<SistemaDisparoPlayer>();
		// Hijo offsets are in the car's local space, so both firing points sit 2.5 m ahead, at two
		// heights.
		arma.punto_disparo_alto = Hijo(coche, "PuntoDisparoAlto", new Vector3(0, 0.8f, 2.5f));
		arma.punto_disparo_bajo = Hijo(coche, "PuntoDisparoBajo", new Vector3(0, 0.4f, 2.5f));

		Hijo(coche, "ObjetivoCamaraExterior", new Vector3(0, 1, 0));
		Hijo(coche, "ObjetivoCamaraCabina_0", new Vector3(0, 1, 0.5f));
		Hijo(coche, "ObjetivoCamaraCabina_1", new Vector3(0, 1.3f, -0.5f));
		Hijo(coche, "PosicionGUIMunicion", new Vector3(-1.5f, 0.5f, 0));
		Hijo(coche, "PosicionGUIGasolina", new Vector3(1.5f, 0.5f, 0));
		Hijo(coche, "PosicionGUICarroceria", new Vector3(0, 0.5f, 2));
		return coche;
	}

	/// <summary>
	/// The index sets the layout: an even i is on the right (x = 0.8), and an i below 2 is at the
	/// front (z = 1.5). For example, i = 3 gives RearLeft at (-0.8, 0.3, -1.5). sufijo keeps player
	/// and AI wheel names apart.
	/// </summary>
	static WheelCollider[] Ruedas (GameObject coche, string sufijo, Collider suelo) {
		string[] nombres = { "FrontRight", "FrontLeft", "RearRight", "RearLeft" };
		WheelCollider[] ruedas = new WheelCollider[4];
		for (int i = 0; i < 4; i++) {
			Vector3 posicion = new Vector3(i % 2 == 0 ? 0.8f : -0.8f, 0.3f, i < 2 ? 1.5f : -1.5f);
			ruedas[i] = Hijo(coche, nombres[i] + sufijo, posicion, typeof(WheelCollider)).GetComponent<WheelCollider>();
			ruedas[i].radius = 0.35f;
			// Each wheel's contacto_suelo records the shared ground collider.
			ruedas[i].contacto_suelo = new WheelHit { collider = suelo };
		}
		return ruedas;
	}

	/// <summary>
	/// All AI cars share torque 200 and the gear list; only the name changes with n.
	/// </summary>
	static GameObject CocheIA (int n, Collider suelo) {
		GameObject coche = Objeto("Coche_IA_" + n, typeof(Rigidbody), typeof(AudioSource), typeof(Collider), typeof(ControlMonoplazaIA),
			typeof(DamageManagerIA), typeof(BarraSaludIA), typeof(ActivarHumoIA), typeof(EfectosMonoplazaIA));
		coche.audio.clip = Clip("motor_ia");
		coche.rigidbody.mass = 600;
		ControlMonoplazaIA control = coche.GetComponent<ControlMonoplazaIA>();
		WheelCollider[] ruedas = Ruedas(coche, "WheelColliderIA", suelo);
		control.rueda_delantera_derecha = ruedas[0];
		control.rueda_delantera_izquierda = ruedas[1];
		control.rueda_trasera_derecha = ruedas[2];
		control.rueda_trasera_izquierda = ruedas[3];
		control.array_marchas = new float[] { 4, 3.2f, 2.6f, 2.2f, 1.9f, 1.6f, 1.4f };
		control.engine_torque = 200;
		// The AI gets its first waypoint as a name, Waypoint_0, rather than a reference.
		control.waypoint_string = "Waypoint_0";
		control.array_puntos_raycast_frontales = new Transform[3];
		control.array_puntos_raycast_laterales = new Transform[3];
		// Three front ray origins at x = -1, 0 and 1 on the nose, and three side ones at z = -1, 0
		// and 1 along the centre line.
		for (int i = 0; i < 3; i++) {
			control.array_puntos_raycast_frontales[i] = Hijo(coche, "RaycastFrontal_" + i, new Vector3(i - 1, 0.5f, 2.5f)).transform;
			control.array_puntos_raycast_laterales[i] = Hijo(coche, "RaycastLateral_" + i, new Vector3(0, 0.5f, i - 1)).transform;
		}
		control.mesh_car = Hijo(coche, "Mesh", Vector3.zero);
		Hijo(control.mesh_car, "Carroceria", Vector3.zero, typeof(Renderer));
		control.ruedas_alta_calidad = Hijo(coche, "RuedasAltaCalidad", Vector3.zero);
		control.ruedas_baja_calidad = Hijo(coche, "RuedasBajaCalidad", Vector3.zero);
		control.shadow = Hijo(coche, "Sombra", Vector3.zero);
		Hijo(coche, "LuzTrasera", new Vector3(0, 0.5f, -2.5f)).tag = "LuzTrasera";

		// AI cars get 1000 health; the Objeto call above adds the three damage scripts that
		// PartesDanos reads.
		DamageManagerIA danos = PartesDanos(coche, 1000);
		danos.script_control_monoplaza_ia = control;
		danos.script_efectos_monoplaza_ia = coche.GetComponent<EfectosMonoplazaIA>();
		danos.script_efectos_monoplaza_ia.objeto_estela_tierra = Hijo(coche, "EstelaTierra", Vector3.zero, typeof(ParticleSystem));
		return coche;
	}

	// Salud, barra de salud y humos de lo que el player puede dañar: coches IA, helicópteros y drones
	static DamageManagerIA PartesDanos (GameObject objeto, float salud) {
		// GetComponent returns null if a script is missing, so each caller adds DamageManagerIA,
		// BarraSaludIA and ActivarHumoIA first.
		DamageManagerIA danos = objeto.GetComponent<DamageManagerIA>();
		danos.efecto_explosion = true;
		danos.salud = salud;
		danos.script_barra_salud_ia = objeto.GetComponent<BarraSaludIA>();
		danos.script_activar_humo_ia = objeto.GetComponent<ActivarHumoIA>();
		danos.barra_salud = Hijo(objeto, "BarraSalud", new Vector3(0, 2, 0));
		// The same BarraSalud object is referenced by both the damage manager and the bar script.
		danos.script_barra_salud_ia.barra_salud = danos.barra_salud;
		danos.flash = Hijo(objeto, "Flash", new Vector3(0, 0, 2));
		ActivarHumoIA humo = danos.script_activar_humo_ia;
		humo.humo_averiado = Hijo(objeto, "HumoAveriado", Vector3.up, typeof(RotacionHumoCocheIA));
		humo.humo_reventado = Hijo(objeto, "HumoReventado", Vector3.up, typeof(RotacionHumoCocheIA));
		// Both smoke children start inactive.
		humo.humo_averiado.SetActive(false);
		humo.humo_reventado.SetActive(false);
		return danos;
	}

	static void Enemigos () {
		// Helicopters spawn 30 m outside the track at 90 and 270 degrees, which are (150, 0, 180)
		// and (150, 0, -180).
		Objeto("PuntoInstanciarHelicopteros", PuntoPista(90, 30)).tag = "PuntoInstanciarHelicopteros";
		Objeto("PuntoInstanciarHelicopteros", PuntoPista(270, 30)).tag = "PuntoInstanciarHelicopteros";
		// El primer grupo de zombies, a menos de distancia_activacion (120 m) de la parrilla
		Objeto("PuntoInstanciarZombies", PuntoPista(30)).tag = "PuntoInstanciarZombies";
		// The second zombie point is at 200 degrees; the first, at 30 degrees, is about (20, 0,
		// 75), roughly 78 m from the origin.
		Objeto("PuntoInstanciarZombies", PuntoPista(200)).tag = "PuntoInstanciarZombies";
		// The drone spawns 40 m outside the track at 180 degrees, which is about (340, 0, 0).
		Objeto("PuntoInstanciarDroneCazador", PuntoPista(180, 40)).tag = "PuntoInstanciarDroneCazador";
		Objeto("SistemasHelicopteros");
		Objeto("SistemasDroneCazadores");
		Objeto("SistemasZombies");
		// The three prefabs are built only at this point, after Circuito, because the drone prefab
		// looks up Waypoint_6.
		InstanciadorEnemigos instanciador = Script<InstanciadorEnemigos>("InstanciadorEnemigos");
		instanciador.prefab_sistema_helicoptero = SistemaHelicoptero();
		instanciador.prefab_sistema_drone_cazador = SistemaDroneCazador();
		instanciador.prefab_grupo_zombies = GrupoZombies();

		MisilesDronePredator predator = Script<MisilesDronePredator>("SistemaDronePredator");
		// The predator sits 60 m above the centre of the circle.
		predator.transform.position = new Vector3(150, 60, 0);
		predator.mirilla_0 = Hijo(predator.gameObject, "Mirilla_0", Vector3.zero);
		predator.mirilla_1 = Hijo(predator.gameObject, "Mirilla_1", Vector3.zero);
		predator.puntos_instanciar_bombas = PuntosBombas(predator.gameObject, 11);
		predator.minimo_retardo = 3;
		predator.maximo_retardo = 6;
		ObjetivoDroneCazador objetivo = Script<ObjetivoDroneCazador>("ObjetivoDroneCazador");
		objetivo.altura = 20;
		objetivo.distancia = 30;
	}

	static GameObject[] PuntosBombas (GameObject padre, int n) {
		GameObject[] puntos = new GameObject[n];
		// Points spread along local x from -150 in steps of 300/n, 60 m below the parent, with z
		// cycling -20, 0, 20. The 300f keeps the division in floating point. For the predator at
		// (150, 60, 0) with n = 11, point 0 lands at (0, 0, -20) and point 10 at about (272.7, 0,
		// 0).
		for (int i = 0; i < n; i++)
			puntos[i] = Hijo(padre, "PuntoBomba_" + i, new Vector3(-150 + 300f * i / n, -60, 20 * (i % 3 - 1)));
		return puntos;
	}

	static GameObject SistemaHelicoptero () {
		GameObject sistema = Objeto("SistemaHelicoptero", typeof(SistemaHelicoptero));
		// The helicopter hangs 30 m above the system root.
		GameObject helicoptero = Hijo(sistema, "Helicoptero", new Vector3(0, 30, 0), typeof(AudioSource), typeof(Collider), typeof(HelicopteroIA),
			typeof(DamageManagerIA), typeof(BarraSaludIA), typeof(ActivarHumoIA));
		helicoptero.tag = "HelicopteroIA";
		helicoptero.audio.clip = Clip("disparo_helicoptero");
		sistema.GetComponent<SistemaHelicoptero>().helicoptero = helicoptero;
		sistema.GetComponent<SistemaHelicoptero>().distancia_desactivar_elementos = 400;
		HelicopteroIA ia = helicoptero.GetComponent<HelicopteroIA>();
		ia.velocidad = 20;
		ia.velocidad_rotacion = 2;
		ia.distancia_ataque = 60;
		ia.rotor = Hijo(helicoptero, "Rotor", Vector3.up, typeof(AudioSource));
		ia.sonido_rotor = ia.rotor.audio;
		DamageManagerIA danos = PartesDanos(helicoptero, 600);
		danos.script_helicoptero_ia = ia;
		// Reuses the Flash child that PartesDanos created, so this line must follow that call.
		ia.flash = danos.flash;
		// Registered only once the whole hierarchy and all its fields are set.
		Motor.Prefab(sistema);
		return sistema;
	}

	static GameObject SistemaDroneCazador () {
		GameObject sistema = Objeto("SistemaDroneCazador");
		GameObject drone = Hijo(sistema, "DroneCazador", new Vector3(0, 25, 0), typeof(AudioSource), typeof(Collider), typeof(DroneCazadorIA),
			typeof(DamageManagerIA), typeof(BarraSaludIA), typeof(ActivarHumoIA));
		drone.tag = "DroneCazadorIA";
		drone.audio.clip = Clip("disparo_drone");
		DroneCazadorIA ia = drone.GetComponent<DroneCazadorIA>();
		ia.velocidad_normal = 15;
		ia.velocidad_perseguir = 60;
		ia.velocidad_rotacion = 2;
		ia.distancia_ataque = 80;
		// Recorre el circuito desde Waypoint_6 hasta tener al player a su alcance; vuela a 25 m de alto
		ia.ia_waypoints = true;
		// GameObject.Find returns null if Waypoint_6 does not exist, so this needs Circuito to
		// have run first.
		ia.active_waypoint = GameObject.Find("Waypoint_6").GetComponent<Waypoint>();
		ia.distancia_minima_punto = 30;
		ia.altura_drone = 25;
		ia.ratio_fire = 0.2f;
		ia.flash_rate = 0.1f;
		ia.tiempo_entre_rafagas = 4;
		ia.tiempo_espera_disparo = 1;
		ia.mirilla_0 = Hijo(drone, "Mirilla_0", Vector3.zero);
		ia.mirilla_1 = Hijo(drone, "Mirilla_1", Vector3.zero);
		ia.mirilla_2 = Hijo(drone, "Mirilla_2", Vector3.zero);
		ia.mirilla_3 = Hijo(drone, "Mirilla_3", Vector3.zero);
		ia.mirilla_4 = Hijo(drone, "Mirilla_4", Vector3.zero);
		// Fourteen bomb points, laid out with the same formula as the predator's.
		ia.puntos_instanciar_bombas = PuntosBombas(drone, 14);
		ia.rotor_0 = Hijo(drone, "Rotor_0", Vector3.up, typeof(AudioSource));
		// Only Rotor_0 has the AudioSource that becomes sonido_rotor.
		ia.rotor_1 = Hijo(drone, "Rotor_1", Vector3.up);
		ia.sonido_rotor = ia.rotor_0.audio;
		DamageManagerIA danos = PartesDanos(drone, 400);
		danos.script_drone_cazador_ia = ia;
		ia.flash = danos.flash;
		Motor.Prefab(sistema);
		return sistema;
	}

	static GameObject GrupoZombies () {
		GameObject grupo = Objeto("GrupoZombie", typeof(GrupoZombie));
		grupo.tag = "GrupoZombie";
		for (int i = 0; i < 3; i++) {
			// Three zombies 4 m apart along x, at 0, 4 and 8, each with its CharacterController
			// set as a trigger.
			GameObject zombie = Hijo(grupo, "Zombie_" + i, new Vector3(4 * i, 0, 0), typeof(CharacterController), typeof(Animation),
				typeof(ZombieIA), typeof(DamageManagerZombie), typeof(DamageZombie));
			zombie.GetComponent<CharacterController>().isTrigger = true;
			ZombieIA ia = zombie.GetComponent<ZombieIA>();
			ia.velocidad_andando = 1.5f;
			ia.velocidad_parado = 0;
			ia.velocidad_rotacion = 3;
			zombie.GetComponent<DamageZombie>().damage = 5;
		}
		Motor.Prefab(grupo);
		return grupo;
	}

	// PoolManager: nueve prefabs con sus puntos, lejos de la pista
	static void Pool () {
		PoolManager pool = Script<PoolManager>("PoolManager");
		pool.prefab_bullet_0 = Prefab("Bullet", 1, typeof(Rigidbody), typeof(Collider));
		pool.prefab_bullet_0.tag = "Bullet";
		pool.prefab_metralla_0 = Prefab("Metralla_0", 1, typeof(EfectoMetralla));
		pool.prefab_metralla_1 = Prefab("Metralla_1", 1, typeof(EfectoMetralla));
		// Each metralla gets its own Esquirla, since Prefab creates a new object on every call.
		foreach (GameObject metralla in new[] { pool.prefab_metralla_0, pool.prefab_metralla_1 }) {
			metralla.GetComponent<EfectoMetralla>().metralla = Prefab("Esquirla", 1);
			metralla.GetComponent<EfectoMetralla>().max_size_metralla = 3;
		}
		pool.prefab_explosion_0 = Explosion("Explosion_0");
		pool.prefab_explosion_1 = Explosion("Explosion_1");
		pool.prefab_humo_explosion_0 = Prefab("HumoExplosion", 4);
		pool.prefab_explosion_miembros_0 = Prefab("ExplosionMiembros", 2, typeof(AudioSource), typeof(ExplosionMiembros));
		ExplosionMiembros miembros = pool.prefab_explosion_miembros_0.GetComponent<ExplosionMiembros>();
		miembros.fuerza_explosion = 300;
		miembros.radio_explosion = 5;
		miembros.array_sonidos = new[] { Clip("miembros_0"), Clip("miembros_1") };
		pool.prefab_sangre_0 = Prefab("Sangre", 1);
		pool.prefab_miembro_0 = Prefab("Miembro", 4, typeof(Rigidbody), typeof(Collider), typeof(DamageManagerMiembro));
		// Each suffix must match a public PoolManager field named punto_instanciacion_ plus the
		// suffix. GetField returns null for a missing name, and SetValue then throws. Every point
		// sits 500 m below the pool object.
		foreach (string punto in new[] { "bullets_0", "metralla_0", "metralla_1", "explosiones_0", "explosiones_1", "humo_explosiones_0",
			"explosiones_miembros_0", "sangre_0", "miembros_0" })
			typeof(PoolManager).GetField("punto_instanciacion_" + punto).SetValue(pool, Hijo(pool.gameObject, "Punto_" + punto, new Vector3(0, -500, 0)));
	}

	/// <summary>
	/// Adds the components, then a Reset with lifetime vida, then calls Motor.Prefab, so the Reset
	/// is already present when the object is registered.
	/// </summary>
	static GameObject Prefab (string nombre, float vida, params Type[] componentes) {
		GameObject prefab = Objeto(nombre, componentes);
		prefab.AddComponent<Reset>().tiempo_de_vida = vida;
		Motor.Prefab(prefab);
		return prefab;
	}

	/// <summary>
	/// Like Prefab with a lifetime of 3, plus the explosion settings and a Flash child, all set
	/// before Motor.Prefab.
	/// </summary>
	static GameObject Explosion (string nombre) {
		GameObject explosion = Objeto(nombre, typeof(AudioSource), typeof(Explosion));
		explosion.AddComponent<Reset>().tiempo_de_vida = 3;
		Explosion e = explosion.GetComponent<Explosion>();
		e.fuerza_explosion = 5000;
		e.radio_explosion = 10;
		e.efecto_humo = true;
		e.tiempo_aparicion_humo = 0.5f;
		Hijo(explosion, "Flash", Vector3.zero, typeof(EfectosFlash)).GetComponent<EfectosFlash>().velocidad_rotacion = 90;
		Motor.Prefab(explosion);
		return explosion;
	}

	// Los botones del coche, que Controles coloca según el modo de control
	static void Controles () {
		// global:: selects the Controles type, because this class's own Controles method hides
		// that name here.
		GameObject menu = Objeto("MenuAjustes_Y_Pausa", typeof(MenuAjustes_Y_Pausa), typeof(global::Controles));
		global::Controles controles = menu.GetComponent<global::Controles>();
		MenuAjustes_Y_Pausa pausa = menu.GetComponent<MenuAjustes_Y_Pausa>();
		pausa.controles = Objeto("Controles");
		// campos and nombres are paired by index: boton_acelerador gets ControlACELERADOR, and so
		// on. nombres needs at least as many entries as campos.
		string[] campos = { "boton_acelerador", "boton_frenar", "boton_izquierda", "boton_derecha", "boton_mitad_izquierda", "boton_mitad_derecha", "boton_mitad_inferior" };
		string[] nombres = { "ControlACELERADOR", "ControlFRENAR", "ControlIZQUIERDA", "ControlDERECHA", "ControlMITAD_IZQUIERDA", "ControlMITAD_DERECHA", "ControlMITAD_INFERIOR" };
		for (int i = 0; i < campos.Length; i++) {
			// Boton puts each button in the next free screen cell; the loop then moves it under
			// the Controles object.
			GameObject boton = Boton(nombres[i]).gameObject;
			boton.transform.parent = pausa.controles.transform;
			typeof(global::Controles).GetField(campos[i]).SetValue(controles, boton);
		}
		controles.boton_disparo_alto = Boton("DisparoAlto").gameObject;
		controles.boton_disparo_bajo = Boton("DisparoBajo").gameObject;
		Hijos(pausa.controles, controles.boton_disparo_alto.transform, controles.boton_disparo_bajo.transform);
		controles.textura_volante = Textura("volante");

		// Requires LogicaCarrera to have run, because the button is read from CambioCamara on
		// GameLogic.
		pausa.boton_cambio_camara = GameObject.Find("GameLogic").GetComponent<CambioCamara>().boton_cambio_camara;
		pausa.textos = Objeto("Textos");
		// Runs after the fields set by hand, so it only creates the remaining empty ones, which
		// the next two calls then reparent and deactivate.
		Rellenar(pausa);
		Hijos(pausa.textos, pausa.guitext_ayuda_direccion, pausa.guitext_restaurar_configuracion);
		// These pause and settings items start inactive.
		Inactivos(pausa.boton_continuar, pausa.boton_main_menu, pausa.boton_ayuda_direccion, pausa.boton_restaurar, pausa.guitext_boton_main_menu,
			pausa.guitext_boton_continuar, pausa.textos, pausa.fondo_oscuro, pausa.gui_seleccion_ayuda_direccion);
	}

	static void Camaras () {
		CarSmoothFollow exterior = Script<CarSmoothFollow>("CamaraExterior");
		exterior.smooth_altura = 5;
		exterior.smooth_rotacion = 0.2f;
		exterior.smooth_distancia = 0.3f;
		exterior.multiplicador_distancia = 0.02f;
		// The Main Camera is a child of the exterior follow object, at its origin.
		ControlCamaraAcelerometro inclinacion = Hijo(exterior.gameObject, "Main Camera", Vector3.zero, typeof(Camera), typeof(ControlCamaraAcelerometro))
			.GetComponent<ControlCamaraAcelerometro>();
		inclinacion.maxima_inclinacion_acelerometro = 20;
		inclinacion.maxima_inclinacion_botones = 10;
		inclinacion.smooth = 5;
		CamaraCarSmooth suave = Objeto("CamaraCarSmooth", typeof(Camera), typeof(CamaraCarSmooth)).GetComponent<CamaraCarSmooth>();
		suave.distancia = 6;
		suave.altura = 2;
		suave.smooth_rotacion = 0.05f;
		Objeto("CamaraCabina", typeof(Camera), typeof(CamaraCabina));
	}

	static void Ambiente () {
		ConfiguracionRenderSetting render = Script<ConfiguracionRenderSetting>("ConfiguracionRenderSetting");
		render.iluminacion_color_despejado = new Color(0.6f, 0.6f, 0.6f);
		render.color_niebla_despejado = new Color(0.8f, 0.8f, 0.9f);
		render.intensidad_luz_despejado = 0.8f;
		render.desactivar_sombras = true;
		// One sunny skybox.
		Rellenar(render, "array_skybox_soleado", 1);
		Objeto("Luz_1", typeof(Light));
		Rellenar(Script<Lluvia>("Lluvia"));
		Script<ObjetoMiniMap>("ObjetoMiniMap").TagObjetivo = "Player";
		Rellenar(Script<MostrarFPS>("MostrarFPS"));
		GeneradorCiudades ciudad = Script<GeneradorCiudades>("GeneradorCiudades");
		// The city is placed at (600, 0, 600), away from the track, which spans x 0 to 300 and z
		// -150 to 150.
		ciudad.transform.position = new Vector3(600, 0, 600);
		ciudad.ancho = 300;
		ciudad.largo = 300;
		ciudad.base_ciudad = Objeto("BaseCiudad");
		ciudad.array_edificios = new[] { Objeto("Edificio_0"), Objeto("Edificio_1") };
		// The base and the two buildings become prefabs for the generator.
		Motor.Prefab(ciudad.base_ciudad);
		foreach (GameObject edificio in ciudad.array_edificios)
			Motor.Prefab(edificio);
		Objeto("Quad", typeof(MeshFilter), typeof(CreateMesh));
	}

	static void PitStop () {
		// The player's pit trigger sits at 355 degrees, 10 m inside the track (radius 140), among
		// the AI pitlane points at 350 to 360 degrees.
		GameObject pit = Objeto("LogicaPitStop", PuntoPista(355, -10), typeof(Collider), typeof(AudioSource), typeof(EntradaPitStop));
		pit.GetComponent<Collider>().isTrigger = true;
		pit.audio.clip = Clip("atornillador");
		// The six pit-stop buttons are not stored, so they can only be reached by name. Each takes
		// the next screen cell.
		foreach (string nombre in new[] { "GUIDesmontarMunicion", "GUIDesmontarGasolina", "GUIDesmontarCarroceria",
			"GUIRestablecerMunicion", "GUIRestablecerGasolina", "GUIRestablecerCarroceria" })
			Boton(nombre);
	}

	static void Interfaz () {
		Rellenar(Script<IndicadorTrasero>("IndicadorTrasero"));
		Rellenar(Script<IndicadorVehiculosIA>("IndicadorVehiculosIA"));
		Rellenar(Script<SistemaVoltearCoche>("SistemaVoltearCoche"));
		// Boton builds the bar in the next screen cell, and the bar script is then added to that
		// same object.
		Boton("BarraGasolinaPlayer").gameObject.AddComponent<BarraGasolinaPlayer>();
		Boton("BarraSaludPlayer").gameObject.AddComponent<BarraSaludPlayer>();
	}
}
