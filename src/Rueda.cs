using UnityEngine;
using System;

[Serializable]
public class Rueda : MonoBehaviour {

	//Declaración de variables

	//WheelCollider de la rueda
	public WheelCollider wheel_collider_rueda;

	//Centro del WheelCollider de la rueda en coordenadas del mundo
	private Vector3 centro_collider_rueda;

	//Rueda rotando en el eje x
	public GameObject rueda_rotacion_x;

	//Referencia al impacto que reciben las ruedas del coche con otro objeto
	private RaycastHit hit;

	//Velocidad de interpolación de la rotación de las ruedas
	private float smooth;

	/// <summary>
	/// Read in Start from player, which must have a Rigidbody before FixedUpdate runs.
	/// </summary>
	private Rigidbody rigidbody_car;

	//Referencia al coche
	public GameObject player;

	/// <summary>
	/// When true, FixedUpdate skips placing and steering the wheel and only spins it about x.
	/// </summary>
	public bool solo_giro;

	public Rueda () {

		// At a 0.02 s fixed step, a smooth of 10 gives a Lerp factor of 0.2 per physics step.
		smooth = 10;
		
		return;

	}//Fin del método Rueda

	public virtual void Start () {

		//Al iniciarse el nivel, obtener el rigidbody del coche
		rigidbody_car = player.rigidbody;

		return;

	}//Fin del método Start

	//Método para actualizar las físicas del coche durante el nivel
	public virtual void FixedUpdate () {

		// The ray length is suspension distance plus radius. A hit leaves the wheel centre one
		// radius above the hit point, and a miss hangs it at full suspension travel.
		if (!solo_giro) {

			//Obtener el centro del WheelCollider de la rueda en coordenadas del mundo
			centro_collider_rueda = wheel_collider_rueda.transform.TransformPoint(wheel_collider_rueda.center);

			//Si la rueda impacta con otro objeto, ajustar el lugar de impacto de la rueda, para que se vea el espacio entre el objeto que impacta y la rueda
			if (Physics.Raycast(centro_collider_rueda, -wheel_collider_rueda.transform.up, out hit, wheel_collider_rueda.suspensionDistance + wheel_collider_rueda.radius)) {

				//Posicionar la rueda en el lugar donde se ha producido el impacto con otro objeto
				transform.position = hit.point + (wheel_collider_rueda.transform.up * wheel_collider_rueda.radius);

			}//Fin del if
			else {

				//Colocar la rueda donde se encuentre el centro de suspensión
				transform.position = centro_collider_rueda - (wheel_collider_rueda.transform.up * wheel_collider_rueda.suspensionDistance);

			}//Fin del else

			//Rotar la rueda según la rotación y el ángulo de giro del wheel_collider
			transform.rotation = Quaternion.Lerp(transform.rotation, wheel_collider_rueda.transform.rotation * Quaternion.Euler(0, wheel_collider_rueda.steerAngle, 0), smooth * Time.fixedDeltaTime);

		}//Fin del if

		//Las ruedas giran hacia delante salvo que el wheel-collider gire hacia atrás
		if (wheel_collider_rueda.rpm > 0) {

			//Hay que multiplicar por el tiempo en cada método FixedUpdate para que el giro se produzca con la misma velocidad en todos los ordenadores
			//Cuanta más velocidad aumenta, más aumenta el giro de las ruedas
			rueda_rotacion_x.transform.Rotate(Vector3.right * rigidbody_car.velocity.magnitude * 100 * Time.fixedDeltaTime);

		}//Fin del if
		else {

			// A wheel rpm of exactly 0 also spins backward. The angle follows body speed, so 10
			// m/s over 0.02 s turns the wheel 20 degrees.
			rueda_rotacion_x.transform.Rotate(-Vector3.right * rigidbody_car.velocity.magnitude * 100 * Time.fixedDeltaTime);

		}//Fin del else

		return;

	}//Fin del método FixedUpdate

}//Fin del script
