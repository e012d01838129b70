using UnityEngine;
using System;

/// <summary>
/// GetRpm returns this. Mode 0 keeps it between 1000 and 8000; mode 1 neither clamps it nor drops
/// the sign of the wheel rpm.
/// </summary>
[Serializable]
public class RPM : MonoBehaviour {

	//Declaración de variables

	//WheelColliders de las ruedas del modelo 3D del coche

	//Rueda delantera izquierda del coche
	private WheelCollider rueda_delantera_izquierda;

	//Rueda delantera derecha del coche
	private WheelCollider rueda_delantera_derecha;

	//Rueda trasera izquierda del coche
	private WheelCollider rueda_trasera_izquierda;

	//Rueda trasera derecha del coche
	private WheelCollider rueda_trasera_derecha;

	//Calcular las RPM del coche
	private float velocidad = 40;
	private float rango = 200;
	private float revoluciones_iniciales = 5000;

	//Scripts que se necesitan

	//Características de los coches
	private ParametrosCoche script_parametros_coche;

	//Scrip de control de los coches del player
	private ControlCochePlayer script_control_coche_player;

	/// <summary>
	/// Found by name in Awake, so an object named GameLogic carrying GestionarSalida must exist at
	/// that point.
	/// </summary>
	private GestionarSalida script_gestionar_salida;

	private float rpm;

	//Modos de cálculo de las rpm
	public bool rpm_modo_0;
	/// <summary>
	/// Mode 0 takes precedence when both are set.
	/// </summary>
	public bool rpm_modo_1;

	public RPM () {

		return;

	}//Fin del método RPM

	public virtual float GetRpm () {

		return rpm;

	}//Fin del método GetRpm

	public virtual void Awake () {

		//Al iniciarse, asignar a las variables el script del coche que le pertenece
		script_parametros_coche = (ParametrosCoche) GetComponent(typeof(ParametrosCoche));
		script_control_coche_player = (ControlCochePlayer) GetComponent(typeof(ControlCochePlayer));

		script_gestionar_salida = (GestionarSalida) GameObject.Find("GameLogic").GetComponent(typeof(GestionarSalida));

		return;

	}//Fin del método Awake

	//Método para iniciar el nivel
	public virtual void Start () {

		//Rueda delantera derecha
		rueda_delantera_derecha = script_parametros_coche.GetWheelColliderDelanteroDerecho();

		//Rueda delantera izquierda
		rueda_delantera_izquierda = script_parametros_coche.GetWheelColliderDelanteroIzquierdo();

		//Rueda trasera derecha
		rueda_trasera_derecha = script_parametros_coche.GetWheelColliderTraseroDerecho();

		//Rueda trasera izquierda
		rueda_trasera_izquierda = script_parametros_coche.GetWheelColliderTraseroIzquierdo();

		return;

	}//Fin del método Start

	public virtual void Update () {

		//Cálculo de la rpm en cada modalidad

		if (rpm_modo_0) {

			// After the start, the target is three times the absolute front right wheel rpm times
			// the gear ratio. For example, 200 rpm in a gear of ratio 4 gives 2400. Each Lerp at
			// 0.1 closes a tenth of the gap per frame.
			if (!script_gestionar_salida.GetSalidaPermitida()) {

				//Mientras el coche no pueda salir, el RPM aumentará al máximo al presionar el botón de acelerar
				//En caso contrario se mantendrá a 3000
				if (script_control_coche_player.GetInputMotor() > 0) {

					// At 60 frames per second this adds about 333 per frame, so it reaches the
					// 8000 clamp from 3000 in a quarter of a second.
					rpm += 20000 * Time.deltaTime;

				}//Fin del if
				else {

					//Mantener a 3000 las rpm
					rpm = Mathf.Lerp(rpm, 3000, 0.1f);

				}//Fin del else

			}//Fin del if
			else {

				//Calcular rpm
				rpm = Mathf.Lerp(rpm, 3 * (Mathf.Abs(rueda_delantera_derecha.rpm)) * script_parametros_coche.GetGearRatio(script_control_coche_player.GetMarchaActual()), 0.1f);
	
			}//Fin del else

			rpm = Mathf.Clamp(rpm, 1000, 8000);

		}//Fin del if
		else if (rpm_modo_1) {

			//Calcular rpm
			rpm = rueda_delantera_derecha.rpm * script_parametros_coche.GetGearRatio(script_control_coche_player.GetMarchaActual());

		}//Fin del else if

		return;

	}//Fin del método Update

}//Fin del script
