/*
 * Shows a championship standings table for 12 pilots over 18 days, with one button that leaves the
 * scene. Awake reads each day's score from PlayerPrefs into a 12×18 matrix and sums each row into
 * a totals array. It then sizes the two GUISkins from the screen width and sets the title and
 * button text. OnGUI draws a header row and one row per pilot from that matrix and those totals on
 * every GUI pass. Update arms a flag when a touch begins on the button, and once every finger is
 * lifted it starts the scene-load coroutine.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class EscenaListadoClasificacion : MonoBehaviour
{
	/// <summary>
	/// Set when a touch begins on the button and never cleared, so Update restarts CargarEscena
	/// every frame with no touches; the cargando_escena guard turns those restarts into no-ops.
	/// </summary>
	bool boton_menu_principal_pulsado = false;
	public GUITexture boton_menu_principal;
	public GUIText guitext_boton_menu_principal;
	public GUISkin mi_skin_tabla;
	public GUISkin mi_skin_tabla_cabecera;
	public GUIText guitext_titulo;
	/// <summary>
	/// Column width in pixels, set by EstablecerParametrosOnGUI; the name column uses twice this
	/// width.
	/// </summary>
	float ancho_fila;
	/// <summary>
	/// Row i is the pilot, where row 0 is the local player, and column j is day j+1.
	/// </summary>
	int[,] matriz_puntuaciones;
	int[] array_puntuaciones_totales;
	UnityScript.Lang.Array array_puntos_totales;
	AudioSource efecto_sonido_boton;
	private Vector2 input_position;
	private bool cargando_escena = false;
	//
	string nombre_player;
	//----------------------------------------------------
	public virtual void  Awake()
	{
		nombre_player=PlayerPrefs.GetString("NombrePiloto","---");
		efecto_sonido_boton = GetComponent<AudioSource>();
		//Creamos array DE RESULTADOS EN FUNCIÓN DEL NÚMERO DE PARTICIPANTES==
		matriz_puntuaciones= new int[12,18];
		//Cargar desde PlayerPrefs==
		string clave=String.Empty;
		for(int i=0;i<12;i++)
		{
		for(int j=0;j<18;j++)
		{
		// Keys run from DIA_1 to DIA_18; PlayerPrefs.GetInt returns 0 for a missing key, so days
		// with no stored score show 0.
		clave="PUNTUACION_PLAYER_"+i+"_DIA_"+(j+1);
		matriz_puntuaciones[i,j]=PlayerPrefs.GetInt(clave);
		}
		}
		array_puntuaciones_totales=new int[12];
		
		array_puntos_totales=new UnityScript.Lang.Array(12);
		// Must run once, after the matrix is filled: it adds onto the zeroed totals array, so a
		// second call would double every total.
		CalcularPuntuacionTotal();
		
		// Writes font size and margins into the skin assets before the first OnGUI pass uses them.
		EstablecerParametrosOnGUI();
		AjustarGUI();
	}

	public virtual IEnumerator CargarEscena(string escena)
	{
		// Only the first call plays the click and loads the scene; any later call sees the flag
		// and ends at once.
		if(!cargando_escena)
		{
			cargando_escena = true;
			efecto_sonido_boton.PlayOneShot(efecto_sonido_boton.clip,1);
			// Waits for the click clip's length so the sound is heard before the level is
			// replaced.
			yield return new WaitForSeconds(efecto_sonido_boton.clip.length);
			Application.LoadLevel(escena);
		}
	}
	//----------------------------------------------------
	public virtual void Update()
	{
		for (var i = 0; i < Input.touchCount; i++)
		{
			if (Input.GetTouch(i).phase == TouchPhase.Began)
			{
				input_position = Input.GetTouch(i).position;
				
				if(boton_menu_principal.HitTest(input_position)) 	boton_menu_principal_pulsado = true;
			}
		}
		
		// The load fires on release, meaning only when no finger remains on screen after a press
		// began on the button.
		if(Input.touchCount == 0)
		{
			if(boton_menu_principal_pulsado){StartCoroutine(CargarEscena("ESCENA_INTERMEDIA_INTERSTICIAL"));return;}
		}
	}
//----------------------------------------------------
	public virtual void CalcularPuntuacionTotal()
	{
		for(int k=0;k<12;k++)
		{
			for(int l=0;l<18;l++)	array_puntuaciones_totales[k]+=matriz_puntuaciones[k,l];
		}
	}
	//----------------------------------------------------
	public virtual void EstablecerParametrosOnGUI()
	{
		// These are integer divisions: on a 1280-pixel-wide screen the column is 51, the font size
		// 16 and the margins 4.
		ancho_fila=Screen.width/25;
		mi_skin_tabla.label.fontSize=Screen.width/80;
		mi_skin_tabla.label.margin.top=Screen.width/300;
		mi_skin_tabla.label.margin.right=Screen.width/300;
		
		mi_skin_tabla_cabecera.label.fontSize=Screen.width/80;
		mi_skin_tabla_cabecera.label.margin.right=Screen.width/300;
	}
//----------------------------------------------------
	public virtual void OnGUI()
	{
		// The header spans 2 + 18 + 1 = 21 column widths, about 84% of the screen, which fits
		// inside this 95%-wide area.
		GUILayout.BeginArea (new Rect (Screen.width*0.025f, Screen.height*0.15f,Screen.width*0.95f,Screen.height*0.8f));
		
		
		GUILayout.BeginHorizontal();
			GUI.skin=mi_skin_tabla_cabecera;
			GUILayout.Label("PILOT",GUILayout.Width(ancho_fila*2));
			for(int i=1;i<18+1;i++)
			{
			GUILayout.Label("Dia "+i,GUILayout.Width(ancho_fila));
			}
			GUILayout.Label("Total",GUILayout.Width(ancho_fila));
		GUILayout.EndHorizontal();
		
		//---
		for(int i=0;i<12;i++)
		{
			GUILayout.BeginHorizontal();
			// Switching skin here makes the data rows use the table skin, while the header above
			// used the header skin.
			GUI.skin=mi_skin_tabla;
			//nombre=player-Nombre del player
			if(i==0)GUILayout.Label(nombre_player,GUILayout.Width(ancho_fila*2));
			else GUILayout.Label(VariablesGlobales.array_nombres_pilotos[i-1],GUILayout.Width(ancho_fila*2));
			
			// Eighteen cells for days 1 to 18, in the same order as the header labels.
			GUILayout.Label(""+matriz_puntuaciones[i,0],GUILayout.Width(ancho_fila));
			GUILayout.Label(""+matriz_puntuaciones[i,1],GUILayout.Width(ancho_fila));
			GUILayout.Label(""+matriz_puntuaciones[i,2],GUILayout.Width(ancho_fila));
			GUILayout.Label(""+matriz_puntuaciones[i,3],GUILayout.Width(ancho_fila));
			GUILayout.Label(""+matriz_puntuaciones[i,4],GUILayout.Width(ancho_fila));
			GUILayout.Label(""+matriz_puntuaciones[i,5],GUILayout.Width(ancho_fila));
			GUILayout.Label(""+matriz_puntuaciones[i,6],GUILayout.Width(ancho_fila));
			GUILayout.Label(""+matriz_puntuaciones[i,7],GUILayout.Width(ancho_fila));
			GUILayout.Label(""+matriz_puntuaciones[i,8],GUILayout.Width(ancho_fila));
			GUILayout.Label(""+matriz_puntuaciones[i,9],GUILayout.Width(ancho_fila));
			GUILayout.Label(""+matriz_puntuaciones[i,10],GUILayout.Width(ancho_fila));
			GUILayout.Label(""+matriz_puntuaciones[i,11],GUILayout.Width(ancho_fila));
			GUILayout.Label(""+matriz_puntuaciones[i,12],GUILayout.Width(ancho_fila));
			GUILayout.Label(""+matriz_puntuaciones[i,13],GUILayout.Width(ancho_fila));
			GUILayout.Label(""+matriz_puntuaciones[i,14],GUILayout.Width(ancho_fila));
			GUILayout.Label(""+matriz_puntuaciones[i,15],GUILayout.Width(ancho_fila));
			GUILayout.Label(""+matriz_puntuaciones[i,16],GUILayout.Width(ancho_fila));
			GUILayout.Label(""+matriz_puntuaciones[i,17],GUILayout.Width(ancho_fila));

			// The row total computed once in Awake by CalcularPuntuacionTotal.
			GUILayout.Label(""+array_puntuaciones_totales[i],GUILayout.Width(ancho_fila));
			
			GUILayout.EndHorizontal();
		}
		GUILayout.EndArea();
	}
	//---
	public virtual void AjustarGUI()
	{
		//Titulo
		guitext_titulo.text=TextoJuego.clasificacion_campeonato_final_race;
		//botones
		guitext_boton_menu_principal.text=TextoJuego.boton_menu_principal;
	}
}
