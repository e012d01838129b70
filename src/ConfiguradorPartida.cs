using System;
using UnityEngine;

/// <summary>
/// Builds the starting grid in Awake. The player goes on one of twelve points picked at random, and
/// AI cars fill the other eleven. AI car i then gets torque engine_maximo_ia - 2*i, so on Easy the
/// first car has 210 and the eleventh has 190. It also gets name i from
/// VariablesGlobales.array_nombres_pilotos and face i from array_texturas_caras_pilotos, so both
/// need at least eleven entries.
/// </summary>
public class ConfiguradorPartida : MonoBehaviour
{
	// Array de puntos donde se instanciarán los jugadores, enemigos
	private GameObject[] array_puntos_instanciar_monoplazas;
	
	// Indice de pueste de salida que tendrá el jugador
	private int indice_posicion_salida_player;

	// Coche del jugador a instanciar
	private GameObject prefab_coche_player;
	
	// Player final instanciado de la carrera
	private GameObject player;
	
	// Script del control del player para generar estelas u otros accesorios dependiendo si esta situado en la ultima posición		
	private ControlCochePlayer script_control_coche_player;
	
	// EngineTorque máximo que tendrán los monoplazas IA
	private int engine_maximo_ia;

	// Control de monoplaza de la ia
	private ControlMonoplazaIA script_control_monoplaza_ia;

	// Array de monoplaza IA
	private GameObject[] array_formula_1_ia;	
	
	// Array con las texturas de las caras de los pilotos IA
	public Texture[] array_texturas_caras_pilotos;

	// Materiales de los monoplazas IA
	Material[] array_materiales_coches_ia;
	
	// Guarda el material seleccionado para el coche de los enemigos
	int[] array_colores_seleccionados;

	// Script del control de las luces traseras
	ControlLucesTraseras script_control_luces_traseras;
	
	// Script de los parametros del coche, para controlar sus características físicas
	ParametrosCoche script_parametros_coche;
	
	/**
	
	Devuelve el array de monoplazas IA
	
	@return GameObject[] Array de monoplazos IA
	
	*/
	public GameObject[] GetArrayMonoplazasIA()
	{
		// Returns the array itself, not a copy, so callers see and share the same cars. It is null
		// until Awake has run.
		return array_formula_1_ia;
	}
	
	/// <summary>
	/// The steps depend on their order. The AI array must be full before its torque, names and
	/// faces are set. The player must be instantiated before its ParametrosCoche can be read.
	/// </summary>
	void Awake()
	{
		// Inicializa el script de control de luces traseras
		script_control_luces_traseras = (ControlLucesTraseras) GetComponent(typeof(ControlLucesTraseras));
		
		// Definimos la velocidad máxima de nuestros enemigos
		if(PlayerPrefs.GetString("Dificultad", "Easy") == "Easy"){
			// The difficulty is read again for each comparison. A stored string other than these
			// three leaves engine_maximo_ia at 0.
			engine_maximo_ia = 210;
		}
		else if(PlayerPrefs.GetString("Dificultad", "Easy") == "Medium"){
			engine_maximo_ia = 220;
		}
		else if(PlayerPrefs.GetString("Dificultad", "Easy") == "Hard"){
			engine_maximo_ia = 230;
		}
	
		// Cambiamos el player seleccionado
		if(VariablesGlobales.coche_seleccionado == 0){
			// Only values 0 to 3 load a player prefab.
			prefab_coche_player = (GameObject)Resources.Load("Coches_Player/Coche_0_Player",typeof(GameObject));
		}
		else if(VariablesGlobales.coche_seleccionado == 1){
			prefab_coche_player = (GameObject)Resources.Load("Coches_Player/Coche_1_Player",typeof(GameObject));
		}
		else if(VariablesGlobales.coche_seleccionado == 2){
			prefab_coche_player = (GameObject)Resources.Load("Coches_Player/Coche_2_Player",typeof(GameObject));
		}
		else if(VariablesGlobales.coche_seleccionado == 3){
			prefab_coche_player = (GameObject)Resources.Load("Coches_Player/Coche_3_Player",typeof(GameObject));
		}
				
		// Inicializamos el array de posibles puestos de salida
		array_puntos_instanciar_monoplazas = new GameObject[12];
		// Slot i holds the object named Punto_(i+1). All twelve must exist in the scene, since any
		// of them can be the player's or an AI car's start.
		array_puntos_instanciar_monoplazas[0] = GameObject.Find("Punto_1");
		array_puntos_instanciar_monoplazas[1] = GameObject.Find("Punto_2");
		array_puntos_instanciar_monoplazas[2] = GameObject.Find("Punto_3");
		array_puntos_instanciar_monoplazas[3] = GameObject.Find("Punto_4");
		array_puntos_instanciar_monoplazas[4] = GameObject.Find("Punto_5");
		array_puntos_instanciar_monoplazas[5] = GameObject.Find("Punto_6");
		array_puntos_instanciar_monoplazas[6] = GameObject.Find("Punto_7");
		array_puntos_instanciar_monoplazas[7] = GameObject.Find("Punto_8");
		array_puntos_instanciar_monoplazas[8] = GameObject.Find("Punto_9");
		array_puntos_instanciar_monoplazas[9] = GameObject.Find("Punto_10");
		array_puntos_instanciar_monoplazas[10] = GameObject.Find("Punto_11");
		array_puntos_instanciar_monoplazas[11] = GameObject.Find("Punto_12");
		
		// Iniciamos el indice de la posición de salida del player entre 0-11
		indice_posicion_salida_player = UnityEngine.Random.Range(0,12);
		
		// Instanciamos el player en esta posición
		player = (GameObject)Instantiate(prefab_coche_player, array_puntos_instanciar_monoplazas[indice_posicion_salida_player].transform.position, array_puntos_instanciar_monoplazas[indice_posicion_salida_player].transform.rotation);
				
		// Inicializamos el array de monoplazas IA
		array_formula_1_ia = new GameObject[11];
		
		// Iniciamos un contador para el array de monoplazas IA
		int contador_indice_monoplazas_IA = 0;
		// Iniciamos un contador de 0 - 3 creando los modelos de los monoplazas
		int contador_prefab_monoplaza_IA = 0;
		
		// Por cada array de coches introducimos en el array de coches IA un prefab de coche en cada punto de posicion disponible
		for(int i = 0; i < array_puntos_instanciar_monoplazas.Length; i++){
			// Si no se trata del punto principal del player
			if(i != indice_posicion_salida_player && contador_indice_monoplazas_IA <= array_formula_1_ia.Length){
				// The AI counter is decremented at the player's point and incremented after every
				// point, so it stands still there. The twelve points therefore yield exactly
				// eleven AI cars. For example, with the player on point 4, points 0-3 become AI
				// 0-3 and points 5-11 become AI 4-10. The prefab cycles 0,1,2,3,0... per AI car
				// placed, not per point.
				if(contador_prefab_monoplaza_IA == 0){
					array_formula_1_ia[contador_indice_monoplazas_IA] = (GameObject)Instantiate((GameObject)Resources.Load("Coches_IA/Coche_IA_0",typeof(GameObject)), array_puntos_instanciar_monoplazas[i].transform.position, array_puntos_instanciar_monoplazas[i].transform.rotation);
				}
				else if(contador_prefab_monoplaza_IA == 1){
					array_formula_1_ia[contador_indice_monoplazas_IA] = (GameObject)Instantiate((GameObject)Resources.Load("Coches_IA/Coche_IA_1",typeof(GameObject)), array_puntos_instanciar_monoplazas[i].transform.position, array_puntos_instanciar_monoplazas[i].transform.rotation);
				}
				else if(contador_prefab_monoplaza_IA == 2){
					array_formula_1_ia[contador_indice_monoplazas_IA] = (GameObject)Instantiate((GameObject)Resources.Load("Coches_IA/Coche_IA_2",typeof(GameObject)), array_puntos_instanciar_monoplazas[i].transform.position, array_puntos_instanciar_monoplazas[i].transform.rotation);
				}
				else if(contador_prefab_monoplaza_IA == 3){
					array_formula_1_ia[contador_indice_monoplazas_IA] = (GameObject)Instantiate((GameObject)Resources.Load("Coches_IA/Coche_IA_3",typeof(GameObject)), array_puntos_instanciar_monoplazas[i].transform.position, array_puntos_instanciar_monoplazas[i].transform.rotation);
				}
				
				// Cambia el prefab que se cargara de coche IA
				contador_prefab_monoplaza_IA++;
				// Wraps after prefab 3, so cars 0, 4 and 8 share prefab 0.
				if(contador_prefab_monoplaza_IA == 4){
					contador_prefab_monoplaza_IA = 0;
				}
			}
			else{
				// Si se ha encontrado la posición del player significa que el siguiente indice de la IA estará un punto más atrás
				contador_indice_monoplazas_IA--;
			}
			// Cambia el indice del punto que servira para el monoplanza IA
			contador_indice_monoplazas_IA++;
		}
		
		// Renombramos los monoplazas IA
		for(int i = 0; i < array_formula_1_ia.Length; i++){
			// Each tag Player_IA_0 to Player_IA_10 must be defined in the project's tags. All cars
			// share the name "PlayerIA", which ControlMonoplazaIA.EvitarColision compares against
			// to tell another AI car apart from the player.
			array_formula_1_ia[i].gameObject.tag = "Player_IA_" + i;
			array_formula_1_ia[i].gameObject.name = "PlayerIA";
		}
		
		// Cambiamos los atributos como la velocidad de los monoplazas IA
		AjustarParametrosIA();
		
		// Establecemos el nombre de los pilotos IA en sus respectivos monoplazas
		EstablecerNombresPilotosIA();
		
		// Inicializamos el componente del script de parámetros del coche
		script_parametros_coche = (ParametrosCoche) player.GetComponent(typeof(ParametrosCoche));
		
		// Establecemos la configuración del monoplaza player en función de las mejoras desbloqueadas
		EstablecerConfiguracionMonoplazaPlayer();
	}
	
	/**
	
	Función que establece la configuración del monoplaza del player en función de las mejoras que haya desbloqueado
	
	*/
	public void EstablecerConfiguracionMonoplazaPlayer()
	{
		// Establecemos en base a las mejoras, las propiedades de la física del player
		script_parametros_coche.SetEngineTorque(script_parametros_coche.GetEngineTorque() + (PlayerPrefs.GetInt("MejorasEngine", 0) * 2.5f) + (PlayerPrefs.GetInt("MejorasAerodinamica", 0) * 2.5f));
		// Each engine upgrade and each aerodynamics upgrade adds 2.5 to the prefab's torque. For
		// example, 3 engine and 2 aero give +12.5. The resistance values are passed as raw upgrade
		// counts.
		script_parametros_coche.SetResistenciaImpactos(PlayerPrefs.GetInt("MejorasResistenciaImpactos", 0));
		script_parametros_coche.SetResistenciaNeumaticos(PlayerPrefs.GetInt("MejorasResistenciaNeumaticos", 0));
	}
	
	/**

	Función que ajustará los parámetros de los monoplazos IA a unos estándar, diferenciados por diferentes velocidades de crucero en las rectas
	
	*/
	public void AjustarParametrosIA()
	{
		// Cambiamos la velocidad de los monoplazos IA, les daremos una velocidad máxima dependiendo de la dificultad seleccionada.
		for(int i = 0; i < array_formula_1_ia.Length; i++){
			// Obtenemos el componente script del monoplaza IA
			script_control_monoplaza_ia = (ControlMonoplazaIA)array_formula_1_ia[i].GetComponent("ControlMonoplazaIA");
			
			// Cambiamos la velocidad máxima de juego en el script del monoplaza IA para cada enemigo
			script_control_monoplaza_ia.SetEngineTorque(engine_maximo_ia - (i * 2));
		}
	}
	
	/**
	
	Función que establece los nombres de los pilotos IA en sus respectivos monoplazas
		
	*/
	public void EstablecerNombresPilotosIA()
	{
		// Recorremos los monoplazas IA
		for(int i = 0; i < array_formula_1_ia.Length; i++){
			// Obtenemos el componente script del monoplaza IA
			script_control_monoplaza_ia = (ControlMonoplazaIA)array_formula_1_ia[i].GetComponent("ControlMonoplazaIA");
			
			// Cambiamos los nombres para cada monoplaza IA
			script_control_monoplaza_ia.SetNombrePiloto(VariablesGlobales.array_nombres_pilotos[i]);
			
			// Cambiamos la textura de la cara del piloto.
			script_control_monoplaza_ia.SetTexturaCaraPiloto(array_texturas_caras_pilotos[i]);
		}
	}
	
	/**

	Función que cambia el color prefijado en el menú para cada coche enemigo
	
	*/
	public void CambiarMaterialesIA()
	{
		// Inicializamos el array de colores
		array_colores_seleccionados = new int[11];
		
		// Inicializamos un contador
		int contador = 0;
		
		// The default color index is 0-7 for cars 1-8, then restarts at 0-2 for cars 9-11. A saved
		// ColorCocheIA_n, with 1-based n, overrides it. That value indexes
		// array_materiales_coches_ia directly, so it must be within the material array.
		for(int i = 0; i < 11; i++){
			// Reiniciamos el contador de colores
			if(i == 8){
				contador = 0;
			}
			array_colores_seleccionados[i] = PlayerPrefs.GetInt("ColorCocheIA_" + (i+1), contador);
			contador++;
			// Cambiamos los materiales de cada coche
			array_formula_1_ia[i].transform.Find("Mesh/Carroceria").renderer.material = array_materiales_coches_ia[array_colores_seleccionados[i]];
		}
	}
}
