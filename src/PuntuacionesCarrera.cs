/*
 * Scores a finished 12-car race and keeps the per-car totals of an 18-day championship in
 * PlayerPrefs, with index 0 always the player. Awake ranks the cars from
 * GameLogic.array_variables_contador. It then awards position points plus a base score (the
 * player's kill bonus, or a random value for the others) and saves each car's race score under a
 * key for the current day. Finally it sums all 18 days for each car. The order matters: scoring
 * reads the ranks, and the totals read keys the scoring step has just written, so they include the
 * current race. On day 18 it also decides whether the player won and updates the stored win count
 * and best total.
 */
using UnityEngine;
using UnityScript.Lang;
[System.Serializable]
public class PuntuacionesCarrera : MonoBehaviour {
	
	/// <summary>
	/// Rank from 1 to 12 for each car index; 0 means the car is not ranked yet.
	/// </summary>
	int[] array_posiciones_finales_players;
	/// <summary>
	/// Position points of the current race for each car, without the base score.
	/// </summary>
	int[] array_puntuaciones_posicion_players;
	
	int puntuacion_posicion_player_ultima_carrera;
	int puntuacion_total_player_ultima_carrera;
	
	/// <summary>
	/// Stored score per car and day; column d holds day d+1.
	/// </summary>
	int[,] matriz_puntuaciones;
	int[] array_puntuaciones_totales;
	
	/// <summary>
	/// UnityScript Array, used here for its Sort.
	/// </summary>
	Array array_puntos_totales;
	
	bool campeonato_finalizado;
	bool campeonato_ganado;
	
	public virtual int GetPuntuacionTotalPlayerUltimaCarrera() {
		return puntuacion_total_player_ultima_carrera;
	}
	public virtual int GetPuntuacionPosicionPlayerUltimaCarrera() {
		return puntuacion_posicion_player_ultima_carrera;
	}
	public virtual bool GetCampeonatoGanado() {
		return campeonato_ganado;
	}
	public virtual bool GetCampeonatoFinalizado() {
		return campeonato_finalizado;
	}
	
	/* 
	 * 
	 * 
	 * AWAKE
	 * 
	 * 
	 * */
	public virtual void Awake () {
		
		
		EstablecerPosicionesFinalCarrera();
		
		EstablecerPuntuaciones();
		
		// Must be allocated before CalcularPuntuacionTotal fills it; the totals start at zero.
		matriz_puntuaciones 			= new int[12,18];

		array_puntuaciones_totales 		= new int[12];

		array_puntos_totales			= new Array(12);

		CalcularPuntuacionTotal();
		
		// Day 18 is the last one summed by CalcularPuntuacionTotal, so reaching it closes the
		// championship.
		if(PlayerPrefs.GetInt("DiaActual", 0) == 18) {
			campeonato_finalizado = true;

			for(int contador = 0 ; contador < 12 ; contador++ ) {
				array_puntos_totales[contador] = array_puntuaciones_totales[contador];
			}
			
			// After the sort, index 11 holds the highest total. object.Equals compares the boxed
			// ints by value, so the player wins when their total equals the maximum, ties
			// included.
			array_puntos_totales.Sort();
			
			if(object.Equals(array_puntos_totales[11], array_puntuaciones_totales[0])) {
				campeonato_ganado = true;
				
				// A missing key reads as 0, so the first win stores 1.
				PlayerPrefs.SetInt("CampeonatosGanados", PlayerPrefs.GetInt("CampeonatosGanados") + 1);
			} else {
				campeonato_ganado = false;
			}
			
			// Guardamos el record de puntos en el campeonato
			if(PlayerPrefs.GetInt("RecordPlayer", 0) < array_puntuaciones_totales[0]) {
				PlayerPrefs.SetInt("RecordPlayer", array_puntuaciones_totales[0]);	
			}
		
		}//END IF
			
		// Reads back the score that EstablecerPuntuaciones just stored for the player on the
		// current day. That is the base plus position points, or 0 after abandoning or being
		// destroyed.
		puntuacion_total_player_ultima_carrera = PlayerPrefs.GetInt("PUNTUACION_PLAYER_0_DIA_" + PlayerPrefs.GetInt("DiaActual", 0));
		
		// Position points only, without the kill bonus; these are zeroed on abandonment or
		// destruction.
		puntuacion_posicion_player_ultima_carrera = array_puntuaciones_posicion_players[0];
	}//END AWAKE
	
	
	/* 
	 * 
	 * 
	 * CALCULAR PUNTUACION TOTAL
	 * 
	 * 
	 * */
		
	public virtual void CalcularPuntuacionTotal() {
		string clave = string.Empty;
		
		for(int player_actual = 0; player_actual < 12; player_actual++) {
			for(int dia_actual = 0; dia_actual < 18; dia_actual++) {
				// Days are 1 to 18 in the keys but zero-based in the matrix. A missing key reads
				// as 0, so days not yet raced add nothing.
				clave = "PUNTUACION_PLAYER_" + player_actual + "_DIA_" + (dia_actual + 1);
				
				matriz_puntuaciones[player_actual, dia_actual] = PlayerPrefs.GetInt(clave);
				
				array_puntuaciones_totales[player_actual] = array_puntuaciones_totales[player_actual] + matriz_puntuaciones[player_actual, dia_actual];
			}//END FOR
		}//END FOR
	}//END CALCULAR PUNTUACION TOTAL
	
	/* 
	 * 
	 * 
	 * ESTABLECER POSICIONES FINAL CARRERA
	 * 
	 * 
	 * */
	public virtual void EstablecerPosicionesFinalCarrera() {
		array_posiciones_finales_players = new int[12];
		
		// Zero marks a car as unranked; the matching loop below depends on it.
		for(int i = 0; i < array_posiciones_finales_players.Length; i++) {
			array_posiciones_finales_players[i] = 0;
		}
		
		Array array_contadores_ordenados = GameLogic.array_variables_contador;
		Array array_contadores = GameLogic.array_variables_contador;
		
		array_contadores_ordenados.Sort();
		
		// Walks the sorted counters from index 11 down, giving rank 12 minus the index: 11 gives
		// 1, 10 gives 2, and 0 gives 12. For each index, the highest-numbered unranked car whose
		// counter equals that value takes the rank, and the break moves on. The zero check keeps a
		// car from being ranked twice when counters tie.
		for(int contador = 11; contador >= 0; contador--) { // array_contadores_ordenados -> GameLogic.array_variables_contador ordenada de forma descendente 
			for(int indice_player = 11; indice_player >= 0; indice_player--) { // array_contadores -> GameLogic.array_variables_contador
				
				if(object.Equals(array_contadores_ordenados[contador], array_contadores[indice_player]) && (array_posiciones_finales_players[indice_player] == 0) ) {
				
					if(contador == 11) {
						array_posiciones_finales_players[indice_player] = 1;
						break;
					} else if(contador == 10) {
						array_posiciones_finales_players[indice_player] = 2;
						break;
					} else if(contador == 9) {
						array_posiciones_finales_players[indice_player] = 3;
						break;
					} else if(contador == 8) {
						array_posiciones_finales_players[indice_player] = 4;
						break;
					} else if(contador == 7) {
						array_posiciones_finales_players[indice_player] = 5;
						break;
					} else if(contador == 6) {
						array_posiciones_finales_players[indice_player] = 6;
						break;
					} else if(contador == 5) {
						array_posiciones_finales_players[indice_player] = 7;
						break;
					} else if(contador == 4) {
						array_posiciones_finales_players[indice_player] = 8;
						break;
					} else if(contador == 3) {
						array_posiciones_finales_players[indice_player] = 9;
						break;
					} else if(contador == 2) {
						array_posiciones_finales_players[indice_player] = 10;
						break;
					} else if(contador == 1) {
						array_posiciones_finales_players[indice_player] = 11;
						break;
					} else if(contador == 0) {
						array_posiciones_finales_players[indice_player] = 12;
						break;
					}
				}//END IF
			}//END FOR
		}//END FOR
	}//END EstablecerPosicionesFinalCarrera
	
	
	public virtual int GetPosicionPlayerFinalCampeonato() {
		// Starts at 12 and drops by one for each rival with a strictly lower total. Beating all 11
		// rivals gives 1, while equal totals don't count, so a 12-way tie gives 12.
		int posicion = 12;
		
		for(int contador = 1; contador < array_puntuaciones_totales.Length; contador++ ) {
			if(array_puntuaciones_totales[0] > array_puntuaciones_totales[contador]) {
				posicion--;
			}
		}//END FOR
		
		return posicion;
	}
	/* 
	 * 
	 * 
	 * ESTABLECER PUNTUACIONES
	 * 
	 * 
	 * */	
	public virtual void EstablecerPuntuaciones() {
		array_puntuaciones_posicion_players = new int[12];
			
		// Puntuación extra por cada enemigo eliminado en la carrera
		int puntuacion_player_enemigos_eliminados = (VariablesGlobales.coches_eliminados * 50) + (VariablesGlobales.zombies_eliminados * 2) + 
													(VariablesGlobales.drones_eliminados * 100) + (VariablesGlobales.helicopteros_eliminados * 100);
		
		int puntuacion_final_coche;
		puntuacion_final_coche			= 0;
		
		/*
		 * 
		 * ASIGNACION DE PUNTUACIONES POR POSICION FINAL
		 * 
		 * 
		 * */	
		for(int contador = 0; contador < 12; contador++) {
			
			if(contador == 0) {
				// The player's base is the kill bonus. For example, 2 cars and 10 zombies give
				// 2*50 + 10*2 = 120, and finishing first adds 500 for a stored 620.
				puntuacion_final_coche = puntuacion_player_enemigos_eliminados;
			}else {
				// The int overload of Random.Range excludes its maximum, so rivals get a base from
				// 20 to 199.
				puntuacion_final_coche = Random.Range(20, 200);
			}
				
			// Each branch stores the base plus the position points under the car's key for
			// DiaActual, overwriting any earlier score for that car and day. Ranks 10 to 12, and a
			// car still at 0, fall through to the final branch and get 1 point.
			if(array_posiciones_finales_players[contador] == 1) { // 500 puntos - Pos1
				array_puntuaciones_posicion_players[contador] = 500;
				
				puntuacion_final_coche = puntuacion_final_coche + array_puntuaciones_posicion_players[contador];
				
				PlayerPrefs.SetInt("PUNTUACION_PLAYER_" + contador + "_DIA_" + PlayerPrefs.GetInt("DiaActual", 0), puntuacion_final_coche);
	
			} else if(array_posiciones_finales_players[contador] == 2) { // 250 puntos - Pos2
				array_puntuaciones_posicion_players[contador] = 250;
				
				puntuacion_final_coche = puntuacion_final_coche + array_puntuaciones_posicion_players[contador];
				
				PlayerPrefs.SetInt("PUNTUACION_PLAYER_" + contador + "_DIA_" + PlayerPrefs.GetInt("DiaActual", 0), puntuacion_final_coche);
			} else if(array_posiciones_finales_players[contador] == 3) { // 100 puntos - Pos3
				array_puntuaciones_posicion_players[contador] = 100;
				
				puntuacion_final_coche = puntuacion_final_coche + array_puntuaciones_posicion_players[contador];
				
				PlayerPrefs.SetInt("PUNTUACION_PLAYER_" + contador + "_DIA_" + PlayerPrefs.GetInt("DiaActual", 0), puntuacion_final_coche);
			} else if(array_posiciones_finales_players[contador] == 4) { // 50 puntos - Pos4
				array_puntuaciones_posicion_players[contador] = 50;
				
				puntuacion_final_coche = puntuacion_final_coche + array_puntuaciones_posicion_players[contador];
				
				PlayerPrefs.SetInt("PUNTUACION_PLAYER_" + contador + "_DIA_" + PlayerPrefs.GetInt("DiaActual", 0), puntuacion_final_coche);
			} else if(array_posiciones_finales_players[contador] == 5) { // 25 puntos - Pos5
				array_puntuaciones_posicion_players[contador] = 25;
				
				puntuacion_final_coche = puntuacion_final_coche + array_puntuaciones_posicion_players[contador];
				
				PlayerPrefs.SetInt("PUNTUACION_PLAYER_" + contador + "_DIA_" + PlayerPrefs.GetInt("DiaActual", 0), puntuacion_final_coche);
			} else if(array_posiciones_finales_players[contador] == 6) { // 10 puntos - Pos6
				array_puntuaciones_posicion_players[contador] = 10;
				
				puntuacion_final_coche = puntuacion_final_coche + array_puntuaciones_posicion_players[contador];
				
				PlayerPrefs.SetInt("PUNTUACION_PLAYER_" + contador + "_DIA_" + PlayerPrefs.GetInt("DiaActual", 0), puntuacion_final_coche);
			} else if(array_posiciones_finales_players[contador] == 7) { // 5 puntos - Pos7
				array_puntuaciones_posicion_players[contador] = 5;
				
				puntuacion_final_coche = puntuacion_final_coche + array_puntuaciones_posicion_players[contador];
				
				PlayerPrefs.SetInt("PUNTUACION_PLAYER_" + contador + "_DIA_" + PlayerPrefs.GetInt("DiaActual", 0), puntuacion_final_coche);
			} else if(array_posiciones_finales_players[contador] == 8) { // 3 puntos - Pos8
				array_puntuaciones_posicion_players[contador] = 3;
				
				puntuacion_final_coche = puntuacion_final_coche + array_puntuaciones_posicion_players[contador];
				
				PlayerPrefs.SetInt("PUNTUACION_PLAYER_" + contador + "_DIA_" + PlayerPrefs.GetInt("DiaActual", 0), puntuacion_final_coche);
			} else if(array_posiciones_finales_players[contador] == 9) { // 2 puntos - Pos9
				array_puntuaciones_posicion_players[contador] = 2;
				
				puntuacion_final_coche = puntuacion_final_coche + array_puntuaciones_posicion_players[contador];
				
				PlayerPrefs.SetInt("PUNTUACION_PLAYER_" + contador + "_DIA_" + PlayerPrefs.GetInt("DiaActual", 0), puntuacion_final_coche);
			} else  { // 1 punto - Pos10-12
				array_puntuaciones_posicion_players[contador] = 1;
				
				puntuacion_final_coche = puntuacion_final_coche + array_puntuaciones_posicion_players[contador];
				
				PlayerPrefs.SetInt("PUNTUACION_PLAYER_" + contador + "_DIA_" + PlayerPrefs.GetInt("DiaActual", 0), puntuacion_final_coche);
			}
			
			// En caso de destrucción o abandono - Puntuación igual a 0
			if(contador == 0) {
				// Applied after the write, so both the stored race score and the position points
				// become 0, dropping the kill bonus as well.
				if(VariablesGlobales.abandono || VariablesGlobales.destruido){
					array_puntuaciones_posicion_players[contador] = 0;
					
					PlayerPrefs.SetInt("PUNTUACION_PLAYER_" + 0 + "_DIA_" + PlayerPrefs.GetInt("DiaActual", 0), 0);
				}
			}
		}//ENF FOR
	}//END ESTABLECER PUNTUACIONES

}
