using UnityEngine;
using System.Collections;

/**
	Clase que se encarga del control de la camara y sus vistas
*/
public class CambioCamara : MonoBehaviour
{
	/* *******************************************	*
	*	ATRIBUTOS MODIFICABLES DESDE EL INSPECTOR	*
	* *******************************************	*/

	// Botón que cambiará la cámara para ver desde otro punto el coche
	public GUITexture boton_cambio_camara;
	
	/* *******************************************	*
	*	OTROS ATRIBUTOS								*
	* *******************************************	*/
	
	// Si se ha hecho hit al boton de camara
	private bool boton_cambio_camara_pulsado;
	
	// Estado de la cámara
	private int estado_camara;

	// Script de la camara exterior
	private CarSmoothFollow script_camara_exterior;

	// Cámara exterior del jugador 
	private GameObject camara_exterior;
	
	// Volante del monoplaza del jugador, renderizado en la vista interior del coche
	private GameObject volante_monoplaza_player; 
	
	/// <summary>
	/// GameObject.Find skips inactive objects, so CamaraExterior must be active when Awake runs.
	/// </summary>
	void Awake(){
		// Inicializamos el GameObject camara exterior
		camara_exterior = GameObject.Find("CamaraExterior");
	}
	
	void Start ()
	{
		// Activamos el GameObject camara exterior
		camara_exterior.SetActive(true);
	
		// Instanciamos el script de la camara exterior
		script_camara_exterior = (CarSmoothFollow) camara_exterior.GetComponent(typeof(CarSmoothFollow));
		
		// Iniciamos el estado de la cámara a vista exterior
		estado_camara = 0;
	}
	
	/// <summary>
	/// Several new touches in one frame still produce a single view change.
	/// </summary>
	void Update ()
	{
		/* ***********************************	*
		*	PULSACIÓN BOTÓN CÁMARA				*
		* ***********************************	*/
		// recorramos todas las pulsaciones
		for (int i = 0; i < Input.touchCount; i++)
		{   
			// buscamos una pulsación nueva
			if (Input.GetTouch(i).phase == TouchPhase.Began)
			{
				// vemos si la pulsación coincide con algún botón activo
				if(boton_cambio_camara.HitTest(Input.GetTouch(i).position) && boton_cambio_camara.gameObject.activeSelf){
					// Le asignamos al boton estado de pulsado como true
					boton_cambio_camara_pulsado = true;
				}
			}
		}
		
		// Si se ha pulsado el botón, cambiamos la vista de la camara
		if(boton_cambio_camara_pulsado){
			// Ponemos que el boton ya no ha sido pulsado
			boton_cambio_camara_pulsado = false;
			
			// Cambiamos a la siguiente vista de la cámara
			CambiarSiguienteVistaCamara();
		}
	}
	
	/**

	Función que cambia al siguiente estado de vista de la cámara
	
	*/
	public void CambiarSiguienteVistaCamara()
	{
		// Desactivamos el audio del juego momentáneamente al cambiar de modo de vista de la cámara
		StartCoroutine(DesactivarActivarAudioJuego());
		
		// Incrementamos en uno el modo de vista
		estado_camara++;

		// Si el modo de vista es superior a 2 lo iniciamos de nuevo
		if(estado_camara > 2){
			// The view cycles 0, 1, 2, 0.
			estado_camara = 0;
		}

		// Pasamos al siguiente estado de vista la cámara
		if(estado_camara == 0){
			// Until the first switch, the camera keeps CarSmoothFollow's own height of 1.5 and
			// distance of 5, not these values.
			script_camara_exterior.SetAltura(1.2f);
			script_camara_exterior.SetDistancia(5.5f);
		}
		else if(estado_camara == 1){
			script_camara_exterior.SetAltura(1.1f);
			script_camara_exterior.SetDistancia(4.7f);
		}
		else if(estado_camara == 2){
			script_camara_exterior.SetAltura(1f);
			script_camara_exterior.SetDistancia(4.5f);
		}
	}

	/// <summary>
	/// Mutes all game audio for 0.3 s, then sets the volume to 1 whatever it was before.
	/// </summary>
	public IEnumerator DesactivarActivarAudioJuego()
	{
		// Desactivamos el sonido
		AudioListener.volume = 0;
		
		// Esperamos 0.3 segundos
		yield return new WaitForSeconds(0.3f);
		
		// Activamos el sonido de nuevo
		AudioListener.volume = 1;
	}
	
	
	public int GetEstadoCamara()
	{
		return estado_camara;
	}
}
