using UnityEngine;
using System.Collections;
using System.Text.RegularExpressions;
using UnityScript.Lang;

/// <summary>
/// Hall of fame screen: draws the high-score table fetched from the server in a touch-scrollable
/// area, shows the local records from PlayerPrefs, and goes back to the main menu when its button
/// is released.
/// </summary>
public class EscenaSalaCampeones : MonoBehaviour 
{
	//OBJETOS
	//Skins
	public GUISkin mi_skin_tabla;
	public GUISkin mi_skin_tabla_cabecera;
	
	//Titulo
	public GUIText titulo;
	
	//Scroll
	private float ancho_fila; //Ancho de la fila	
	private Vector2 posicion_scroll; //Posicion del scroll
	private float posicion_anterior_y; //Posicion Y
	
	//Scores
	private int numero_scores; //Numero de scores
	
	//Array del recibimiento de los datos
	private Array received_data;
	
	//Variables booleanas que controlan cuando los botones han sido pulsados o no
	private bool boton_menu_principal_pulsado;
	
	//Boton para volver al menu principal
	public GUITexture boton_menu_principal; //Imagen del boton para volver al menu principal
	public GUIText guitext_boton_menu_principal; //Texto del boton para volver al menu principal
	
	//Textos de la tabla
	public GUIText guitext_final_racer_ganadas; //Final racer ganadas
	public GUIText guitext_record_personal; //Record personal
	
	//Textos con valores de la tabla
	public GUIText valor_guitext_final_racer_ganadas; //Final racer ganadas
	public GUIText valor_guitext_record_personal; //Record personal
	
	//SONIDO
	AudioSource efecto_sonido_boton;
	
	//VARIABLES LOCALES D ELA ESCENA
	//Controlar si esra cargando o no la escena
	private bool cargando_escena;
	
	//Input position
	private Vector2 input_position;
	
	//Servidor de puntuaciones
	public string url_highscores = "http://www.highscores.example/Unity3D/HighScoreFinalRace.php";
	
	
	//AWAKE
	public void Awake ()
	{
		//ESCALAR TAMAÑO GUI TABLA
		//Establecemos los parametros onGUI
		EstablecerParametrosOnGUI();
		
		//Ajustamos los tamaños y localizacion
		AjustarGUI();
		
		//Cogemos el efecto de sonido del boton
		efecto_sonido_boton = GetComponent<AudioSource>();
	}
	
	
	// Use this for initialization
	public void Start () 
	{
		//Pedimos la tabla de puntuaciones al servidor
		StartCoroutine(show_highscore());
	} //Fin START
	
	
	//UPDATE
	public void Update () 
	{
		Touch touch;
		
		//Si se mueve con el dedo
		if (Input.touchCount > 0)
		{
			//Cogemos el toque
        	touch = Input.touches[0];
			
			//Se pone el dedo en la pantalla
            if (touch.phase == TouchPhase.Began)
                posicion_anterior_y = 0; //Se establace a 0 la posicion anterior de la Y
			//Se cancela el toque
 			else if (touch.phase == TouchPhase.Canceled)
                posicion_anterior_y = 0; //Se establace a 0 la posicion anterior de la Y
			//Se mueve el dedo de la pantalla
            else if (touch.phase == TouchPhase.Moved)
			{
                posicion_anterior_y = touch.deltaPosition.y;  //Se establace a el deltaposition.y la posicion anterior de la Y
				// Dragging scrolls at twice the finger speed: a finger moving 5 pixels up adds 10
				// to the scroll offset, which shows later rows.
				posicion_scroll.y = posicion_scroll.y + (touch.deltaPosition.y * 2);				
			} //Fin IF TIPO MOVIMIENTO EN LA PANTALLA
        } //FIn IF EJECUTAR CODIGO
		
		//Iteramos por el numero de toques con el que podemos pillas una posicion en la pantalla
		for(int i = 0; i < Input.touchCount; i++)
		{
			//Comprobamos si el toque acaba de empezar
			if(Input.GetTouch(i).phase == TouchPhase.Began)
			{
				//Cogemos la posicion del toque
				input_position = Input.GetTouch(i).position;				
				
				
				//COMPROBAMOS QUE LA POSICION DEL TOQUE EN LA PANTALLA COINCIDE CON ALGUNO DE LOS BOTONES
				//Boton de MENU PRINCIPAL
				if (boton_menu_principal.HitTest(input_position))
				{
					// The scene only changes once every finger is lifted, so a press here is acted
					// on at release rather than at touch start.
					boton_menu_principal_pulsado = true;
				}
				
			} //Fine IF GET TOUCH BEGIN
			
			
		} //Fin FOR GET TOCUH
		
		
		//Comprobamos que el input ya no esta siendo pulsado para pasar a la otra escena
		if(Input.touchCount == 0)
		{
			if(boton_menu_principal_pulsado == true)
			{	
				// This runs again on every touch-free frame after the press; the cargando_escena
				// check in CargarEscena makes only the first call play the sound and load.
				StartCoroutine(CargarEscena("MENU_PRINCIPAL"));
			}	
		}		
	
	} //Fin UPDATE	
	
	
	//ON GUI
	public void OnGUI ()
	{
		// The table area keeps 10% margins at the sides. At 1280x720 it starts at (128, 216) and
		// is 1024 by 396 pixels.
		GUILayout.BeginArea(new Rect(Screen.width * 0.1f, Screen.height * 0.3f, Screen.width * 0.8f, Screen.height * 0.55f));
		// BeginScrollView returns the offset after GUI input, starting from the value the touch
		// drag changed in Update.
		posicion_scroll = GUILayout.BeginScrollView(posicion_scroll);
		
		//Cabecera de la tabla
		GUILayout.BeginHorizontal();
		GUI.skin = mi_skin_tabla_cabecera;
		GUILayout.Label("POSICION", GUILayout.Width(ancho_fila));
		GUILayout.Label("PILOTO", GUILayout.Width(ancho_fila));
		GUILayout.Label("PUNTOS", GUILayout.Width(ancho_fila));
		GUILayout.EndHorizontal();
		
		//Una fila por puntuacion: posicion, nombre y puntos
		GUI.skin = mi_skin_tabla;
		// numero_scores stays 0 until show_highscore finishes, so until then only the header is
		// drawn and received_data is not read.
		for(int i = 0; i < numero_scores; i++)
		{
			GUILayout.BeginHorizontal();
			for(int campo = 0; campo < 3; campo++)
				GUILayout.Label(received_data[i * 3 + campo].ToString(), GUILayout.Width(ancho_fila));
			GUILayout.EndHorizontal();
		}
		
		GUILayout.EndScrollView();
		GUILayout.EndArea();
	} //Fin ON GUI


	//Mostrar high score
    public IEnumerator show_highscore()
    {
        WWWForm form = new WWWForm();
        form.AddField("action", "show_highscore");
        WWW w = new WWW(url_highscores, form);

    	yield return w;
		
    	if (!string.IsNullOrEmpty(w.error))
    	{
			//Sin tabla, la unica fila dice el error
			received_data = new Array(new string[] {"", w.error, ""});
			// On a failed request the table shows a single row with the error text in the PILOTO
			// column.
			numero_scores = 1;
    	} 
		else		
		{
        	// A response ending in the separator splits into 3n + 1 pieces. With 10 pieces, (10 -
        	// 1) / 3 = 3 rows, and integer division drops any incomplete row.
        	received_data = new Array(Regex.Split(w.text, "</next>")); 
        	numero_scores = (received_data.length - 1) / 3;
		} //Fin IF NO HAY ERRORES
		w.Dispose();
    } //Fin IENUMERATOR SHOW HIGH SCORE
	
	
	//Establecemos los parametros de los botones onGUI antes de utilizarlos
	public void EstablecerParametrosOnGUI()
	{
		//Establecemos la anchura de la tabla
		ancho_fila = Screen.width / 8;
		
		//Parametros onGUI que varian
		//Filas tabla
		mi_skin_tabla.label.margin.top = Screen.width / 200;
		// Sizes scale with screen width using integer division: at 1280 px the margins are 1280 /
		// 200 = 6 px and the font is 1280 / 70 = 18. These writes change the assigned GUISkin
		// objects, so every user of the same skins gets them.
		mi_skin_tabla.label.margin.right = Screen.width / 200;
		mi_skin_tabla.label.alignment = TextAnchor.MiddleCenter;
		//Cabecera tabla
		mi_skin_tabla_cabecera.label.fontSize = Screen.width / 70;
		mi_skin_tabla_cabecera.label.margin.right = Screen.width / 200;
		mi_skin_tabla.label.fontSize = Screen.width / 70;
	} //Fin ESTABLECER PARAMETROS ON GUI		
	
    
	//Ajusta los GUIText del GUI a los valores de la variable y a los del idioma correspondiente
	public void AjustarGUI()
	{
		//Botones pricipales
		guitext_boton_menu_principal.text = TextoJuego.boton_menu_principal;
		
		//Textos de la tabla
		guitext_final_racer_ganadas.text = "Final Racer Ganadas: ";
		guitext_record_personal.text = "Record Personal: ";
		
		//Textos de la tabla con los valores
		valor_guitext_final_racer_ganadas.text = PlayerPrefs.GetInt("CampeonatosGanados", 0).ToString();
		valor_guitext_record_personal.text = PlayerPrefs.GetInt("RecordPlayer", 0).ToString();
		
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
