/*
 * Runs the in-race pause and settings menu for touch screens. While fingers are down, Update
 * records which visible GUITexture button each new touch landed on, and the matching action runs
 * once every finger has been lifted. Opening the menu freezes time, mutes audio, swaps the visible
 * buttons and disables the driving controls. Closing it reverses all of this and writes the slider
 * and steering-assist values back to the car's ParametrosCoche. OnGUI draws the two sliders only
 * while the menu is open, using sizes that Awake computes from the screen. Start needs a
 * Player-tagged object with ParametrosCoche, and a Controles component on this same object.
 */
using UnityEngine;
[System.Serializable]
public class MenuAjustes_Y_Pausa : MonoBehaviour {
	
	/// <summary>
	/// Working copies of the car settings that the menu edits; they reach ParametrosCoche only when
	/// the continue path runs.
	/// </summary>
	float ajuste_sensibilidad_controles;
	float ajuste_input_frenos;
	bool ayuda_direccion_activada;
	/// <summary>
	/// When true, OnGUI draws the sliders.
	/// </summary>
	bool mostrar_menu_ajustes;
	/// <summary>
	/// Rect of the GUILayout area that holds the sliders, set once in EstablecerParametrosOnGUI
	/// from the screen size at Awake.
	/// </summary>
	float ancho_area;
	float alto_area;
	float pos_x_area;
	float pos_y_area;
	public GUISkin mi_skin;
	
	// Booleanos para los botones
	bool boton_menu_ajustes_pulsado;
	/// <summary>
	/// Each flag is set by a touch that begins on a visible button, and is cleared when its action
	/// runs on a frame with no touches.
	/// </summary>
	bool boton_main_menu_pulsado;
	bool boton_continuar_pulsado;
	bool boton_ayuda_direccion_pulsado;
	bool boton_restaurar_pulsado;
	bool boton_sonido_motor_pulsado;
	bool boton_sonido_musica_pulsado;
	
	// Elementos Gui Texture
	public GUITexture boton_cambio_camara;
	public GUITexture boton_menu_ajustes;	
	public GUITexture boton_main_menu;	
	public GUITexture boton_continuar;
	public GUITexture boton_ayuda_direccion;
	public GUITexture boton_restaurar;
	
	// Elementos Gui Text
	public GUIText guitext_boton_main_menu;
	public GUIText guitext_boton_continuar;
	public GUITexture gui_seleccion_ayuda_direccion;
	public GameObject textos;
	public GUIText guitext_ayuda_direccion;
	public GUIText guitext_restaurar_configuracion;
	
	//Fondo oscuro cuando se abre el menu
	public GUITexture fondo_oscuro;
	
	public GameObject controles;
	
	GameObject[] array_sonidos_motor;
	ControlSonidosMotor script_control_sonidos_motor;
	ParametrosCoche script_parametros_coche;

	Controles script_controles;
	
	Vector2 input_position;
	
	GameObject player;
	
	/* 
	 * 
	 * 
	 * AWAKE
	 * 
	 * 
	 * */	
	public virtual void Awake () {
		EstablecerParametrosOnGUI();
		AjustarGUI();
	}
	
	/* 
	 * 
	 * 
	 * START
	 * 
	 * 
	 * */	
	public virtual void Start () {
		player = GameObject.FindGameObjectWithTag("Player");
		
		script_parametros_coche = player.GetComponent<ParametrosCoche>();
		
		ayuda_direccion_activada = script_parametros_coche.GetAyudaDireccion();

		script_controles = GetComponent<Controles>();
		
		ajuste_sensibilidad_controles = script_parametros_coche.GetSensibilidadControles();
		ajuste_input_frenos = script_parametros_coche.GetInputFrenos(); 
	}//END START
	
	/* 
	 * 
	 * 
	 * UPDATE
	 * 
	 * 
	 * */	
	public virtual void Update () {

		
		// Only touches in their Began phase are tested. Because of the else-if chain, one touch
		// sets at most one flag, and the first matching button in this order wins.
		for(int numero_input = 0; numero_input < Input.touchCount; numero_input++ ) {
			if( Input.GetTouch(numero_input).phase == TouchPhase.Began ) {
				input_position = Input.GetTouch(numero_input).position;
				
				/* 
				 * 
				 * BOTON MENU AJUSTES
				 * 
				 * */
				if( boton_menu_ajustes.HitTest( input_position ) && boton_menu_ajustes.gameObject.activeSelf ) {
					boton_menu_ajustes_pulsado = true;
				}else if(boton_continuar.HitTest( input_position ) && boton_continuar.gameObject.activeSelf) {
					boton_continuar_pulsado = true;
				} else if(boton_main_menu.HitTest( input_position ) && boton_main_menu.gameObject.activeSelf) {
					// Dims the main-menu button to alpha 0.3 as press feedback; the release branch
					// sets it back to 0.7.
					float alpha = .3f;
					Color guitexture_color = boton_main_menu.color;
					guitexture_color.a = alpha;
					boton_main_menu.color = guitexture_color;
				
					boton_main_menu_pulsado = true;
				} else if(boton_ayuda_direccion.HitTest( input_position ) && boton_ayuda_direccion.gameObject.activeSelf) {
					boton_ayuda_direccion_pulsado = true;
				} else if(boton_restaurar.HitTest( input_position ) && boton_restaurar.gameObject.activeSelf ) {
					boton_restaurar_pulsado = true;
				}
			}//Fin if
		}//Fin for
		/*
		 * 
		 * CUANDO SE DEJA DE PULSAR
		 * 
		 * */
		 
		if(Input.touchCount == 0) {
			// Boton Menu Ajustes Pulsado - Se muestra el menú de ajustes
			if(boton_menu_ajustes_pulsado) {
				// This block runs only on frames with no touches, so actions fire on release. The
				// else-if order handles at most one pending flag per frame, and any others wait
				// for later frames.
				mostrar_menu_ajustes = true;
				boton_menu_ajustes_pulsado = false;

				
				// A timeScale of 0 halts time-scaled updates and physics while paused, and a
				// listener volume of 0 mutes all audio.
				Time.timeScale = 0;
				AudioListener.volume = 0;
				
				// Desactivar y activar Gui Textures
				boton_menu_ajustes.gameObject.SetActive(false);
				boton_continuar.gameObject.SetActive(true);
				boton_main_menu.gameObject.SetActive(true);	
				boton_cambio_camara.gameObject.SetActive(false);	
				boton_ayuda_direccion.gameObject.SetActive(true);
				boton_restaurar.gameObject.SetActive(true);

				guitext_boton_main_menu.gameObject.SetActive(true);
				guitext_boton_continuar.gameObject.SetActive(true);
				textos.SetActive(true);
				
				// Hides the on-screen driving controls and disables their script, so touches on
				// the menu don't drive the car.
				controles.SetActive(false);
				script_controles.enabled = false;


				//Fondo oscuro
				fondo_oscuro.gameObject.SetActive(true);
				
				// Shows the steering-assist check mark only when the working value is on.
				if(ayuda_direccion_activada == false) {
					gui_seleccion_ayuda_direccion.gameObject.SetActive(false);
				}else {
					gui_seleccion_ayuda_direccion.gameObject.SetActive(true);
				}
					
			// Se cierra el menú de ajustes y se reanuda el juego	
			
			}else if(boton_continuar_pulsado) {
				mostrar_menu_ajustes = false;
				boton_continuar_pulsado = false;
				
				// Brings back normal time and full volume.
				Time.timeScale = 1;
				
				AudioListener.volume = 1;
				
				
				// Desactivar y activar Gui Textures
				boton_main_menu.gameObject.SetActive(false);
				boton_continuar.gameObject.SetActive(false);
				boton_menu_ajustes.gameObject.SetActive(true);
				boton_cambio_camara.gameObject.SetActive(true);
				boton_ayuda_direccion.gameObject.SetActive(false);
				boton_restaurar.gameObject.SetActive(false);

				guitext_boton_main_menu.gameObject.SetActive(false);
				guitext_boton_continuar.gameObject.SetActive(false);
				textos.SetActive(false);

				// Reverses every visibility change made on opening, so the two branches must stay
				// in step when buttons are added.
				controles.gameObject.SetActive(true);
				script_controles.enabled = true;


				//Fondo oscuro
				fondo_oscuro.gameObject.SetActive(false);
				
				// Guardamos en los parametros lo ajustado
				script_parametros_coche.SetSensibilidadControles(ajuste_sensibilidad_controles);
				
				script_parametros_coche.SetInputFrenos(ajuste_input_frenos); 
				
				script_parametros_coche.SetAyudaDireccion(ayuda_direccion_activada);
				
				// The check mark is hidden here and set again from ayuda_direccion_activada the
				// next time the menu opens.
				gui_seleccion_ayuda_direccion.gameObject.SetActive(false);
			
			// Se sale del juego y se va al menú principal	
			
			}else if(boton_main_menu_pulsado) {
				mostrar_menu_ajustes = false;
				boton_main_menu_pulsado = false;

				// Restores the alpha that was lowered to 0.3 on press.
				float alpha = .7f;
				Color guitexture_color = boton_main_menu.color;
				guitexture_color.a = alpha;
				boton_main_menu.color = guitexture_color;
				// PuntuacionesCarrera reads abandono and sets the player's race score to 0.
				VariablesGlobales.reproducir_musica = true;
				VariablesGlobales.abandono = true;
				// Queues the continue branch, which runs on the next frame with no touches.
				// Leaving the race therefore also resumes time and audio, restores the controls
				// and saves the settings.
				boton_continuar_pulsado = true;
			// Boton ayuda direccion Pulsado - Muestra la ayuda de direccion
			
			}else if(boton_ayuda_direccion_pulsado) {
				boton_ayuda_direccion_pulsado = false;
				
				// Toggles only the working value and its check mark; the change is saved only on
				// continue.
				if(ayuda_direccion_activada == true) {
					ayuda_direccion_activada = false;
					gui_seleccion_ayuda_direccion.gameObject.SetActive(false);
				} else {
					ayuda_direccion_activada = true;
					gui_seleccion_ayuda_direccion.gameObject.SetActive(true);
				}
			
			// Boton restaurar pulsado - Restaura los valores por defecto del juego
			}else if(boton_restaurar_pulsado) {
				boton_restaurar_pulsado = false;
				
				// Activamos el guitexture de la ayuda a la direccion
				gui_seleccion_ayuda_direccion.gameObject.SetActive(true);
			
				// Resets the values in ParametrosCoche at once, then reads them back into the
				// working copies so the sliders show the restored values on the next OnGUI.
				script_parametros_coche.RestaurarParametrosIniciales();
				
				// Obtenemos del script Parametros Coche del coche, los parametros restaurados
				ajuste_sensibilidad_controles = script_parametros_coche.GetSensibilidadControles();
				ajuste_input_frenos = script_parametros_coche.GetInputFrenos(); 
				ayuda_direccion_activada = script_parametros_coche.GetAyudaDireccion();
			}
		}//END IF INPUT COUNT
	}//END UPDATE
	
		
	/* 
	 * 
	 * 
	 *  FUNCION ON GUI
	 * 
	 * 
	 * */
	 public virtual void OnGUI() {
		// The skin is assigned on every OnGUI call, because GUI.skin applies only to the GUI code
		// that follows it.
		GUI.skin = mi_skin;
		
		if(mostrar_menu_ajustes) {
			// Recomputed on every call with integer division; a screen 1280 px wide gives a font
			// size of 32.
			mi_skin.label.fontSize = Screen.width / 40;
			
			GUILayout.BeginArea(new Rect(pos_x_area, pos_y_area, ancho_area, alto_area));
			GUILayout.BeginVertical();
			
			// The range comes from the car's min and max. The returned value overwrites the
			// working copy on every GUI event, so dragging changes only the local value until
			// continue.
			ajuste_sensibilidad_controles = GUILayout.HorizontalSlider(ajuste_sensibilidad_controles, script_parametros_coche.GetMinSensibilidadControles() , script_parametros_coche.GetMaxSensibilidadControles());
			mi_skin.label.normal.textColor = Color.white;
			GUILayout.Label("-   ADJUST CONTROL SENSITIVITY   +");

			// The gap is 5% of the screen height, for example 36 px at a height of 720.
			GUILayout.Space(Screen.height * .05f);

			ajuste_input_frenos = GUILayout.HorizontalSlider(ajuste_input_frenos, script_parametros_coche.GetMinInputFrenos(), script_parametros_coche.GetMaxInputFrenos());
			GUILayout.Label("-   ADJUST BRAKES  +");
			
			GUILayout.EndVertical();
			GUILayout.EndArea();

		}
	}//END OnGUI
	
	/* 
	 * 
	 * 
	 *  FUNCION PARA ESTABLCER LOS PARAMETROS DE LA GUI
	 * 
	 * 
	 * */	
	public virtual void EstablecerParametrosOnGUI() {
		// Label style set once; OnGUI later changes only the font size and text color.
		mi_skin.label.alignment = TextAnchor.MiddleCenter;
		mi_skin.label.fixedWidth = 0;
		mi_skin.label.normal.textColor = Color.white;
		mi_skin.label.fontSize = Screen.width / 40;
		
		// At 1280×720 the area is 853.3 wide and 640 tall (the height is also taken from the
		// screen width), placed at x 64 and y 72.
		ancho_area = Screen.width / 1.5f;
		alto_area = Screen.width / 2;
		pos_x_area = Screen.width * 0.05f;
		pos_y_area = Screen.height * .1f;

		mi_skin.horizontalSlider.fixedWidth = 0;
		// Integer division: 1280/30 gives 42, so the slider track is 42 px tall and the thumb is a
		// 42 px square.
		mi_skin.horizontalSlider.fixedHeight = (Screen.width / 30);

		mi_skin.horizontalSliderThumb.fixedHeight = (Screen.width / 30);
		mi_skin.horizontalSliderThumb.fixedWidth = (Screen.width / 30);		
	}//END ESTABLECER PARAMETROS ONGUI
	
		
	public virtual void AjustarGUI() {
		// Copies the shared label strings from TextoJuego into the GUIText objects; this runs in
		// Awake, before the menu can be shown.
		guitext_ayuda_direccion.text	  	  = TextoJuego.ayuda_direccion;
		guitext_restaurar_configuracion.text  = TextoJuego.restaurar_configuracion;
	}
}
