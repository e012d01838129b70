/*
 * Tests for the car, perk and circuit selection scenes and the preload scene. Each test uses the
 * helpers inherited from Prueba to open a scene with Escena, tap named objects with Toca and
 * advance time with Motor. It then checks which objects are active, the loaded scene name, and
 * values in PlayerPrefs and VariablesGlobales. That static state outlives a test, so Dispose
 * resets the chosen car and circuit, and the version test restores the lite version in a finally
 * block. Each test ends by requiring Motor.errores to be empty.
 */
using System;
using UnityEngine;
using Xunit;

public class SeleccionTests : Prueba, IDisposable {

	/// <summary>
	/// xUnit calls this after every test, so one test's selected car or circuit does not carry into
	/// the next.
	/// </summary>
	public void Dispose () {
		VariablesGlobales.coche_seleccionado = 0;
		VariablesGlobales.SetCircuitoActual(0);
	}

	/// <summary>
	/// GameObject.Find returns only active objects, so false means the object is either missing or
	/// inactive.
	/// </summary>
	static bool Activo (string nombre) {
		return GameObject.Find(nombre) != null;
	}

	/// <summary>
	/// Returns the name of the texture currently assigned, which tells which image a slot or button
	/// is showing.
	/// </summary>
	static string TexturaDe (string nombre) {
		return Buscar<GUITexture>(nombre).texture.name;
	}

	// Los coches que se pueden elegir con esa experiencia: se prueba continuar con cada uno
	static string CochesAbiertos (int experiencia) {
		PlayerPrefs.SetInt("EXP", experiencia);
		string abiertos = "";
		// Each pass reopens the scene and presses right c times before trying to continue with
		// that car.
		for (int c = 0; c < 4; c++) {
			Escena("ESCENA_SELECCION_COCHE");
			for (int i = 0; i < c; i++)
				Toca("boton_flecha_derecha");
			Toca("boton_iniciar_carrera");
			Motor.Esperar(0.2f);
			// A locked car keeps the selection scene loaded, so nothing is appended for it.
			if (Application.loadedLevelName == "ESCENA_SELECCION_CIRCUITO")
				abiertos += VariablesGlobales.coche_seleccionado;
		}
		return abiertos;
	}

	[Fact]
	public void LasFlechasRecorrenLosCuatroCochesYContinuarGuardaElElegido () {
		VariablesGlobales.coche_seleccionado = 3;
		Escena("ESCENA_SELECCION_COCHE");
		// One step left lands on car 3, which shows the full-version sign in the lite version.
		Toca("boton_flecha_izquierda");
		Assert.True(Activo("array_modelos_coches_3"));
		Assert.False(Activo("array_modelos_coches_0"));
		Assert.True(Visible("letrero_full_version"));
		// Two steps right from car 3 wrap past car 0 to car 1.
		Toca("boton_flecha_derecha");
		Toca("boton_flecha_derecha");
		Assert.True(Activo("array_modelos_coches_1"));
		Assert.False(Activo("array_modelos_coches_3"));
		Motor.Frame();
		// Las marcas de la barra del coche mostrado llevan los colores de nivel bajo, medio y alto
		Assert.Equal(new Color(1, 0, 0, 0.5f), Buscar<GUITexture>("array_barras_caracteristicas_coches_1_nivel_0").color);
		Assert.Equal(new Color(1, 1, 0, 0.5f), Buscar<GUITexture>("array_barras_caracteristicas_coches_1_nivel_1").color);
		Assert.Equal(new Color(0, 1, 0, 0.5f), Buscar<GUITexture>("array_barras_caracteristicas_coches_1_nivel_2").color);
		Assert.False(Activo("array_barras_caracteristicas_coches_0_nivel_0"));
		Toca("boton_flecha_izquierda");
		Assert.True(Activo("array_modelos_coches_0"));
		// Car 0 does not show the full-version sign.
		Assert.False(Visible("letrero_full_version"));
		Toca("boton_iniciar_carrera");
		Motor.Esperar(0.2f);
		Assert.Equal("ESCENA_SELECCION_CIRCUITO", Application.loadedLevelName);
		Assert.Equal(0, VariablesGlobales.coche_seleccionado);
		Assert.Empty(Motor.errores);
	}

	[Fact]
	public void LosCochesSeDesbloqueanConLaExperienciaSoloEnLaVersionCompleta () {
		// In the lite version only car 0 opens, even with a very large EXP.
		Assert.Equal("0", CochesAbiertos(99999));
		try {
			VariablesGlobales.version = "Version_COMPLETA";
			// Each threshold is paired with the value just below it: 10000 opens car 1, 30000
			// opens car 2 and 50000 opens car 3.
			int[] experiencias = { 9999, 10000, 29999, 30000, 49999, 50000 };
			string[] abiertos = { "0", "01", "01", "012", "012", "0123" };
			for (int i = 0; i < experiencias.Length; i++)
				Assert.Equal(abiertos[i], CochesAbiertos(experiencias[i]));
			PlayerPrefs.SetInt("EXP", 0);
			Escena("ESCENA_SELECCION_COCHE");
			// With 0 EXP, one step left shows the locked car 3, which needs 50000 EXP; the full
			// version hides the sign and shows this requirement instead.
			Toca("boton_flecha_izquierda");
			Assert.False(Visible("letrero_full_version"));
			Assert.Equal("50000 EXP UNLOCK", Buscar<GUIText>("texto_desbloqueo").text);
		}
		finally {
			// Restores the lite version even if an assertion fails, so later tests start from it.
			VariablesGlobales.version = "Version_LITE";
		}
		Assert.Empty(Motor.errores);
	}

	[Fact]
	public void LasVentajasAplicadasLlenanLosHuecosLibresYSeGuardan () {
		Escena("ESCENA_SELECCION_VENTAJAS");
		Toca("boton_restaurar_ventajas");
		Assert.Equal("textura_vacia", TexturaDe("array_guitexture_ventajas_seleccionadas_0"));
		Assert.Equal("textura_vacia", TexturaDe("array_guitexture_ventajas_seleccionadas_2"));
		// Perks 5 and 3 are chosen twice, but each is placed only once, so the three slots end up
		// holding 5, 3 and 8.
		foreach (int ventaja in new[] { 5, 3, 5, 3, 8 }) {
			Toca("boton_ventaja_" + ventaja);
			Toca("boton_aplicar_ventaja");
		}
		Assert.Equal("array_texturas_ventajas_5", TexturaDe("array_guitexture_ventajas_seleccionadas_0"));
		Assert.Equal("array_texturas_ventajas_3", TexturaDe("array_guitexture_ventajas_seleccionadas_1"));
		Assert.Equal("array_texturas_ventajas_8", TexturaDe("array_guitexture_ventajas_seleccionadas_2"));
		Toca("boton_guardar_configuracion");
		Motor.Esperar(0.2f);
		// Saving writes the slots in order to Ventaja_0..2 and returns to car selection, which
		// then shows the saved perk textures.
		Assert.Equal(new[] { 5, 3, 8 }, new[] { PlayerPrefs.GetInt("Ventaja_0"), PlayerPrefs.GetInt("Ventaja_1"), PlayerPrefs.GetInt("Ventaja_2") });
		Assert.Equal("ESCENA_SELECCION_COCHE", Application.loadedLevelName);
		Motor.Frame();
		Assert.Equal("array_texturas_ventajas_3", TexturaDe("array_ventajas_seleccionadas_1"));
		Assert.Empty(Motor.errores);
	}

	[Fact]
	public void SiQuedaUnHuecoVacioSeGuardanLasVentajasPorDefecto () {
		Escena("ESCENA_SELECCION_VENTAJAS");
		Toca("boton_restaurar_ventajas");
		Toca("boton_ventaja_7");
		Toca("boton_aplicar_ventaja");
		Toca("boton_ventaja_4");
		Toca("boton_aplicar_ventaja");
		Toca("boton_guardar_configuracion");
		// With only two of the three slots filled, the saved values are 0, 1 and 2 rather than 7
		// and 4.
		Assert.Equal(new[] { 0, 1, 2 }, new[] { PlayerPrefs.GetInt("Ventaja_0"), PlayerPrefs.GetInt("Ventaja_1"), PlayerPrefs.GetInt("Ventaja_2") });
		Assert.Empty(Motor.errores);
	}

	[Fact]
	public void ElCircuitoElegidoQuedaDisputadoYLlevaALaPrecarga () {
		PlayerPrefs.SetInt("DiaActual", 17);
		PlayerPrefs.SetInt("CarreraCircuito_4_Disputada", 1);
		PlayerPrefs.SetInt("CarrerasDisputadas", 1);
		Escena("ESCENA_SELECCION_CIRCUITO");
		// On day 17, circuit 4 is already marked as contested, so its button shows the contested
		// texture and tapping it leaves the scene unchanged.
		Assert.Equal("textura_carrera_disputada", TexturaDe("boton_circuito_4"));
		Toca("boton_circuito_4");
		Motor.Esperar(0.2f);
		Assert.Equal("ESCENA_SELECCION_CIRCUITO", Application.loadedLevelName);
		// Volver al menú principal no cuenta ninguna carrera
		Toca("boton_menu_principal");
		Motor.Esperar(0.2f);
		Assert.Equal("MENU_PRINCIPAL", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("CarrerasDisputadas"));
		Escena("ESCENA_SELECCION_CIRCUITO");
		// Circuit 7 is unplayed, so tapping it marks it, raises the counter from 1 to 2 and moves
		// on to preload.
		Toca("boton_circuito_7");
		Motor.Esperar(0.2f);
		Assert.Equal("ESCENA_PRECARGA", Application.loadedLevelName);
		Assert.Equal(7, VariablesGlobales.circuito_actual_campeonato);
		Assert.Equal(1, PlayerPrefs.GetInt("CarreraCircuito_7_Disputada"));
		Assert.Equal(2, PlayerPrefs.GetInt("CarrerasDisputadas"));
		Assert.Empty(Motor.errores);
	}

	[Fact]
	public void ElDia18EmpiezaUnCampeonatoNuevo () {
		PlayerPrefs.SetInt("DiaActual", 18);
		PlayerPrefs.SetInt("CarreraCircuito_4_Disputada", 1);
		PlayerPrefs.SetInt("PUNTUACION_PLAYER_3_DIA_9", 250);
		Escena("ESCENA_SELECCION_CIRCUITO");
		// Opening the scene on day 18 resets the day to 0 and clears stored scores and contested
		// marks, so circuit 4 gets its own texture back and can be played.
		Assert.Equal(0, PlayerPrefs.GetInt("DiaActual", -1));
		Assert.Equal(0, PlayerPrefs.GetInt("PUNTUACION_PLAYER_3_DIA_9"));
		Assert.Equal("boton_circuito_4", TexturaDe("boton_circuito_4"));
		Toca("boton_circuito_4");
		Motor.Esperar(0.2f);
		Assert.Equal("ESCENA_PRECARGA", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("CarrerasDisputadas"));
		Assert.Empty(Motor.errores);
	}

	[Fact]
	public void LaPrecargaAvanzaElDiaYAlTocarCargaElCircuitoActual () {
		PlayerPrefs.SetInt("DiaActual", 4);
		VariablesGlobales.SetCircuitoActual(9);
		Escena("ESCENA_PRECARGA");
		// Opening preload moves the day from 4 to 5 and shows it in the texts.
		Assert.Equal(5, PlayerPrefs.GetInt("DiaActual"));
		Assert.Equal("Dia 5", Buscar<GUIText>("guitext_nombre_circuito").text);
		Assert.EndsWith(" - Dia 5", Buscar<GUIText>("titulo").text);
		// A tap at the screen centre loads the scene named after the current circuit, here
		// CIRCUITO_9.
		Sesion.Pulsar(new Vector2(Screen.width / 2f, Screen.height / 2f), 0);
		Assert.Equal("CIRCUITO_9", Application.loadedLevelName);
		Assert.Empty(Motor.errores);
	}
}
