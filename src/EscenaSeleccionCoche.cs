/*
 * Runs a touch-driven car selection screen. A touch that begins over a button marks it pressed,
 * and the action fires only once every finger has lifted. The arrows cycle contador_coche through
 * array_modelos_coches with wraparound, then refresh the unlock text, unlock state, stat bars and
 * visible model for that index. Unlocking depends on the experience saved under PlayerPrefs "EXP"
 * and on VariablesGlobales.version, and the start button registers only for an unlocked car. Scene
 * changes go through CargarEscena, which plays a click, waits, then loads and blocks further
 * presses.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class EscenaSeleccionCoche : MonoBehaviour
{
public GUIText guitext_potencia;
public GUIText guitext_blindaje;
public GUIText guitext_damage_armas;
public GUIText guitext_alcance_armas;
public GUIText guitext_cargadores_armas;
public GUITexture letrero_full_version;

public GameObject[] array_modelos_coches;
public GameObject[] array_barras_caracteristicas_coches;

public Color color_nivel_bajo;
public Color color_nivel_medio;
public Color color_nivel_alto;
private int nivel_velocidad_maxima;
private int nivel_caja_cambios;
private int nivel_potencia;
private int nivel_peso;

//Experiencia del jugador
public GUIText texto_experiencia;
public GUIText texto_desbloqueo;
/// <summary>
/// Set by ComprobarCocheDesbloqueado for the car currently shown. Update reads it to decide whether
/// a touch on the start button counts.
/// </summary>
private bool coche_desbloqueado;
private int experiencia;

//Botones
public GUITexture boton_menu_principal;
public GUITexture boton_iniciar_carrera;
public GUITexture boton_ventajas;
public GUITexture boton_reglajes_caja_cambios;
public GUIText guitext_boton_reglajes_caja_cambios;
public GUIText guitext_boton_menu_principal;
public GUIText guitext_boton_iniciar_carrera;
public GUITexture boton_flecha_derecha;
public GUITexture boton_flecha_izquierda;

private bool boton_iniciar_carrera_pulsado;
private bool boton_menu_principal_pulsado;
private bool boton_ventajas_pulsado;
private bool boton_reglajes_caja_cambios_pulsado;
private bool boton_flecha_derecha_pulsado;
private bool boton_flecha_izquierda_pulsado;
private int dinero;
private float luminosidad_boton_pulsado=0.2f;
private float luminosidad_boton=1;

// Otras variables
private AudioSource efecto_sonido_boton;
private bool cargando_escena = false;

//Sonidos
public AudioClip clip_sonido_comprar;
public AudioClip clip_sonido_boton;

// Multitouch
private int contador_coche = 0;
private Vector2 input_position;

//Ventajas locales
public GUITexture[] array_ventajas_seleccionadas;
public Texture[] array_texturas_ventajas ;

public virtual Color GetColorNivelBajo () { return color_nivel_bajo; } 
public virtual Color GetColorNivelMedio () { return color_nivel_medio;  }
public virtual Color GetColorNivelAlto () { return color_nivel_alto;  }

public virtual void Start () 
{
	// The banner is hidden first, then ComprobarCocheDesbloqueado below decides whether it shows
	// for car 0.
	letrero_full_version.gameObject.SetActive(false);
	experiencia = PlayerPrefs.GetInt("EXP",0);
	AjustarGUI();
	efecto_sonido_boton = (AudioSource)GetComponent(typeof(AudioSource));
	texto_experiencia.text = TextoJuego.experiencia + " " + experiencia.ToString();
	// Start prepares the state for car 0 but does not call MostrarModeloCoche. Which model is
	// visible therefore comes from the scene until the first arrow press.
	EstablecerBarritasNiveles(0);
	EstablecerTextoDesbloqueo(0);
	ComprobarCocheDesbloqueado(0);
	EstablecerVentajasSeleccionadas();
}


public virtual void Update () 
{
	// Only touches in the Began phase register. The else-if chain tests buttons in a fixed order,
	// and the first hit wins.
	for (int i = 0; i < Input.touchCount; i++) 
	{	
		if (Input.GetTouch(i).phase == TouchPhase.Began)
		{ 
			if (!cargando_escena)
			{
				input_position = Input.GetTouch(i).position ;

				// On a locked car this condition fails, so the touch is not consumed here and goes
				// on to the later button tests.
				if (boton_iniciar_carrera.HitTest(input_position) && coche_desbloqueado)	
					boton_iniciar_carrera_pulsado=true;

				else if (boton_menu_principal.HitTest(input_position))	
					boton_menu_principal_pulsado=true;

				else if (boton_ventajas.HitTest(input_position))	
					boton_ventajas_pulsado=true;

				else if (boton_reglajes_caja_cambios.HitTest(input_position))	
					boton_reglajes_caja_cambios_pulsado=true;

				else if (boton_flecha_derecha.HitTest(input_position))	
				{
					boton_flecha_derecha_pulsado=true;
					Color color = boton_flecha_derecha.color;
					// Dims the arrow while it is held; the release branch restores the alpha.
					color.a=luminosidad_boton_pulsado;
					boton_flecha_derecha.color=color;
				}
				else if (boton_flecha_izquierda.HitTest(input_position))	
				{	
					boton_flecha_izquierda_pulsado=true;
					Color color = boton_flecha_izquierda.color;
					color.a=luminosidad_boton_pulsado;
					boton_flecha_izquierda.color=color;
				}

			}
			
		}
	}
	
	// Actions run on the first frame with no touches. Only one branch runs per frame, so a second
	// flag set by another finger fires on the next touch-free frame.
	if (Input.touchCount==0)
	{
		if (boton_iniciar_carrera_pulsado)
		{
			boton_iniciar_carrera_pulsado=false;
			// The chosen index is stored globally before the circuit scene loads.
			VariablesGlobales.coche_seleccionado=contador_coche;
			StartCoroutine(CargarEscena ("ESCENA_SELECCION_CIRCUITO"));
		}
		
		else if (boton_menu_principal_pulsado)
		{
			boton_menu_principal_pulsado=false;
			StartCoroutine(CargarEscena ("MENU_PRINCIPAL"));
		}

		else if (boton_ventajas_pulsado)
		{
			boton_ventajas_pulsado=false;
			StartCoroutine(CargarEscena ("ESCENA_SELECCION_VENTAJAS"));
		}

		else if (boton_reglajes_caja_cambios_pulsado)
		{
			boton_reglajes_caja_cambios_pulsado=false;
			StartCoroutine(CargarEscena ("MENU_REGLAJES_CAJA_CAMBIOS"));
		}

		else if (boton_flecha_derecha_pulsado)
		{	
			boton_flecha_derecha_pulsado=false;
			Color color = boton_flecha_derecha.color;
			color.a=luminosidad_boton;
			boton_flecha_derecha.color=color;
			efecto_sonido_boton.PlayOneShot(clip_sonido_boton, 1);

			// Wraps forward: with four models, index 3 goes to 0.
			if (contador_coche==array_modelos_coches.Length-1) 
				contador_coche=0;
			else 
				contador_coche+=1;
			
			// The text is set before the unlock check because that check clears the text for an
			// unlocked car. In the reverse order, an unlocked car would still show its
			// requirement.
			EstablecerTextoDesbloqueo(contador_coche);
			ComprobarCocheDesbloqueado(contador_coche);
			EstablecerBarritasNiveles(contador_coche);
			MostrarModeloCoche(contador_coche);
		}
			
			
		else if (boton_flecha_izquierda_pulsado)
		{
			boton_flecha_izquierda_pulsado=false;
			Color color = boton_flecha_izquierda.color;
			color.a=luminosidad_boton;
			boton_flecha_izquierda.color=color;
			efecto_sonido_boton.PlayOneShot(clip_sonido_boton, 1);

			// Wraps backward: index 0 goes to the last model.
			if (contador_coche==0) 
				contador_coche=array_modelos_coches.Length-1;
			else	
				contador_coche-=1;			
			
			EstablecerTextoDesbloqueo(contador_coche);
			ComprobarCocheDesbloqueado(contador_coche);
			EstablecerBarritasNiveles(contador_coche);
			MostrarModeloCoche(contador_coche);
		}
	}	
}


/// <summary>
/// Car 0 is always unlocked. Cars 1, 2 and 3 need 10000, 30000 and 50000 EXP plus the full version,
/// and any other index stays locked. Example: with 35000 EXP in the full version, car 2 unlocks
/// while car 3 stays locked.
/// </summary>
public virtual void ComprobarCocheDesbloqueado (int c) 
{
		if (c==0) 
		{
			coche_desbloqueado=true;
			texto_desbloqueo.text = string.Empty;
		}
		else if (c==1 && experiencia>=10000 && VariablesGlobales.version=="Version_COMPLETA") 
		{
			coche_desbloqueado=true;
			texto_desbloqueo.text = string.Empty;
		}
		else if (c==2 && experiencia>=30000 && VariablesGlobales.version=="Version_COMPLETA") 
		{
			coche_desbloqueado=true;
			texto_desbloqueo.text = string.Empty;
		}
		else if (c==3 && experiencia>=50000 && VariablesGlobales.version=="Version_COMPLETA") 
		{
			coche_desbloqueado=true;
			texto_desbloqueo.text = string.Empty;
		}
		else	
			coche_desbloqueado=false;
			
		// In the lite version the banner shows for every car except 0, and in the full version it
		// is always hidden. For any other version string it shows for every car, including 0.
		if (c==0 && VariablesGlobales.version=="Version_LITE") 
			letrero_full_version.gameObject.SetActive(false);
		else 
			letrero_full_version.gameObject.SetActive(true);
		if (VariablesGlobales.version=="Version_COMPLETA") 
			letrero_full_version.gameObject.SetActive(false);
}


public virtual void EstablecerTextoDesbloqueo (int c) 
{
	if (c==0) texto_desbloqueo.text = string.Empty;
	else if (c==1) texto_desbloqueo.text = "10000 EXP UNLOCK";
	else if (c==2) texto_desbloqueo.text = "30000 EXP UNLOCK";
	else if (c==3) texto_desbloqueo.text = "50000 EXP UNLOCK";
	// In the lite version the lite check wins over any unlock requirement text set above.
	if (VariablesGlobales.version=="Version_LITE") texto_desbloqueo.text=string.Empty;
}

public virtual void EstablecerBarritasNiveles (int numero_coche) 
{
	for (int i=0;i<array_barras_caracteristicas_coches.Length;i++)
			array_barras_caracteristicas_coches[i].SetActive(false);
	
	// All bars are hidden first so that exactly one set stays visible; numero_coche must index
	// this array.
	array_barras_caracteristicas_coches[numero_coche].SetActive(true);
}


public virtual void MostrarModeloCoche (int numero_coche) 
{
	for (int i=0;i<array_modelos_coches.Length;i++)
	{
		array_modelos_coches[i].SetActive(false);

		Vector3 posicion = array_modelos_coches[i].transform.position;
		// Every model is reset to height 0.7 on each switch, whether or not it becomes visible.
		posicion.y=0.7f;
		array_modelos_coches[i].transform.position=posicion;

	}
	
	array_modelos_coches[numero_coche].SetActive(true);
}


/// <summary>
/// Shows the three saved advantages, using defaults 0, 1 and 2. Each saved value indexes
/// array_texturas_ventajas. The advantages scene writes 0, 1 and 2 whenever a slot is left empty,
/// so its empty marker of 10 is not stored.
/// </summary>
public virtual void EstablecerVentajasSeleccionadas () 
{
	//0
	array_ventajas_seleccionadas[0].texture=array_texturas_ventajas [PlayerPrefs.GetInt("Ventaja_0",0)];
	//1
	array_ventajas_seleccionadas[1].texture=array_texturas_ventajas [PlayerPrefs.GetInt("Ventaja_1",1)];
	//2
	array_ventajas_seleccionadas[2].texture=array_texturas_ventajas [PlayerPrefs.GetInt("Ventaja_2",2)];
}


public virtual void AjustarGUI () 
{
	guitext_potencia.text = TextoJuego.potencia;
	guitext_blindaje.text = TextoJuego.blindaje;
	guitext_damage_armas.text = TextoJuego.damage_armas;
	guitext_alcance_armas.text = TextoJuego.alcance_armas;
	guitext_cargadores_armas.text = TextoJuego.cargadores_armas;
	guitext_boton_iniciar_carrera.text = TextoJuego.boton_continuar;
	guitext_boton_menu_principal.text = TextoJuego.boton_menu_principal;
	guitext_boton_reglajes_caja_cambios.text = TextoJuego.boton_reglajes_caja_cambios;
}


	public virtual IEnumerator CargarEscena (string escena) 
	{		
		// Only the first call does anything, because the flag is never reset in this scene. The
		// wait uses the length of the clip assigned to the AudioSource.
		if (!cargando_escena)
		{
			cargando_escena=true;
		
			efecto_sonido_boton.PlayOneShot(clip_sonido_boton, 1);
		
			yield return new WaitForSeconds (efecto_sonido_boton.clip.length);
		
			Application.LoadLevel (escena);
		}
	}

public virtual void Main () {}
}
