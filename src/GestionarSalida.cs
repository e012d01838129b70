using UnityEngine;

/**
	Clase gestiona el tiempo de los semáforos en la salida
*/
public class GestionarSalida : MonoBehaviour
{
	// Controlan la sincronización del semáforo
	public GUITexture semaforo_1;
	public GUITexture semaforo_2;
	public GUITexture semaforo_3;
	public GUITexture semaforo_4;
	public GUITexture semaforo_5;
	
	// El tiempo de sincronización del semáforo
	private float tiempo_semaforo_1;
	private float tiempo_semaforo_2;
	private float tiempo_semaforo_3;
	private float tiempo_semaforo_4;
	private float tiempo_semaforo_5;
	private float tiempo_salida;
	
	// Controla que se activan los semáforos solo una vez
	private bool semaforo_1_desactivado;
	private bool semaforo_2_desactivado;
	private bool semaforo_3_desactivado;
	private bool semaforo_4_desactivado;
	private bool semaforo_5_desactivado;

	// Si la salida está permitida
	private bool salida_permitida;
	
	/**

	Función que devuelve si la salida esta permitida para arrancar los motores
	
	@return bool - Indica si la salida esta permitida
	
	*/
	public bool GetSalidaPermitida()
	{
		return salida_permitida;
	}
	
	/// <summary>
	/// Lights are hidden in Awake so none shows before the countdown. All five GUITexture fields
	/// must be assigned.
	/// </summary>
	void Awake ()
	{
		// Se desactivan los semáforos hasta comenzar la carrera
		DesactivarSemaforos();
	}
	
	void Start ()
	{
		// Iniciamos la variable salida permitida
		salida_permitida = false;
		
		// iniciamos los tiempo de los semaforos
		tiempo_semaforo_1 = 2.0f + Time.time;
		// Times are measured from Start: the lights come on at 2, 3, 4, 5 and 6 s, and the start
		// is released at 7 s. Time.time follows timeScale, so a pause delays them.
		tiempo_semaforo_2 = 3.0f + Time.time;
		tiempo_semaforo_3 = 4.0f + Time.time;
		tiempo_semaforo_4 = 5.0f + Time.time;
		tiempo_semaforo_5 = 6.0f + Time.time;
		tiempo_salida = 7.0f + Time.time;
	}
	
	
	void Update ()
	{
		// Si no está la salida permitida
		if(!salida_permitida){
			// Cuando llegue el momento del semaforo, lo enciende
			if(!(tiempo_semaforo_1 >= Time.time) && (!semaforo_1_desactivado)){
				semaforo_1.gameObject.SetActive(true);
				semaforo_1_desactivado = true;
				}
			
			// Cuando llegue el momento del semaforo, lo enciende
			if(!(tiempo_semaforo_2 >= Time.time) && (!semaforo_2_desactivado)){
				semaforo_2.gameObject.SetActive(true);
				semaforo_2_desactivado = true;
				
				}
	
			// Cuando llegue el momento del semaforo, lo enciende
			if(!(tiempo_semaforo_3 >= Time.time) && (!semaforo_3_desactivado)){
				semaforo_3.gameObject.SetActive(true);
				semaforo_3_desactivado = true;
				
			}
			
			// Cuando llegue el momento del semaforo, lo enciende
			if(!(tiempo_semaforo_4 >= Time.time) && (!semaforo_4_desactivado)){
				semaforo_4.gameObject.SetActive(true);
				semaforo_4_desactivado = true;
				
			}
				
			// Cuando llegue el momento del semaforo, lo enciende
			if(!(tiempo_semaforo_5 >= Time.time) && (!semaforo_5_desactivado)){
				semaforo_5.gameObject.SetActive(true);
				semaforo_5_desactivado = true;
				
			}
			
			// Llegado el tiempo, se apagan todos los semáforos y se permite la salida
			if(!(tiempo_salida >= Time.time) && semaforo_5_desactivado){
				// Once this is true, the whole block is skipped for good. Nothing here sets it
				// back to false.
				salida_permitida = true;
				
				// Una vez se haya empezado liberado la carrera se desactivan todos los semáforos
				DesactivarSemaforos();
			}
		}
	}
	
	/*
	
	Función que desactiva los semáforos
	
	*/
	public void DesactivarSemaforos()
	{
		// Se desactivan los semáforos hasta comenzar la carrera
		semaforo_1.gameObject.SetActive(false);
		semaforo_2.gameObject.SetActive(false);
		semaforo_3.gameObject.SetActive(false);
		semaforo_4.gameObject.SetActive(false);
		semaforo_5.gameObject.SetActive(false);
	}
}
