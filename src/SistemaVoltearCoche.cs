using UnityEngine;
using System;

[Serializable]
public class SistemaVoltearCoche : MonoBehaviour {

	//Declaración de variables

	//Botón para voltear el coche
	public GUITexture boton_voltear_coche;

	/// <summary>
	/// Set when a touch begins on the button and cleared only once no touch remains, so the flip
	/// acts on release, not on press.
	/// </summary>
	private bool boton_voltear_coche_pulsado;

	//Script de efectos del coche para controlar si el player está sobre suelo
	private EfectosCoche script_efectos_coche;
	
	//Tiempo que tardará en guardar la posición el nivel
	private float tiempo_guardar_posicion;

	//Valor exacto del retardo cada el que el nivel guardará la posición
	private float retardo_guardar_posicion;

	//Posición correcta del coche antes de encontrarse sobre un obstáculo
	private Vector3 posicion_correcta;

	//Rotación que tenía el coche antes de encontrarse sobre obstáculo
	private Quaternion rotacion_correcta;

	/// <summary>
	/// Found by the Player tag. It must carry EfectosCoche and a Rigidbody.
	/// </summary>
	private GameObject player;

	private Vector2 input_position;

	//Constructores

	public SistemaVoltearCoche () {

		//Tiempo para guardar la posición correcta el nivel
		retardo_guardar_posicion = 5;

		return;

	}//Fin del método SistemaVoltearCoche

	//Método que inicializa las propiedades al cargar la escena
	public virtual void Start () {

		//Al iniciarse el nivel, tomar a referencia el gameObject con tag "Player"
		player = GameObject.FindGameObjectWithTag("Player");

		//Tomar una referencia al script efectos coche
		script_efectos_coche = (EfectosCoche) player.GetComponent(typeof(EfectosCoche));

		//Asignar a los atributos de posición y rotación correctas del player la posición y rotación del coche en el momento que comienza el nivel
		posicion_correcta = player.transform.position;
		// The starting pose is the fallback until a save happens while the car is on the ground.
		rotacion_correcta = player.transform.rotation;

		return;

	}//Fin del método Start

	//Método que actualiza el nivel en cada frame
	public virtual void Update () {

		//Leer inputs de los Touch
		for (int i = 0; i < Input.touchCount; i++) {

			// Only touches that begin this frame are tested, so a finger slid onto the button does
			// not press it.
			if (Input.GetTouch(i).phase == TouchPhase.Began) {

				//Capturar posición de cada Touch
				input_position = Input.GetTouch(i).position;

				//Comprobar con cuál de los Touch se pulsa el boton
				if (boton_voltear_coche.HitTest(input_position)) {

					//Guardar en el boolean que se ha pulsado el botón de voltear el coche
					boton_voltear_coche_pulsado = true;

				}//Fin del if

			}//Fin del if

		}//Fin del for

		//Al soltar el botón
		if ((Input.touchCount == 0) && (boton_voltear_coche_pulsado)) {

			//Colocar false en la variable
			boton_voltear_coche_pulsado = false;

			//Si el player no está sobre el suelo (en este caso si está sobre parado por un obstáculo, se recuperará la posición correcta antes de chocar con él
			if (!script_efectos_coche.GetSobreSuelo()) {

				//Recuperar posición correcta previa del coche antes de chocar con el obstáculo
				RecuperarPosicionCorrecta();

			}//Fin del if
			
		}//Fin del if

		//Cada X tiempo, el coche guardará su posición correcta antes de chocar con el obstáculo
		tiempo_guardar_posicion += Time.deltaTime;
		// A save is tried every 5 seconds. If the car is off the ground at that moment, nothing is
		// saved until the next try 5 seconds later.
		if (tiempo_guardar_posicion > retardo_guardar_posicion) {

			//Reiniciar a 0 el tiempo para que vuelva a guardar la posición correcta X segundos después de la última guardada
			tiempo_guardar_posicion = 0;

			//Guardar posición correcta del coche cada X tiempo
			GuardarPosicionCorrecta();
		}//Fin del if

		return;

	}//Fin del método Update

	//Guardar posición correcta del coche cada X tiempo
	public virtual void GuardarPosicionCorrecta () {

		//Si el coche se encuentra sobre suelo, guardar su posición
		if (script_efectos_coche.GetSobreSuelo()) {

			//Guardar posición y rotación del coche
			posicion_correcta = player.transform.position;
			// Only poses taken while on the ground are stored, so a restore always uses one of
			// those.
			rotacion_correcta = player.transform.rotation;

		}//Fin del if

		return;

	}//Fin del método GuardarPosicionCorrecta

	//Recupear posición correcta del coche tras impactarse con un obstáculo
	public virtual void RecuperarPosicionCorrecta () {

		//Volver a colocar al coche en la última posición correcta guardada
		//En concreto, asignar la posición y rotación guardada del player al player
		player.transform.position = posicion_correcta;
		// Called from Update only on release while the car is off the ground.
		player.transform.rotation = rotacion_correcta;

		//Asignar 0 al vector de velocidades del rigidbody del player
		player.rigidbody.velocity = Vector3.zero;

		return;

	}//Fin del método RecuperarPosicionCorrecta

}//Fin del script
