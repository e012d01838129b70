using System;
using UnityEngine;
using System.Collections;

/**
	Clase que se encarga del control lógico de la carrera
*/
public class GameLogic : MonoBehaviour
{	
	/* ************************************************	*
	*	ATRIBUTOS MODIFICABLES DESDE EL INSPECTOR		*
	* ************************************************	*/
	
	// Audio source del sonido del ambiente
	public AudioSource sonido_ambiental;
	
	// Textura del icono de información
	public Texture2D icono_master_info;
	
	/* ************************************************	*
	*	OTROS ATRIBUTOS									*
	* ************************************************	*/
	
	// Guardará la posición de carrera en la que está el player, en el transcurso de la carrera, no en base al tiempo
	private int posicion_carrera_player = 12;
	
	// Si la carrera ha llegado a su fin	
	private bool final_carrera;
	
	// Diferentes escrips que se utilizarán
	private GUICarrera script_informacion_gui_carrera;
	private GestionarSalida script_gestionar_salida;
	private GestionEnemigos script_gestion_enemigos;
	private EntradaPitStop script_entrada_pitstop;

	// Si se efectuarán paradas en pitstop
	private bool efectuar_paradas;
	
	/* - LOGICA CARRERA - 	*/
	
	// Array de variables contador en el cual cada posición ocupada por un monoplaza
	public static int[] array_variables_contador = new int[12];

	// Marca la posición actual en el transcurso de la carrera
	private int punto_control_actual = 1;
	
	// Variable que guarda la vuelta que se está corriendo
	private int lap = 1;
	
	// Player del juego
	private GameObject player;
	
	// Número de vueltas que tiene la carrera, por predeterminado lo situamos a 3
	private int numero_vueltas_carrera;
	
	/* ************************************************	*
	*	FUNCIONES										*
	* ************************************************	*/
	
	/**
	
	Función que devuelve el número de vueltas
	
	@return int - vuelta actual de la carrera
	
	*/
	public int GetLap()
	{
		// Starts at 1; when the race is completed it reaches numero_vueltas_carrera + 1.
		return lap;
	}
	
	/**
	
	Función que devuelve la posicion en la carrera del player
	
	@return int - posición en la carrera
	
	*/
	public int GetPosicionCarreraPlayer()
	{
		// Stays at its initial 12 until the player reaches the first checkpoint.
		return posicion_carrera_player;
	}
	
	/**
	
	Función que devuelve si se efectuarán paradas en el pitstop
	
	@return bool - Si debe realizarse parada en el pitstop
	
	*/
	public bool GetEfectuarParadas()
	{
		return efectuar_paradas;
	}
	
	/**

	Función que devuelve si la carrera ha finalizado
	
	@return bool - confirmación de si la carrera ha terminado
	
	*/
	public bool GetFinalCarrera()
	{
		return final_carrera;
	}
	
	
	void Awake()
	{		
		// Inicializamos las variables globales
		VariablesGlobales.InicializarVariablesCarrera();
		
		// Tomamos el número de vueltas seleccionado
		numero_vueltas_carrera = PlayerPrefs.GetInt("NumeroVueltasCarreras", 3);
		
	    // Tomamos los componentes script de esta entidad
		script_informacion_gui_carrera = (GUICarrera)GetComponent(typeof(GUICarrera));
		// These components must sit on this same GameObject, and a GameObject named
		// "LogicaPitStop" must exist, or later calls throw.
		script_gestionar_salida = (GestionarSalida)GetComponent(typeof(GestionarSalida));
		script_gestion_enemigos = (GestionEnemigos)GetComponent(typeof(GestionEnemigos));
		script_entrada_pitstop = (EntradaPitStop)GameObject.Find("LogicaPitStop").GetComponent(typeof(EntradaPitStop));
		
		// Desactivamos la reproducción de la musica de carrera
		VariablesGlobales.reproducir_musica = false;
		
		// Reiniciamos los contadores de cada monoplaza
		for(int i = 0; i < 12; i++){
			// The array is static and keeps the counters of the previous race, so it is zeroed
			// here. Index 0 is the player and 1 to 11 are the enemies.
			array_variables_contador[i] = 0;
		}
	}

	/**
	
	Corutina que se encarga de controlar el inicio de la carrera
	
	*/
	public IEnumerator Start () 
	{
		// Localizamos al player
		player = GameObject.FindGameObjectWithTag("Player");
		
		// Realizamos audio del ambiente
		sonido_ambiental.Play();
		
		// Antes de empezar la carrera hacemos una espera de 2 segundos para que aparezcan los semáforos
		yield return new WaitForSeconds(2); 
		
		// Una vez transcurrido este tiempo, iniciamos la carrera
		// Activamos un enemigo aleatorio
		script_gestion_enemigos.ActivarEnemigoAleatorio(lap);
	}
	
	/**
	
	Función que se encarga de controlar la posición de carrera del player y sus vueltas
	
	*/
	public void Update () 
	{
		/* - ACTUALIZAR POSICIÓN PLAYER - */
		
		// Si el jugador está corriendo en su vuelta correspondiente y no se ha terminado la carrera
		if (array_variables_contador[0] == punto_control_actual && !final_carrera) {
			
			// Definimos la posicion actual
			posicion_carrera_player = 1;
			
			// Sumamos una posición por cada enemigo que va por delante
			if (array_variables_contador[1] >= punto_control_actual){
				// Position is 1 plus every enemy whose counter has reached the player's
				// checkpoint. At checkpoint 5 with three enemies at 5 or more, the player is 4th.
				posicion_carrera_player++;
			}
			if (array_variables_contador[2] >= punto_control_actual){
				posicion_carrera_player++;
			}
			if (array_variables_contador[3] >= punto_control_actual){
				posicion_carrera_player++;
			}
			if (array_variables_contador[4] >= punto_control_actual){
				posicion_carrera_player++;
			}
			if (array_variables_contador[5] >= punto_control_actual){
				posicion_carrera_player++;
			}
			if (array_variables_contador[6] >= punto_control_actual){
				posicion_carrera_player++;
			}
			if (array_variables_contador[7] >= punto_control_actual){
				posicion_carrera_player++;
			}
			if (array_variables_contador[8] >= punto_control_actual){
				posicion_carrera_player++;
			}
			if (array_variables_contador[9] >= punto_control_actual){
				posicion_carrera_player++;
			}
			if (array_variables_contador[10] >= punto_control_actual){
				posicion_carrera_player++;
			}
			if (array_variables_contador[11] >= punto_control_actual){
				posicion_carrera_player++;
			}
			
			// Si al llegar a este punto es a la ultima vuelta del array de coches
			if(punto_control_actual == (10 * (numero_vueltas_carrera - 1)) + 1){
				// Ten checkpoints per lap: in a 3-lap race this fires at checkpoint 21, and the
				// finish message fires at 31.
				script_informacion_gui_carrera.MostrarNuevoMensaje(TextoJuego.ultima_vuelta, 2, icono_master_info);
			}
			if(punto_control_actual == (10 * numero_vueltas_carrera) + 1){
				script_informacion_gui_carrera.MostrarNuevoMensaje(TextoJuego.final_carrera, 2, icono_master_info);
			}
			
			
			// Si nos encontramos en el punto donde se produce la nueva vuelta
			if(punto_control_actual == 10 * lap + 1){
				// Laps change at checkpoints 11, 21, 31 and so on. In a 3-lap race lap reaches 4
				// at checkpoint 31, which GestionarFinalCarrera takes as the end.
				lap++;
				// Activa un nuevo enemigo en cada vuelta
				script_gestion_enemigos.ActivarEnemigoAleatorio(lap);
				
				// Si se trata de una carrera de 3 vueltas, si lap es igual a dos se realizará la parada en este momento
				if(numero_vueltas_carrera == 3 && lap == 2){
					// Pit stops are switched on at the start of lap 2 of 3, lap 3 of 5 or lap 5 of
					// 10. Any other lap count never enables them.
					efectuar_paradas = true;
				}
				// Si se trata de una carrera de 5 vueltas, si lap es igual a tres se realizará la parada en este momento
				else if(numero_vueltas_carrera == 5 && lap == 3){
					efectuar_paradas = true;
				}
				// Si se trata de una carrera de 10 vueltas, si lap es igual a cinco se realizará la parada en este momento
				else if(numero_vueltas_carrera == 10 && lap == 5){
					efectuar_paradas = true;
				}
			}
			
			// Advanced only after the checks, and only when the player's counter equals it, so
			// each checkpoint is processed once even if the counter stays there for many frames.
			punto_control_actual++;
		}
		// Controlaremos la finalización de la carrear desde el módulo Game Logic
		if(!final_carrera){
			// Started every frame until the race ends. The coroutine runs synchronously up to its
			// first yield, so final_carrera is set in the same frame and no second one gets past
			// the check.
			StartCoroutine(GestionarFinalCarrera());
		}
	}
	
	/**
	
	Función que gestiona el final de la carrera, y abrirá la interfaz de la finalización de la misma
	
	@return IEnumerator - Devuelve un IEnumerator para crear la patrutina de cambio de nivel con una espere de 3 segundos
	
	*/
	public IEnumerator GestionarFinalCarrera()
	{
		// Si hemos efectuado el número de vueltas de la carrera seleccionados por el usuario
		if(lap == numero_vueltas_carrera + 1 || VariablesGlobales.destruido == true || VariablesGlobales.abandono == true){
			// Marcamos la carrera como finalizada
			final_carrera = true;
			
			// Guardamos la posicion actual del player
			VariablesGlobales.posicion_player_ultima_carrera = posicion_carrera_player;
			
			// Pasamos a la siguiente escena, la descripción de posición de la carrera que habremos obtenida al final de la misma
			yield return new WaitForSeconds(3);	
			
			// Reproducimos la música de fondo de carrera
			VariablesGlobales.reproducir_musica = true;
			
			// Cargamos la escena
			Application.LoadLevel("ESCENA_RESULTADO_CARRERA");	
		}
	}
}
