/*
 * Drives the race-result, standings and hall-of-champions scenes by writing PlayerPrefs and race
 * counters directly, then reading the GUIText values and checking which HUD objects are active.
 * Resultados fixes the finishing order before loading the result scene. That scene turns the order
 * into points, experience and per-day PlayerPrefs scores, which the standings and the championship
 * end read back later. Dispose resets the shared static race state after each test, because xUnit
 * disposes every test instance once its test has run.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class CampeonatoTests : Prueba, IDisposable {

	public void Dispose () {
		VariablesGlobales.InicializarVariablesCarrera();
		VariablesGlobales.posicion_player_ultima_carrera = 0;
	}

	// Los resultados de ese día con el player (contador 0) en esa posición
	static void Resultados (int dia, int posicion) {
		PlayerPrefs.SetInt("DiaActual", dia);
		VariablesGlobales.posicion_player_ultima_carrera = posicion;
		// Counter 0 gets 20, indices below posicion get 30 and the rest get 10, so exactly
		// posicion - 1 AI cars finish ahead of the player: with posicion 3, indices 1 and 2 lead
		// and the player is third.
		for (int i = 0; i < 12; i++)
			GameLogic.array_variables_contador[i] = i == 0 ? 20 : i < posicion ? 30 : 10;
		Escena("ESCENA_RESULTADO_CARRERA");
	}

	static string Texto (string nombre) {
		return Buscar<GUIText>(nombre).text;
	}

	static bool Activo (string nombre) {
		// GameObject.Find returns only active objects, so this tells whether that HUD is currently
		// shown.
		return GameObject.Find(nombre) != null;
	}

	[Fact]
	public void LaCarreraPuntuaLaPosicionYLosEnemigosYSumaExperiencia () {
		VariablesGlobales.coches_eliminados = 2;
		VariablesGlobales.zombies_eliminados = 5;
		VariablesGlobales.drones_eliminados = 1;
		VariablesGlobales.helicopteros_eliminados = 1;
		// First place scores 500, and the two cars add 100 at the 50 each shown in the next test;
		// that leaves 210 of the 810 for the zombies, the drone and the helicopter.
		Resultados(3, 1);
		Assert.Equal("1", Texto("valor_guitext_posicion"));
		Assert.Equal("500", Texto("valor_guitext_puntuacion_posicion"));
		Assert.Equal("810", Texto("valor_guitext_puntuacion_total_carrera"));
		Assert.Equal(810, PlayerPrefs.GetInt("PUNTUACION_PLAYER_0_DIA_3"));
		// El segundo es el coche IA de mayor índice entre los empatados: 250 más entre 20 y 199 al azar
		Assert.InRange(PlayerPrefs.GetInt("PUNTUACION_PLAYER_11_DIA_3"), 270, 449);
		Assert.Equal("1000", Texto("valor_guitext_experiencia_conseguida"));
		Assert.Equal("21000", Texto("valor_guitext_experiencia_total"));
		Assert.True(Activo("hud_normal"));
		Assert.Empty(Motor.errores);
	}

	[Fact]
	public void LosPuntosYLaExperienciaVanPorPosicionYSonCeroTrasAbandonarOSerDestruido () {
		// Points and experience by finishing position, with index 0 for first; experience stays at
		// 100 from fourth place down.
		int[] puntos = { 500, 250, 100, 50, 25, 10, 5, 3, 2, 1, 1, 1 };
		int[] experiencia = { 1000, 500, 250, 100, 100, 100, 100, 100, 100, 100, 100, 100 };
		PlayerPrefs.SetInt("EXP", 0);
		VariablesGlobales.coches_eliminados = 1;
		// With one car destroyed in every race, each race total is the position points plus 50.
		for (int p = 1; p <= 12; p++) {
			Resultados(1, p);
			Assert.Equal(puntos[p - 1].ToString(), Texto("valor_guitext_puntuacion_posicion"));
			Assert.Equal((puntos[p - 1] + 50).ToString(), Texto("valor_guitext_puntuacion_total_carrera"));
			Assert.Equal(experiencia[p - 1].ToString(), Texto("valor_guitext_experiencia_conseguida"));
		}
		// EXP started at 0, so after the twelve races it must equal 1000 + 500 + 250 + 9 × 100 =
		// 2650.
		Assert.Equal(experiencia.Sum(), PlayerPrefs.GetInt("EXP"));
		// Case 0 abandons and case 1 is destroyed; either one zeroes every figure, even in first
		// place.
		for (int caso = 0; caso < 2; caso++) {
			VariablesGlobales.abandono = caso == 0;
			VariablesGlobales.destruido = caso == 1;
			Resultados(1, 1);
			Assert.Equal("0", Texto("valor_guitext_puntuacion_posicion"));
			Assert.Equal("0", Texto("valor_guitext_puntuacion_total_carrera"));
			Assert.Equal("0", Texto("valor_guitext_experiencia_conseguida"));
			// The -1 default shows the key is actually written as 0, replacing the 51 stored by
			// the twelfth-place race above.
			Assert.Equal(0, PlayerPrefs.GetInt("PUNTUACION_PLAYER_0_DIA_1", -1));
		}
		// Neither case adds experience, so EXP stays at 2650.
		Assert.Equal(experiencia.Sum(), PlayerPrefs.GetInt("EXP"));
		Assert.Empty(Motor.errores);
	}

	[Fact]
	public void ElDia18TerminaElCampeonatoQueGanaElMejorTotalYGuardaElRecord () {
		PlayerPrefs.SetInt("PUNTUACION_PLAYER_0_DIA_1", 4000);
		PlayerPrefs.SetInt("CampeonatosGanados", 2);
		PlayerPrefs.SetInt("RecordPlayer", 99999);
		// Day 17 stores 500 more, so before day 18 the player holds 4000 + 500.
		Resultados(17, 1);
		Assert.True(Activo("hud_normal"));
		Assert.False(Activo("hud_ganador_campeonato") || Activo("hud_perdedor_campeonato"));
		Assert.Equal(2, PlayerPrefs.GetInt("CampeonatosGanados"));

		// Day 18 adds another 500 for a 5000 total; the win adds one championship and leaves the
		// higher record as it was.
		Resultados(18, 1);
		Assert.True(Activo("hud_ganador_campeonato"));
		Assert.False(Activo("hud_normal") || Activo("hud_perdedor_campeonato"));
		Assert.Equal(3, PlayerPrefs.GetInt("CampeonatosGanados"));
		Assert.Equal(99999, PlayerPrefs.GetInt("RecordPlayer"));

		// Dos coches IA acaban con más puntos que los 5000 del player: es tercero del campeonato
		PlayerPrefs.SetInt("PUNTUACION_PLAYER_4_DIA_2", 9000);
		PlayerPrefs.SetInt("PUNTUACION_PLAYER_6_DIA_5", 9000);
		// The record keeps the larger value: 99999 stayed above, while 4000 gives way to the 5000
		// total.
		PlayerPrefs.SetInt("RecordPlayer", 4000);
		Resultados(18, 1);
		Assert.True(Activo("hud_perdedor_campeonato"));
		Assert.False(Activo("hud_normal") || Activo("hud_ganador_campeonato"));
		Assert.Equal("3", Texto("valor_guitext_posicion_grande_final_campeonato"));
		// A lost championship does not add to the count.
		Assert.Equal(3, PlayerPrefs.GetInt("CampeonatosGanados"));
		Assert.Equal(5000, PlayerPrefs.GetInt("RecordPlayer"));
		Assert.Empty(Motor.errores);
	}

	[Fact]
	public void LaClasificacionMuestraLosDocePilotosPorDiaConSusTotales () {
		PlayerPrefs.SetString("NombrePiloto", "Ana");
		PlayerPrefs.SetInt("PUNTUACION_PLAYER_0_DIA_1", 40);
		PlayerPrefs.SetInt("PUNTUACION_PLAYER_0_DIA_18", 3);
		// Stores the winner's 500 for the player on day 2.
		Resultados(2, 1);
		Toca("boton_ver_clasificacion");
		Motor.Esperar(0.2f);
		Assert.Equal("ESCENA_LISTADO_CLASIFICACION", Application.loadedLevelName);
		Motor.Frame();
		var filas = Filas();
		// A header plus twelve driver rows, each holding the name, eighteen day columns and the
		// total.
		Assert.Equal(13, filas.Count);
		Assert.Equal(new[] { "PILOT", "Dia 1", "Dia 2" }, filas[0].Take(3));
		Assert.Equal(new[] { "Dia 18", "Total" }, filas[0].Skip(18));
		Assert.Equal(new[] { "Ana", "40", "500", "0" }, filas[1].Take(4));
		// 3 on day 18, and a total of 40 + 500 + 3 = 543.
		Assert.Equal(new[] { "3", "543" }, filas[1].Skip(18));
		for (int i = 2; i <= 12; i++) {
			// AI rows follow the player in the order of array_nombres_pilotos. Their day 2 scores
			// come from the race just run, and each total is the sum of the eighteen day columns.
			Assert.Equal(VariablesGlobales.array_nombres_pilotos[i - 2], filas[i][0]);
			Assert.Equal(20, filas[i].Count);
			Assert.NotEqual("0", filas[i][2]);
			Assert.Equal(filas[i].Skip(1).Take(18).Sum(int.Parse).ToString(), filas[i][19]);
		}
		Assert.Empty(Motor.errores);
	}

	[Fact]
	public void LaSalaDeCampeonesMuestraLosCampeonatosGanadosYElRecord () {
		// With nothing saved both fields show 0; the second load reads the stored values.
		Escena("ESCENA_SALA_DE_CAMPEONES");
		Assert.Equal("0", Texto("valor_guitext_final_racer_ganadas"));
		Assert.Equal("0", Texto("valor_guitext_record_personal"));
		PlayerPrefs.SetInt("CampeonatosGanados", 3);
		PlayerPrefs.SetInt("RecordPlayer", 4500);
		Escena("ESCENA_SALA_DE_CAMPEONES");
		Assert.Equal("3", Texto("valor_guitext_final_racer_ganadas"));
		Assert.Equal("4500", Texto("valor_guitext_record_personal"));
		Assert.Empty(Motor.errores);
	}
}
