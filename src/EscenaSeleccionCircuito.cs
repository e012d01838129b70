using UnityEngine;
using System.Collections;

/// <summary>
/// Championship circuit selection with 18 circuit buttons. Those already raced show
/// textura_carrera_disputada and ignore touches. Picking one records it as raced and loads
/// ESCENA_PRECARGA.
/// </summary>
public class EscenaSeleccionCircuito : MonoBehaviour
{
	//OBJETOS
	//Botones
	//Circuitos - Banderas
	public GUITexture boton_circuito_0; 	
	/// <summary>
	/// All 18 circuit buttons must be assigned. Button N is circuit N for the PlayerPrefs keys,
	/// array_indice_carreras_disputadas and VariablesGlobales.SetCircuitoActual.
	/// </summary>
	public GUITexture boton_circuito_1; 
	public GUITexture boton_circuito_2; 
	public GUITexture boton_circuito_3; 
	public GUITexture boton_circuito_4;
	public GUITexture boton_circuito_5;
	public GUITexture boton_circuito_6;
	public GUITexture boton_circuito_7;
	public GUITexture boton_circuito_8;
	public GUITexture boton_circuito_9;
	public GUITexture boton_circuito_10;
	public GUITexture boton_circuito_11;
	public GUITexture boton_circuito_12;
	public GUITexture boton_circuito_13;
	public GUITexture boton_circuito_14;
	public GUITexture boton_circuito_15;
	public GUITexture boton_circuito_16;
	public GUITexture boton_circuito_17;
	public GUITexture boton_menu_principal;
	public GUIText texto_boton_menu_principal;
	
	//Variables booleanas que controlan cuando los botones han sido pulsados o no
	//Circuitos - Banderas
	private bool boton_circuito_0_pulsado; 	
	/// <summary>
	/// One flag per button, set when a touch starts on it and acted on once no finger is touching.
	/// </summary>
	private bool boton_circuito_1_pulsado;
	private bool boton_circuito_2_pulsado;
	private bool boton_circuito_3_pulsado;
	private bool boton_circuito_4_pulsado;
	private bool boton_circuito_5_pulsado;
	private bool boton_circuito_6_pulsado;
	private bool boton_circuito_7_pulsado;
	private bool boton_circuito_8_pulsado;
	private bool boton_circuito_9_pulsado;
	private bool boton_circuito_10_pulsado;
	private bool boton_circuito_11_pulsado;
	private bool boton_circuito_12_pulsado;
	private bool boton_circuito_13_pulsado;
	private bool boton_circuito_14_pulsado;
	private bool boton_circuito_15_pulsado;
	private bool boton_circuito_16_pulsado;
	private bool boton_circuito_17_pulsado;
	private bool boton_menu_principal_pulsado;	
	
	
	//Texturas
	public Texture textura_carrera_disputada; //Textura a usar cuando ya se haya disputado la carrera
	
	
	//VARIABLES LOCALES ESCENA SELECCION CIRCUITO
	//Booleanos que controlan que carreras han sido disputadas o no
	private bool[] array_indice_carreras_disputadas = new bool[18];
	
	//Array con los botones de los circuitos
	private GUITexture[] array_botones_circuitos;

	
	//SONIDO
	AudioSource efecto_sonido_boton;
	
	//VARIABLES LOCALES
	//Controlar si esra cargando o no la escena
	private bool cargando_escena;
	
	//Input position
	private Vector2 input_position;
	
	//Titulo
	public GUIText titulo;
	
	
	/// <summary>
	/// ReiniciarCampeonato runs once DiaActual reaches 18, before the raced circuits are read, so
	/// the buttons show the state left by the reset.
	/// </summary>
	public void Awake()
	{
		//Controlamos que los dias del campeonatos sean los que le corresponden al campeonato
		if(PlayerPrefs.GetInt("DiaActual", 0) >= 18)
			VariablesGlobales.ReiniciarCampeonato();	
		
		//Ajustamos los tamaños y localizacion
		AjustarGUI();
		
		//Cogemos el efecto de sonido del boton
		efecto_sonido_boton = GetComponent<AudioSource>();
		
		//Inicializamos el array de los botones de los circuitos
		array_botones_circuitos = new GUITexture[18];
		
		//Metemos a las posiciones correspondientes los botones de los circuitos
		array_botones_circuitos[0] = boton_circuito_0;
		// The array has to be filled before EstablecerCarrerasDisputadas, which sets the button
		// textures through it.
		array_botones_circuitos[1] = boton_circuito_1;
		array_botones_circuitos[2] = boton_circuito_2;
		array_botones_circuitos[3] = boton_circuito_3;
		array_botones_circuitos[4] = boton_circuito_4;
		array_botones_circuitos[5] = boton_circuito_5;
		array_botones_circuitos[6] = boton_circuito_6;
		array_botones_circuitos[7] = boton_circuito_7;
		array_botones_circuitos[8] = boton_circuito_8;
		array_botones_circuitos[9] = boton_circuito_9;
		array_botones_circuitos[10] = boton_circuito_10;
		array_botones_circuitos[11] = boton_circuito_11;
		array_botones_circuitos[12] = boton_circuito_12;
		array_botones_circuitos[13] = boton_circuito_13;
		array_botones_circuitos[14] = boton_circuito_14;
		array_botones_circuitos[15] = boton_circuito_15;
		array_botones_circuitos[16] = boton_circuito_16;
		array_botones_circuitos[17] = boton_circuito_17;
		
		//Establecemos las carreras del campeonato que han sido ya disputadas
		//y establecemos las imagenes de los botones de los circuitos correspondientes
		EstablecerCarrerasDisputadas();
	}
	
	
	//UPDATE
	public void Update()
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
				//Boton de menu principal
				if (boton_menu_principal.HitTest(input_position))
				{
					// The menu button is tested first, and each touch start sets at most one flag,
					// so where a circuit button overlaps it the menu wins.
					boton_menu_principal_pulsado = true;
				}				
				//Botones de los circuitos
				//Boton de circuitos 0				
				else if (boton_circuito_0.HitTest(input_position) && array_indice_carreras_disputadas[0] == false)
				{
					// A raced circuit fails its test, and the touch falls through to the following
					// buttons in the chain.
					boton_circuito_0_pulsado = true;
				}
				//Boton de circuitos 1								
				else if (boton_circuito_1.HitTest(input_position) && array_indice_carreras_disputadas[1] == false)
				{
					boton_circuito_1_pulsado = true;
				}
				//Boton de circuitos 2				
				else if (boton_circuito_2.HitTest(input_position) && array_indice_carreras_disputadas[2] == false)
				{
					boton_circuito_2_pulsado = true;
				}
				//Boton de circuitos 3				
				else if (boton_circuito_3.HitTest(input_position) && array_indice_carreras_disputadas[3] == false)
				{
					boton_circuito_3_pulsado = true;
				}
				//Boton de circuitos 4				
				else if (boton_circuito_4.HitTest(input_position) && array_indice_carreras_disputadas[4] == false)
				{
					boton_circuito_4_pulsado = true;
				}
				//Boton de circuitos 5				
				else if (boton_circuito_5.HitTest(input_position) && array_indice_carreras_disputadas[5] == false)
				{
					boton_circuito_5_pulsado = true;
				}
				//Boton de circuitos 6				
				else if (boton_circuito_6.HitTest(input_position) && array_indice_carreras_disputadas[6] == false)
				{
					boton_circuito_6_pulsado = true;
				}
				//Boton de circuitos 7				
				else if (boton_circuito_7.HitTest(input_position) && array_indice_carreras_disputadas[7] == false)
				{
					boton_circuito_7_pulsado = true;
				}
				//Boton de circuitos 8				
				else if (boton_circuito_8.HitTest(input_position) && array_indice_carreras_disputadas[8] == false)
				{
					boton_circuito_8_pulsado = true;
				}
				//Boton de circuitos 9				
				else if (boton_circuito_9.HitTest(input_position) && array_indice_carreras_disputadas[9] == false)
				{
					boton_circuito_9_pulsado = true;
				}
				//Boton de circuitos 10				
				else if (boton_circuito_10.HitTest(input_position) && array_indice_carreras_disputadas[10] == false)
				{
					boton_circuito_10_pulsado = true;
				}
				//Boton de circuitos 11				
				else if (boton_circuito_11.HitTest(input_position) && array_indice_carreras_disputadas[11] == false)
				{
					boton_circuito_11_pulsado = true;
				}
				//Boton de circuitos 12				
				else if (boton_circuito_12.HitTest(input_position) && array_indice_carreras_disputadas[12] == false)
				{
					boton_circuito_12_pulsado = true;
				}
				//Boton de circuitos 13				
				else if (boton_circuito_13.HitTest(input_position) && array_indice_carreras_disputadas[13] == false)
				{
					boton_circuito_13_pulsado = true;
				}
				//Boton de circuitos 14				
				else if (boton_circuito_14.HitTest(input_position) && array_indice_carreras_disputadas[14] == false)
				{
					boton_circuito_14_pulsado = true;
				}
				//Boton de circuitos 15				
				else if (boton_circuito_15.HitTest(input_position) && array_indice_carreras_disputadas[15] == false)
				{
					boton_circuito_15_pulsado = true;
				}
				//Boton de circuitos 16				
				else if (boton_circuito_16.HitTest(input_position) && array_indice_carreras_disputadas[16] == false)
				{
					boton_circuito_16_pulsado = true;
				}
				//Boton de circuitos 17				
				else if (boton_circuito_17.HitTest(input_position) && array_indice_carreras_disputadas[17] == false)
				{
					boton_circuito_17_pulsado = true;
				}
			} //Fine IF GET TOUCH BEGIN 				
		} //Fin FOR GET TOCUH
		
		
		//Comprobamos que el input ya no esta siendo pulsado para pasar a la otra escena
		if(Input.touchCount == 0)
		{			
			//Boton del menu principal
			if(boton_menu_principal_pulsado == true)
			{	
				// Several flags can be set by different fingers before release. The menu takes
				// priority, then the lowest circuit number.
				StartCoroutine(CargarEscena("MENU_PRINCIPAL"));
			}		
			//Botones de la isla
			//Boton de la isla 0
			else if(boton_circuito_0_pulsado == true)
			{
				// EstablecerCarreraDisputada, called from CargarEscena, builds its PlayerPrefs key
				// from VariablesGlobales.circuito_actual_campeonato, so the circuit is set before
				// the load starts.
				VariablesGlobales.SetCircuitoActual(0);
				// Only the in-memory mark; the saved value is written when CargarEscena starts.
				array_indice_carreras_disputadas[0] = true;
				// This branch runs again on each later touch-free frame. The cargando_escena check
				// makes only the first call save the race, count it and load.
				StartCoroutine(CargarEscena("ESCENA_PRECARGA"));
			}			
			//Boton de la isla 1
			else if(boton_circuito_1_pulsado == true)
			{
				VariablesGlobales.SetCircuitoActual(1);
				array_indice_carreras_disputadas[1] = true;
				StartCoroutine(CargarEscena("ESCENA_PRECARGA"));
			}		
			//Boton de la isla 2
			else if(boton_circuito_2_pulsado == true)
			{
				VariablesGlobales.SetCircuitoActual(2);
				array_indice_carreras_disputadas[2] = true;
				StartCoroutine(CargarEscena("ESCENA_PRECARGA"));
			}		
			//Boton de la isla 3
			else if(boton_circuito_3_pulsado == true)
			{
				VariablesGlobales.SetCircuitoActual(3);
				array_indice_carreras_disputadas[3] = true;
				StartCoroutine(CargarEscena("ESCENA_PRECARGA"));
			}	
			//Boton de la isla 4
			else if(boton_circuito_4_pulsado == true)
			{
				VariablesGlobales.SetCircuitoActual(4);
				array_indice_carreras_disputadas[4] = true;
				StartCoroutine(CargarEscena("ESCENA_PRECARGA"));
			}
			//Boton de la isla 5
			else if(boton_circuito_5_pulsado == true)
			{
				VariablesGlobales.SetCircuitoActual(5);
				array_indice_carreras_disputadas[5] = true;
				StartCoroutine(CargarEscena("ESCENA_PRECARGA"));
			}		
			//Boton de la isla 6
			else if(boton_circuito_6_pulsado == true)
			{
				VariablesGlobales.SetCircuitoActual(6);
				array_indice_carreras_disputadas[6] = true;
				StartCoroutine(CargarEscena("ESCENA_PRECARGA"));
			}		
			//Boton de la isla 7
			else if(boton_circuito_7_pulsado == true)
			{
				VariablesGlobales.SetCircuitoActual(7);
				array_indice_carreras_disputadas[7] = true;
				StartCoroutine(CargarEscena("ESCENA_PRECARGA"));
			}		
			//Boton de la isla 8
			else if(boton_circuito_8_pulsado == true)
			{
				VariablesGlobales.SetCircuitoActual(8);
				array_indice_carreras_disputadas[8] = true;
				StartCoroutine(CargarEscena("ESCENA_PRECARGA"));
			}
			//Boton de la isla 9
			else if(boton_circuito_9_pulsado == true)
			{
				VariablesGlobales.SetCircuitoActual(9);
				array_indice_carreras_disputadas[9] = true;
				StartCoroutine(CargarEscena("ESCENA_PRECARGA"));
			}		
			//Boton de la isla 10
			else if(boton_circuito_10_pulsado == true)
			{
				VariablesGlobales.SetCircuitoActual(10);
				array_indice_carreras_disputadas[10] = true;
				StartCoroutine(CargarEscena("ESCENA_PRECARGA"));
			}		
			//Boton de la isla 11
			else if(boton_circuito_11_pulsado == true)
			{
				VariablesGlobales.SetCircuitoActual(11);
				array_indice_carreras_disputadas[11] = true;
				StartCoroutine(CargarEscena("ESCENA_PRECARGA"));
			}		
			//Boton de la isla 12
			else if(boton_circuito_12_pulsado == true)
			{
				VariablesGlobales.SetCircuitoActual(12);
				array_indice_carreras_disputadas[12] = true;
				StartCoroutine(CargarEscena("ESCENA_PRECARGA"));
			}
			//Boton de la isla 13
			else if(boton_circuito_13_pulsado == true)
			{
				VariablesGlobales.SetCircuitoActual(13);
				array_indice_carreras_disputadas[13] = true;
				StartCoroutine(CargarEscena("ESCENA_PRECARGA"));
			}		
			//Boton de la isla 14
			else if(boton_circuito_14_pulsado == true)
			{
				VariablesGlobales.SetCircuitoActual(14);
				array_indice_carreras_disputadas[14] = true;
				StartCoroutine(CargarEscena("ESCENA_PRECARGA"));
			}		
			//Boton de la isla 15
			else if(boton_circuito_15_pulsado == true)
			{
				VariablesGlobales.SetCircuitoActual(15);
				array_indice_carreras_disputadas[15] = true;
				StartCoroutine(CargarEscena("ESCENA_PRECARGA"));
			}		
			//Boton de la isla 16
			else if(boton_circuito_16_pulsado == true)
			{
				VariablesGlobales.SetCircuitoActual(16);
				array_indice_carreras_disputadas[16] = true;
				StartCoroutine(CargarEscena("ESCENA_PRECARGA"));
			}	
			//Boton de la isla 17
			else if(boton_circuito_17_pulsado == true)
			{
				VariablesGlobales.SetCircuitoActual(17);
				array_indice_carreras_disputadas[17] = true;
				StartCoroutine(CargarEscena("ESCENA_PRECARGA"));
			}
		} //Fin IF INPUT EN UN BOTON		
	} //Fin UPDATE
	
	
	//Establecemos las carreras del campeonato que han sido ya disputadas
	public void EstablecerCarrerasDisputadas()
	{
		//Establecemos las carreras disputadas
		for(int i = 0; i < 18; i++)
		{
			// Keys look like "CarreraCircuito_7_Disputada". A missing key reads as 0, so a circuit
			// counts as raced only when the stored value is 1.
			if(PlayerPrefs.GetInt("CarreraCircuito_"+i+"_Disputada", 0) == 1)
			{
				//Establecemos el indice a true, para indicar que se ha disputado la carrera
				array_indice_carreras_disputadas[i] = true;
				
				//Establecemos la textura
				array_botones_circuitos[i].texture = textura_carrera_disputada;				
			} //Fin IF CARRERA YA DISPUTADA
		}		
	} //Fin ESTABLECER CARRERAS		
	
	
	//Establece el valor de la siguiente carrera del campeonato a disputar
	public void EstablecerCarreraDisputada()
	{
		//Guardamos que la carrera se ha disputado y mandamos esa a la siguiente escena para disputarla
		PlayerPrefs.SetInt("CarreraCircuito_"+VariablesGlobales.circuito_actual_campeonato+"_Disputada", 1);
		// CarrerasDisputadas grows by one per chosen circuit, starting from 0 when absent: after
		// three choices it holds 3.
		PlayerPrefs.SetInt("CarrerasDisputadas", PlayerPrefs.GetInt("CarrerasDisputadas", 0) + 1);
	} //Fin ESTABLECER CARRERA DISPUTADA
	
	
	//Corutina para cargar la escena especificada, por parametro, despues de unos segundos
	public IEnumerator CargarEscena(string escena)
	{
		//Comprobamos que no se esta cargando ninguna escena
		if(cargando_escena == false)
		{		
			//Establecemos la carrera como ya disputada, solo al elegir un circuito
			if(escena == "ESCENA_PRECARGA")
				EstablecerCarreraDisputada();
			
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
	
	
	//Ajusta los GUIText del GUI a los valores de la variable y a los del idioma correspondiente
	public void AjustarGUI()
	{
		//Botones
		texto_boton_menu_principal.text = TextoJuego.boton_menu_principal;
		
	} //FIN AJUSTAR GUI 
	
	
} //FIN DE LA CLASE
