/*
 * Lets the player pick a lap count of 3, 5 or 10 and a difficulty of Easy, Medium or Hard, stored
 * in PlayerPrefs under NumeroVueltasCarreras and Dificultad. Update records which button a touch
 * began on, and when all fingers lift it handles one flag. An option button plays a click, writes
 * its value at once and refreshes the marker icons. The save button only returns to the main menu
 * through CargarEscena. MostrarSimboloBotonesActivos reads the stored values back, so the markers
 * show what PlayerPrefs holds.
 */
using System;
using UnityEngine;
using System.Collections;




	
[Serializable]
public class EscenaOpcionesCarrera : MonoBehaviour
{
	
	
	/// <summary>
	/// Press flags. Each is cleared once handled, because this scene stays open and must register
	/// later presses.
	/// </summary>
	bool boton_guardar_configuracion_pulsado = false;
	bool boton_3_vuelta_pulsado = false;
	bool boton_5_vuelta_pulsado = false;
	bool boton_10_vuelta_pulsado = false;
	bool boton_dificultad_easy_pulsado = false;
	bool boton_dificultad_medium_pulsado = false;
	bool boton_dificultad_hard_pulsado = false;
	//

	public GUIText texto_boton_guardar_configuracion;
	//---
	public GUITexture boton_guardar_configuracion;
	public GUITexture boton_3_vuelta;
	public GUITexture boton_5_vuelta;
	public GUITexture boton_10_vuelta;
	public GUITexture boton_dificultad_easy;
	public GUITexture boton_dificultad_medium;
	public GUITexture boton_dificultad_hard;
	
	/// <summary>
	/// Marker icons for the chosen options; MostrarSimboloBotonesActivos switches on at most one
	/// icon in each group of three.
	/// </summary>
	public GUITexture simbolo_activo_3_vuelta;
	public GUITexture simbolo_activo_5_vuelta;
	public GUITexture simbolo_activo_10_vuelta;
	public GUITexture simbolo_activo_easy;
	public GUITexture simbolo_activo_medium;
	public GUITexture simbolo_activo_hard;
	//---
	AudioSource efecto_sonido_boton;
	//
	public GUIText titulo;
	public GUIText guitext_dificultad;
	public GUIText guitext_numero_vueltas;
	private Vector2 input_position;
	private bool cargando_escena = false;                        
	//----------------------------------------------------
	public virtual void Awake()
	{
		// Shows markers for the saved settings before any input, using the defaults of 3 laps and
		// Easy when nothing is stored.
		MostrarSimboloBotonesActivos();
		AjustarGUI();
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
				
				
				// The first hit down this chain wins, so one touch arms at most one button.
				if(boton_guardar_configuracion.HitTest(input_position))	 boton_guardar_configuracion_pulsado = true;
				else if(boton_3_vuelta.HitTest(input_position))	 boton_3_vuelta_pulsado = true;
				else if(boton_5_vuelta.HitTest(input_position))	 boton_5_vuelta_pulsado = true;
				else if(boton_10_vuelta.HitTest(input_position))	 boton_10_vuelta_pulsado = true;
				else if(boton_dificultad_easy.HitTest(input_position))	 boton_dificultad_easy_pulsado = true;
				else if(boton_dificultad_medium.HitTest(input_position))	 boton_dificultad_medium_pulsado = true;
				else if(boton_dificultad_hard.HitTest(input_position))	 boton_dificultad_hard_pulsado = true;
			}
		}
		
		if(Input.touchCount == 0)
		{
			// Only one flag is handled per release; the return leaves any other armed flag for the
			// next touch-free frame, which handles it in turn.
			if(boton_guardar_configuracion_pulsado){boton_guardar_configuracion_pulsado=false;StartCoroutine(CargarEscena("MENU_PRINCIPAL"));return;}
			else if(boton_3_vuelta_pulsado){efecto_sonido_boton.PlayOneShot(efecto_sonido_boton.clip,1);boton_3_vuelta_pulsado=false;PlayerPrefs.SetInt("NumeroVueltasCarreras",3);MostrarSimboloBotonesActivos();return;}
			else if(boton_5_vuelta_pulsado){efecto_sonido_boton.PlayOneShot(efecto_sonido_boton.clip,1);boton_5_vuelta_pulsado=false;PlayerPrefs.SetInt("NumeroVueltasCarreras",5);MostrarSimboloBotonesActivos();return;}
			else if(boton_10_vuelta_pulsado){efecto_sonido_boton.PlayOneShot(efecto_sonido_boton.clip,1);boton_10_vuelta_pulsado=false;PlayerPrefs.SetInt("NumeroVueltasCarreras",10);MostrarSimboloBotonesActivos();return;}
			else if(boton_dificultad_easy_pulsado){efecto_sonido_boton.PlayOneShot(efecto_sonido_boton.clip,1);boton_dificultad_easy_pulsado=false;PlayerPrefs.SetString("Dificultad","Easy");MostrarSimboloBotonesActivos();return;}
			else if(boton_dificultad_medium_pulsado){efecto_sonido_boton.PlayOneShot(efecto_sonido_boton.clip,1);boton_dificultad_medium_pulsado=false;PlayerPrefs.SetString("Dificultad","Medium");MostrarSimboloBotonesActivos();return;}
			else if(boton_dificultad_hard_pulsado){efecto_sonido_boton.PlayOneShot(efecto_sonido_boton.clip,1);boton_dificultad_hard_pulsado=false;PlayerPrefs.SetString("Dificultad","Hard");MostrarSimboloBotonesActivos();return;}
		}
	}
	//----------------------------------------------------
	public virtual void AjustarGUI()
	{	
		//Titulo
		titulo.text=TextoJuego.opciones_carrera;
		guitext_dificultad.text=TextoJuego.dificultad;
		guitext_numero_vueltas.text=TextoJuego.numero_vueltas;
		texto_boton_guardar_configuracion.text=TextoJuego.boton_guardar_configuracion;
	}
	//----------------------------------------------------
	public virtual void MostrarSimboloBotonesActivos()
	{
		// A missing key reads as 3; any other stored value matches no branch and leaves the lap
		// markers as they were.
		if(PlayerPrefs.GetInt("NumeroVueltasCarreras",3)==3)
		{
			simbolo_activo_3_vuelta.enabled=true;
			simbolo_activo_5_vuelta.enabled=false;
			simbolo_activo_10_vuelta.enabled=false;
		}
		else if(PlayerPrefs.GetInt("NumeroVueltasCarreras",3)==5)
		{
			simbolo_activo_3_vuelta.enabled=false;
			simbolo_activo_5_vuelta.enabled=true;
			simbolo_activo_10_vuelta.enabled=false;
		}
		else if(PlayerPrefs.GetInt("NumeroVueltasCarreras",3)==10)
		{
			simbolo_activo_3_vuelta.enabled=false;
			simbolo_activo_5_vuelta.enabled=false;
			simbolo_activo_10_vuelta.enabled=true;
		}
		
		// Difficulty works the same way: a missing key reads as Easy, and an unknown string
		// changes none of the three markers.
		if(PlayerPrefs.GetString("Dificultad","Easy")=="Easy")
		{
			simbolo_activo_easy.enabled=true;
			simbolo_activo_medium.enabled=false;
			simbolo_activo_hard.enabled=false;
		}
		else if(PlayerPrefs.GetString("Dificultad","Easy")=="Medium")
		{
			simbolo_activo_easy.enabled=false;
			simbolo_activo_medium.enabled=true;
			simbolo_activo_hard.enabled=false;
		}else if(PlayerPrefs.GetString("Dificultad","Easy")=="Hard")
		{
			simbolo_activo_easy.enabled=false;
			simbolo_activo_medium.enabled=false;
			simbolo_activo_hard.enabled=true;
		}
	}
	
	/// <summary>
	/// The guard flag is never reset, so once the save button starts a load, any later call does
	/// nothing while the click plays.
	/// </summary>
	public virtual IEnumerator CargarEscena(string escena)
	{
		if(!cargando_escena)
		{
			cargando_escena = true;
			efecto_sonido_boton.PlayOneShot(efecto_sonido_boton.clip,1);
			yield return new WaitForSeconds(efecto_sonido_boton.clip.length);
			Application.LoadLevel(escena);
		}
	}
	
	
	
	
}
