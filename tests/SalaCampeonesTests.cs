/*
 * Produces race results for two pilots against a local score server and checks the champions' room
 * lists them best first, then repeats with the server stopped to check the results screen still
 * works.
 */
using UnityEngine;
using Xunit;

public class SalaCampeonesTests : Prueba {

	// Los resultados de una carrera con el player en esa posición (1: primero, 12: último)
	static void Resultados (string piloto, int adelantados) {
		PlayerPrefs.SetString("NombrePiloto", piloto);
		PlayerPrefs.SetInt("DiaActual", 1);
		VariablesGlobales.InicializarVariablesCarrera();
		// Index 0 is the player with 20; the first adelantados rivals get 30 and the rest 10, so 3
		// should leave the player fourth and 0 first.
		for (int i = 0; i < 12; i++)
			GameLogic.array_variables_contador[i] = i == 0 ? 20 : i <= adelantados ? 30 : 10;
		Escena("ESCENA_RESULTADO_CARRERA");
		Motor.Frame();
	}

	[Fact]
	public void LasPuntuacionesEnviadasSeListanDeMejorAPeor () {
		ServidorPuntuaciones servidor = new ServidorPuntuaciones();
		Escenas.url_puntuaciones = servidor.Url;
		try {
			Resultados("Beto", 3);
			Resultados("Ana", 0);
			Toca("boton_sala_de_campeones");
			Motor.Esperar(0.2f);
			Assert.Equal("ESCENA_SALA_DE_CAMPEONES", Application.loadedLevelName);
			Motor.Frame();
			Assert.Equal(new[] { "1", "Ana", "500" }, Filas()[1]);
			Assert.Equal(new[] { "2", "Beto", "50" }, Filas()[2]);
			// Three rows are the leading row plus the two submitted scores.
			Assert.Equal(3, Filas().Count);
		}
		finally {
			servidor.Detener();
		}
		// Sin servidor el resultado sigue funcionando y la tabla solo dice el error
		Resultados("Ana", 0);
		Assert.Equal("500", Buscar<GUIText>("valor_guitext_puntuacion_total_carrera").text);
		Toca("boton_sala_de_campeones");
		Motor.Esperar(0.2f);
		Assert.Equal("ESCENA_SALA_DE_CAMPEONES", Application.loadedLevelName);
		Motor.Frame();
		Assert.Equal(2, Filas().Count);
		Assert.NotEmpty(Filas()[1][1]);
		Assert.Empty(Motor.errores);
		Escenas.url_puntuaciones = "http://127.0.0.1:9/";
	}
}
