/*
 * Drives the front-end scenes through the shared fixture: each test loads a scene, waits simulated
 * seconds or taps a button, then reads the loaded level name, on-screen texts and saved
 * preferences, ending with no engine errors logged.
 */
using UnityEngine;
using Xunit;

public class MenusTests : Prueba {

	[Fact]
	public void LaPresentacionSaludaEnElIdiomaDelSistemaYALos3SegundosPideElNombre () {
		Escena("ESCENA_PRESENTACION");
		Assert.Equal("Presenta", Buscar<GUIText>("subtitulo").text);
		// Waiting 2.9 s and then 0.2 s more brackets the 3-second change: still on the
		// presentation at 2.9 s, on name entry at 3.1 s.
		Motor.Esperar(2.9f);
		Assert.Equal("ESCENA_PRESENTACION", Application.loadedLevelName);
		Motor.Esperar(0.2f);
		Assert.Equal("ESCENA_INTRODUCIR_NOMBRE_SESION", Application.loadedLevelName);
		Assert.Empty(Motor.errores);
	}

	[Fact]
	public void LaPresentacionEnOtroIdiomaDicePresentsYConPilotoGuardadoVaAlMenu () {
		PlayerPrefs.SetString("NombrePiloto", "Ana");
		Application.systemLanguage = SystemLanguage.French;
		try {
			Escena("ESCENA_PRESENTACION");
			Assert.Equal("Presents", Buscar<GUIText>("subtitulo").text);
		}
		finally {
			// The fixture constructor only resets Application.systemLanguage, so the game text
			// language is set again here to keep French out of later tests.
			Application.systemLanguage = SystemLanguage.Spanish;
			TextoJuego.EstablecerIdioma();
		}
		Motor.Esperar(3.1f);
		Assert.Equal("MENU_PRINCIPAL", Application.loadedLevelName);
		Assert.Empty(Motor.errores);
	}

	[Fact]
	public void ElNombreEscritoSeVeGrandeCortadoA10LetrasYSeGuarda () {
		Escena("ESCENA_INTRODUCIR_NOMBRE_SESION");
		// An eleven-character name is typed; the big label shows only its first ten characters,
		// and that cut value is what gets saved.
		TouchScreenKeyboard.abierto.text = "Alain Prost";
		Motor.Esperar(0.04f);
		Assert.Equal("Alain Pros", Buscar<GUIText>("nombre_piloto_grande").text);
		Toca("boton_guardar_configuracion");
		Motor.Esperar(0.2f);
		Assert.Equal("Alain Pros", PlayerPrefs.GetString("NombrePiloto"));
		Assert.Equal("MENU_PRINCIPAL", Application.loadedLevelName);
		Assert.Empty(Motor.errores);
	}

	[Fact]
	public void CadaBotonDelMenuPrincipalAbreSuEscenaYSalirCierraElJuego () {
		string[,] botones = {
			{ "boton_a_correr", "ESCENA_SELECCION_COCHE" },
			{ "boton_clasificacion_campeonato", "ESCENA_LISTADO_CLASIFICACION" },
			{ "boton_logros", "ESCENA_SALA_DE_CAMPEONES" },
			{ "boton_opciones", "MENU_OPTIONS_RACING" },
			{ "boton_control_setting", "MENU_OPTIONS_CONTROL_SETTING" },
			{ "boton_establecer_nombre", "ESCENA_INTRODUCIR_NOMBRE_SESION" },
		};
		for (int i = 0; i < botones.GetLength(0); i++) {
			// Tapping a button leaves the menu, so the menu is reloaded for each row of button and
			// expected scene.
			Escena("MENU_PRINCIPAL");
			Toca(botones[i, 0]);
			Motor.Esperar(0.2f);
			Assert.Equal(botones[i, 1], Application.loadedLevelName);
		}
		Escena("MENU_PRINCIPAL");
		Toca("boton_salir");
		Assert.True(Application.salir);
		Assert.Equal("MENU_PRINCIPAL", Application.loadedLevelName);
		Assert.Empty(Motor.errores);
	}
}
