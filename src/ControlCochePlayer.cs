using UnityEngine;
using System.Collections;

[System.Serializable]
public class ControlCochePlayer : MonoBehaviour {

private WheelCollider rueda_delantera_izquierda;
private WheelCollider rueda_delantera_derecha;
private WheelCollider rueda_trasera_izquierda;
private WheelCollider rueda_trasera_derecha;

private float empuje;			// Dirección del vector de la fuerza que se le aplica al rigidbody del coche.
private int marcha_actual; 	// Marcha actual del cambio.
private float revoluciones_actuales;
private float velocidad_rigidbody;			// Velocidad actual del rigidbody.
private float velocidad_rigidbody_km_h;		// Velocidad actual del cuerpo rígido en km/h.
private int input_motor;		// Freno = (-1)  |  Acelerar = 1
private float input_giro;
private float input_giro_maximo;
private float giro_actual;
private bool pit_stop;		// Si paso por el boxes el monoplaza se detiene hasta recibir reparación.
private float giro_maximo;


private GUITexture boton_acelerador;
private GUITexture boton_frenar;
private GUITexture boton_derecha;
private GUITexture boton_izquierda;
private GUITexture boton_mitad_izquierda;
private GUITexture boton_mitad_derecha;
private GUITexture boton_mitad_inferior;
private GUITexture boton_volante_joystick;
private bool boton_derecha_pulsado = false;
private bool boton_izquierda_pulsado = false;
private bool boton_acelerador_pulsado = false;
private bool boton_freno_pulsado = false;
private int direccion_actual;			// 1 = derecha  |  -1 = izquierda
private bool cambio_direccion;		// Para activar el enderezado rápido del volante al cambiar de dirección.

// Control y botones:
private string control;		// Puede ser "Botones", "Acelerometro" o "Volante".
private float centro_volante;
private float ancho_mitad_volante;
private float distancia_touch_al_centro_volante;
private bool freno_de_mano_activado = false;	// Fusta

// Scripts:
private GestionarSalida script_gestionar_salida;
private EfectosCoche script_efectos_coche;
private ParametrosCoche script_parametros_coche;
private RPM script_rpm;






// Prueba velocidad punta
private bool mostrar_prueba_velocidad = true;




	// +++ Métodos especiales para ajustes: +++ 
		public void SetPitStop (bool b){
			pit_stop = b;
		}	
	// ++++++++++++++++++++++++++++++++++++++++
	
	
	
	// +++ Métodos para la pantalla INGAME +++
		public int GetMarchaActual (){
			return marcha_actual;
		}
		
		public float GetInputMotor (){
			return input_motor;
		}
		
		public float GetInputGiro (){
			return input_giro;
		}
		
		public bool GetBotonAceleradorPulsado (){
			return boton_acelerador_pulsado;
		}
		
		public bool GetFrenoDeManoActivado (){
			return freno_de_mano_activado;
		}
	// +++++++++++++++++++++++++++++++++++
	
	
	
	// +++ Métodos especiales para los controles: +++
		
		// Carga de los botones de la interfaz de usuario en función de la elección de control:
		public void Awake () {
			// Obtengo el control guardado en los PlayerPrefs:
			control = PlayerPrefs.GetString("Control", "Botones_0");
			
			// Cargo los componentes del botón acelerador y frenar y establezco el control por defecto:
			boton_acelerador = GameObject.Find("ControlACELERADOR").GetComponent<GUITexture>();
			boton_frenar = GameObject.Find("ControlFRENAR").GetComponent<GUITexture>();
			
			// Cargo los componentes asociados con los botones elegidos para los controles:
			if(control == "Botones_0"){
				boton_derecha = GameObject.Find("ControlDERECHA").GetComponent<GUITexture>();
				boton_izquierda = GameObject.Find("ControlIZQUIERDA").GetComponent<GUITexture>();
			} else if(control == "Botones_1"){
				boton_derecha = GameObject.Find("ControlDERECHA").GetComponent<GUITexture>();
				boton_izquierda = GameObject.Find("ControlIZQUIERDA").GetComponent<GUITexture>();
				boton_mitad_inferior = GameObject.Find("ControlMITAD_INFERIOR").GetComponent<GUITexture>();	// Sustituyo el botón frenar por toda la mitad inferior
			} else if(control == "Acelerometro" || control == "Volante"){
				boton_mitad_izquierda = GameObject.Find("ControlMITAD_IZQUIERDA").GetComponent<GUITexture>();
				boton_mitad_derecha = GameObject.Find("ControlMITAD_DERECHA").GetComponent<GUITexture>();
			}
			
			// Cargo los scripts:
			script_gestionar_salida = GameObject.Find("GameLogic").GetComponent<GestionarSalida>();
			script_efectos_coche = GetComponent<EfectosCoche>();
			script_parametros_coche = GetComponent<ParametrosCoche>();
		}
		
		public void Start () {
			// Cargar valores de los parámetros relacionados con el componente del coche:
			rueda_delantera_derecha = script_parametros_coche.GetWheelColliderDelanteroDerecho();
			rueda_delantera_izquierda = script_parametros_coche.GetWheelColliderDelanteroIzquierdo();
			rueda_trasera_derecha = script_parametros_coche.GetWheelColliderTraseroDerecho();
			rueda_trasera_izquierda = script_parametros_coche.GetWheelColliderTraseroIzquierdo();
			
			// Inicializar las variables globales para el control del volante:
			if(boton_mitad_izquierda != null){
				centro_volante = boton_mitad_izquierda.guiTexture.pixelInset.x + boton_mitad_izquierda.guiTexture.pixelInset.width;
				ancho_mitad_volante = boton_mitad_izquierda.guiTexture.pixelInset.width;
			}
		}
		
		public void Update () {
			if(control == "Botones_0")
				ControlBotonesTouch(0);
			else if(control == "Botones_1")
				ControlBotonesTouch(1);
			else if(control == "Acelerometro")
				ControlAcelerometroTouch();
			else if(control == "Volante")
				ControlVolanteJoystickTouch();
			// Runs in Update but reads velocidad_rigidbody, which is only refreshed in
			// FixedUpdate.
			CambioDeMarchas();
		}
	
		public void FixedUpdate () {
	 		// Dependiendo de la velocidad del rigidbody variará la fuerza de arrastre:
			velocidad_rigidbody = rigidbody.velocity.magnitude;		// -> Obtengo la velocidad del rigidbody
        	// Drag grows with speed and never drops below 0.2. With divisor 100, 50 m/s gives 0.5,
        	// while 10 m/s gives 0.1, which is raised to 0.2.
        	rigidbody.drag = velocidad_rigidbody / script_parametros_coche.GetDivisorDrag();
       		if(rigidbody.drag < 0.2f)
       			rigidbody.drag = 0.2f;
		
			// En función del giro calculado en 'ControlGiro' calculo el ángulo de giro:
			rueda_delantera_izquierda.steerAngle = script_parametros_coche.GetAnguloGiro() * input_giro;
			rueda_delantera_derecha.steerAngle = rueda_delantera_izquierda.steerAngle; 
			
			// Control para la ayuda a la dirección:
			if(script_parametros_coche.GetAyudaDireccion() && control != "Acelerometro")	// En Acelerómetro no usa ayuda a la dirección
				if(input_giro == 0){
					// With no steering input the wheels are turned against the last angle, scaled
					// down by the divisor. A new coroutine is started on every physics step while
					// input_giro is 0.
					EnderezarVehiculo(giro_actual);
					StartCoroutine(DetenerEnderezarVehiculo());
				} else
					giro_actual = rueda_delantera_izquierda.steerAngle;
			
			// Aplico la fuerza del empuje del motor en función del input y las marchas:
			if(script_gestionar_salida.GetSalidaPermitida()){			// Activo esta opción cuando el coche está parado en la parrilla.
				// In the pits the engine input is forced to 0, so empuje is 0.
				if(pit_stop)
					input_motor = 0;
				
				
				// Torque is divided by the current gear ratio. For example, torque 600 with ratio
				// 3 gives 200, and braking input -1 gives -200.
				empuje = (script_parametros_coche.GetEngineTorque() / script_parametros_coche.GetGearRatio(marcha_actual)) * input_motor;
				
				// Para que el coche al estar parado pueda desplazarse hacia atrás con frenos:
				if(rueda_delantera_derecha.rpm < 0 && input_motor < 0)
					empuje = -100;
				
				// Undriven wheels get zero torque. Rear brake torque is cleared in every mode, and
				// front brake torque is never set here.
				if(script_parametros_coche.GetTipoTraccion() == TipoTraccion.Delantera){
					rueda_delantera_izquierda.motorTorque = empuje;
		       		rueda_delantera_derecha.motorTorque = empuje;
		       		
		       		rueda_trasera_izquierda.motorTorque = 0;
		       		rueda_trasera_derecha.motorTorque = 0;
		       		
		       		rueda_trasera_izquierda.brakeTorque = 0;
		       		rueda_trasera_derecha.brakeTorque = 0;
				} else if(script_parametros_coche.GetTipoTraccion() == TipoTraccion.Trasera){
					rueda_delantera_izquierda.motorTorque = 0;
		       		rueda_delantera_derecha.motorTorque = 0;
		       		
		       		rueda_trasera_izquierda.motorTorque = empuje;
		       		rueda_trasera_derecha.motorTorque = empuje;
		       		
		       		rueda_trasera_izquierda.brakeTorque = 0;
		       		rueda_trasera_derecha.brakeTorque = 0;
				} else if(script_parametros_coche.GetTipoTraccion() == TipoTraccion.Total){
					rueda_delantera_izquierda.motorTorque = empuje;
		       		rueda_delantera_derecha.motorTorque = empuje;
		       		
		       		rueda_trasera_izquierda.motorTorque = empuje;
		       		rueda_trasera_derecha.motorTorque = empuje;
		       		
		       		rueda_trasera_izquierda.brakeTorque = 0;
		       		rueda_trasera_derecha.brakeTorque = 0;
				}
			}
	        	
			
	        
		}
		
		public void ControlBotonesPC () {
			// Detección de botones del ratón:
			if(Input.GetKey(KeyCode.Mouse1)){
				input_motor = 1;
				boton_acelerador_pulsado = true;
			} else if(Input.GetKey(KeyCode.Mouse0)){
				// The (int) cast truncates: a brake input of 1.7 becomes -1, and anything between
				// 0 and 1 becomes 0.
				input_motor = (int)(-script_parametros_coche.GetInputFrenos());
				boton_freno_pulsado = true;
			}
			
			// CONTROL GIRO -> Al soltar la tecla no se pone el giro a cero sino que decrece gradualmente.
			if(Input.GetAxis("Horizontal") < 0){
				boton_izquierda_pulsado = true;
				// Left sets direccion_actual to 1 and right to -1. Pressing the opposite side from
				// the previous press marks a direction change.
				if(direccion_actual == -1)
					cambio_direccion = true;
				else
					cambio_direccion = false;
				direccion_actual = 1;
			} else if(Input.GetAxis("Horizontal") > 0){
				boton_derecha_pulsado = true;
				if(direccion_actual == 1)
					cambio_direccion = true;
				else
					cambio_direccion = false;
				direccion_actual = -1;
			}
			// GiroGradual reads the press flags, so it must run before they are reset below.
			GiroGradual();
			
			// CONTROL FRENO DE MANO:
			if(Input.GetKeyDown(KeyCode.Space))
				freno_de_mano_activado = true;
			else if(Input.GetKeyUp(KeyCode.Space))
				freno_de_mano_activado = false;
				
			
			// On a direction change, steering restarts from 0 on the next frame instead of
			// sweeping back through the old side.
			if(cambio_direccion)
				input_giro = 0;
			if(!boton_derecha_pulsado && !boton_izquierda_pulsado)
				input_giro = 0;
			if(!boton_acelerador_pulsado && !boton_freno_pulsado)
				input_motor = 0;
			
			// Reseteo a valores por defecto todas las banderas:
			boton_derecha_pulsado = false;
			boton_izquierda_pulsado = false;
			boton_acelerador_pulsado = false;
			boton_freno_pulsado = false;
		}
		
		public void ControlBotonesTouch (int seleccion) {
			for(int i = 0; i < Input.touchCount; i++){
				// The accelerator is tested first. A touch on a brake area uses continue, so that
				// touch is never tested against the steering buttons.
				if(boton_acelerador.HitTest(Input.GetTouch (i).position)){		// Se pulsa el botón de acelerador
					// With several touches, the last matching touch decides input_motor.
					input_motor = 1;
					boton_acelerador_pulsado = true;
				} else {
					if(seleccion == 0)
						if(boton_frenar.HitTest(Input.GetTouch (i).position)){		// Se pulsa el botón FRENAR
							input_motor = (int)(-script_parametros_coche.GetInputFrenos());
							boton_freno_pulsado = true;
							continue;
						}
					if(seleccion == 1)
						if(boton_mitad_inferior.HitTest(Input.GetTouch (i).position)){		// Se pulsa la mitad inferior de la pantalla.
							input_motor = (int)(-script_parametros_coche.GetInputFrenos());
							boton_freno_pulsado = true;
							continue;
						}
					if(boton_izquierda.HitTest(Input.GetTouch (i).position)){		// El giro gradual del coche funciona así:
						boton_izquierda_pulsado = true;								// Detectar pulsación derecha o izquierda ->
						if(direccion_actual == -1)									// Si cambia la dirección, el giro se reinicia
							cambio_direccion = true;
						else
							cambio_direccion = false;
						direccion_actual = 1;
					} else if(boton_derecha.HitTest(Input.GetTouch (i).position)){	// Cuando no se toca en la pantalla, el giro se queda
						boton_derecha_pulsado = true;								// en reposo.
						if(direccion_actual == 1)
							cambio_direccion = true;
						else
							cambio_direccion = false;
						direccion_actual = -1;
					}
				}
			}
			GiroGradual();
			
			if(cambio_direccion)
				input_giro = 0;
			if(!boton_derecha_pulsado && !boton_izquierda_pulsado)
				input_giro = 0;
			if(seleccion == 0){			// Controlar motor con botón FRENAR incluido
				if(!boton_acelerador_pulsado && !boton_freno_pulsado)
					input_motor = 0;
			} else if(seleccion == 1){	// No está tocado el joystick:
				// In mode 1 the car accelerates on its own unless the lower half is touched.
				if(!boton_freno_pulsado)
					input_motor = 1;
			}
			
			
			// Reseteo a valores por defecto todas las banderas:
			boton_derecha_pulsado = false;
			boton_izquierda_pulsado = false;
			boton_acelerador_pulsado = false;
			boton_freno_pulsado = false;
		}
		
		public void ControlAcelerometroTouch (){
			// In accelerometer mode GiroGradual does not read the touch flags, so it can run
			// before the loop.
			GiroGradual();
			
			for(int i = 0; i < Input.touchCount; i++){
				if(boton_mitad_derecha.HitTest(Input.GetTouch (i).position)){		// Pulso la mitad derecha de la pantalla
					input_motor = 1;
					boton_acelerador_pulsado = true;
				} else if(boton_mitad_izquierda.HitTest(Input.GetTouch (i).position)){
					input_motor = (int)(-script_parametros_coche.GetInputFrenos());
					boton_freno_pulsado = true;
				}
			}
			
			if(!boton_acelerador_pulsado && !boton_freno_pulsado)
				input_motor = 0;
			
			boton_acelerador_pulsado = false;
			boton_freno_pulsado = false;
		}
		
		public void ControlVolanteJoystickTouch (){ 
			for(int i = 0; i < Input.touchCount; i++){
				if(boton_mitad_derecha.HitTest(Input.GetTouch (i).position)){		// Pulso la mitad derecha de la pantalla
					// Both halves store a positive distance from the centre. The side is carried
					// by the press flag.
					distancia_touch_al_centro_volante = Input.GetTouch(i).position.x - centro_volante;
					boton_derecha_pulsado = true;
				} else if(boton_mitad_izquierda.HitTest(Input.GetTouch (i).position)){
					distancia_touch_al_centro_volante = centro_volante - Input.GetTouch(i).position.x;
					boton_izquierda_pulsado = true;
				} else if(boton_acelerador.HitTest(Input.GetTouch (i).position)){
					input_motor = 1;
					boton_acelerador_pulsado = true;
				} else if(boton_frenar.HitTest(Input.GetTouch (i).position)){		// Se pulsa el botón FRENAR
					input_motor = (int)(-script_parametros_coche.GetInputFrenos());
					boton_freno_pulsado = true;
				}
			}
			
			GiroGradual();
			
			if(!boton_derecha_pulsado && !boton_izquierda_pulsado)
				input_giro = 0;
			if(!boton_acelerador_pulsado && !boton_freno_pulsado)
				input_motor = 0;
			
			
			// Reseteo a valores por defecto todas las banderas:
			boton_derecha_pulsado = false;
			boton_izquierda_pulsado = false;
			boton_acelerador_pulsado = false;
			boton_freno_pulsado = false;
		}
		
	// ++++++++++++++++++++++++++++++++++++++++++++++
	
	
	// +++ Métodos auxiliares de control: +++
		public float EntradaAcelerometro (){
			if(Input.acceleration.x > 0)
				return (Input.acceleration.x * Input.acceleration.x) * 2;	// Así tengo dos niveles: 1) Poco giro  2) Máximo giro
			else if(Input.acceleration.x < 0)
				return -((Input.acceleration.x * Input.acceleration.x) * 2);
			else
				return 0;
		}
		
		// Cálculo del giro aplicado en función de la velocidad del coche:
		public float CalcularInputGiroMaximo (){
			// The result is always within 0.1 to 1, and it starts to fall 10 m/s above the
			// reduction speed. With a start of 20, a speed of 20 or less gives 1, 40 gives 0.5,
			// and 120 gives 0.1.
			giro_maximo = velocidad_rigidbody - script_parametros_coche.GetVelocidadComienzoReduccionGiro();
			giro_maximo = Mathf.Clamp(giro_maximo, 0.1f, 300);
			
			giro_maximo = 10 / giro_maximo;	// Giro máximo dependiendo de la velocidad del coche.
			giro_maximo = Mathf.Clamp(giro_maximo, 0.1f, 1.0f);	// Que el giro máximo sea 1
			
			return giro_maximo;
		}
		
		// Enderezo automático de la dirección:
		public void EnderezarVehiculo (float g){
			rueda_delantera_izquierda.steerAngle = -g / script_parametros_coche.GetDivisorEnderezarDireccion();
			rueda_delantera_derecha.steerAngle = rueda_delantera_izquierda.steerAngle;
		}
		
		public IEnumerator DetenerEnderezarVehiculo (){
			yield return new WaitForSeconds(0.15f);
			giro_actual = 0;
		}
		
		public void GiroGradual (){
			// Para que el volante del coche tarde un tiempo en moverse hasta el ángulo de giro establecido según la velocidad:
			if(control == "Acelerometro"){	// Procesar el input del acelerómetro multiplicándolo por la sensibilidad y por el giro máximo al mismo tiempo.
				input_giro_maximo = CalcularInputGiroMaximo();	// Recalculo el giro máximo en función de la velocidad.
				input_giro = EntradaAcelerometro() * script_parametros_coche.GetSensibilidadControles();
				// Clamped to plus or minus the maximum. Abs makes the sign of input_giro_maximo
				// irrelevant in every branch.
				input_giro = Mathf.Clamp(input_giro, -Mathf.Abs(input_giro_maximo), Mathf.Abs(input_giro_maximo));
			} else if(control == "Botones_0" || control == "Botones_1"){
				if(boton_derecha_pulsado){
					input_giro_maximo = CalcularInputGiroMaximo();	// Recalculo el giro máximo en función de la velocidad.
					// Buttons move the steering at sensitivity units per second. With nothing
					// pressed the value is left as is, and the callers zero it.
					input_giro += script_parametros_coche.GetSensibilidadControles() * Time.deltaTime;
					input_giro = Mathf.Clamp(input_giro, -Mathf.Abs(input_giro_maximo), Mathf.Abs(input_giro_maximo));
				} else if(boton_izquierda_pulsado){
					input_giro_maximo = -CalcularInputGiroMaximo();	// Recalculo el giro máximo en función de la velocidad.
					input_giro -= script_parametros_coche.GetSensibilidadControles() * Time.deltaTime;
					input_giro = Mathf.Clamp(input_giro, -Mathf.Abs(input_giro_maximo), Mathf.Abs(input_giro_maximo));
				}
			} else if(control == "Volante")
				if(boton_derecha_pulsado){
					input_giro_maximo = -CalcularInputGiroMaximo();	// Recalculo el giro máximo en función de la velocidad.
					// For example, with a half width of 400 px, a touch 200 px right of centre and
					// sensitivity 1.5, the result is 0.75 before the clamp.
					input_giro = (distancia_touch_al_centro_volante / ancho_mitad_volante) * script_parametros_coche.GetSensibilidadControles();
					input_giro = Mathf.Clamp(input_giro, -Mathf.Abs(input_giro_maximo), Mathf.Abs(input_giro_maximo));
				} else if(boton_izquierda_pulsado){
					input_giro_maximo = -CalcularInputGiroMaximo();	// Recalculo el giro máximo en función de la velocidad.
					input_giro = -((distancia_touch_al_centro_volante / ancho_mitad_volante) * script_parametros_coche.GetSensibilidadControles());
					input_giro = Mathf.Clamp(input_giro, -Mathf.Abs(input_giro_maximo), Mathf.Abs(input_giro_maximo));
				}
		}

		// Cambio de marchas del coche cuando alcanza la velocidad máxima permitida:
		public void CambioDeMarchas (){
			// m/s to km/h. The limits for gears 0 to 5 must rise in order. Otherwise some speeds
			// match no branch and the gear is left unchanged.
			velocidad_rigidbody_km_h = velocidad_rigidbody * 3.6f;
			
			if(velocidad_rigidbody_km_h < script_parametros_coche.GetVelocidadMaximaMarcha(0)){
				// Exhaust fire plays on every gear change, both up and down. For example, with
				// limits of 80 and 120, a speed of 100 km/h is gear 1.
				if(marcha_actual != 0)
					StartCoroutine(script_efectos_coche.FuegoEscape(1));
				marcha_actual = 0;
			} else if(velocidad_rigidbody_km_h >= script_parametros_coche.GetVelocidadMaximaMarcha(0) && velocidad_rigidbody_km_h < script_parametros_coche.GetVelocidadMaximaMarcha(1)){
				if(marcha_actual != 1)
					StartCoroutine(script_efectos_coche.FuegoEscape(1));
				marcha_actual = 1;
				
			} else if(velocidad_rigidbody_km_h >= script_parametros_coche.GetVelocidadMaximaMarcha(1) && velocidad_rigidbody_km_h < script_parametros_coche.GetVelocidadMaximaMarcha(2)){
				if(marcha_actual != 2)
					StartCoroutine(script_efectos_coche.FuegoEscape(1));
				marcha_actual = 2;
			} else if(velocidad_rigidbody_km_h >= script_parametros_coche.GetVelocidadMaximaMarcha(2) && velocidad_rigidbody_km_h < script_parametros_coche.GetVelocidadMaximaMarcha(3)){
				if(marcha_actual != 3)
					StartCoroutine(script_efectos_coche.FuegoEscape(1));
				marcha_actual = 3;
			} else if(velocidad_rigidbody_km_h >= script_parametros_coche.GetVelocidadMaximaMarcha(3) && velocidad_rigidbody_km_h < script_parametros_coche.GetVelocidadMaximaMarcha(4)){
				if(marcha_actual != 4)
					StartCoroutine(script_efectos_coche.FuegoEscape(1));
				marcha_actual = 4;
			} else if(velocidad_rigidbody_km_h >= script_parametros_coche.GetVelocidadMaximaMarcha(4) && velocidad_rigidbody_km_h < script_parametros_coche.GetVelocidadMaximaMarcha(5)){
				if(marcha_actual != 5)
					StartCoroutine(script_efectos_coche.FuegoEscape(1));
				marcha_actual = 5;
			} else if(velocidad_rigidbody_km_h >= script_parametros_coche.GetVelocidadMaximaMarcha(5)){
				if(marcha_actual != 6)
					StartCoroutine(script_efectos_coche.FuegoEscape(1));
				marcha_actual = 6;
			}
		}
		
		public void ComprobarVelocidadPunta(){
			// 300 km/h is about 83.3 m/s. The time is logged only the first time it is passed.
			if(velocidad_rigidbody * 3.6f > 300){
				if(mostrar_prueba_velocidad){
					mostrar_prueba_velocidad = false;
					
					Debug.Log(Time.time);
				}
			}
		}
		
	// ++++++++++++++++++++++++++++++++++++++
}
