/*
 * Loads CIRCUITO_0 under different saved preferences and checks the grid, car parameters, start
 * lights, engine sounds, pit stop lap, race end after the car is wrecked, race messages and the
 * pause menu. Two helpers turn on/off states into strings of ones and zeros so a whole row of
 * lights or sounds is compared in one assertion. Tests that change static state the fixture does
 * not reset, such as the selected car or the race variables, set it back themselves.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class SalidaYCarreraTests : Prueba {

	// "1" por cada elemento encendido, "0" por cada apagado
	static string Unos (IEnumerable<bool> estados) {
		return string.Concat(estados.Select(e => e ? "1" : "0"));
	}

	static string Sonidos () {
		// One character per engine sound of the player, in array order.
		return Unos(Buscar<ControlSonidosMotor>("Player").array_sonidos_motor.Select(s => s.audio.isPlaying));
	}

	[Fact]
	public void LaParrillaTieneElCocheElegidoYOnceRivalesConSusPilotos () {
		// The selected car is static state the fixture constructor does not reset, hence the
		// finally.
		VariablesGlobales.coche_seleccionado = 2;
		try {
			Escena("CIRCUITO_0");
		}
		finally {
			VariablesGlobales.coche_seleccionado = 0;
		}
		GameObject player = Sesion.Buscar("Player");
		Assert.Equal("Coche_2_Player(Clone)", player.name);
		Assert.Equal("PinturaCoche_2", player.GetComponent<MaterialesCoche>().carroceria.renderer.material.name);
		List<Vector3> coches = new List<Vector3> { player.transform.position };
		for (int i = 0; i < 11; i++) {
			GameObject ia = Sesion.Buscar("Player_IA_" + i);
			ControlMonoplazaIA control = ia.GetComponent<ControlMonoplazaIA>();
			// Rivals are looked up by their Player_IA_i label, yet each object is named PlayerIA.
			Assert.Equal("PlayerIA", ia.name);
			Assert.Equal(VariablesGlobales.array_nombres_pilotos[i], control.GetNombrePiloto());
			Assert.Equal("array_texturas_caras_pilotos_" + i, control.GetTexturaCaraPiloto().name);
			// Rival torque falls by 2 per grid slot: 210 for rival 0, 190 for rival 10.
			Assert.Equal(210 - 2 * i, control.GetEngineTorque());
			coches.Add(ia.transform.position);
		}
		// Un coche en cada puesto de salida
		for (int k = 1; k <= 12; k++)
			Assert.Single(coches, GameObject.Find("Punto_" + k).transform.position);
		Assert.Empty(Motor.errores);
	}

	[Fact]
	public void LaDificultadLasMejorasYLasVentajasCambianLosCoches () {
		PlayerPrefs.SetString("Dificultad", "Medium");
		PlayerPrefs.SetInt("MejorasEngine", 2);
		PlayerPrefs.SetInt("MejorasAerodinamica", 4);
		// Más salud, gasolina extra y cargadores ampliados
		PlayerPrefs.SetInt("Ventaja_0", 5);
		PlayerPrefs.SetInt("Ventaja_1", 7);
		PlayerPrefs.SetInt("Ventaja_2", 2);
		Escena("CIRCUITO_0");
		// With Medium, rival 10 has 200 rather than the 190 it has with the default difficulty in
		// the grid test.
		Assert.Equal(200, Buscar<ControlMonoplazaIA>("Player_IA_10").GetEngineTorque());
		Assert.Equal(215, Buscar<ParametrosCoche>("Player").GetEngineTorque());
		ParametrosEspecialesCoche especiales = Buscar<ParametrosEspecialesCoche>("Player");
		Assert.Equal(new[] { 150, 150, 300f }, new[] { especiales.GetSalud(), especiales.GetGasolina(), especiales.GetMunicion() });

		// Más potencia y misiles, que dejan la mitad de munición
		PlayerPrefs.DeleteAll();
		// Clearing the preferences drops difficulty and upgrades, so only these two advantages
		// act.
		PlayerPrefs.SetInt("Ventaja_1", 6);
		PlayerPrefs.SetInt("Ventaja_2", 8);
		Escena("CIRCUITO_0");
		Assert.Equal(220, Buscar<ParametrosCoche>("Player").GetEngineTorque());
		especiales = Buscar<ParametrosEspecialesCoche>("Player");
		Assert.Equal(new[] { 100, 100, 100f }, new[] { especiales.GetSalud(), especiales.GetGasolina(), especiales.GetMunicion() });
		// El hueco sin guardar lleva su ventaja por defecto, como en las pantallas: proyectiles mejorados
		Assert.True(VariablesGlobales.ventaja_proyectiles_mejorados);
		Assert.Empty(Motor.errores);
	}

	[Fact]
	public void LosSemaforosSeEnciendenUnoAUnoYAlApagarseArrancanLosMotores () {
		Escena("CIRCUITO_0");
		GestionarSalida salida = Buscar<GestionarSalida>("GameLogic");
		GUITexture[] luces = { salida.semaforo_1, salida.semaforo_2, salida.semaforo_3, salida.semaforo_4, salida.semaforo_5 };
		Assert.True(Sesion.Buscar("GestionAudioSalidaIA").audio.isPlaying);
		List<string> segundos = new List<string>();
		for (int s = 1; s <= 7; s++) {
			// Samples at 1.5 s and then every second up to 7.5 s; each sample is the five lights
			// as ones and zeros plus whether the start is allowed.
			Motor.Esperar(s == 1 ? 1.5f : 1);
			segundos.Add(Unos(luces.Select(l => l.gameObject.activeSelf)) + (salida.GetSalidaPermitida() ? " salida" : ""));
		}
		Assert.Equal(new[] { "00000", "10000", "11000", "11100", "11110", "11111", "00000 salida" }, segundos);
		// Arrancan los motores de los coches IA pares y suena el sonido de motor elegido por defecto
		Assert.Equal("10101010101", Unos(Enumerable.Range(0, 11).Select(i => Sesion.Buscar("Player_IA_" + i).audio.isPlaying)));
		// Three player engine sounds; with no SonidoMotor saved only the middle one plays.
		Assert.Equal("010", Sonidos());
		Assert.Empty(Motor.errores);
	}

	[Fact]
	public void ElAjusteDeSonidoDeMotorEligeSusSonidos () {
		PlayerPrefs.SetInt("SonidoMotor", 0);
		Escena("CIRCUITO_0");
		Motor.Esperar(1.1f);
		// Setting 0 plays only the first sound and setting 2 the second and third, checked 1.1 s
		// after loading.
		Assert.Equal("100", Sonidos());
		PlayerPrefs.SetInt("SonidoMotor", 2);
		Escena("CIRCUITO_0");
		Motor.Esperar(1.1f);
		Assert.Equal("011", Sonidos());
		Assert.Empty(Motor.errores);
	}

	[Fact]
	public void LaParadaEnBoxesLlegaEnLaVueltaQueMarcaLaDuracionDeLaCarrera () {
		foreach (int[] caso in new[] { new[] { 3, 2 }, new[] { 5, 3 }, new[] { 10, 5 } }) {
			PlayerPrefs.SetInt("NumeroVueltasCarreras", caso[0]);
			// The scene is reloaded for each case so lap counts start over.
			Escena("CIRCUITO_0");
			GameLogic logica = Buscar<GameLogic>("GameLogic");
			// Sale de la parrilla y da las vueltas anteriores a la de la parada
			Cruzar("Player", 0, 10 * (caso[1] - 1));
			// Checkpoints run 0 to 9, so ten crossings make a lap; for 5 laps, 20 crossings leave
			// pit stops off and the 21st, at checkpoint 0, reaches lap 3 and turns them on.
			Assert.False(logica.GetEfectuarParadas());
			Cruzar("Player", 0, 1);
			Assert.Equal(caso[1], logica.GetLap());
			Assert.True(logica.GetEfectuarParadas());
		}
		Assert.Empty(Motor.errores);
	}

	[Fact]
	public void ElCocheDestrozadoAcabaLaCarreraConSuPosicionTresSegundosDespues () {
		Escena("CIRCUITO_0");
		// Empatados en puntos de control, va delante quien pasó antes
		Cruzar("Player_IA_3", 0, 1);
		Cruzar("Player", 0, 1);
		// Reventar el coche tarda medio segundo
		Buscar<DamageManagerPlayer>("Player").ApplyDamage(1000);
		// Half a second to burst plus three seconds: still racing at 3.4 s, results at 3.6 s.
		Motor.Esperar(3.4f);
		Assert.Equal("CIRCUITO_0", Application.loadedLevelName);
		Motor.Esperar(0.2f);
		Assert.Equal("ESCENA_RESULTADO_CARRERA", Application.loadedLevelName);
		Motor.Frame();
		// Position 2 because the rival crossed the shared checkpoint first.
		Assert.Equal("2", Buscar<GUIText>("valor_guitext_posicion").text);
		Assert.Empty(Motor.errores);
		// Race variables are static, so they are reset for later tests.
		VariablesGlobales.InicializarVariablesCarrera();
	}

	[Fact]
	public void LosMensajesDeLaCarreraSeMuestranUnoTrasOtro () {
		Escena("CIRCUITO_0");
		GUIText mensaje = Buscar<GUICarrera>("GameLogic").guitext_mensaje;
		// A los 2 s llegan juntos los avisos de helicópteros, zombies y un drone, de 2 s cada uno
		List<string> vistos = new List<string>();
		for (int s = 0; s < 4; s++) {
			// Samples at 3, 5, 7 and 9 s take the first word of the message's second line, or
			// empty when the message is hidden.
			Motor.Esperar(s == 0 ? 3 : 2);
			vistos.Add(mensaje.gameObject.activeSelf ? mensaje.text.Split('\n')[1].Split(' ')[0] : "");
		}
		Assert.Equal(new[] { "Helicopteros", "Zombies", "Drone", "" }, vistos);
		Assert.Empty(Motor.errores);
	}

	[Fact]
	public void LaPausaParaElJuegoYAlContinuarGuardaLosAjustes () {
		Escena("CIRCUITO_0");
		Toca("boton_menu_ajustes");
		// Pausing stops time and mutes audio; the steering help symbol starts shown when no
		// preference is saved.
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0, AudioListener.volume);
		Assert.Null(GameObject.Find("Controles"));
		Assert.True(Visible("gui_seleccion_ayuda_direccion"));
		GUI.deslizadores[0] = 2.5f;
		// Each slider change is applied on its own frame.
		Motor.Frame();
		GUI.deslizadores[1] = 1.2f;
		Motor.Frame();
		Toca("boton_ayuda_direccion");
		Assert.False(Visible("gui_seleccion_ayuda_direccion"));
		// Nothing is written to preferences until continue is tapped.
		Assert.False(PlayerPrefs.valores.ContainsKey("SensibilidadControles"));
		Toca("boton_continuar");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1, AudioListener.volume);
		Assert.NotNull(GameObject.Find("Controles"));
		Assert.Equal(2.5f, PlayerPrefs.GetFloat("SensibilidadControles", 0));
		Assert.Equal(1.2f, PlayerPrefs.GetFloat("AjustesInputFrenos", 0));
		Assert.Equal(0, PlayerPrefs.GetInt("AyudaDireccion", 1));
		Assert.Empty(Motor.errores);
	}

	[Fact]
	public void RestaurarDaLosAjustesDeFabricaYElMenuPrincipalAbandonaLaCarrera () {
		PlayerPrefs.SetFloat("SensibilidadControles", 1.5f);
		PlayerPrefs.SetFloat("AjustesInputFrenos", 1.2f);
		PlayerPrefs.SetInt("AyudaDireccion", 0);
		Escena("CIRCUITO_0");
		Toca("boton_menu_ajustes");
		Assert.False(Visible("gui_seleccion_ayuda_direccion"));
		// The saved AyudaDireccion 0 shows the symbol hidden; restore turns it on and resets the
		// sliders to the factory values asserted after leaving.
		Toca("boton_restaurar");
		Assert.True(Visible("gui_seleccion_ayuda_direccion"));
		// Abandonar pasa por continuar, que guarda lo que el menú muestra
		Toca("boton_main_menu");
		// Leaving takes three seconds: time runs again and the circuit is still loaded at 2.9 s,
		// with the results scene at 3.1 s.
		Motor.Esperar(2.9f);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(2f, PlayerPrefs.GetFloat("SensibilidadControles", 0));
		Assert.Equal(2f, PlayerPrefs.GetFloat("AjustesInputFrenos", 0));
		Assert.Equal(1, PlayerPrefs.GetInt("AyudaDireccion", 0));
		Assert.Equal("CIRCUITO_0", Application.loadedLevelName);
		Motor.Esperar(0.2f);
		Assert.Equal("ESCENA_RESULTADO_CARRERA", Application.loadedLevelName);
		Assert.Empty(Motor.errores);
		VariablesGlobales.InicializarVariablesCarrera();
	}
}
