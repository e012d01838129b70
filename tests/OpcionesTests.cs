/*
 * Checks the race options, control settings and gearbox settings screens: each tap must store its
 * preference and leave exactly one active symbol in its group, and save returns to the scene the
 * screen was opened from. Preferences start empty from the fixture, so the first state seen is the
 * default. Gear speeds are read from the labels drawn by OnGUI and set through the simulated GUI
 * sliders.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class OpcionesTests : Prueba {

	// Solo el símbolo activo se ve entre los de su grupo
	static void SoloActivo (string activo, params string[] grupo) {
		// Visible is false for a missing object, so a symbol that cannot be found counts as
		// inactive.
		foreach (string s in grupo)
			Assert.Equal(s == activo, Visible("simbolo_activo_" + s));
	}

	[Fact]
	public void LasVueltasElegidasSeGuardanYSoloSuSimboloQuedaActivo () {
		Escena("MENU_OPTIONS_RACING");
		Toca("boton_5_vuelta");
		Assert.Equal(5, PlayerPrefs.GetInt("NumeroVueltasCarreras"));
		Assert.True(Visible("simbolo_activo_5_vuelta"));
		Assert.False(Visible("simbolo_activo_3_vuelta"));
		Assert.False(Visible("simbolo_activo_10_vuelta"));
		Assert.Empty(Motor.errores);
	}

	[Fact]
	public void CadaVueltaYDificultadSeGuardaConSoloSuSimboloYGuardarVuelveAlMenu () {
		string[] vueltas = { "3_vuelta", "5_vuelta", "10_vuelta" }, dificultades = { "easy", "medium", "hard" };
		Escena("MENU_OPTIONS_RACING");
		// Preferences start empty, so 3 laps and easy are the defaults shown.
		SoloActivo("3_vuelta", vueltas);
		SoloActivo("easy", dificultades);
		Toca("boton_10_vuelta");
		Assert.Equal(10, PlayerPrefs.GetInt("NumeroVueltasCarreras"));
		SoloActivo("10_vuelta", vueltas);
		Toca("boton_3_vuelta");
		Assert.Equal(3, PlayerPrefs.GetInt("NumeroVueltasCarreras"));
		SoloActivo("3_vuelta", vueltas);
		// The stored difficulty keeps its capital letter while button and symbol names use lower
		// case; the laps must stay at 3 through these taps.
		foreach (string d in new[] { "Hard", "Medium", "Easy" }) {
			Toca("boton_dificultad_" + d.ToLower());
			Assert.Equal(d, PlayerPrefs.GetString("Dificultad"));
			SoloActivo(d.ToLower(), dificultades);
		}
		SoloActivo("3_vuelta", vueltas);
		Toca("boton_guardar_configuracion");
		Motor.Esperar(0.2f);
		Assert.Equal("MENU_PRINCIPAL", Application.loadedLevelName);
		Assert.Empty(Motor.errores);
	}

	[Fact]
	public void CadaModoDeControlSeGuardaConSuTextoYSoloSuSimbolo () {
		string[] simbolos = { "buttons_0", "buttons_1", "joystick", "accelerometer" };
		Escena("MENU_OPTIONS_CONTROL_SETTING");
		Assert.Equal("Buttons mode 1 - Accelerator Manual", Buscar<GUIText>("guitext_info_control").text);
		SoloActivo("buttons_0", simbolos);
		// Columns are button, stored Control value, info text and symbol suffix; the last row
		// returns to the starting mode.
		string[,] modos = {
			{ "boton_control_botones_1", "Botones_1", "Buttons mode 2 - Accelerator Auto", "buttons_1" },
			{ "boton_control_volante_joystick", "Volante", "Steering Wheel", "joystick" },
			{ "boton_control_acelerometro", "Acelerometro", "Accelerometer", "accelerometer" },
			{ "boton_control_botones_0", "Botones_0", "Buttons mode 1 - Accelerator Manual", "buttons_0" },
		};
		for (int i = 0; i < modos.GetLength(0); i++) {
			Toca(modos[i, 0]);
			Assert.Equal(modos[i, 1], PlayerPrefs.GetString("Control"));
			Assert.Equal(modos[i, 2], Buscar<GUIText>("guitext_info_control").text);
			SoloActivo(modos[i, 3], simbolos);
		}
		Toca("boton_guardar_configuracion");
		Motor.Esperar(0.2f);
		Assert.Equal("MENU_PRINCIPAL", Application.loadedLevelName);
		Assert.Empty(Motor.errores);
	}

	// Las velocidades que muestran las seis marchas
	static string Marchas () {
		// Takes the second label of each drawn row and strips the unit, so "115 Km/h" becomes
		// "115".
		return string.Join(" ", Filas().Select(f => f[1].Replace(" Km/h", "")));
	}

	[Fact]
	public void LasMarchasSeMuevenDentroDelRangoDeFormula1SeGuardanYSeRestauran () {
		// Se llega desde la selección de coche
		Escena("ESCENA_SELECCION_COCHE");
		Toca("boton_reglajes_caja_cambios");
		Motor.Esperar(0.2f);
		Assert.Equal(new[] { "Marcha 1", "115 Km/h" }, Filas()[0]);
		Assert.Equal("115 165 195 220 260 290", Marchas());
		// Sliders 0 to 5 are the six gears and a new value is read on the next frame; pushing all
		// of them far past the top gives back the upper limits asserted below.
		for (int i = 0; i < 6; i++)
			GUI.deslizadores[i] = 999;
		Motor.Frame();
		Assert.Equal("130 170 200 230 270 300", Marchas());
		for (int i = 0; i < 6; i++)
			GUI.deslizadores[i] = 0;
		// With every slider at 0 and gear 1 at 120.5, the display shows 120 and lifts the later
		// gears to the values asserted.
		GUI.deslizadores[0] = 120.5f;
		Motor.Frame();
		Assert.Equal("120 131 171 201 231 271", Marchas());
		Toca("boton_guardar_configuracion");
		Motor.Esperar(0.2f);
		Assert.Equal("ESCENA_SELECCION_COCHE", Application.loadedLevelName);
		// The stored first gear keeps the unrounded 120.5 even though 120 is shown.
		float[] guardadas = { 120.5f, 131, 171, 201, 231, 271 };
		for (int i = 0; i < 6; i++)
			Assert.Equal(guardadas[i], PlayerPrefs.GetFloat("Marcha_" + (i + 1), 0));
		// Al volver se ven las guardadas, y restaurar trae las de ReglajesCoche
		Escena("MENU_REGLAJES_CAJA_CAMBIOS");
		Assert.Equal("120 131 171 201 231 271", Marchas());
		Toca("boton_restaurar_reglajes");
		Assert.Equal("115 165 195 220 260 290", Marchas());
		Assert.Empty(Motor.errores);
	}
}
