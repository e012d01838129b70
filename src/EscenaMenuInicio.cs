/*
 * Runs the main menu. Awake sets the global music flag, resets time scale and listener volume to
 * 1, and fills the title and three button labels with text from TextoJuego. Update records which
 * of seven buttons a touch began on. Once every finger lifts, it opens the matching scene through
 * CargarEscena or quits the application. CargarEscena plays the click, shows a loading object and
 * loads the scene after the clip ends.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class EscenaMenuInicio : MonoBehaviour
{
	/// <summary>
	/// One flag per button: each is set when a touch starts and read on release, and none is
	/// cleared because the scene is left right after.
	/// </summary>
	bool boton_a_correr_pulsado = false;	
	bool boton_clasificacion_campeonato_pulsado = false;
	bool boton_salir_pulsado = false;
	bool boton_logros_pulsado = false;
	bool boton_opciones_pulsado = false;
	bool boton_control_setting_pulsado = false;
	bool boton_establecer_nombre_pulsado = false;
	//
	public GUIText texto_boton_a_correr;
	public GUIText texto_boton_clasificacion_campeonato;
	public GUIText texto_boton_salir;
	//
	public GUITexture boton_a_correr;
	public GUITexture boton_clasificacion_campeonato;
	public GUITexture boton_salir;
	public GUITexture boton_logros;
	public GUITexture boton_opciones;
	public GUITexture boton_control_setting;
	public GUITexture boton_establecer_nombre;
	public GUIText titulo;
	public GameObject gui_loading;
	//---
	AudioSource efecto_sonido_boton;
	private Vector2 input_position;
	private bool cargando_escena = false;       
	//----------------------------------------------------
	public virtual void  Awake()
	{
		VariablesGlobales.reproducir_musica=true;
		AjustesGUI();
		// Reset to 1 so the menu runs at normal speed and full volume, whatever values earlier
		// scenes set.
		Time.timeScale=1;
		AudioListener.volume=1;
		efecto_sonido_boton = GetComponent<AudioSource>();
	}
//----------------------------------------------------
	public virtual void Update()
	{
		for (var i = 0; i < Input.touchCount; i++)
		{
			if (Input.GetTouch(i).phase == TouchPhase.Began)
			{
				input_position = Input.GetTouch(i).position;
				
				// The else-if chain lets one touch arm at most one button, the first in this order
				// whose texture it hits; the exit button counts only while its GameObject is
				// active.
				if(boton_a_correr.HitTest(input_position)) 	boton_a_correr_pulsado = true;
				else if(boton_clasificacion_campeonato.HitTest(input_position))		boton_clasificacion_campeonato_pulsado= true;
				else if(boton_salir.HitTest(input_position)  && boton_salir.gameObject.activeSelf)					boton_salir_pulsado = true;
				else if(boton_logros.HitTest(input_position))				boton_logros_pulsado = true;
				else if(boton_opciones.HitTest(input_position))				boton_opciones_pulsado = true;
				else if(boton_control_setting.HitTest(input_position))				boton_control_setting_pulsado = true;
				else if(boton_establecer_nombre.HitTest(input_position))				boton_establecer_nombre_pulsado = true;
			}
		}
		
		if(Input.touchCount == 0)
		{
			
			// If different touches armed several flags, the earliest branch wins; exit quits at
			// once, with no sound or delay.
			if(boton_a_correr_pulsado){StartCoroutine(CargarEscena("ESCENA_SELECCION_COCHE"));return;}	
			else if(boton_clasificacion_campeonato_pulsado){StartCoroutine(CargarEscena("ESCENA_LISTADO_CLASIFICACION"));return;}	
			else if(boton_salir_pulsado){Application.Quit();return;}
			else if(boton_logros_pulsado){StartCoroutine(CargarEscena("ESCENA_SALA_DE_CAMPEONES"));return;}
			else if(boton_opciones_pulsado){StartCoroutine(CargarEscena("MENU_OPTIONS_RACING"));return;}	
			else if(boton_control_setting_pulsado){StartCoroutine(CargarEscena("MENU_OPTIONS_CONTROL_SETTING"));return;}	
			else if(boton_establecer_nombre_pulsado){StartCoroutine(CargarEscena("ESCENA_INTRODUCIR_NOMBRE_SESION"));return;}	
		}
	}
	//----------------------------------------------------
	public virtual void AjustesGUI()
	{	
	    titulo.text=TextoJuego.titulo_menu_principal;
		texto_boton_a_correr.text=TextoJuego.boton_a_correr;
		texto_boton_clasificacion_campeonato.text=TextoJuego.boton_clasificacion_campeonato_final_race;
		texto_boton_salir.text=TextoJuego.boton_salir;
	}
	
	public virtual IEnumerator CargarEscena(string escena)
	{
		// The guard stops a second load when Update starts this coroutine again on later
		// touch-free frames.
		if(!cargando_escena)
		{
			cargando_escena = true;
			efecto_sonido_boton.PlayOneShot(efecto_sonido_boton.clip,1);
			// The loading object appears at once, and the level loads after the click has played
			// for its full clip length.
			gui_loading.gameObject.SetActive(true);
			yield return new WaitForSeconds(efecto_sonido_boton.clip.length);
			Application.LoadLevel(escena);
		}
	}

	
}
