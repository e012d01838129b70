/*
 * Checks enemy spawning and behaviour, along with the race's scenery, on CIRCUITO_0. It covers
 * helicopters, zombies, both drone kinds, the pools for bullets, explosions and debris, render
 * settings, rain, the minimap, tail lights and the generated city. The helpers read Motor.Objetos,
 * so they also see inactive objects that GameObject.Find would miss. Tests move the player next to
 * an enemy, advance time, and measure distances or health changes. Two tests clear at the end the
 * static advantage flag they enabled, since it outlives the scene.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class EnemigosYAmbienteTests : Prueba {

	/// <summary>
	/// Prefix of every enemy warning message.
	/// </summary>
	const string peligro = "Atencion, Peligro!!!\n";

	/// <summary>
	/// Only active ones, such as pool objects currently in use.
	/// </summary>
	static List<GameObject> Activos (string nombre) {
		return Motor.Objetos.Where(o => o.name == nombre && o.activeSelf).ToList();
	}

	static List<Vector3> Posiciones (string nombre) {
		return Motor.Objetos.Where(o => o.name == nombre).Select(Sitio).ToList();
	}

	static Vector3 Sitio (GameObject o) {
		return o.transform.position;
	}

	static float Distancia (GameObject a, GameObject b) {
		return Vector3.Distance(Sitio(a), Sitio(b));
	}

	// La carrera tras los semáforos (2 s), con los enemigos despiertos
	static GameObject Salida () {
		Escena("CIRCUITO_0");
		Motor.Esperar(2.1f);
		return Sesion.Buscar("Player");
	}

	[Fact]
	public void LaPrimeraVueltaTraeHelicopterosZombiesYUnDroneConSusAvisos () {
		Escena("CIRCUITO_0");
		// Each spawn point gets one clone, in the same order.
		Assert.Equal(Posiciones("PuntoInstanciarHelicopteros"), Posiciones("SistemaHelicoptero(Clone)"));
		Assert.Equal(Posiciones("PuntoInstanciarZombies"), Posiciones("GrupoZombie(Clone)"));
		Assert.Equal(Posiciones("PuntoInstanciarDroneCazador"), Posiciones("SistemaDroneCazador(Clone)"));
		// The systems are spawned but stay inactive until their warning; Find sees only active
		// objects.
		Assert.Null(GameObject.Find("SistemasHelicopteros"));
		List<string> avisos = new List<string>();
		GUIText mensaje = Buscar<GUICarrera>("GameLogic").guitext_mensaje;
		// Runs 320 frames and collects each distinct message while it is shown.
		for (int i = 0; i < 320; i++) {
			Motor.Frame();
			if (mensaje.gameObject.activeSelf && !avisos.Contains(mensaje.text))
				avisos.Add(mensaje.text);
		}
		Assert.Equal(new[] { peligro + "Helicopteros exterminadores cerca", peligro + "Zombies",
			peligro + "Drone Predator sobrevolando la zona" }, avisos);
		Assert.NotNull(GameObject.Find("SistemasHelicopteros"));
		Assert.NotNull(GameObject.Find("SistemasZombies"));
		Assert.NotNull(GameObject.Find("SistemaDronePredator"));
		// No hunter drone appears in the first lap.
		Assert.Null(GameObject.Find("SistemasDroneCazadores"));
		Assert.Empty(Motor.errores);
	}

	[Fact]
	public void ElDroneCazadorRelevaAlPredatorSoloSiNoSeHaDerribadoNingunDrone () {
		Escena("CIRCUITO_0");
		GestionEnemigos enemigos = Buscar<GestionEnemigos>("GameLogic");
		GUIText mensaje = Buscar<GUICarrera>("GameLogic").guitext_mensaje;
		// Con la semilla 1 el sorteo da el predator y con la 0 el cazador
		Random.seed = 1;
		enemigos.ActivarEnemigoAleatorio(2);
		Assert.Equal(peligro + "Drone Predator sobrevolando la zona", mensaje.text);
		// Activating the drone leaves the helicopters off.
		Assert.Null(GameObject.Find("SistemasHelicopteros"));
		// With a drone already shot down, seed 0 still keeps the predator.
		VariablesGlobales.drones_eliminados = 1;
		Random.seed = 0;
		enemigos.ActivarEnemigoAleatorio(3);
		Assert.NotNull(GameObject.Find("SistemaDronePredator"));
		Assert.Null(GameObject.Find("SistemasDroneCazadores"));
		VariablesGlobales.drones_eliminados = 0;
		Random.seed = 0;
		// With none shot down, seed 0 swaps the predator for the hunter, which is announced after
		// 2.1 s.
		enemigos.ActivarEnemigoAleatorio(4);
		Assert.Null(GameObject.Find("SistemaDronePredator"));
		Assert.NotNull(GameObject.Find("SistemasDroneCazadores"));
		Motor.Esperar(2.1f);
		Assert.Equal(peligro + "Drone Cazador en el aire", mensaje.text);
		Assert.Empty(Motor.errores);
	}

	[Fact]
	public void LosHelicopterosBuscanAlPlayerYAlAlcanceLeDisparanQuitandoleSalud () {
		GameObject player = Salida();
		ParametrosEspecialesCoche coche = player.GetComponent<ParametrosEspecialesCoche>();
		HelicopteroIA helicoptero = Buscar<HelicopteroIA>("HelicopteroIA");
		// Ya girado, se acerca a 20 m/s
		Motor.Esperar(1);
		float lejos = Distancia(helicoptero.gameObject, player);
		Motor.Esperar(1);
		// One second of flight closes 19 to 20 m.
		Assert.InRange(lejos - Distancia(helicoptero.gameObject, player), 19, 20.01f);
		Assert.Equal(100, coche.GetSalud());
		// 30 m below the helicopter is within its range.
		player.transform.position = Sitio(helicoptero.gameObject) + Vector3.up * -30;
		Motor.Esperar(1.5f);
		Assert.True(helicoptero.GetDisparando());
		Assert.True(helicoptero.flash.activeSelf);
		Assert.NotNull(GameObject.Find("MetrallaImpactoBulletPlayerHelicoptero"));
		// Medio segundo de margen y luego 0,2 cada 0,12 s: nueve disparos
		Assert.InRange(coche.GetSalud(), 98, 98.45f);
		Assert.Empty(Motor.errores);
	}

	[Fact]
	public void ElPlayerEsquivaLosDisparosGirandoRapidoYLosHelicopterosLejanosSeApagan () {
		GameObject player = Salida();
		ParametrosEspecialesCoche coche = player.GetComponent<ParametrosEspecialesCoche>();
		HelicopteroIA helicoptero = Buscar<HelicopteroIA>("HelicopteroIA");
		player.transform.position = Sitio(helicoptero.gameObject) + Vector3.up * -30;
		// At 25 m/s, holding right for 1 s avoids every hit; the next second without turning does
		// not.
		player.rigidbody.velocity = Vector3.forward * 25;
		Sesion.Pulsar(Sesion.Centro("ControlDERECHA"), 1);
		Assert.Equal(100, coche.GetSalud());
		Motor.Esperar(1);
		Assert.True(coche.GetSalud() < 100);
		float salud = coche.GetSalud();
		// At 15 m/s, turning no longer helps.
		player.rigidbody.velocity = Vector3.forward * 15;
		Sesion.Pulsar(Sesion.Centro("ControlDERECHA"), 1);
		Assert.True(coche.GetSalud() < salud);
		// Fuera de su alcance vuelve a buscar y deja de acertar
		player.transform.position += Vector3.forward * -100;
		Motor.Esperar(1);
		salud = coche.GetSalud();
		Motor.Esperar(0.5f);
		Assert.Equal(salud, coche.GetSalud());
		Assert.False(helicoptero.GetDisparando());
		Assert.Null(GameObject.Find("MetrallaImpactoBulletPlayerHelicoptero"));
		// A más de 400 m se apaga y vuelve al acercarse el player
		Vector3 cerca = Sitio(player);
		// 500 m away the helicopter switches off; coming back switches it on again.
		player.transform.position = cerca + Vector3.forward * -500;
		Motor.Frame();
		Assert.False(helicoptero.gameObject.activeSelf);
		player.transform.position = cerca;
		Motor.Frame();
		Assert.True(helicoptero.gameObject.activeSelf);
		Assert.Empty(Motor.errores);
	}

	[Fact]
	public void ElDroneCazadorMarcaCincoImpactosLosBombardeaYPersigueElPuntoDelanteDelPlayer () {
		GameObject player = Salida();
		Random.seed = 0;
		// Seed 0 makes this draw produce the hunter drone.
		Buscar<GestionEnemigos>("GameLogic").ActivarEnemigoAleatorio(2);
		DroneCazadorIA drone = Buscar<DroneCazadorIA>("DroneCazadorIA");
		GameObject[] mirillas = { drone.mirilla_0, drone.mirilla_1, drone.mirilla_2, drone.mirilla_3, drone.mirilla_4 };
		Motor.Esperar(0.5f);
		Assert.DoesNotContain(mirillas, m => m.activeSelf);
		// A menos de 80 m ataca
		player.transform.position = Sitio(drone.gameObject) + new Vector3(0, -25, -50);
		Motor.Esperar(0.1f);
		// Within 0.1 s the five sights appear on the ground, at y 0.
		List<Vector3> marcas = mirillas.Select(Sitio).ToList();
		Assert.All(mirillas, m => Assert.True(m.activeSelf));
		Assert.All(marcas, p => Assert.Equal(0, p.y));
		Motor.Esperar(2);
		// Two seconds later an explosion lands on each sight, in sight order.
		Assert.Equal(marcas, Activos("Explosion_0(Clone)").Select(Sitio));
		// Lejos (150 m) vuela a 60 m/s al punto 30 m por delante del player y 20 m de alto
		player.transform.position = Vector3.zero;
		Motor.Frame();
		GameObject objetivo = Sesion.Buscar("ObjetivoDroneCazador");
		// With the player at the origin, the target sits 30 m ahead and 20 m up.
		Assert.Equal(new Vector3(0, 20, 30), Sitio(objetivo));
		Motor.Esperar(1);
		float d = Distancia(drone.gameObject, objetivo);
		Motor.Esperar(1);
		Assert.InRange(d - Distancia(drone.gameObject, objetivo), 58, 60.01f);
		// Cerca, a la velocidad del player
		Motor.Esperar(3);
		player.rigidbody.velocity = Vector3.forward * 10;
		d = Distancia(drone.gameObject, objetivo);
		Motor.Esperar(1);
		Assert.InRange(d - Distancia(drone.gameObject, objetivo), 9.5f, 10.1f);
		Assert.Empty(Motor.errores);
	}

	[Fact]
	public void ElDronePredatorMarcaDosPuntosYDosSegundosDespuesLosBombardea () {
		Salida();
		MisilesDronePredator predator = Buscar<MisilesDronePredator>("SistemaDronePredator");
		Vector3 a = Sitio(predator.mirilla_0), b = Sitio(predator.mirilla_1);
		// Bomb points projected to the ground: the first six serve one sight and the rest the
		// other.
		IEnumerable<Vector3> suelo = predator.puntos_instanciar_bombas.Select(p => Vector3.Scale(Sitio(p), new Vector3(1, 0, 1)));
		Assert.Contains(a, suelo.Take(6));
		Assert.Contains(b, suelo.Skip(6));
		Motor.Esperar(1.8f);
		// No explosion at 1.8 s; by 2.5 s both marks have been hit and the first sight is hidden.
		Assert.Empty(Activos("Explosion_0(Clone)"));
		Motor.Esperar(0.7f);
		Assert.Equal(new[] { a, b }, Activos("Explosion_0(Clone)").Select(Sitio));
		Assert.False(predator.mirilla_0.activeSelf);
		// La siguiente pareja, entre 3 y 6 s después de la primera
		int frames = 125;
		for (; !predator.mirilla_0.activeSelf && frames < 400; frames++)
			Motor.Frame();
		Assert.InRange(frames * Motor.paso, 3, 6);
		Assert.Empty(Motor.errores);
	}

	[Fact]
	public void LosZombiesDespiertanCercaDelPlayerSeLeAcercanYRevientanEnMiembros () {
		GameObject player = Salida();
		// Groups are found by tag, in Motor.Objetos order.
		GameObject[] grupos = Motor.Objetos.Where(o => o.tag == "GrupoZombie").ToArray();
		// Desde la parrilla se despierta el primer grupo
		Assert.True(grupos[0].activeSelf);
		Assert.False(grupos[1].activeSelf);
		// Moves the player near the first group and lets it wake.
		player.transform.position = new Vector3(75, 0, 100);
		Motor.Esperar(5.5f);
		GameObject[] zombies = Motor.Objetos.Where(o => o.transform.parent == grupos[0].transform).ToArray();
		float[] antes = zombies.Select(z => Distancia(z, player)).ToArray();
		Motor.Esperar(1);
		// Los que andan se le acercan a 1,5 m/s y los demás esperan
		bool[] andan = zombies.Select(z => new[] { "walk", "shamble", "crawl" }.Contains(z.GetComponent<Animation>().clip_reproduciendo)).ToArray();
		Assert.Contains(true, andan);
		for (int i = 0; i < zombies.Length; i++)
			Assert.Equal(andan[i] ? 1.5 : 0, antes[i] - Distancia(zombies[i], player), 0.05);

		GameObject zombie = zombies[0];
		// A pooled bullet fired from the zombie's own position, which then touches it.
		Buscar<PoolManager>("PoolManager").ActivarBullet_0(zombie);
		GameObject bala = Activos("Bullet(Clone)")[0];
		Motor.Contacto(zombie, bala);
		Motor.Frame();
		// The zombie object is destroyed, which Unity's == reports as null, and it leaves five
		// limbs.
		Assert.True(zombie == null);
		Assert.False(bala.activeSelf);
		Assert.Equal(1, VariablesGlobales.zombies_eliminados);
		Assert.Equal(5, Activos("Miembro(Clone)").Count);
		// El coche también lo revienta, y pierde salud
		ParametrosEspecialesCoche coche = player.GetComponent<ParametrosEspecialesCoche>();
		float salud = coche.GetSalud();
		// Running a zombie over also bursts it into five more limbs and costs 5 health.
		Motor.Contacto(zombies[1], player);
		Motor.Frame();
		Assert.Equal(10, Activos("Miembro(Clone)").Count);
		Assert.Equal(2, VariablesGlobales.zombies_eliminados);
		// Un disparo de helicóptero puede coincidir
		Assert.InRange(salud - coche.GetSalud(), 5, 5.21f);
		Assert.Empty(Motor.errores);
	}

	[Fact]
	public void LosMiembrosSaltanSangranAlGolpearlosYConLaVentajaElZombieNoDana () {
		// Ventaja_0 at 3 makes the zombie harmless to the car.
		PlayerPrefs.SetInt("Ventaja_0", 3);
		GameObject player = Salida();
		player.transform.position = new Vector3(75, 0, 100);
		Motor.Esperar(0.1f);
		Motor.Contacto(Sesion.Buscar("Zombie_0"), player);
		Motor.Frame();
		Assert.Equal(100, player.GetComponent<ParametrosEspecialesCoche>().GetSalud());
		List<GameObject> miembros = Activos("Miembro(Clone)");
		// Every limb is thrown off with some speed.
		Assert.DoesNotContain(miembros, m => m.rigidbody.velocity == Vector3.zero);
		// Un balazo o el coche: sangre un metro sobre el miembro, y el miembro vuelve al pool
		Vector3[] sangre = { Sitio(miembros[0]) + Vector3.up, Sitio(miembros[1]) + Vector3.up };
		Buscar<PoolManager>("PoolManager").ActivarBullet_0(miembros[0]);
		Motor.Contacto(miembros[0], Activos("Bullet(Clone)")[0]);
		Motor.Contacto(miembros[1], player);
		Motor.Frame();
		Assert.Equal(sangre, Activos("Sangre(Clone)").Select(Sitio));
		// Of the five limbs, the two that were hit went back to the pool.
		Assert.Equal(3, Activos("Miembro(Clone)").Count);
		Assert.Empty(Activos("Bullet(Clone)"));
		// The advantage flag is static and would otherwise carry into other tests.
		VariablesGlobales.ventaja_player_inmune_sangre_zombie = false;
		Assert.Empty(Motor.errores);
	}

	[Fact]
	public void CadaPoolEntregaSuPrimerObjetoLibreEnElSitioYLoRecogeAlAcabarSuVida () {
		PlayerPrefs.SetInt("Ventaja_1", 3);	// sin la ventaja de mayor alcance
		Escena("CIRCUITO_0");
		PoolManager pool = Buscar<PoolManager>("PoolManager");
		GameObject punto = Sesion.Buscar("Punto_1");
		punto.transform.rotation = Quaternion.Euler(0, 90, 0);
		// The bullet copies the point's position and rotation.
		pool.ActivarBullet_0(punto);
		GameObject bala = Activos("Bullet(Clone)")[0];
		Assert.Equal(Sitio(punto), Sitio(bala));
		Assert.Equal(punto.transform.rotation, bala.transform.rotation);
		Motor.Esperar(0.5f);
		pool.ActivarBullet_0(punto);
		Assert.Equal(2, Activos("Bullet(Clone)").Count);
		// Al segundo de vida vuelve a su punto del pool, y es el primero libre otra vez
		Motor.Esperar(0.6f);
		// At 1.1 s the first bullet, with its 1 s life, is back in its pool point at (0, -500, 0);
		// the 0.6 s-old one remains.
		Assert.Single(Activos("Bullet(Clone)"));
		Assert.False(bala.activeSelf);
		Assert.Equal("Punto_bullets_0", bala.transform.parent.name);
		Assert.Equal(new Vector3(0, -500, 0), Sitio(bala));
		// The returned bullet is once again the first free one.
		pool.ActivarBullet_0(punto);
		Assert.True(bala.activeSelf);

		// La explosión empuja lo que tiene cerca
		GameObject player = Sesion.Buscar("Player");
		// An explosion 1 m ahead pushes the player backwards, and it lasts between 2.9 and 3.1 s.
		pool.ActivarExplosion_0(Sitio(player) + Vector3.forward);
		Assert.True(player.rigidbody.velocity.z < 0);
		GameObject explosion = Activos("Explosion_0(Clone)")[0];
		Motor.Esperar(2.9f);
		Assert.True(explosion.activeSelf);
		Motor.Esperar(0.2f);
		Assert.False(explosion.activeSelf);
		Assert.Empty(Motor.errores);
	}

	[Fact]
	public void LaExplosionNoEmpujaAlPlayerConSuVentajaYDejaHumoFlashYMetralla () {
		// Ventaja_0 at 4 makes the player immune to explosions, while the nearby AI car is still
		// pushed.
		PlayerPrefs.SetInt("Ventaja_0", 4);
		Escena("CIRCUITO_0");
		PoolManager pool = Buscar<PoolManager>("PoolManager");
		GameObject player = Sesion.Buscar("Player");
		GameObject ia = Sesion.Buscar("Player_IA_4");
		Vector3 sitio = Sitio(player) + Vector3.forward;
		pool.ActivarExplosion_0(sitio);
		Assert.Equal(Vector3.zero, player.rigidbody.velocity);
		Assert.NotEqual(Vector3.zero, ia.rigidbody.velocity);
		// El flash gira y late entre su tamaño y el 70 %
		Transform flash = Activos("Explosion_0(Clone)")[0].transform.Find("Flash");
		HashSet<float> escalas = new HashSet<float>();
		for (int i = 0; i < 10; i++) {
			Motor.Frame();
			escalas.Add(flash.localScale.x);
		}
		// Over ten frames the flash scale takes only the values 0.7 and 1, and it ends turned
		// about 18 degrees.
		Assert.Equal(new HashSet<float> { 0.7f, 1 }, escalas);
		Assert.Equal(18, flash.localEulerAngles.z, 0.5);
		// The smoke comes only after a delay, appearing by 0.4 s at the explosion point.
		Assert.Empty(Activos("HumoExplosion(Clone)"));
		Motor.Esperar(0.4f);
		Assert.Equal(sitio, Sitio(Activos("HumoExplosion(Clone)")[0]));
		// Cinco esquirlas de tamaño entero entre 1 y 2 alrededor de la metralla
		int antes = Motor.Objetos.Count(o => o.name == "Esquirla(Clone)");
		pool.ActivarMetralla_0(sitio, null);
		List<GameObject> esquirlas = Motor.Objetos.Where(o => o.name == "Esquirla(Clone)").Skip(antes).ToList();
		Assert.Equal(5, esquirlas.Count);
		// Five debris pieces lie within 0.9 m, each with a y scale of 1 or 2.
		Assert.All(esquirlas, e => Assert.InRange(Vector3.Distance(Sitio(e), sitio), 0, 0.9f));
		Assert.All(esquirlas, e => Assert.Contains(e.transform.localScale.y, new[] { 1f, 2f }));
		VariablesGlobales.ventaja_inmune_explosiones = false;
		Assert.Empty(Motor.errores);
	}

	[Fact]
	public void LaCarreraPoneNieblaLuzYCieloYMuestraLosFPS () {
		// The settings are cleared first, so the scene must set each one itself.
		RenderSettings.fog = false;
		RenderSettings.fogMode = FogMode.Linear;
		RenderSettings.fogDensity = 0;
		RenderSettings.fogColor = RenderSettings.ambientLight = Color.black;
		RenderSettings.skybox = null;
		Escena("CIRCUITO_0");
		ConfiguracionRenderSetting render = Buscar<ConfiguracionRenderSetting>("ConfiguracionRenderSetting");
		Assert.True(RenderSettings.fog);
		Assert.Equal(FogMode.Exponential, RenderSettings.fogMode);
		Assert.Equal(0.003f, RenderSettings.fogDensity);
		Assert.Equal(render.color_niebla_despejado, RenderSettings.fogColor);
		Assert.Equal(render.iluminacion_color_despejado, RenderSettings.ambientLight);
		Assert.Same(render.array_skybox_soleado[0], RenderSettings.skybox);
		Assert.Equal(0.8f, Buscar<Light>("Luz_1").intensity);
		Assert.Equal(LightShadows.None, Buscar<Light>("Luz_1").shadows);
		// The FPS label starts empty and shows 50.00 after 0.5 s.
		Assert.Contains(GUI.dibujado, e => e.texto == "FPS : ");
		Motor.Esperar(0.5f);
		Assert.Contains(GUI.dibujado, e => e.texto == "FPS : 50.00");
		Assert.Empty(Motor.errores);
	}

	[Fact]
	public void LaLluviaElMinimapaYLasLucesTraserasSiguenAlPlayer () {
		Escena("CIRCUITO_0");
		GameObject player = Sesion.Buscar("Player");
		Transform lluvia = Sesion.Buscar("Lluvia").transform, icono = Sesion.Buscar("ObjetoMiniMap").transform;
		player.transform.position = new Vector3(40, 5, 70);
		player.transform.rotation = Quaternion.Euler(0, 30, 0);
		Motor.Frame();
		// The rain sits on the player, and the minimap icon copies its position at height 0 and
		// its yaw.
		Assert.Equal(Sitio(player), lluvia.position);
		Assert.Equal(new Vector3(40, 0, 70), icono.position);
		Assert.Equal(30, icono.eulerAngles.y, 0.01);
		// Por encima de 20 m/s la lluvia se apaga y se queda atrás
		player.rigidbody.velocity = Vector3.forward * 21;
		player.transform.position = Vector3.zero;
		Motor.Frame();
		// Above 20 m/s the rain particles turn off and the rain no longer follows.
		Assert.Null(GameObject.Find("particulas_lluvia"));
		Assert.Equal(new Vector3(40, 5, 70), lluvia.position);

		// Las luces de los coches a menos de 50 m laten; la del coche que se aleja se apaga
		GameObject lejano = Sesion.Buscar("Player_IA_10");
		lejano.transform.position = new Vector3(0, 0, 100);
		for (int i = 0; i < 40; i++) {
			Motor.Frame();
			// The pulse scale is sin(4t) + 1 clamped to 0..1, so it stays at 1 while the sine is
			// positive and dips toward 0 while the sine is negative.
			float escala = Mathf.Clamp(Mathf.Sin(Time.time * 4) + 1, 0, 1);
			foreach (GameObject luz in Motor.Objetos.Where(o => o.tag == "LuzTrasera")) {
				// Only the car moved 100 m away has its light off.
				Assert.Equal(luz.transform.parent.gameObject != lejano, luz.activeSelf);
				if (luz.activeSelf)
					Assert.Equal(new Vector3(escala, escala, 1), luz.transform.localScale);
			}
		}
		Assert.Empty(Motor.errores);
	}

	[Fact]
	public void LaCiudadLevantaEdificiosEnSuRejillaYElBotonGuardaSuValorJuntoAlQuad () {
		// City 3 is saved before the scene builds.
		PlayerPrefs.SetInt("CiudadGuardadaInt", 3);
		Escena("CIRCUITO_0");
		Motor.Frame();
		Transform ciudad = Sesion.Buscar("GeneradorCiudades").transform;
		GameObject suelo = Motor.Objetos.Single(o => o.name == "BaseCiudad(Clone)");
		Assert.Same(ciudad, suelo.transform.parent);
		Assert.Equal(new Vector3(750, 0, 750), Sitio(suelo));
		Assert.Equal(new Vector3(600, 1, 600), suelo.transform.localScale);
		List<GameObject> edificios = Motor.Objetos.Where(o => o.name.StartsWith("Edificio_")).ToList();
		// Between 2 and 8 buildings stand on a 100 m grid, at offsets of 0, 100 or 200 on x and z
		// from the generator, at its height, with a y scale of 25 to 99.
		Assert.InRange(edificios.Count, 2, 8);
		foreach (GameObject edificio in edificios) {
			Vector3 p = Sitio(edificio) - ciudad.position;
			Assert.Same(ciudad, edificio.transform.parent);
			Assert.Contains(p.x, new[] { 0f, 100, 200 });
			Assert.Contains(p.z, new[] { 0f, 100, 200 });
			Assert.Equal(0, p.y);
			Assert.InRange(edificio.transform.localScale.y, 25, 99);
		}
		// The button overwrites the stored 5 with the city in use, 3.
		PlayerPrefs.SetInt("CiudadGuardadaInt", 5);
		GUI.boton_pulsado = "Guardar Ciudad";
		Motor.Frame();
		Assert.Equal(3, PlayerPrefs.GetInt("CiudadGuardadaInt"));
		// El quad: cuatro vértices y dos triángulos
		Mesh quad = Buscar<MeshFilter>("Quad").mesh;
		// Corners sit at ±100 in x and y and 0.01 in z, and the two triangles share the 0–2
		// diagonal, with UVs on the unit square.
		Assert.Equal(new[] { new Vector3(-100, -100, 0.01f), new Vector3(100, -100, 0.01f), new Vector3(100, 100, 0.01f), new Vector3(-100, 100, 0.01f) }, quad.vertices);
		Assert.Equal(new[] { 0, 1, 2, 0, 2, 3 }, quad.triangles);
		Assert.Equal(new[] { new Vector2(0, 0), new Vector2(1, 0), new Vector2(1, 1), new Vector2(0, 1) }, quad.uv);
		Assert.Empty(Motor.errores);
	}
}
