using UnityEngine;

// Variables que se leen y escriben de una escena a otra
public static class VariablesGlobales {

	//Coche elegido en la selección de coche
	public static int coche_seleccionado;

	//Circuito del campeonato que se va a disputar
	public static int circuito_actual_campeonato;

	//Posición del player al terminar la última carrera
	public static int posicion_player_ultima_carrera;

	//Final de la carrera sin terminarla
	public static bool destruido;
	public static bool abandono;

	public static bool reproducir_musica;

	//Enemigos eliminados por el player en la carrera
	public static int zombies_eliminados;
	public static int coches_eliminados;
	public static int drones_eliminados;
	public static int helicopteros_eliminados;

	//Ventajas que el player lleva a la carrera
	public static bool ventaja_proyectiles_mejorados;
	public static bool ventaja_mayor_alcance_armas;
	public static bool ventaja_cargadores_ampliados;
	public static bool ventaja_player_inmune_sangre_zombie;
	public static bool ventaja_inmune_explosiones;
	public static bool ventaja_mas_salud;
	public static bool ventaja_mas_potencia;
	public static bool ventaja_gasolina_extra;
	public static bool ventaja_misiles_activados;

	//Nombres de los once pilotos IA
	public static string[] array_nombres_pilotos = new string[] {"Alonso", "Sainz", "De la Rosa", "Gene", "Merhi", "Palou", "Roldan", "Villota", "Ayuso", "Bravo", "Cortes"};

	//"Version_LITE" o "Version_COMPLETA": solo la compra desbloquea la versión completa
	public static string version = "Version_LITE";

	//Al comienzo de cada carrera
	public static void InicializarVariablesCarrera () {

		// Only the race-end flags and kill counts go back to zero. The perk flags, the chosen car
		// and the last position carry over to the next race.
		destruido = false;
		abandono = false;
		zombies_eliminados = 0;
		coches_eliminados = 0;
		drones_eliminados = 0;
		helicopteros_eliminados = 0;

	}//Fin del método InicializarVariablesCarrera

	public static void SetCircuitoActual (int c) {

		circuito_actual_campeonato = c;

	}//Fin del método SetCircuitoActual

	//Cargar la escena del circuito actual del campeonato
	public static void CargarCircuitoActual () {

		// The scene name is built from the number, so circuit 3 loads "CIRCUITO_3". A scene with
		// that name must exist for every circuit number used.
		Application.LoadLevel("CIRCUITO_" + circuito_actual_campeonato);

	}//Fin del método CargarCircuitoActual

	//Empezar un campeonato nuevo: días, carreras disputadas y puntuaciones a 0
	public static void ReiniciarCampeonato () {

		PlayerPrefs.SetInt("DiaActual", 0);
		PlayerPrefs.SetInt("CarrerasDisputadas", 0);

		// Circuits count from 0 (0 to 17) but days count from 1 (1 to 18). Twelve scores per day,
		// p from 0 to 11, give 216 keys.
		for (int i = 0; i < 18; i++)
			PlayerPrefs.SetInt("CarreraCircuito_" + i + "_Disputada", 0);

		for (int p = 0; p < 12; p++)
			for (int d = 1; d <= 18; d++)
				PlayerPrefs.SetInt("PUNTUACION_PLAYER_" + p + "_DIA_" + d, 0);

	}//Fin del método ReiniciarCampeonato

}//Fin del script
