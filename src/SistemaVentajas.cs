using UnityEngine;
using System;

[Serializable]
public class SistemaVentajas : MonoBehaviour {

	//Declaración de variables

	private int ventaja_0;
	private int ventaja_1;
	private int ventaja_2;

	//Métodos

	//Método que inicializa las propiedades al cargar la escena
	public virtual void Awake () {

		//Al cargar la escena, inicializar todos los parámetros de las ventajas
		InicializarParametrosVentajas();

		//Asignar a las ventajas del player las que posea el jugador
		ventaja_0 = PlayerPrefs.GetInt("Ventaja_0", 0);
		// A save without these keys gets codes 0, 1 and 2: improved projectiles, longer range and
		// enlarged magazines.
		ventaja_1 = PlayerPrefs.GetInt("Ventaja_1", 1);
		ventaja_2 = PlayerPrefs.GetInt("Ventaja_2", 2);

		//Comprobar las ventajas del jugador y aplicar las modificaciones del nivel correspondientes
		EstablecerModificacionesVentajas();

		return;

	}//Fin del método Awake

	//Método que actualiza el nivel en cada frame
	public virtual void Update () {

		return;

	}//Fin del método Update

	//Inicializar parámetros
	public virtual void InicializarParametrosVentajas () {

		//Inicializar todas las variables de las ventajas a false
		VariablesGlobales.ventaja_proyectiles_mejorados = false;
		// EstablecerModificacionesVentajas only ever sets flags to true, so clearing them here
		// first is what turns off advantages no longer equipped.
		VariablesGlobales.ventaja_mayor_alcance_armas = false;
		VariablesGlobales.ventaja_player_inmune_sangre_zombie = false;
		VariablesGlobales.ventaja_cargadores_ampliados = false;
		VariablesGlobales.ventaja_inmune_explosiones = false;
		VariablesGlobales.ventaja_mas_potencia = false;
		VariablesGlobales.ventaja_mas_salud = false;
		VariablesGlobales.ventaja_gasolina_extra = false;
		VariablesGlobales.ventaja_misiles_activados = false;

		return;

	}//Fin del método InicializarParametrosVentajas

	//Aplicar modificaciones del nivel
	public virtual void EstablecerModificacionesVentajas () {

		//Comprobar según la leyenda del código el pdp de ventaja del player
		if (ventaja_0 == 0 || ventaja_1 == 0 || ventaja_2 == 0) {

			//Ventaja 0
			VariablesGlobales.ventaja_proyectiles_mejorados = true;

		}//Fin del if

		// Each code 0 to 8 turns on one flag; codes outside that range turn on nothing and a
		// repeated code counts once.
		if (ventaja_0 == 1 || ventaja_1 == 1 || ventaja_2 == 1) {

			//Ventaja 1
			VariablesGlobales.ventaja_mayor_alcance_armas = true;

		}//Fin del if

		// Codes don't follow the order of the reset list: 2 is enlarged magazines, 3 zombie blood
		// immunity, 5 more health and 6 more power.
		if (ventaja_0 == 2 || ventaja_1 == 2 || ventaja_2 == 2) {

			//Ventaja 2
			VariablesGlobales.ventaja_cargadores_ampliados = true;

		}//Fin del if

		if (ventaja_0 == 3 || ventaja_1 == 3 || ventaja_2 == 3) {

			//Ventaja 3
			VariablesGlobales.ventaja_player_inmune_sangre_zombie = true;

		}//Fin del if

		if (ventaja_0 == 4 || ventaja_1 == 4 || ventaja_2 == 4) {

			//Ventaja 4
			VariablesGlobales.ventaja_inmune_explosiones = true;

		}//Fin del if

		if (ventaja_0 == 5 || ventaja_1 == 5 || ventaja_2 == 5) {

			//Ventaja 5
			VariablesGlobales.ventaja_mas_salud = true;

		}//Fin del if

		if (ventaja_0 == 6 || ventaja_1 == 6 || ventaja_2 == 6) {

			//Ventaja 6
			VariablesGlobales.ventaja_mas_potencia = true;

		}//Fin del if

		if (ventaja_0 == 7 || ventaja_1 == 7 || ventaja_2 == 7) {

			//Ventaja 7
			VariablesGlobales.ventaja_gasolina_extra = true;

		}//Fin del if

		if (ventaja_0 == 8 || ventaja_1 == 8 || ventaja_2 == 8) {

			//Ventaja 8
			VariablesGlobales.ventaja_misiles_activados = true;

		}//Fin del if

		return;

	}//Fin del método EstablecerModificacionesVentajas

}//Fin del script
