using UnityEngine;
using System.Collections;

/// <summary>
/// Post-race results screen. It awards experience (stored under "EXP", starting from 20000 when
/// unset), fills the score table, picks the HUD by championship outcome and submits the race score
/// online.
/// </summary>
public class EscenaResultadoCarrera : MonoBehaviour
{
	//OBJETOS
	public GameObject botones_hud_normal;
	public GameObject hud_normal;
	public GameObject hud_ganador_campeonato;
	public GameObject hud_perdedor_campeonato;

	public GUITexture boton_ver_clasificacion; //Imagen del boton para ver la clasificacion de la carrera
	public GUITexture boton_menu_principal; //Imagen del boton para volver al menu principal
	public GUITexture boton_sala_de_campeones; //Imagen del boton para ir a la sala de campeones
	public GUIText guitext_boton_ver_clasificacion; //Texto del boton para ver la clasificacion de la carrera
	public GUIText guitext_boton_menu_principal; //Texto del boton para volver al menu principal
	public GUIText guitext_boton_sala_de_campeones; //Texto del boton para ir a la sala de campeones
	
	//Variables booleanas que controlan cuando los botones han sido pulsados o no
	private bool boton_ver_clasificacion_pulsado;
	private bool boton_menu_principal_pulsado;
	private bool boton_sala_de_campeones_pulsado;
	
	//LOCALIZACION
	//Textos de la clasificacion de la carrera en si
	//1ª columna
	public GUIText guitext_experiencia_conseguida; //Texto de la experiencia conseguida
	public GUIText guitext_experiencia_total; //Texto de la experiencia total		
	//2ª columna
	public GUIText guitext_posicion; //Texto de la posicion
	public GUIText guitext_puntuacion_posicion; //Texto de la puntuacion de la posicion
	public GUIText guitext_puntuacion_zombies_eliminados; //Texto de la puntuacion de los zombies eliminados por el jugador
	public GUIText guitext_puntuacion_coches_eliminados; //Texto de la puntuacion de los coches eliminados por el jugador
	public GUIText guitext_puntuacion_drones_eliminados; //Texto de la puntuacion de los drones eliminados por el jugador
	public GUIText guitext_puntuacion_helicopteros_eliminados; //Texto de la puntuacion de los helicopteros eliminados por el jugador	
	//3ª columna
	public GUIText guitext_puntuacion_total_carrera; //Texto de la puntuacion total  de la carrera	
	
	//VALORES
	//Textos de la clasificacion de la carrera en si
	//1ª columna
	public GUIText valor_guitext_experiencia_conseguida; //Texto del valor de la experiencia conseguida
	public GUIText valor_guitext_experiencia_total; //Texto del valor de la experiencia total		
	//2ª columna
	public GUIText valor_guitext_posicion; //Texto del valor de la posicion
	public GUIText valor_guitext_posicion_grande; //Texto del valor de la posicion en letra grande
	public GUIText valor_guitext_posicion_grande_final_campeonato; //Texto del valor de la posicion en letra grande al final del campeonato
	public GUIText valor_guitext_puntuacion_posicion; //Texto del valor de la puntuacion de la posicion
	public GUIText valor_guitext_puntuacion_zombies_eliminados; //Texto del valor de la puntuacion de los zombies eliminados por el jugador
	public GUIText valor_guitext_puntuacion_coches_eliminados; //Texto del valor de la puntuacion de los coches eliminados por el jugador
	public GUIText valor_guitext_puntuacion_drones_eliminados; //Texto del valor de la puntuacion de los drones eliminados por el jugador
	public GUIText valor_guitext_puntuacion_helicopteros_eliminados; //Texto del valor de la puntuacion de los helicopteros eliminados por el jugador	
	//3ª columna
	public GUIText valor_guitext_puntuacion_total_carrera; //Texto del valor de la puntuacion total  de la carrera	
	
	//Titulo
	public GUIText guitext_titulo;
	
	
	//SONIDO
	AudioSource efecto_sonido_boton;
	
	
	//VARIABLES LOCALES ESCENA CLASIFICACION
	//Experiencia
	private int experiencia_total;
	private int experiencia_conseguida; //positiva o negativa
	
	//Puntuaciones
	private int puntuacion_posicion;
	private int puntuacion_zombies_eliminados;
	private int puntuacion_coches_eliminados;
	private int puntuacion_total_carrera; //puntuacion_posicion + puntuacion_zombies_eliminados + puntuacion_coches_eliminados + puntuacion_helicopteros_eliminados + puntuacion_drones_eliminados
	
	//High score
	private bool datos_recibidos;
	/// <summary>
	/// Endpoint used by submit_highscore. Because the field is public, a value set in the Inspector
	/// takes precedence over this default.
	/// </summary>
	public string url_highscores = "http://www.highscores.example/Unity3D/HighScoreFinalRace.php"; //Servidor de puntuaciones
	
	//Input position
	private Vector2 input_position;
	
	/// <summary>
	/// Set by the first CargarEscena call and never reset here. Later presses in this scene
	/// therefore start coroutines that do nothing.
	/// </summary>
	private bool cargando_escena;
	
	//Script de las puntuaciones del player durante el ultimo campeonato jugado
	private PuntuacionesCarrera script_puntuaciones_carrera;
	
	
	//AWAKE
	public void Awake ()
	{		
		//Cogemos el script de la puntucacion final del player al final del campeonato
		script_puntuaciones_carrera = GetComponent<PuntuacionesCarrera>();
		
		//Ponemos el juego en modo NORMAL
		Time.timeScale = 1;
		
		//Establecemos el volumen del jugador a 1
		AudioListener.volume = 1;
		
		//Cogemos el efecto de sonido del boton
		efecto_sonido_boton = GetComponent<AudioSource>();
	}
	
	
	//START
	public void Start ()

	{
		//Establecemos la experiencia conseguida
		EstablecerExperienciaConseguida();	
		
		//Establecemos la experiencia total
		EstablecerExperienciaTotal();
		
		// This must run after both experience methods, because it prints experiencia_conseguida
		// and experiencia_total.
		AjustarGUI();
		
		//Comprobamos si el jugador ha ganado el campeonato para mostrar un menu u otro
		if(script_puntuaciones_carrera.GetCampeonatoGanado())
		{
			// Winning is tested before the finished case, so a won championship shows only the
			// winner HUD. This is the only branch that hides botones_hud_normal.
			hud_normal.SetActive(false);
			botones_hud_normal.SetActive(false);
			hud_ganador_campeonato.SetActive(true);
			hud_perdedor_campeonato.SetActive(false); 
		}
		else if(script_puntuaciones_carrera.GetCampeonatoFinalizado())
		{
			hud_normal.SetActive(false);
			botones_hud_normal.SetActive(true);
			hud_ganador_campeonato.SetActive(false);
			hud_perdedor_campeonato.SetActive(true);			
		}
		else
		{
			hud_normal.SetActive(true);
			botones_hud_normal.SetActive(true);
			hud_ganador_campeonato.SetActive(false);
			hud_perdedor_campeonato.SetActive(false);
		} //Fin IF CAMPEONATO GANADO
 	
		//Enviamos la puntuacion de la carrera al servidor de puntuaciones
		StartCoroutine(submit_highscore(PlayerPrefs.GetString("NombrePiloto"), script_puntuaciones_carrera.GetPuntuacionTotalPlayerUltimaCarrera().ToString()));
	} //Fin START
	
	
	//UPDATE
	public void Update ()
	{
		//Iteramos por el numero de toques con el que podemos pillas una posicion en la pantalla
		for(int i = 0; i < Input.touchCount; i++)
		{
			//Comprobamos si el toque acaba de empezar
			if(Input.GetTouch(i).phase == TouchPhase.Began)
			{
				//Cogemos la posicion del toque
				input_position = Input.GetTouch(i).position;				
				
				
				//COMPROBAMOS QUE LA POSICION DEL TOQUE EN LA PANTALLA COINCIDE CON ALGUNO DE LOS BOTONES
				//Boton de VER CLASIFICACION
				if (boton_ver_clasificacion.HitTest(input_position) && boton_ver_clasificacion.gameObject.activeInHierarchy)
				{
					// Each button also requires activeInHierarchy, so a button under a hidden HUD
					// ignores touches even where HitTest matches.
					boton_ver_clasificacion_pulsado = true;
				}
				//Boton de MENU PRINCIPAL
				else if (boton_menu_principal.HitTest(input_position) && boton_menu_principal.gameObject.activeInHierarchy)
				{
					boton_menu_principal_pulsado = true;
				}	
				//Boton de SALA DE CAMPEONES
				else if (boton_sala_de_campeones.HitTest(input_position) && (boton_sala_de_campeones.gameObject.activeInHierarchy && datos_recibidos == true))
				{
					// The hall-of-champions button also waits for datos_recibidos, so it does not
					// respond until the score request has ended.
					boton_sala_de_campeones_pulsado = true;
				}	
				
			} //Fine IF GET TOUCH BEGIN
			
			
		} //Fin FOR GET TOCUH
		
		
		//Comprobamos que el input ya no esta siendo pulsado para pasar a la otra escena
		if(Input.touchCount == 0)
		{
			// Flags are not cleared here. The cargando_escena guard in CargarEscena is what stops
			// repeated loads on later touch-free frames.
			if(boton_ver_clasificacion_pulsado == true)
			{						
				StartCoroutine(CargarEscena("ESCENA_LISTADO_CLASIFICACION"));
			} 
			else if(boton_menu_principal_pulsado == true)
			{	
				StartCoroutine(CargarEscena("ESCENA_INTERMEDIA_INTERSTICIAL"));
			}	
			else if(boton_sala_de_campeones_pulsado == true)
			{	
				StartCoroutine(CargarEscena("ESCENA_SALA_DE_CAMPEONES"));
			}	
		}

	} //Fin UPDATE	
	
	
	//Submit high score
	public IEnumerator submit_highscore (string player_name, string player_score)
	{
	    // The score is posted as a form with action, name and score fields. The name comes from
	    // "NombrePiloto" and is empty when that key is unset.
	    WWWForm form = new WWWForm();
	    form.AddField ("action", "submit_highscore");
	    form.AddField ("name", player_name);
	    form.AddField ("score", player_score);
        WWW w = new WWW(url_highscores, form);

	    // Yielding the WWW waits until the request ends. datos_recibidos is then set whether the
	    // request succeeded or failed.
	    yield return w;
		// The reply body is never read; the request is released as soon as it completes.
		w.Dispose();
	
		datos_recibidos = true;
	}
	
		
	//Establece la experiencia conseguida en esta carrera
	public void EstablecerExperienciaConseguida()
	{
		//Comprobamos si el jugador ha abandonado la carrera o ha sido destruido
		if(VariablesGlobales.abandono == true || VariablesGlobales.destruido == true)
		{
			// Abandoning the race or being destroyed gives 0 experience, whatever the finishing
			// position.
			experiencia_conseguida = 0;
		}
		else
		{
			// Experience by position: 1st gives 1000, 2nd gives 500, 3rd gives 250, and 4th or
			// lower gives 100. A position of 0 or below matches nothing and leaves the field at
			// its previous value.
			if(VariablesGlobales.posicion_player_ultima_carrera == 1)
			{
				experiencia_conseguida = 1000;
			}
			else if(VariablesGlobales.posicion_player_ultima_carrera == 2)
			{
				experiencia_conseguida = 500;
			}	
			else if(VariablesGlobales.posicion_player_ultima_carrera == 3)
			{
				experiencia_conseguida = 250;
			}	
			else if(VariablesGlobales.posicion_player_ultima_carrera > 3)
			{
				experiencia_conseguida = 100;
			} //Fin IF POSICION PLAYER ULTIMA CARRER 
		} //Fin IF ABANDONO
	
	} //Fin ESTABLECER EXPERIENCIA	CONSEGUIDA	
	
	
	//Establece la experiencia total
	public void EstablecerExperienciaTotal()
	{
		//Sumamos la experiencia ganada con la ultima carrera
		PlayerPrefs.SetInt("EXP", PlayerPrefs.GetInt("EXP", 20000) + experiencia_conseguida);
		
		//Cogemos la nueva experiencia total
		experiencia_total = PlayerPrefs.GetInt("EXP", 20000);
			
	} //FIN ESTABLECER EXPERIENCIA TOTAL	
	
	//Ajusta los GUIText del GUI a los valores de la variable y a los del idioma correspondiente
	public void AjustarGUI()
	{
		//Titulo
		guitext_titulo.text = TextoJuego.campeonato_final_race+" - Dia "+PlayerPrefs.GetInt("DiaActual", 0);
		
		//LOCALIZACION
		//1ª columna
		guitext_experiencia_conseguida.text = TextoJuego.experiencia_conseguida;
		guitext_experiencia_total.text = TextoJuego.experiencia_total;
		//2ª columna
		guitext_posicion.text = TextoJuego.posicion;
		guitext_puntuacion_posicion.text = TextoJuego.puntuacion_posicion;
		guitext_puntuacion_zombies_eliminados.text = TextoJuego.puntuacion_zombies_eliminados;
		guitext_puntuacion_coches_eliminados.text = TextoJuego.puntuacion_coches_eliminados;
		guitext_puntuacion_drones_eliminados.text = TextoJuego.puntuacion_drones_eliminados;
		guitext_puntuacion_helicopteros_eliminados.text = TextoJuego.puntuacion_helicopteros_eliminados;
		//3ª columna
		guitext_puntuacion_total_carrera.text = TextoJuego.puntuacion_total_carrera;
		
		//VALORES
		//1ª columna
		valor_guitext_experiencia_conseguida.text = experiencia_conseguida.ToString();
		valor_guitext_experiencia_total.text = experiencia_total.ToString();
		//2ª columna
		valor_guitext_posicion.text = VariablesGlobales.posicion_player_ultima_carrera.ToString();
		// The large display appends "º", so position 2 shows as "2º".
		valor_guitext_posicion_grande.text = valor_guitext_posicion.text+"º";
		valor_guitext_posicion_grande_final_campeonato.text = script_puntuaciones_carrera.GetPosicionPlayerFinalCampeonato().ToString();
		valor_guitext_puntuacion_posicion.text = script_puntuaciones_carrera.GetPuntuacionPosicionPlayerUltimaCarrera().ToString();
		// These multipliers are display text only. The total shown below is read from
		// script_puntuaciones_carrera, not summed here.
		valor_guitext_puntuacion_zombies_eliminados.text = VariablesGlobales.zombies_eliminados.ToString()+" * 2";
		valor_guitext_puntuacion_coches_eliminados.text = VariablesGlobales.coches_eliminados.ToString()+" * 50";
		valor_guitext_puntuacion_drones_eliminados.text = VariablesGlobales.drones_eliminados.ToString()+" * 100";
		valor_guitext_puntuacion_helicopteros_eliminados.text = VariablesGlobales.helicopteros_eliminados.ToString()+" * 100";
		//3ª columna
		valor_guitext_puntuacion_total_carrera.text = script_puntuaciones_carrera.GetPuntuacionTotalPlayerUltimaCarrera().ToString();
		
		//Botones
	 	guitext_boton_ver_clasificacion.text = TextoJuego.boton_clasificacion_campeonato_final_race;
		guitext_boton_menu_principal.text = TextoJuego.boton_menu_principal;
		// This label is a fixed string, not a TextoJuego entry, so it does not follow the selected
		// language.
		guitext_boton_sala_de_campeones.text = "SALA DE CAMPEONES";
		
	} //FIN AJUSTAR GUI 	
	
	
	//Corutina para cargar la escena especificada, por parametro, despues de unos segundos
	public IEnumerator CargarEscena(string escena)
	{
		//Comprobamos que no se esta cargando ninguna escena
		if(cargando_escena == false)
		{		
			//Indicamos que se esta cargando una escena
			cargando_escena = true;
			
			//Reproducimos el sonido del boton
			efecto_sonido_boton.PlayOneShot(efecto_sonido_boton.clip);
			
			//Esperamos a que termine de sonar el sonido del boton
			yield return new WaitForSeconds(efecto_sonido_boton.clip.length);
			
			//Cargamos la escena
			Application.LoadLevel(escena);

		} //Fin IF CARGANDO ESCENA
			
	} //Fin corutina

	
} //FIN CLASE
