/*
 * Lets the player pick three advantages out of nine. A touch that begins over a button marks it,
 * and the action runs when no fingers remain. Tapping advantage n shows its texture, title and
 * description and makes n the current index. Apply copies the current index into the first empty
 * slot (value 10) unless it is already chosen, and restore empties all three slots. Save writes
 * the slots to PlayerPrefs "Ventaja_0" to "Ventaja_2" and returns to the car scene, whose
 * EstablecerVentajasSeleccionadas reads the same keys.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class EscenaSeleccionVentajas : MonoBehaviour 
{
	public GUITexture boton_ventaja_0;
	public GUITexture boton_ventaja_1;
	public GUITexture boton_ventaja_2;
	public GUITexture boton_ventaja_3;
	public GUITexture boton_ventaja_4;
	public GUITexture boton_ventaja_5;
	public GUITexture boton_ventaja_6;
	public GUITexture boton_ventaja_7;
	public GUITexture boton_ventaja_8;
	public GUITexture boton_aplicar_ventaja;
	public GUITexture boton_guardar_configuracion;
	public GUITexture boton_restaurar_ventajas;
	
	public GUIText texto_boton_ventaja_0;
	public GUIText texto_boton_ventaja_1;
	public GUIText texto_boton_ventaja_2;
	public GUIText texto_boton_ventaja_3;
	public GUIText texto_boton_ventaja_4;
	public GUIText texto_boton_ventaja_5;
	public GUIText texto_boton_ventaja_6;
	public GUIText texto_boton_ventaja_7;
	public GUIText texto_boton_ventaja_8;
	public GUIText texto_boton_aplicar_ventaja;
	public GUIText texto_boton_guardar_configuracion;
	
	private bool boton_ventaja_0_pulsado;
	private bool boton_ventaja_1_pulsado;
	private bool boton_ventaja_2_pulsado;
	private bool boton_ventaja_3_pulsado;
	private bool boton_ventaja_4_pulsado;
	private bool boton_ventaja_5_pulsado;
	private bool boton_ventaja_6_pulsado;
	private bool boton_ventaja_7_pulsado;
	private bool boton_ventaja_8_pulsado;
	private bool boton_aplicar_ventaja_pulsado;
	private bool boton_guardar_configuracion_pulsado;
	private bool boton_restaurar_ventajas_pulsado;

	private AudioSource efecto_sonido;
	public AudioClip clip_aplicar_ventaja;
	public AudioClip clip_boton;

	private Vector2 input_position;
	
	private bool cargando_escena = false;
	/// <summary>
	/// Three slots, each holding an advantage index from 0 to 8 or the marker 10, which means
	/// empty.
	/// </summary>
	private int[] array_indices_ventajas_seleccionadas;
	/// <summary>
	/// Starts at 0, matching the advantage Awake displays. Pressing apply before any tap therefore
	/// tries to add advantage 0.
	/// </summary>
	private int indice_ventaja;
	public GUITexture[] array_guitexture_ventajas_seleccionadas;

	public GUITexture guitexture_ventaja_mostrada;
	public GUIText guitex_descripcion_ventaja_mostrada;
	public GUIText guitex_titulo_ventaja_mostrada;
	public Texture[] array_texturas_ventajas;
	public Texture textura_vacia;
	private string[] array_texto_ventajas;
	private string[] array_titulos_ventajas;
	public GUIText titulo;
		
	
	public virtual void Awake () 
	{
		AjustesGUI ();

		efecto_sonido = (AudioSource)GetComponent(typeof(AudioSource));
		
		array_texto_ventajas = new string[9];
		
		array_titulos_ventajas = new string[9];
		
		array_indices_ventajas_seleccionadas = new int[3];
		// Loads the saved slots with defaults 0, 1 and 2. The save branch replaces an incomplete
		// set with defaults, so these keys do not receive 10.
		array_indices_ventajas_seleccionadas[0] = PlayerPrefs.GetInt("Ventaja_0",0);
		array_indices_ventajas_seleccionadas[1] = PlayerPrefs.GetInt("Ventaja_1",1);
		array_indices_ventajas_seleccionadas[2] = PlayerPrefs.GetInt("Ventaja_2",2);
		array_guitexture_ventajas_seleccionadas[0].texture = array_texturas_ventajas[array_indices_ventajas_seleccionadas[0]];
		array_guitexture_ventajas_seleccionadas[1].texture = array_texturas_ventajas[array_indices_ventajas_seleccionadas[1]];
		array_guitexture_ventajas_seleccionadas[2].texture = array_texturas_ventajas[array_indices_ventajas_seleccionadas[2]];
		// The detail panel opens on advantage 0.
		guitexture_ventaja_mostrada.texture = array_texturas_ventajas[0];
		guitex_titulo_ventaja_mostrada.text = TextoJuego.array_titulos_ventajas[0];
		guitex_descripcion_ventaja_mostrada.text = TextoJuego.array_descripciones_ventajas[0];
	}
	

	public virtual void Update () 
	{
		//Multitouch
		for (int i = 0; i < Input.touchCount; i++) 
	    {
			// Only Began touches register. The else-if order means one touch marks at most one
			// button.
			if (Input.GetTouch(i).phase == TouchPhase.Began)
	 		{ 
				input_position = Input.GetTouch(i).position ;
				
				//Comprobamos si hemos pulsado algún botón 
			    if (boton_ventaja_0.HitTest(input_position))
					boton_ventaja_0_pulsado=true;
				
				else	if (boton_ventaja_1.HitTest(input_position))
					boton_ventaja_1_pulsado=true;	
				
				else	if (boton_ventaja_2.HitTest(input_position))
					boton_ventaja_2_pulsado=true;	
				
				else	if (boton_ventaja_3.HitTest(input_position))
					boton_ventaja_3_pulsado=true;	
				
				else	if (boton_ventaja_4.HitTest(input_position))
					boton_ventaja_4_pulsado=true;	
				
				else	if (boton_ventaja_5.HitTest(input_position))
					boton_ventaja_5_pulsado=true;	
				
				else	if (boton_ventaja_6.HitTest(input_position))
					boton_ventaja_6_pulsado=true;	
				
				else	if (boton_ventaja_7.HitTest(input_position))
					boton_ventaja_7_pulsado=true;	
				
				else	if (boton_ventaja_8.HitTest(input_position))
					boton_ventaja_8_pulsado=true;
				
				else if (boton_aplicar_ventaja.HitTest(input_position))	
					boton_aplicar_ventaja_pulsado=true;
				
				else if (boton_restaurar_ventajas.HitTest(input_position))
					boton_restaurar_ventajas_pulsado=true;

				else if (boton_guardar_configuracion.HitTest(input_position))	
					boton_guardar_configuracion_pulsado=true;
			}
	    }
	
	    // The marked action runs on the first frame without touches. Only one branch runs per
	    // frame, so any other marked button waits for the next touch-free frame.
	    if (Input.touchCount==0)
		{
			if (boton_ventaja_0_pulsado)
			{
				boton_ventaja_0_pulsado=false;
				indice_ventaja=0;
				MostrarVentaja (indice_ventaja);
			}
			else if (boton_ventaja_1_pulsado)
			{
				boton_ventaja_1_pulsado=false;
				indice_ventaja=1;
				MostrarVentaja (indice_ventaja);
			}
			else if (boton_ventaja_2_pulsado)
			{
				boton_ventaja_2_pulsado=false;
				indice_ventaja=2;
				MostrarVentaja (indice_ventaja);
			}

			else if (boton_ventaja_3_pulsado)
			{
				boton_ventaja_3_pulsado=false;
				indice_ventaja=3;
				MostrarVentaja (indice_ventaja);
			}
			else if (boton_ventaja_4_pulsado)
			{
				boton_ventaja_4_pulsado=false;
				indice_ventaja=4;
				MostrarVentaja (indice_ventaja);
			}
			else if (boton_ventaja_5_pulsado)
			{
				boton_ventaja_5_pulsado=false;
				indice_ventaja=5;
				MostrarVentaja (indice_ventaja);
			}
			else if (boton_ventaja_6_pulsado)
			{
				boton_ventaja_6_pulsado=false;
				indice_ventaja=6;
				MostrarVentaja (indice_ventaja);
			}
			else if (boton_ventaja_7_pulsado)
			{
				boton_ventaja_7_pulsado=false;
				indice_ventaja=7;
				MostrarVentaja (indice_ventaja);
			}
			else if (boton_ventaja_8_pulsado)
			{
				boton_ventaja_8_pulsado=false;
				indice_ventaja=8;
				MostrarVentaja (indice_ventaja);
			}
			
			else if (boton_aplicar_ventaja_pulsado)
			{
				boton_aplicar_ventaja_pulsado=false;
				// Example: with slots {4,10,10}, an index of 4 is already chosen and nothing
				// changes, while an index of 7 fills slot 1 and the loop stops. If no slot holds
				// 10, nothing is added.
				for (int i=0;i<array_indices_ventajas_seleccionadas.Length;i++)
					//Buscamos hueco libre en la configuración de ventajas
					if (array_indices_ventajas_seleccionadas[i]==10)
						if (array_indices_ventajas_seleccionadas[0]!=indice_ventaja &&
							array_indices_ventajas_seleccionadas[1]!=indice_ventaja &&
							array_indices_ventajas_seleccionadas[2]!=indice_ventaja)
						{
							//Guardamos la ventaja	
							array_guitexture_ventajas_seleccionadas[i].texture=guitexture_ventaja_mostrada.texture;
							array_indices_ventajas_seleccionadas[i]=indice_ventaja;
							break;
						}

				// The sound plays whether or not a slot was filled.
				efecto_sonido.PlayOneShot(clip_aplicar_ventaja, 1);
			}
		
			else if (boton_restaurar_ventajas_pulsado)
			{
				boton_restaurar_ventajas_pulsado=false;
				// Restore marks every slot empty with 10 and shows the empty texture; the change
				// is saved only if the player then presses save.
				array_indices_ventajas_seleccionadas[0]=10;
				array_indices_ventajas_seleccionadas[1]=10;
				array_indices_ventajas_seleccionadas[2]=10;
				
				array_guitexture_ventajas_seleccionadas[0].texture=textura_vacia;
				array_guitexture_ventajas_seleccionadas[1].texture=textura_vacia;
				array_guitexture_ventajas_seleccionadas[2].texture=textura_vacia;
				
				efecto_sonido.PlayOneShot(clip_aplicar_ventaja, 1);
			}

			else if (boton_guardar_configuracion_pulsado)
			{
				boton_guardar_configuracion_pulsado=false;

				//Guardamos la configuración de ventajas
				PlayerPrefs.SetInt("Ventaja_0",array_indices_ventajas_seleccionadas[0]);
				PlayerPrefs.SetInt("Ventaja_1",array_indices_ventajas_seleccionadas[1]);
				PlayerPrefs.SetInt("Ventaja_2",array_indices_ventajas_seleccionadas[2]);
				
				//Pero si no hay 3 ventajas, cargamos una configuración correcta. 
				if (array_indices_ventajas_seleccionadas[0]==10 ||
					array_indices_ventajas_seleccionadas[1]==10 ||
					array_indices_ventajas_seleccionadas[2]==10 )
				{
					PlayerPrefs.SetInt("Ventaja_0",0);
					PlayerPrefs.SetInt("Ventaja_1",1);
					PlayerPrefs.SetInt("Ventaja_2",2);
				}
				// Saving always leaves the scene for the car selection.
				StartCoroutine(CargarEscena ("ESCENA_SELECCION_COCHE"));
			}
		}
	}
	
	
	/// <summary>
	/// Updates only the detail panel; slots change only through apply. i must be between 0 and 8
	/// for the texture and text arrays.
	/// </summary>
	public virtual void MostrarVentaja (int i) 
	{	
			guitexture_ventaja_mostrada.texture = array_texturas_ventajas[i];
			guitex_titulo_ventaja_mostrada.text = TextoJuego.array_titulos_ventajas[i];
			guitex_descripcion_ventaja_mostrada.text = TextoJuego.array_descripciones_ventajas[i];
			efecto_sonido.PlayOneShot(clip_boton, 1);
	}
	
	
	public virtual void AjustesGUI () 
	{
		// Button labels come from TextoJuego titles by the same index used for the textures.
		texto_boton_ventaja_0.text = TextoJuego.array_titulos_ventajas[0];
		texto_boton_ventaja_1.text = TextoJuego.array_titulos_ventajas[1];
		texto_boton_ventaja_2.text = TextoJuego.array_titulos_ventajas[2];
		texto_boton_ventaja_3.text = TextoJuego.array_titulos_ventajas[3];
		texto_boton_ventaja_4.text = TextoJuego.array_titulos_ventajas[4];
		texto_boton_ventaja_5.text = TextoJuego.array_titulos_ventajas[5];
		texto_boton_ventaja_6.text = TextoJuego.array_titulos_ventajas[6];
		texto_boton_ventaja_7.text = TextoJuego.array_titulos_ventajas[7];
		texto_boton_ventaja_8.text = TextoJuego.array_titulos_ventajas[8];
		texto_boton_aplicar_ventaja.text = TextoJuego.boton_aplicar_ventaja;
		texto_boton_guardar_configuracion.text = TextoJuego.boton_guardar_configuracion;
		titulo.text = TextoJuego.ventajas;
	}


	public virtual IEnumerator CargarEscena (string escena) 
	{		
		// Only the first call loads a scene, because the flag is never reset here. The wait
		// matches the length of clip_boton, so the click finishes before the load.
		if (!cargando_escena)
		{
			cargando_escena=true;
			
			efecto_sonido.PlayOneShot(clip_boton, 1);
			
			yield return new WaitForSeconds (clip_boton.length);
			
			Application.LoadLevel (escena);
		}
	}
		
public virtual void Main () {}
}
