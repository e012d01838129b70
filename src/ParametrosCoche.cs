using UnityEngine;
using System;
using System.Collections;
using Array = UnityScript.Lang.Array;  // Para Array en JavaScript

/// <summary>
/// Tuning for one car: engine torque, settings persisted in PlayerPrefs, gear top speeds, and
/// WheelCollider friction and suspension.
/// </summary>
[Serializable]
public class ParametrosCoche : MonoBehaviour {

	//Declaración de variables

	//Enumeraciones

	//Enumeración que simboliza los diferentes tipos de reglajes
	public TipoReglajes tipo_reglajes;

	//Enumeración que simboliza los diferentes tipos de tracción de cada coche
	public TipoTraccion tipo_traccion;

	//Cuanto mayor es el torque, mayor es la aceleración, pero menor es la velocidad máxima del vehículo
	public float engine_torque;

	//Engine_torque que saldrá con el drifting para aumentar la velocidad del coche en las curvas
	public float engine_torque_salida_drifting;

	/// <summary>
	/// The torque that the timed drift and spin boosts return to. It is set in Awake and by
	/// SetEngineTorque.
	/// </summary>
	private float engine_torque_original;

	//Input máximo de frenos que se usarán teniendo en cuenta las propiedades de los neumáticos
	public float max_input_frenos;

	//Input mínimo de frenos que se usarán teniendo en cuenta las propiedades de los neumáticos
	public float min_input_frenos;

	//Input que usa la velocidad de los coches y los terrenos
	public float input_frenos;

	//Sensibilidad máxima de aceleración y giros de los coches
	public float max_sensibilidad_controles;

	//Sensibilidad mínima de aceleración y giros de los coches
	public float min_sensibilidad_controles;
	
	//Sensibilidad de aceleración y giros de los vehículos
	public float sensibilidad_controles;

	//Activar o desactivar el sistema de ayuda a la conducción
	public bool ayuda_direccion;

	//Ángulo de giro máximo de las ruedas
	public int angulo_giro;

	//Velocidad umbral que determina desde qué velocidad se empezarán a reducir las dirección máximas del vehículo
	public int velocidad_comienzo_reduccion_giro;

	//Valor del drag added
	public float divisor_drag;

	//Cálculo de la velocidad de enderezar la dirección de los coches según la sensibilidad
	public float divisor_enderezar_direccion;

	//Centro de masa para elevar el centro de gravedad respecto al encontrado en las mallas del coche
	public float centro_de_masa;

	//Distancia en vertical que cubrirán las suspensiones de los Wheel-Colliders
	public float altura_suspension;

	//Factor incremento "stiffness" fuerza lateral default
	public float factor_stiffness_friccion_lateral_drifting;

	//Factor incremento "stiffness" fuerza frontal default
	public float factor_stiffness_friccion_frontal_drifting;

	//Factor incremento "stiffness" fuerza lateral en los trompos
	public float factor_stiffness_friccion_lateral_trompo;

	//Factor incremento "stiffness" fuerza frontal en los trompos
	public float factor_stiffness_friccion_frontal_trompo;

	//Factor incremento "stiffness" fuerza lateral en las superficies deslizantes
	public float factor_stiffness_friccion_lateral_superficies_deslizantes;

	//Factor incremento "stiffness" fuerza frontal en las superficies deslizantes
	public float factor_stiffness_friccion_frontal_superficies_deslizantes;

	//Sideways slip mínimo para realizar un drifting
	public float sideways_slip_minimo_drifting;

	//Sideways slip mínimo para realizar un derrape, sacar velocidad a las curvas sin soltar el acelerador
	public float sideways_slip_minimo_derrape;

	//Sideways slip mínimo para realizar un trompo
	public float sideways_slip_minimo_trompo;

	//Prestación de potencia en cada marcha. En función de la superficie y del estado del coche, cambiarán estos valores
	public float[] array_gear_ratio;

	//Array con la velocidad máxima que alcanzan los coches en cada marcha
	private float[] array_velocidad_maxima_marchas;

	//WheelColliders de las ruedas del modelo 3D del coche

	//Rueda delantera derecha del coche
	public WheelCollider wheel_collider_delantero_derecho;

	//Rueda delantera izquierda del coche
	public WheelCollider wheel_collider_delantero_izquierdo;

	//Rueda trasera derecha del coche
	public WheelCollider wheel_collider_trasero_derecho;

	//Rueda trasera izquierda del coche
	public WheelCollider wheel_collider_trasero_izquierdo;

	/// <summary>
	/// The four wheels in a fixed order: front right, front left, rear right, rear left. Code below
	/// treats indices 0 and 1 as the front wheels.
	/// </summary>
	private WheelCollider[] array_wheel_colliders;

	//Curva de fricción predeterminada en condiciones normales

	//Script que almacena los parámetros de la curva de fricción de los Wheel-Colliders
	public CurvaDeFriccion curva_de_friccion;

	//Resistencia del coche a los impactos y implicaciones que tendrá en el gasto de salud
	private int resistencia_impactos;

	//Resistencia de los neumáticos a los pinchazos
	private int resistencia_neumaticos;

	//Métodos

	//Colocar el torque, bien por los efectos del propio coche, o por la ventaja de incremento de potencia
	public virtual void SetEngineTorque (float e) {

		//Asignar la potencia del motor que se le pasa por parámetro
		engine_torque = e;

		//Y es la potencia a la que vuelve el motor tras los derrapes y trompos
		engine_torque_original = e;

		// Both fields now hold e, so a boost that is still running will restore e when it ends,
		// not the old torque.
		return;

	}//Fin del método SetEngineTorque

	//Colocar el torque de salida del drifting
	public virtual IEnumerator SetEngineTorqueSalidaDrifting (float t) {

		//Asignar la potencia de salida de los derrapes y darle más potencia al motor
		engine_torque = engine_torque_salida_drifting;

		//Esperar al tiempo pasado por parámetro
		yield return new WaitForSeconds(t);

		//Devolver el valor de la potencia del motor a su valor original
		engine_torque = engine_torque_original;

		// Runs as a coroutine. WaitForSeconds uses scaled time, so a pause lengthens the boost.
		// With two overlapping boosts, the first to finish restores the original torque: two 2 s
		// boosts started 1 s apart end the boost at 2 s.
		yield break;

	}//Fin del método SetEngineTorqueSalidaDrifting

	//Colocar el torque de salida del trompo
	public virtual IEnumerator SetEngineTorqueSalidaTrompo (float t) {

		//Asignar la potencia de salida de los derrapes y darle más potencia al motor
		engine_torque = engine_torque_salida_drifting;

		//Esperar al tiempo pasado por parámetro
		yield return new WaitForSeconds(t);

		//Devolver el valor de la potencia del motor a su valor original
		engine_torque = engine_torque_original;

		// Uses the same boost torque and the same restore value as the drifting exit.
		yield break;

	}//Fin del método SetEngineTorqueSalidaTrompo

	//Colocar el valor del input de frenado
	public virtual void SetInputFrenos (float i) {

		//Asignar el input de frenado que viene de los ajustes del menú de opciones, según las propiedades de los neumáticos
		input_frenos = i;

		//Guardar en los slots de PlayerPrefs los datos nuevos
		PlayerPrefs.SetFloat("AjustesInputFrenos", input_frenos);

		// Persisted under "AjustesInputFrenos", which Awake reads back.
		return;

	}//Fin del método SetInputFrenos


	//Resistencia impactos
	public virtual void SetResistenciaImpactos (float r) {

		//Colocar la resistencia a impacto del coche
		resistencia_impactos = (int) r;

		// The cast truncates toward zero: 7.9 becomes 7 and -1.5 becomes -1.
		return;

	}//Fin del método SetResistenciaImpactos


	/// <summary>
	/// Truncates the same way as SetResistenciaImpactos.
	/// </summary>
	public virtual void SetResistenciaNeumaticos (float r) {

		//Colocar la resistencia a pinchazos de los neumáticos
		resistencia_neumaticos = (int) r;

		return;

	}//Fin del método SetResistenciaNeumaticos

	//Colocar la sensibilidad del coche tanto en aceleración como en dirección
	public virtual void SetSensibilidadControles (float s) {

		//Asignar la sensibilidad que viene de los ajustes del menú de opciones
		sensibilidad_controles = s;

		//Guardar en los slots de PlayerPrefs los datos nuevos
		PlayerPrefs.SetFloat("SensibilidadControles", sensibilidad_controles);
		
		// Persisted under "SensibilidadControles", which Awake reads back.
		return;

	}//Fin del método SetSensibilidadControles

	//Activar o desactivar el sistema de ayuda a la conducción
	public virtual void SetAyudaDireccion (bool b) {

		//Activar o desactivar la ayuda a la conducción
		ayuda_direccion = b;

		//Guardar en los slots de PlayerPrefs los datos nuevos
		if (b) {

			//Activar ayuda a la conducción. Guardar valor 1 en PlayerPrefs
			PlayerPrefs.SetInt("AyudaDireccion", 1);

		}//Fin del if
		else {

			//Desactivar ayuda a la conducción. Guardar valor 0 en PlayerPrefs
			PlayerPrefs.SetInt("AyudaDireccion", 0);

		}//Fin del else

		// PlayerPrefs has no bool type, so the flag is stored as 1 or 0.
		return;

	}//Fin del método SetAyudaDireccion

	//Obtener el tipo de reglajes
	public virtual TipoReglajes GetTipoReglajes () {

		return tipo_reglajes;

	}//Fin del método GetTipoReglajes

	//Obtener el tipo de tracción
	public virtual TipoTraccion GetTipoTraccion () {

		return tipo_traccion;

	}//Fin del método GetTipoTraccion

	//Obtener la potencia del motor
	public virtual float GetEngineTorque () {

		//Devolver el valor actual de la potencia del motor en cada momento
		return engine_torque;

	}//Fin del método GetEngineTorque

	//Obtener el divisor del drag
	public virtual float GetDivisorDrag () {

		//Devolver el divisor del drag
		return divisor_drag;

	}//Fin del método GetDivisorDrag

	//Obtener el divisor del cálculo de enderezar la dirección del coche
	public virtual float GetDivisorEnderezarDireccion () {

		//Devolver el divisor del cálculo de enderezar la dirección
		return divisor_enderezar_direccion;

	}//Fin del método GetDivisorEnderezarDireccion

	//Obtener la relación que hay entre el RPM y la potencia de un Wheel-Collider
	public virtual float GetGearRatio (int m) {

		//Devolver el gear ratio de la marcha pasada por parámetro
		return array_gear_ratio[m];

	}//Fin del método GetGearRatio

	//Obtener el ángulo de giro del coche
	public virtual int GetAnguloGiro () {

		//Devolver el valor del ángulo de giro del coche
		return angulo_giro;

	}//Fin del método GetAnguloGiro

	//Obtener la velocidad umbral de reducción de giro. Se usa para que el coche gire mucho más a bajas velocidades que a altas
	public virtual int GetVelocidadComienzoReduccionGiro () {

		//Devolver el valor de la velocidad umbral de reducción de giro
		return velocidad_comienzo_reduccion_giro;

	}//Fin del método GetVelocidadComienzoReduccionGiro

	//Obtener el sideways slip mínimo para realizar un derrape
	public virtual float GetSidewaysSlipMinimoDerrape () {

		//Devolver el valor del sideways_slip mínimo para realizar un derrape
		return sideways_slip_minimo_derrape;

	}//Fin del método GetSidewaysSlipMinimoDerrape

	//Obtener el sideways slip mínimo para realizar un drifting
	public virtual float GetSidewaysSlipMinimoDrifting () {

		//Devolver el valor del sideways_slip mínimo para realizar un drifting
		return sideways_slip_minimo_drifting;

	}//Fin del método GetSidewaysSlipMinimoDrifting

	//Obtener el sideways slip mínimo para realizar un trompo
	public virtual float GetSidewaysSlipMinimoTrompo () {

		//Devolver el valor del sideways_slip mínimo para realizar un trompo
		return sideways_slip_minimo_trompo;

	}//Fin del método GetSidewaysSlipMinimoTrompo

	public virtual bool GetAyudaDireccion () {

		//Devolver el estado de la ayuda a la conducción
		return ayuda_direccion;

	}//Fin del método GetAyudaDireccion

	//Obtener la velocidad máxima por cada marcha del coche
	public virtual float GetVelocidadMaximaMarcha (int m) {

		//Devolver la velocidad máxima de la marcha seleccionada por parámetro
		return array_velocidad_maxima_marchas[m];

	}//Fin del método GetVelocidadMaximaMarcha

	//Obtener el factor de rigidez lateral del drifting
	public virtual float GetFactorDrifting () {

		//Devolver el factor de incremento de la rigidez lateral en el drifting
		return factor_stiffness_friccion_lateral_drifting;

	}//Fin del método GetFactorDrifting

	//Obtener la curva de fricción de los wheel-colliders de los coches
	public virtual CurvaDeFriccion GetCurvaDeFriccion () {

		//Devolver el script que almacena los parámetros de la curva de fricción de los Wheel-Colliders
		return curva_de_friccion;

	}//Fin del método GetCurvaDeFriccion

	//Obtener el valor del input de frenado
	public virtual float GetInputFrenos () {

		//Devolver el input de frenado que viene de los ajustes del menú de opciones, según las propiedades de los neumáticos
		return input_frenos;

	}//Fin del método GetInputFrenos

	//Obtener el valor máximo del input de frenado
	public virtual float GetMaxInputFrenos () {

		//Devolver el input de frenado máximo que viene de los ajustes del menú de opciones, según las propiedades de los neumáticos
		return max_input_frenos;

	}//Fin del método GetMaxInputFrenos

	//Obtener el valor mínimo del input de frenado
	public virtual float GetMinInputFrenos () {

		//Devolver el input de frenado mínimo que viene de los ajustes del menú de opciones, según las propiedades de los neumáticos
		return min_input_frenos;

	}//Fin del método GetMinInputFrenos

	public virtual float GetSensibilidadControles () {

		//Devolver la sensibilidad que viene de los ajustes del menú de opciones
		return sensibilidad_controles;

	}//Fin del método GetSensibilidadControles

	//Obtener el valor máximo de la sensibilidad que viene de los ajustes del menú de opciones
	public virtual float GetMaxSensibilidadControles () {

		//Devolver la sensibilidad máxima que viene de los ajustes del menú de opciones
		return max_sensibilidad_controles;

	}//Fin del método GetMaxSensibilidadControles

	//Obtener el valor mínimo de la sensibilidad que viene de los ajustes del menú de opciones
	public virtual float GetMinSensibilidadControles () {

		//Devolver la sensibilidad mínima que viene de los ajustes del menú de opciones
		return min_sensibilidad_controles;

	}//Fin del método GetMinSensibilidadControles

	//Obtener los parámetros de los Wheel-Colliders

	//Obtener los parámetros del wheel-collider de la rueda delantera derecha
	public virtual WheelCollider GetWheelColliderDelanteroDerecho () {

		return wheel_collider_delantero_derecho;

	}//Fin del método GetWheelColliderDelanteroDerecho

	//Obtener los parámetros del wheel-collider de la rueda delantera izquierda
	public virtual WheelCollider GetWheelColliderDelanteroIzquierdo () {

		return wheel_collider_delantero_izquierdo;

	}//Fin del método GetWheelColliderDelanteroIzquierdo

	//Obtener los parámetros del wheel-collider de la rueda trasera derecha
	public virtual WheelCollider GetWheelColliderTraseroDerecho () {

		return wheel_collider_trasero_derecho;

	}//Fin del método GetWheelColliderTraseroDerecho

	//Obtener los parámetros del wheel-collider de la rueda trasera izquierda
	public virtual WheelCollider GetWheelColliderTraseroIzquierdo () {

		return wheel_collider_trasero_izquierdo;

	}//Fin del método GetWheelColliderTraseroIzquierdo

	/// <summary>
	/// Order matters here: the speed table must exist before the saved gear values override it, and
	/// the wheel array must be filled before the friction setup. A Rigidbody on this object is also
	/// required.
	/// </summary>
	public virtual void Awake () {

		//Asignar el engine_torque original
		engine_torque_original = engine_torque;

		// Only Formula_1 and Rally fill the speed table. For any other value it is never assigned,
		// and the gear reads below cannot index it.
		if (tipo_reglajes == TipoReglajes.Formula_1) {

			//Asignar los valores del array de velocidades máximas por cada marcha en fórmula 1
			array_velocidad_maxima_marchas = (float[]) new Array(ReglajesCoche.array_velocidad_maxima_marchas_formula_1).ToBuiltin(typeof(float));

		}//Fin del if
		else if (tipo_reglajes == TipoReglajes.Rally) {

			//Asignar los valores del array de velocidades máximas por cada marcha en rally
			array_velocidad_maxima_marchas = (float[]) new Array(ReglajesCoche.array_velocidad_maxima_marchas_rally).ToBuiltin(typeof(float));

		}//Fin del else if

		//Colocar el valor por defecto de la sensibilidad
		sensibilidad_controles = PlayerPrefs.GetFloat("SensibilidadControles", (max_sensibilidad_controles + min_sensibilidad_controles) / 2);

		//Colocar el valor por defecto del input de frenado
		input_frenos = PlayerPrefs.GetFloat("AjustesInputFrenos", (max_input_frenos + min_input_frenos) / 1.5f);

		//Colocar el valor por defecto de la ayuda a la conducción
		if ((PlayerPrefs.GetInt("AyudaDireccion", 1)) == 0) {

			// A missing key reads as 1, so steering assistance starts on. A stored value other
			// than 0 or 1 leaves the Inspector value in place.
			ayuda_direccion = false;

		}//Fin del if
		else if ((PlayerPrefs.GetInt("AyudaDireccion", 1)) == 1) {

			ayuda_direccion = true;

		}//Fin del else if

		//Colocar la altura del centro de masa
		Vector3 centerOfMass = gameObject.rigidbody.centerOfMass;

		// Only the height changes; x and z keep the value the Rigidbody computed from its
		// colliders.
		centerOfMass.y = centro_de_masa;

		// centerOfMass returns a copy, so the edited vector must be assigned back.
		gameObject.rigidbody.centerOfMass = centerOfMass;

		//Asignar los valores guardados de las velocidades máximas de cada marcha si es que el jugador los ha configurado

		//Velocidad máxima marcha 1
		array_velocidad_maxima_marchas[0] = PlayerPrefs.GetFloat("Marcha_1", array_velocidad_maxima_marchas[0]);

		//Velocidad máxima marcha 2
		array_velocidad_maxima_marchas[1] = PlayerPrefs.GetFloat("Marcha_2", array_velocidad_maxima_marchas[1]);

		//Velocidad máxima marcha 3
		array_velocidad_maxima_marchas[2] = PlayerPrefs.GetFloat("Marcha_3", array_velocidad_maxima_marchas[2]);

		//Velocidad máxima marcha 4
		array_velocidad_maxima_marchas[3] = PlayerPrefs.GetFloat("Marcha_4", array_velocidad_maxima_marchas[3]);

		//Velocidad máxima marcha 5
		array_velocidad_maxima_marchas[4] = PlayerPrefs.GetFloat("Marcha_5", array_velocidad_maxima_marchas[4]);

		//Velocidad máxima marcha 6
		array_velocidad_maxima_marchas[5] = PlayerPrefs.GetFloat("Marcha_6", array_velocidad_maxima_marchas[5]);

		// Exactly four slots; the loops below walk all of them, so all four wheel fields must be
		// assigned.
		array_wheel_colliders = (WheelCollider[]) new Array(4).ToBuiltin(typeof(WheelCollider));

		//Colocar los wheel-colliders de las ruedas en el array correspondiente
		array_wheel_colliders[0] = wheel_collider_delantero_derecho;
		array_wheel_colliders[1] = wheel_collider_delantero_izquierdo;
		array_wheel_colliders[2] = wheel_collider_trasero_derecho;
		array_wheel_colliders[3] = wheel_collider_trasero_izquierdo;

		//Asignar los parámetros de los wheel-colliders
		ParametrosInicialesWheelColliders();

		return;

	}//Fin del método Awake

	//Restaurar los parámetros iniciales del coche
	public virtual void RestaurarParametrosIniciales () {

		//Colocar el valor por defecto de la sensibilidad
		SetSensibilidadControles((max_sensibilidad_controles + min_sensibilidad_controles) / 2);

		//Colocar el valor por defecto del input de frenado
		SetInputFrenos((max_input_frenos + min_input_frenos) / 1.5f);

		//Colocar ayuda a la conducción activada
		SetAyudaDireccion(true);

		// These match Awake's fallbacks. Sensitivity is the midpoint: min 1 and max 3 give 2.
		// Brakes are (max + min) / 1.5: min 0 and max 3 give 2.
		return;

	}//Fin del método RestaurarParametrosIniciales

	//Asignar los parámetros iniciales de los Wheel-Colliders
	public virtual void ParametrosInicialesWheelColliders () {

		//For para recorrer las 4 ruedas
		for (int i = 0; i < array_wheel_colliders.Length; i++) {
			
			//Colocar el extremum slip para qué punto de influencia de la curva de fricción se empezará a penalizar la fricción
			WheelFrictionCurve wheelFriction = array_wheel_colliders[i].forwardFriction;

			// WheelFrictionCurve is a struct, so each field is set on a copy that is then assigned
			// back. Editing the copy alone changes nothing.
			wheelFriction.extremumSlip = curva_de_friccion.forward_friction_extremum_slip;

			array_wheel_colliders[i].forwardFriction = wheelFriction;
			
			//Colocar el valor punta de fricción máximo
			wheelFriction = array_wheel_colliders[i].forwardFriction;

			wheelFriction.extremumValue = curva_de_friccion.forward_friction_extremum_value;

			array_wheel_colliders[i].forwardFriction = wheelFriction;

			//Colocar en qué punto la curva de fricción empieza a estabilizarse
			wheelFriction = array_wheel_colliders[i].forwardFriction;

			wheelFriction.asymptoteSlip = curva_de_friccion.forward_friction_asymptote_slip;

			array_wheel_colliders[i].forwardFriction = wheelFriction;
			
			//Colocar el valor de fricción a partir del momento en que el "asymptote" comience a estabilizarse
			wheelFriction = array_wheel_colliders[i].forwardFriction;

			wheelFriction.asymptoteValue = curva_de_friccion.forward_friction_asymptote_value;
			
			array_wheel_colliders[i].forwardFriction = wheelFriction;

			//Colocar la rigidez de la fricción
			wheelFriction = array_wheel_colliders[i].forwardFriction;

			wheelFriction.stiffness = curva_de_friccion.forward_friction_stiffness_factor;
			
			array_wheel_colliders[i].forwardFriction = wheelFriction;

			//Sideways friction
			wheelFriction = array_wheel_colliders[i].sidewaysFriction;

			// The sideways curve uses the same copy-and-assign pattern with its own parameters.
			wheelFriction.extremumSlip = curva_de_friccion.sideways_friction_extremum_slip;

			array_wheel_colliders[i].sidewaysFriction = wheelFriction;
			
			//Colocar el valor punta de fricción máximo
			wheelFriction = array_wheel_colliders[i].sidewaysFriction;

			wheelFriction.extremumValue = curva_de_friccion.sideways_friction_extremum_value;

			array_wheel_colliders[i].sidewaysFriction = wheelFriction;
			
			//Colocar en qué punto la curva de fricción empieza a estabilizarse
			wheelFriction = array_wheel_colliders[i].sidewaysFriction;

			wheelFriction.asymptoteSlip = curva_de_friccion.sideways_friction_asymptote_slip;

			array_wheel_colliders[i].sidewaysFriction = wheelFriction;
			
			//Colocar el valor de fricción a partir del momento en que el "asymptote" comience a estabilizarse
			wheelFriction = array_wheel_colliders[i].sidewaysFriction;

			wheelFriction.asymptoteValue = curva_de_friccion.sideways_friction_asymptote_value;
			
			array_wheel_colliders[i].sidewaysFriction = wheelFriction;

			//Colocar la rigidez de la fricción
			wheelFriction = array_wheel_colliders[i].sidewaysFriction;

			wheelFriction.stiffness = curva_de_friccion.sideways_friction_stiffness_factor;
			
			array_wheel_colliders[i].sidewaysFriction = wheelFriction;	

		}//Fin del for

		//Asignar la altura en la que irá la suspensión de los coches
		array_wheel_colliders[0].suspensionDistance = altura_suspension;
		// All four wheels get the same suspension distance.
		array_wheel_colliders[1].suspensionDistance = altura_suspension;
		array_wheel_colliders[2].suspensionDistance = altura_suspension;
		array_wheel_colliders[3].suspensionDistance = altura_suspension;

		return;

	}//Fin del método ParametrosInicialesWheelColliders

	//Método para establecer los parámetros de los Wheel-Colliders según el tipo de efecto que se produzca en el coche y el tipo de superficie sobre la que se encuentre
	public virtual void EstablecerParametrosWheelColliders (string superficie, int efecto) {

		//For para recorrer las 4 ruedas
		for (int i = 0; i < array_wheel_colliders.Length; i++) {

			// Effect codes: 0 is normal grip by surface, 1 is a spin, 2 is drift or slide. Any
			// other value leaves the wheels unchanged.
			if (efecto == 0) {

				// An exact, case-sensitive string match. Any other surface name gets the
				// slippery-surface factors.
				if (superficie == "Asfalto" || superficie == "Tierra") {

					//Colocar la rigidez de la fricción de forma manual en cada momento
					//Toda la curva de fricción se verá incrementada si aumentamos el valor del factor de rígidez de la fricción

					//Colocar la rigidez de la fricción Forward
					WheelFrictionCurve wheelFriction = array_wheel_colliders[i].forwardFriction;

					// Normal grip resets stiffness to the base values, which undoes any earlier
					// spin or drift factors.
					wheelFriction.stiffness = curva_de_friccion.forward_friction_stiffness_factor;
			
					array_wheel_colliders[i].forwardFriction = wheelFriction;

					//Colocar la rigidez de la fricción Sideways
					wheelFriction = array_wheel_colliders[i].sidewaysFriction;

					wheelFriction.stiffness = curva_de_friccion.sideways_friction_stiffness_factor;

					array_wheel_colliders[i].sidewaysFriction = wheelFriction;

				}//Fin del if
				else {

					//Colocar la rigidez de la fricción Forward
					WheelFrictionCurve wheelFriction = array_wheel_colliders[i].forwardFriction;

					// Both base stiffnesses are scaled: base 1 with factor 0.5 gives 0.5.
					wheelFriction.stiffness = curva_de_friccion.forward_friction_stiffness_factor * factor_stiffness_friccion_frontal_superficies_deslizantes;
			
					array_wheel_colliders[i].forwardFriction = wheelFriction;

					//Colocar la rigidez de la fricción Sideways
					wheelFriction = array_wheel_colliders[i].sidewaysFriction;

					wheelFriction.stiffness = curva_de_friccion.sideways_friction_stiffness_factor * factor_stiffness_friccion_lateral_superficies_deslizantes;

					array_wheel_colliders[i].sidewaysFriction = wheelFriction;

				}//Fin del else

			}//Fin del if
			else if (efecto == 1) {

				//Colocar las propiedades de los wheel-colliders para ser máximo de inestables para la realización del trompo

				//Colocar la rigidez de la fricción Forward
				WheelFrictionCurve wheelFriction = array_wheel_colliders[i].forwardFriction;

				wheelFriction.stiffness = curva_de_friccion.forward_friction_stiffness_factor * factor_stiffness_friccion_frontal_trompo;
			
				array_wheel_colliders[i].forwardFriction = wheelFriction;

				//Colocar la rigidez de la fricción Sideways
				if (i < 2) {

					//En las ruedas delanteras
					wheelFriction = array_wheel_colliders[i].sidewaysFriction;

					// Front wheels (indices 0 and 1) take the full spin factor on lateral grip.
					wheelFriction.stiffness = curva_de_friccion.sideways_friction_stiffness_factor * factor_stiffness_friccion_lateral_trompo;

					array_wheel_colliders[i].sidewaysFriction = wheelFriction;

				}//Fin del if
				else {

					//En las ruedas traseras
					wheelFriction = array_wheel_colliders[i].sidewaysFriction;

					// Rear wheels get half the front lateral grip: base 1 with factor 0.8 gives
					// 0.8 at the front and 0.4 at the rear.
					wheelFriction.stiffness = (curva_de_friccion.sideways_friction_stiffness_factor * factor_stiffness_friccion_lateral_trompo) * 0.5f;
				
					array_wheel_colliders[i].sidewaysFriction = wheelFriction;

				}//Fin del else

			}//Fin del if
			else if (efecto == 2) {

				//Colocar las propiedades de los wheel-colliders para ser algo más inestables para la realización del derrape y del drifting

				//Colocar la rigidez de la fricción Forward
				WheelFrictionCurve wheelFriction = array_wheel_colliders[i].forwardFriction;

				// Drifting keeps the base forward grip; only lateral grip is scaled.
				wheelFriction.stiffness = curva_de_friccion.forward_friction_stiffness_factor;
			
				array_wheel_colliders[i].forwardFriction = wheelFriction;

				//Colocar la rigidez de la fricción Sideways
				wheelFriction = array_wheel_colliders[i].sidewaysFriction;
					
				wheelFriction.stiffness = curva_de_friccion.sideways_friction_stiffness_factor * factor_stiffness_friccion_lateral_drifting;

				array_wheel_colliders[i].sidewaysFriction = wheelFriction;

			}//Fin del if

		}//Fin del for

		return;

	}//Fin del método EstablecerParametrosWheelColliders

}//Fin del script
