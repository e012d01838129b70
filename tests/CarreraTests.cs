/*
 * Runs a three-lap race through the checkpoint triggers, then checks the player's counter, the lap
 * messages and the finishing position passed to the result scene.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class CarreraTests : Prueba {

	[Fact]
	public void LosPuntosDeControlCuentanLasVueltasHastaLaMetaYLaPosicionFinal () {
		PlayerPrefs.SetInt("NumeroVueltasCarreras", 3);
		Escena("CIRCUITO_0");
		// Fuera de orden no cuenta
		Motor.Contacto(Sesion.Buscar("Player"), Sesion.Buscar("PuntoControl_5"));
		Assert.Equal(0, GameLogic.array_variables_contador[0]);
		// Dos coches IA van por delante todo el tiempo
		Cruzar("Player_IA_3", 0, 32);
		Cruzar("Player_IA_7", 0, 32);
		Cruzar("Player", 0, 1);
		// Repeating the first checkpoint leaves the counter at 1.
		Cruzar("Player", 0, 1);
		Assert.Equal(1, GameLogic.array_variables_contador[0]);

		List<string> mensajes = new List<string>();
		GUIText mensaje = Buscar<GUICarrera>("GameLogic").guitext_mensaje;
		for (int vuelta = 0; vuelta < 3; vuelta++) {
			Cruzar("Player", 1, 10);
			// Runs up to 500 frames per lap, or until the result scene loads, and collects each
			// distinct message while it is shown.
			for (int i = 0; i < 500 && Application.loadedLevelName != "ESCENA_RESULTADO_CARRERA"; i++) {
				if (mensaje && mensaje.gameObject.activeSelf && !mensajes.Contains(mensaje.text))
					mensajes.Add(mensaje.text);
				Motor.Frame();
			}
		}
		// The counter is 1 plus ten per lap over three laps; the two AI cars at 32 stay ahead, so
		// the player finishes third.
		Assert.Equal(31, GameLogic.array_variables_contador[0]);
		Assert.True(mensajes.IndexOf(TextoJuego.ultima_vuelta) >= 0);
		Assert.True(mensajes.IndexOf(TextoJuego.final_carrera) > mensajes.IndexOf(TextoJuego.ultima_vuelta));
		Assert.Equal("ESCENA_RESULTADO_CARRERA", Application.loadedLevelName);
		Assert.Equal(3, VariablesGlobales.posicion_player_ultima_carrera);
		Motor.Frame();
		Assert.Equal("3", Buscar<GUIText>("valor_guitext_posicion").text);
		Assert.Empty(Motor.errores);
	}
}
