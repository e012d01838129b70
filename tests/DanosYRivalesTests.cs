/*
 * Exercises damage, destruction and AI rivals on CIRCUITO_0: health and explosions for the player
 * and the AI cars, pit stops for both, AI steering, braking, gears and detail levels, shooting,
 * and the rear-rival indicator. Tests place cars, set velocities and call ApplyDamage or
 * Motor.Contacto directly. They then advance time with Motor.Esperar or Motor.Frame before reading
 * component state. Several tests raise static counters in VariablesGlobales and end by calling
 * InicializarVariablesCarrera, so the next test starts from zero.
 */
using UnityEngine;
using Xunit;

public class DanosYRivalesTests : Prueba {

	/// <summary>
	/// Player health as held by ParametrosEspecialesCoche; the tests here see it start at 100.
	/// </summary>
	static float Salud () {
		return Buscar<ParametrosEspecialesCoche>("Player").GetSalud();
	}

	static bool Activo (GameObject coche, string hijo) {
		return coche.transform.Find(hijo).gameObject.activeSelf;
	}

	// La explosión del pool activa en ese punto
	static bool Explosion (Vector3 punto) {
		// Vector3 equality allows only a tiny tolerance, so the explosion must sit on that very
		// point.
		foreach (GameObject o in Motor.Objetos)
			if (o.activeInHierarchy && o.name.StartsWith("Explosion_0") && o.transform.position == punto)
				return true;
		return false;
	}

	// Lejos de los helicópteros, junto al segundo grupo de zombies, que se activa al acercarse
	static GameObject JuntoALosZombies () {
		// Waits past the 2 s start lights, moves the player to Carrera.PuntoPista(200) and hits it
		// with Zombie_0, which costs 5 health unless the zombie-blood advantage is set.
		Motor.Esperar(2.1f);
		GameObject player = Sesion.Buscar("Player");
		player.transform.position = Carrera.PuntoPista(200);
		Motor.Esperar(0.04f);
		Motor.Contacto(Sesion.Buscar("Zombie_0"), player);
		Motor.Frame();
		return player;
	}

	[Fact]
	public void LosDanosBajanLaSaludYSinSaludElCocheExplotaSinControlYPierdeLaCarrera () {
		PlayerPrefs.SetInt("DiaActual", 1);
		Escena("CIRCUITO_0");
		GameObject player = JuntoALosZombies();
		// 0.95 reflects the 5 health taken by the zombie.
		Assert.Equal(0.95f, Sesion.Buscar("BarraSaludPlayer").transform.localScale.y, 3);

		// 95 more leaves 0 health; within 0.6 s the car explodes, shows its burst smoke and loses
		// control.
		player.GetComponent<DamageManagerPlayer>().ApplyDamage(95);
		Motor.Esperar(0.6f);
		Assert.True(Explosion(player.transform.position));
		Assert.True(Activo(player, "HumoReventado"));
		Assert.False(player.GetComponent<ControlCochePlayer>().enabled);
		Vector3 camara = GameObject.Find("CamaraExterior").transform.position;
		// The exterior camera stays where it was while the wreck moves.
		player.transform.position += new Vector3(0, 0, 50);
		Motor.Frame();
		Assert.Equal(camara, GameObject.Find("CamaraExterior").transform.position);

		Motor.Esperar(3);
		// Three seconds later the race ends as a loss, with no experience and no points.
		Assert.Equal("ESCENA_RESULTADO_CARRERA", Application.loadedLevelName);
		Motor.Frame();
		Assert.Equal("0", Buscar<GUIText>("valor_guitext_experiencia_conseguida").text);
		Assert.Equal("0", Buscar<GUIText>("valor_guitext_puntuacion_total_carrera").text);
		Assert.Empty(Motor.errores);
		// Clears the race counters raised here, such as the zombie kill.
		VariablesGlobales.InicializarVariablesCarrera();
	}

	[Fact]
	public void LaSangreZombieNoDanaConSuVentajaYChocarConUnRivalLeQuitaCienCadaSegundoYMedio () {
		PlayerPrefs.SetInt("Ventaja_1", 3);	// inmune a la sangre zombie
		Escena("CIRCUITO_0");
		GameObject player = JuntoALosZombies();
		Assert.Equal(1, VariablesGlobales.zombies_eliminados);
		// The zombie is counted, but with the advantage health stays at 100.
		Assert.Equal(100, Salud());

		DamageManagerIA rival = Buscar<DamageManagerIA>("Player_IA_0");
		// Otro golpe antes de 1,5 s no cuenta
		Motor.Contacto(player, rival.gameObject);
		Motor.Esperar(1);
		Motor.Contacto(player, rival.gameObject);
		// Rival health starts at 1000: the first hit takes 100, and the second, 1 s later, is
		// ignored.
		Assert.Equal(900, rival.salud);
		Motor.Esperar(0.6f);
		Motor.Contacto(player, rival.gameObject);
		// 1.6 s after the first hit the window has passed, so another 100 goes.
		Assert.Equal(800, rival.salud);
		Assert.Empty(Motor.errores);
		VariablesGlobales.InicializarVariablesCarrera();
	}

	[Fact]
	public void EnElPitStopElCocheSeParaYLosSeisBotonesLoRestablecenYLoSueltan () {
		Escena("CIRCUITO_0");
		// Waits until after the start, when the pit stop and the accelerator react.
		Motor.Esperar(7.1f);
		GameObject player = Sesion.Buscar("Player");
		ParametrosEspecialesCoche estado = player.GetComponent<ParametrosEspecialesCoche>();
		estado.SetGasolina(10);
		estado.SetMunicion(3);
		estado.SetSalud(40);
		player.rigidbody.velocity = new Vector3(0, 0, 30);
		// Entering the pit stops the car at once.
		Motor.Contacto(player, Sesion.Buscar("LogicaPitStop"));
		Assert.Equal(Vector3.zero, player.rigidbody.velocity);
		Motor.Esperar(1.1f);
		// Cada parte se desmonta y se restablece; el coche sigue parado hasta la última
		foreach (string parte in new[] { "Municion", "Gasolina", "Carroceria" }) {
			// The car stays frozen until the third part is restored.
			Assert.Equal(RigidbodyConstraints.FreezeAll, player.rigidbody.constraints);
			Toca("GUIDesmontar" + parte);
			// Each dismantle button hides once it is pressed.
			Assert.False(Visible("GUIDesmontar" + parte));
			Toca("GUIRestablecer" + parte);
		}
		Assert.Equal(RigidbodyConstraints.None, player.rigidbody.constraints);
		// Every value returns to full: 100 gasoline, 300 ammo and 100 health.
		Assert.Equal(100, estado.GetGasolina());
		Assert.Equal(300, estado.GetMunicion());	// con los cargadores ampliados de serie
		Assert.Equal(100, estado.GetSalud());

		// Sale acelerando: la entrada queda cerrada 20 s
		Sesion.Pulsar(Sesion.Centro("ControlACELERADOR"), 0.1f);
		Assert.True(player.GetComponent<ParametrosCoche>().wheel_collider_trasero_derecho.motorTorque > 0);
		// Nineteen seconds after leaving, the entrance still ignores the car; 1.1 s later, past 20
		// s, it stops the car again.
		Motor.Esperar(19);
		Motor.Contacto(player, Sesion.Buscar("LogicaPitStop"));
		Assert.Equal(RigidbodyConstraints.None, player.rigidbody.constraints);
		Motor.Esperar(1.1f);
		Motor.Contacto(player, Sesion.Buscar("LogicaPitStop"));
		Assert.Equal(RigidbodyConstraints.FreezeAll, player.rigidbody.constraints);
		Assert.Empty(Motor.errores);
	}

	[Fact]
	public void CuandoTocanParadasCadaCocheIAEntraEnSuBoxEsperaTresSegundosYSigue () {
		Escena("CIRCUITO_0");
		Motor.Esperar(7.1f);
		GameObject ia = Sesion.Buscar("Player_IA_3");
		ControlMonoplazaIA control = ia.GetComponent<ControlMonoplazaIA>();
		Waypoint entrada = Buscar<Waypoint>("Waypoint_10");
		// El waypoint al que va el coche unos frames después de pasar a 10 m del de la entrada a boxes
		System.Func<GameObject, string> Siguiente = coche => {
			ControlMonoplazaIA c = coche.GetComponent<ControlMonoplazaIA>();
			// Forces the pit-entry waypoint as the target and places the car 10 m short of it,
			// moving at 10 m/s. It then returns the waypoint chosen 0.1 s later.
			c.active_waypoint = entrada;
			coche.transform.position = entrada.transform.position - new Vector3(0, 0, 10);
			coche.rigidbody.velocity = new Vector3(0, 0, 10);
			Motor.Esperar(0.1f);
			return c.active_waypoint.name;
		};
		// Before any pit call the car passes the pit lane and heads to Waypoint_11.
		Assert.Equal("Waypoint_11", Siguiente(ia));
		// El player empieza la segunda vuelta de tres: toca parar, y cada coche va a su box
		Cruzar("Player", 0, 11);
		// Each AI car k is sent to its own WaypointPitlane_k.
		for (int k = 0; k < 11; k++)
			Assert.Equal("WaypointPitlane_" + k, Siguiente(Sesion.Buscar("Player_IA_" + k)));
		// In the pit lane the rear wheel gets a third of engine_torque.
		Assert.Equal(control.engine_torque / 3, control.rueda_trasera_derecha.motorTorque, 3);

		GameObject box = Sesion.Buscar("WaypointPitlane_3");
		GameObject otro = Sesion.Buscar("Player_IA_4");
		// A car touching another car's box is not held.
		Motor.Contacto(otro, box);
		Assert.Equal(RigidbodyConstraints.None, otro.rigidbody.constraints);
		Motor.Contacto(ia, box);
		// Its own box stops the car and keeps it frozen for 3 s: still frozen at 2.9 s, free at
		// 3.1 s.
		Assert.Equal(Vector3.zero, ia.rigidbody.velocity);
		Motor.Esperar(2.9f);
		Assert.Equal(RigidbodyConstraints.FreezeAll, ia.rigidbody.constraints);
		Motor.Esperar(0.2f);
		Assert.Equal(RigidbodyConstraints.None, ia.rigidbody.constraints);
		// After its stop, the same entry no longer sends the car into the pit lane.
		Assert.Equal("Waypoint_11", Siguiente(ia));
		Assert.Empty(Motor.errores);
	}

	[Fact]
	public void ElCocheIAGiraHaciaSuWaypointYCercaDeElPasaAlSiguiente () {
		// En difícil el primer rival tiene 230 de par
		PlayerPrefs.SetString("Dificultad", "Hard");
		Escena("CIRCUITO_0");
		Motor.Esperar(7.1f);
		GameObject ia = Sesion.Buscar("Player_IA_0");
		ControlMonoplazaIA control = ia.GetComponent<ControlMonoplazaIA>();
		ia.rigidbody.velocity = new Vector3(0, 0, 10);
		Motor.Frame();
		// At 10 m/s toward its waypoint the car steers 1.781 degrees and puts 57.5, a quarter of
		// the 230, on the rear right wheel.
		Assert.Equal(1.781f, control.rueda_delantera_izquierda.steerAngle, 3);
		Assert.Equal(57.5f, control.rueda_trasera_derecha.motorTorque, 3);
		// 30 m short of Waypoint_0 is close enough for the car to move on to Waypoint_1.
		ia.transform.position = Buscar<Waypoint>("Waypoint_0").transform.position - new Vector3(0, 0, 30);
		Motor.Frame();
		Assert.Equal("Waypoint_1", control.active_waypoint.name);
		Assert.Empty(Motor.errores);
	}

	[Fact]
	public void ElCocheIAFrenaRapidoCercaCambiaDeMarchaSeDesatascaYSeSimplificaLejosDelPlayer () {
		// En difícil el primer rival tiene 230 de par
		PlayerPrefs.SetString("Dificultad", "Hard");
		Escena("CIRCUITO_0");
		Motor.Esperar(7.1f);
		GameObject ia = Sesion.Buscar("Player_IA_0");
		ControlMonoplazaIA control = ia.GetComponent<ControlMonoplazaIA>();
		// Sets the car's speed, runs one frame and returns the rear right torque.
		System.Func<float, float> Par = v => {
			ia.rigidbody.velocity = new Vector3(0, 0, v);
			Motor.Frame();
			return control.rueda_trasera_derecha.motorTorque;
		};
		// A 45 m del waypoint frena desde 55 m/s; a más de 80 m acelera siempre
		Assert.Equal(-28.75f, Par(55), 3);
		// Braking torque is -28.75, minus half of 57.5, and starts at 55 m/s; at 54 the car
		// accelerates.
		Assert.Equal(57.5f, Par(54), 3);
		// More than 80 m from the waypoint, the car keeps accelerating even at 60 m/s.
		ia.transform.position = new Vector3(-3, 0, -50);
		Assert.Equal(57.5f, Par(60), 3);
		// Con el waypoint detrás gira del todo
		ia.transform.position = new Vector3(5, 0, 80);
		Par(10);
		// Full lock is 20 degrees.
		Assert.Equal(20, control.rueda_delantera_izquierda.steerAngle);
		control.rueda_delantera_derecha.rpm = 700;
		// At 700 rpm on the front right wheel the torque is 1.25 × 57.5 = 71.875; at 300 rpm it is
		// back to 57.5.
		Assert.Equal(71.875f, Par(10), 3);
		control.rueda_delantera_derecha.rpm = 300;
		Assert.Equal(57.5f, Par(10), 3);

		// Estela de tierra y detalle según la distancia al player
		ParticleSystem estela = ia.transform.Find("EstelaTierra").GetComponent<ParticleSystem>();
		GameObject player = Sesion.Buscar("Player");
		// 40 m from the player at 30 m/s, the car throws dirt at its own speed and shows the
		// high-quality wheels; at 10 m/s the trail stops.
		player.transform.position = ia.transform.position + new Vector3(0, 0, 40);
		Par(30);
		Assert.True(estela.enableEmission);
		Assert.Equal(30, estela.startSpeed);
		Assert.True(control.ruedas_alta_calidad.activeSelf);
		Assert.False(control.ruedas_baja_calidad.activeSelf);
		Par(10);
		Assert.False(estela.enableEmission);
		// At 60 m it switches to the low-quality wheels, at 101 m the trail stays off even at 30
		// m/s, and at 201 m the car mesh is hidden.
		player.transform.position = ia.transform.position + new Vector3(0, 0, 60);
		Par(30);
		Assert.False(control.ruedas_alta_calidad.activeSelf);
		Assert.True(control.ruedas_baja_calidad.activeSelf);
		player.transform.position = ia.transform.position + new Vector3(0, 0, 101);
		Par(30);
		Assert.False(estela.enableEmission);
		player.transform.position = ia.transform.position + new Vector3(0, 0, 201);
		Par(30);
		Assert.False(control.mesh_car.activeSelf);

		// Parado más de 2 s da marcha atrás; más de 10 s vuelve a la pista en su waypoint
		Par(0);
		Motor.Esperar(2.1f);
		// After 2.1 s stopped, the car reverses with the full 57.5.
		Assert.Equal(-57.5f, control.rueda_trasera_derecha.motorTorque, 3);
		Motor.Esperar(8);
		// After about 10 s stopped, the car is placed at (5, 0, 38).
		Assert.Equal(new Vector3(5, 0, 38), ia.transform.position);
		Assert.Empty(Motor.errores);
	}

	[Fact]
	public void UnCocheIAReventadoSueltaUnItemExplotaCuentaYVuelveALosDiezSegundos () {
		Escena("CIRCUITO_0");
		GameObject ia = Sesion.Buscar("Player_IA_0");
		ControlMonoplazaIA control = ia.GetComponent<ControlMonoplazaIA>();
		// 1000 damage destroys the car in a single hit.
		ia.GetComponent<DamageManagerIA>().ApplyDamage(1000);
		Motor.Frame();
		// The dropped item appears at the car, and the pooled explosion 3 m to the car's local
		// right.
		Assert.Equal(ia.transform.position, Sesion.Buscar("Item(Clone)").transform.position);
		Assert.True(Explosion(ia.transform.TransformPoint(3, 0, 0)));
		Assert.Equal(1, VariablesGlobales.coches_eliminados);
		Assert.True(Activo(ia, "HumoReventado"));
		Assert.False(Activo(ia, "BarraSalud"));
		Assert.False(control.enabled);
		// Control returns between 9.9 and 10.1 s later, with the smoke off and the health bar
		// back.
		Motor.Esperar(9.9f);
		Assert.False(control.enabled);
		Motor.Esperar(0.2f);
		Assert.True(control.enabled);
		Assert.False(Activo(ia, "HumoReventado"));
		Assert.True(Activo(ia, "BarraSalud"));
		// The bar's x scale is health / 500, so full health of 1000 gives 2 and 500 gives 1.
		Assert.Equal(2, ia.transform.Find("BarraSalud").localScale.x, 3);
		Assert.Empty(Motor.errores);
		VariablesGlobales.InicializarVariablesCarrera();
	}

	[Fact]
	public void BajoQuinientosSaleHumoVerticalLaBarraMideLaSaludYLasAeronavesAbatidasCuentanYCaen () {
		Random.seed = 1;	// con esta semilla sale también el drone cazador
		Escena("CIRCUITO_0");
		Motor.Esperar(2.1f);
		GameObject ia = Sesion.Buscar("Player_IA_0");
		DamageManagerIA danos = ia.GetComponent<DamageManagerIA>();
		// Exactly 500 left gives a bar of 1 and no damaged smoke; one point less turns the smoke
		// on.
		danos.ApplyDamage(500);
		Motor.Frame();
		Assert.Equal(1, ia.transform.Find("BarraSalud").localScale.x, 3);
		Assert.False(Activo(ia, "HumoAveriado"));
		ia.transform.rotation = Quaternion.Euler(0, 90, 0);
		danos.ApplyDamage(1);
		Motor.Frame();
		// El humo sube recto aunque el coche gire
		Assert.True(Activo(ia, "HumoAveriado"));
		Assert.Equal(1, ia.transform.Find("HumoAveriado").TransformDirection(Vector3.forward).y, 3);
		// Reventado, más daño no vuelve a contar
		danos.ApplyDamage(499);
		danos.ApplyDamage(100);
		// 499 more reaches 0 and counts the car once; the extra 100 does not count it again.
		Assert.Equal(1, VariablesGlobales.coches_eliminados);

		foreach (string nombre in new[] { "Helicoptero", "DroneCazador" }) {
			GameObject aeronave = Sesion.Buscar(nombre);
			// 600 damage downs each aircraft: gravity turns on, and the aircraft is gone after 2.1
			// s.
			aeronave.GetComponent<DamageManagerIA>().ApplyDamage(600);
			Assert.True(aeronave.rigidbody.useGravity);
			Motor.Esperar(2.1f);
			Assert.False(aeronave.activeInHierarchy);
		}
		Assert.Equal(1, VariablesGlobales.helicopteros_eliminados);
		Assert.Equal(1, VariablesGlobales.drones_eliminados);
		Assert.Empty(Motor.errores);
		VariablesGlobales.InicializarVariablesCarrera();
	}

	[Fact]
	public void TrasLaSalidaCadaToqueDeDisparoGastaUnaBalaYSeisDerribanUnHelicopteroQueCuenta () {
		Escena("CIRCUITO_0");
		GameObject player = Sesion.Buscar("Player");
		ParametrosEspecialesCoche estado = player.GetComponent<ParametrosEspecialesCoche>();
		// Before the start a shot spends no ammo.
		Toca("DisparoAlto");
		Assert.Equal(300, estado.GetMunicion());
		Motor.Esperar(7.1f);
		DamageManagerIA helicoptero = Buscar<DamageManagerIA>("Helicoptero");
		// Por defecto lleva los proyectiles mejorados: 110 de daño por bala
		for (int i = 1; i <= 6; i++) {
			// Alternates the low and high barrels; each bullet leaves from its own firing point at
			// 200 forward.
			Toca(i % 2 == 0 ? "DisparoAlto" : "DisparoBajo");
			Assert.Equal(300 - i, estado.GetMunicion());
			GameObject bala = Sesion.Buscar("Bullet");
			Assert.Equal(player.transform.Find(i % 2 == 0 ? "PuntoDisparoAlto" : "PuntoDisparoBajo").position, bala.transform.position);
			Assert.Equal(player.transform.TransformDirection(Vector3.forward) * 200, bala.rigidbody.velocity);
			Motor.Contacto(bala, helicoptero.gameObject);
			Assert.False(bala.activeSelf);
			// At 110 per bullet against 600, health goes 490, 380, 270, 160, 50, then 0 on the
			// sixth shot, the only hit that gives the helicopter a rigidbody to fall.
			Assert.Equal(System.Math.Max(0, 600 - 110 * i), helicoptero.salud);
			Assert.Equal(i == 6, helicoptero.rigidbody != null);
		}
		Assert.Equal(1, VariablesGlobales.helicopteros_eliminados);
		Motor.Esperar(2.1f);
		Assert.False(helicoptero.gameObject.activeInHierarchy);
		// En pausa no dispara, y sin munición no sale ninguna bala
		Time.timeScale = 0;
		Toca("DisparoAlto");
		Time.timeScale = 1;
		// The paused tap spent nothing: 300 - 6 = 294.
		Assert.Equal(294, estado.GetMunicion());
		estado.SetMunicion(0);
		Toca("DisparoAlto");
		Assert.Null(GameObject.FindGameObjectWithTag("Bullet"));
		Assert.Empty(Motor.errores);
		VariablesGlobales.InicializarVariablesCarrera();
	}

	[Fact]
	public void ElRivalMasCercanoPorDetrasMuestraSuCaraYDistanciaDisparaDesdeLosSeisSegundosYProvoca () {
		Escena("CIRCUITO_0");
		// The nearest rival behind is 20 m back, so its face 0 and a distance of 20 are shown.
		Sesion.Buscar("Player").transform.position = new Vector3(-3, 0, 20);
		Motor.Frame();
		Assert.True(Visible("guitexture_cara_piloto_ia"));
		Assert.Equal("array_texturas_caras_pilotos_0", Buscar<GUITexture>("guitexture_cara_piloto_ia").texture.name);
		Assert.Equal("20", Buscar<GUIText>("guitext_distancia").text);
		// Health is untouched at 5.8 s and has fallen by 6.8 s, as the rival only shoots from 6 s.
		Motor.Esperar(5.8f);
		Assert.Equal(100, Salud());
		Motor.Esperar(1);
		Assert.True(Salud() < 100);
		Motor.Esperar(2);
		GUICarrera gui = Buscar<GUICarrera>("GameLogic");
		// A taunt from array_mensajes_ia is shown, with that rival's face as the icon.
		Assert.Contains(gui.guitext_mensaje.text, TextoJuego.array_mensajes_ia);
		Assert.Equal("array_texturas_caras_pilotos_0", gui.guitexture_icono_mensaje.texture.name);
		Assert.Empty(Motor.errores);
	}

	[Fact]
	public void ElRivalTraseroSeIndicaEntreOchoYCienMetrosFallaSiSeGiraRapidoYElDelanteroSeVeSegunSuDistancia () {
		// Accelerometer control, so the tilt set below is the steering input.
		PlayerPrefs.SetString("Control", "Acelerometro");
		Escena("CIRCUITO_0");
		GameObject player = Sesion.Buscar("Player");
		// El más cercano por detrás, a 7 m o a más de 100 m, no se indica
		player.transform.position = new Vector3(-3, 0, 1);
		Motor.Frame();
		Assert.False(Visible("guitexture_cara_piloto_ia"));
		player.transform.position = new Vector3(-3, 0, 94.5f);
		Motor.Frame();
		Assert.False(Visible("guitexture_cara_piloto_ia"));
		// Detrás de todos: el de delante, a más de 10 m, se ve más transparente cuanto más lejos
		player.transform.position = new Vector3(-3, 0, -50);
		Motor.Frame();
		Assert.False(Visible("guitexture_cara_piloto_ia"));
		GUITexture delantero = Buscar<GUITexture>("guitexture_fondo");
		Assert.Equal("array_texturas_caras_pilotos_9", delantero.texture.name);
		Assert.Equal(9.3f, delantero.color.a, 3);
		player.transform.position = new Vector3(-3, 0, -300);
		Motor.Frame();
		Assert.False(Visible("guitexture_fondo"));

		// Solo girando a 20 m/s o más se esquivan sus disparos
		player.transform.position = new Vector3(-3, 0, 20);
		// After the start, the rival behind can shoot.
		Motor.Esperar(7);
		player.rigidbody.velocity = new Vector3(0, 0, 20);
		Input.acceleration = new Vector3(0.5f, 0, 0);
		// At 20 m/s with a 0.5 tilt no shot lands; 19 m/s, or no tilt, lets the shots hit.
		Motor.Frame();
		float salud = Salud();
		Motor.Esperar(1);
		Assert.Equal(salud, Salud());
		player.rigidbody.velocity = new Vector3(0, 0, 19);
		Motor.Esperar(1);
		Assert.True(Salud() < salud);
		salud = Salud();
		player.rigidbody.velocity = new Vector3(0, 0, 20);
		Input.acceleration = Vector3.zero;
		Motor.Esperar(1);
		Assert.True(Salud() < salud);
		Assert.Empty(Motor.errores);
	}
}
