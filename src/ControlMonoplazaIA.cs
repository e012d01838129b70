/*
 * Drives an AI race car along a chain of Waypoint objects using four WheelColliders. Each physics
 * step reads the front-right wheel rpm, picks a gear, checks ground contact, and, once
 * GestionarSalida allows the start, lets NavigateTowardsWaypoint set throttle and steering inputs.
 * FixedUpdate then turns those inputs into equal motor torque on all four wheels and a shared
 * front steer angle. Navigation switches to reversing or to a teleport reset when the car stays
 * slow, and EvitarColision overrides inputs from forward and side raycasts. Update sets engine
 * pitch from wheel rpm and swaps meshes by distance to the Player-tagged object.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ControlMonoplazaIA : MonoBehaviour {
	private string nombre_piloto;
	public WheelCollider rueda_delantera_izquierda;
	public WheelCollider rueda_delantera_derecha;
	public WheelCollider rueda_trasera_izquierda;
	public WheelCollider rueda_trasera_derecha;
	private WheelHit ground_hit_rueda_delantera_izquierda;
	private WheelHit ground_hit_rueda_delantera_derecha;
	private WheelHit ground_hit_rueda_trasera_izquierda;
	private WheelHit ground_hit_rueda_trasera_derecha;
	private float revoluciones_rueda_delantera_derecha;
	private float revoluciones_rueda_delantera_izquierda;
	public float[] array_marchas;
	private int marcha_actual;
	private int marcha_adecuada;
	/// <summary>
	/// Shift thresholds, compared against wheel rpm multiplied by a gear ratio from array_marchas.
	/// </summary>
	private float max_revoluciones  = 2500;
	private float min_revoluciones  = 1000;
	private float revoluciones_actuales;
	public float divisor_drag;
	public float engine_torque;
	public float distancia_cambio_ruedas_mejora_rendimiento;
	private float empuje;
	private float velocidad_rigidbody;
	private float input_motor;
	private float input_giro;
	/// <summary>
	/// Steer angle in degrees at input_giro 1; input_giro is sometimes set to 2 or -2, which gives
	/// 20 degrees.
	/// </summary>
	private float input_giro_maximo  = 10;
	/// <summary>
	/// Negative throttle used as a brake when near a waypoint at speed 55 or above.
	/// </summary>
	private float input_frenada  = -0.5f;
	/// <summary>
	/// Within 40 units the next waypoint is requested; within 80 units speed is held near 55.
	/// </summary>
	private float distancia_minima_punto  = 40;
	private float distancia_reduccion_velocidad  = 80;
	private bool aplicamos_fuerza_auxiliar;
	private float fuerza_aplicada;
	/// <summary>
	/// Downward velocity change added each physics step: 0.1 with all wheels in the air, 0.5 with
	/// only some wheels grounded.
	/// </summary>
	private float fuerza_en_el_aire  = 0.1f;
	private float fuerza_estabilizadora_suelo  = 0.5f;
	private float tiempo_parado;
	private float tiempo_desatascar;
	private float tiempo_parado_volteado;
	private bool volteando_vehiculo;
	private bool desatascando_vehiculo;
	/// <summary>
	/// Height recorded at Start and reused by VoltearVehiculo when placing the car back on the
	/// track.
	/// </summary>
	private float posicion_y_estable;
	private bool en_pitlane;
	private bool parada_pitlane_efectuada;
	private RaycastHit hit;
	private Vector3 raycast_frontal;
	private Vector3 raycast_lateral;
	private float distancia_detectar_colision;
	public Transform[] array_puntos_raycast_frontales;
	public Transform[] array_puntos_raycast_laterales;
	private GameObject objeto_waypoint;
	public Waypoint active_waypoint;
	public string waypoint_string;
	private Vector3 posicion_relativa_a_waypoint;
	private Vector3 posicion_relativa_a_player;
	private GameObject player;
	private float distancia_al_player;
	public GameObject mesh_car;
	public GameObject ruedas_alta_calidad;
	public GameObject ruedas_baja_calidad;
	public GameObject shadow;
	private Texture textura_cara_piloto;
	private GestionarSalida script_gestionar_salida;
	
	public string GetNombrePiloto (){
		return nombre_piloto;
	}
	public Texture GetTexturaCaraPiloto (){
		return textura_cara_piloto;
	}
	public float GetDistanciaAlPlayer (){
		return distancia_al_player;
	}
	public bool GetParadaPitlaneEfectuada (){
		return parada_pitlane_efectuada;
	}
	public void SetEngineTorque ( int  eng  ){
		engine_torque = eng;
	}
	public float GetEngineTorque (){
		return engine_torque;
	}
	public void SetNombrePiloto ( string  n  ){
		nombre_piloto = n;
	}
	public void SetParadaPitlaneEfectuada ( bool  b  ){
		parada_pitlane_efectuada = b;
	}
	public void SetEnPitlane ( bool  b  ){
		en_pitlane = b;
	}
	public void SetTexturaCaraPiloto ( Texture  t  ){
		textura_cara_piloto = t;
	}
	public GameObject GetWaypointActivo (){
		return active_waypoint.gameObject;
	}
	/// <summary>
	/// Both lookups are by object name, so the waypoint named by waypoint_string and a GameLogic
	/// object must exist when the car is created.
	/// </summary>
	public void Awake (){
		objeto_waypoint = GameObject.Find(waypoint_string);
		active_waypoint = (Waypoint)objeto_waypoint.GetComponent("Waypoint");
		script_gestionar_salida = (GestionarSalida)GameObject.Find("GameLogic").GetComponent(typeof(GestionarSalida));
	}
	public void Start (){
		player = GameObject.FindGameObjectWithTag("Player");
		// The centre of mass is lowered to y = -0.52; VoltearVehiculo applies the same value
		// again.
		Vector3 centro_masa = rigidbody.centerOfMass;
		centro_masa.y = -0.52f;
		rigidbody.centerOfMass = centro_masa;
		posicion_y_estable = transform.position.y;
	}
	public void Update (){
		// Pitch is |rpm|/200 clamped to 1..2; for example, 300 rpm gives 1.5, and anything under
		// 200 rpm stays at 1.
		audio.pitch = Mathf.Abs(revoluciones_rueda_delantera_derecha/200);
		audio.pitch = Mathf.Clamp(audio.pitch, 1, 2);
		MejorarRendimientoJuego();
	}
	public void FixedUpdate (){
		revoluciones_rueda_delantera_derecha = rueda_delantera_derecha.rpm;
		velocidad_rigidbody = rigidbody.velocity.magnitude;
		// Drag rises linearly with speed; for example, 105 units/s gives a drag of 0.5.
		rigidbody.drag = velocidad_rigidbody/210;
		// Wheel rpm times the current gear ratio; for example, 500 rpm at ratio 4 gives 2000,
		// inside the 1000–2500 band, so CambioDeMarchas keeps the gear.
		revoluciones_actuales = revoluciones_rueda_delantera_derecha*array_marchas[marcha_actual];
		CambioDeMarchas();
		ComprobarContactoSuperficie();
		if(aplicamos_fuerza_auxiliar)	rigidbody.AddForce(-Vector3.up*fuerza_aplicada, ForceMode.VelocityChange);
		// Before the start is allowed, the inputs keep their last values, which are zero at first.
		if(script_gestionar_salida.GetSalidaPermitida()){
			NavigateTowardsWaypoint();
		}
		// After the pit stop this clears the pit-lane flag on every step, so pit-lane torque can
		// no longer apply.
		if(parada_pitlane_efectuada) en_pitlane = false;
		if(en_pitlane){
			// In the pit lane, torque is divided by a fixed 3 instead of the gear ratio, so it
			// does not depend on the gear.
			empuje = engine_torque/3*input_motor;
			rueda_delantera_izquierda.motorTorque = empuje;
			rueda_delantera_derecha.motorTorque = empuje;
			rueda_trasera_izquierda.motorTorque = empuje;
			rueda_trasera_derecha.motorTorque = empuje;
		}
		else{
			// Torque is engine torque over the gear ratio, times throttle; for example, 1000 at
			// ratio 2 and full throttle gives 500 on each wheel.
			empuje = engine_torque/array_marchas[marcha_actual]*input_motor;
			rueda_delantera_izquierda.motorTorque = empuje;
			rueda_delantera_derecha.motorTorque = empuje;
			rueda_trasera_izquierda.motorTorque = empuje;
			rueda_trasera_derecha.motorTorque = empuje;
		}
		rueda_delantera_izquierda.steerAngle = input_giro_maximo*input_giro;
		rueda_delantera_derecha.steerAngle = rueda_delantera_izquierda.steerAngle;
	}
	/// <summary>
	/// Above max it scans from index 0 and takes the first gear whose product falls below 2500;
	/// below min it scans from the last index and takes the first above 1000. If no gear qualifies,
	/// the gear is kept. For example, at 1000 rpm with ratios [3,2,1] in gear 0, 3000 ≥ 2500, and
	/// the scan picks index 1 (2000).
	/// </summary>
	public void CambioDeMarchas (){
		if(revoluciones_actuales >= max_revoluciones){
			marcha_adecuada = marcha_actual;
			for(int i = 0; i < array_marchas.Length; i++){
				if(revoluciones_rueda_delantera_derecha*array_marchas[i] < max_revoluciones){
					marcha_adecuada = i;
					break;
				}		
			}
			marcha_actual = marcha_adecuada;
		}
		else if(revoluciones_actuales <= min_revoluciones){
			marcha_adecuada = marcha_actual;
			for(int j = array_marchas.Length-1; j >= 0; j--){
				if(revoluciones_rueda_delantera_derecha*array_marchas[j] > min_revoluciones){
					marcha_adecuada = j;
					break;
				}		
			}
			marcha_actual = marcha_adecuada;
		}
	}
	public void NavigateTowardsWaypoint (){
		// The waypoint is projected to the car's own height, so only the horizontal offset steers
		// the car.
		posicion_relativa_a_waypoint = transform.InverseTransformPoint(new Vector3(active_waypoint.transform.position.x, transform.position.y, active_waypoint.transform.position.z));
		// Stuck time builds only while speed is under 1 and the body is not frozen on all axes.
		if(Mathf.Abs(velocidad_rigidbody) < 1 && rigidbody.constraints != RigidbodyConstraints.FreezeAll){
			tiempo_parado += Time.fixedDeltaTime;
			tiempo_parado_volteado += Time.fixedDeltaTime;
		}
		else{
			// A timer is not reset while its recovery is running, so moving during recovery does
			// not cut it short.
			if(!volteando_vehiculo) tiempo_parado_volteado = 0;
			if(!desatascando_vehiculo) tiempo_parado = 0;
		}
		// The teleport reset after 10 seconds stopped takes priority over reversing after 2
		// seconds.
		if(tiempo_parado_volteado > 10 && !volteando_vehiculo){
			volteando_vehiculo = true;
			StartCoroutine(VoltearVehiculo());
		}
		else if(tiempo_parado > 2){
			DesatascarVehiculo();
		}
		else{
			if(posicion_relativa_a_waypoint.z >= 0){
				// x over the offset's length is the sine of the angle to the target, in -1..1; for
				// example, an offset of (5,0,5) gives about 0.71, or roughly 7 degrees of steer.
				input_giro = posicion_relativa_a_waypoint.x/posicion_relativa_a_waypoint.magnitude;
				if(Vector3.Distance(active_waypoint.gameObject.transform.position, transform.position) < distancia_reduccion_velocidad){
					if(velocidad_rigidbody < 55)
						input_motor = 1;						
					else
						input_motor = input_frenada;
				}
				else
					input_motor = 1;
				// Runs after the waypoint inputs so that its raycast results override them.
				EvitarColision();	
			}
			else{
				// With the waypoint behind, the car turns right at 20 degrees with full throttle
				// until it faces the waypoint again.
				input_giro = 2;
				input_motor = 1;
			}
			// The waypoint chooses its successor from this car and the pit-stop flag; this also
			// runs when the target is behind.
			if(Vector3.Distance(active_waypoint.gameObject.transform.position, transform.position) < distancia_minima_punto){
				active_waypoint = active_waypoint.CalcularSiguienteWaypoint(gameObject, parada_pitlane_efectuada);
			}
		}
	}
	public void EvitarColision (){
		raycast_frontal = transform.TransformDirection(Vector3.forward);
		raycast_lateral = transform.TransformDirection(Vector3.right);
		// Forward range is 8 below speed 8, otherwise speed plus 20; for example, 30 gives 50.
		if(velocidad_rigidbody < 8)	distancia_detectar_colision = 8;
		else	distancia_detectar_colision = velocidad_rigidbody + 20;
		// The || stops at the first ray that hits, so hit describes that ray's collider.
		if(Physics.Raycast(array_puntos_raycast_frontales[0].position, raycast_frontal, out hit, distancia_detectar_colision) || Physics.Raycast(array_puntos_raycast_frontales[1].position, raycast_frontal, out hit, distancia_detectar_colision) || Physics.Raycast(array_puntos_raycast_frontales[2].position, raycast_frontal, out hit, distancia_detectar_colision)){
			// Another AI car ahead cuts throttle in proportion to speed, for example -0.6 at 30;
			// the player gives half that braking plus hard left steer; anything else gives full
			// throttle.
			if(hit.collider.gameObject.name == "PlayerIA")
				input_motor = -velocidad_rigidbody*0.02f;
			else if(hit.collider.gameObject.tag == "Player"){
				input_motor = -velocidad_rigidbody*0.01f;
				input_giro = -2;
			}
			else
				input_motor = 1;
		}		
		// Left-side rays are cast only when the right-side rays hit nothing; a player within 3
		// units nudges the steering away from that side.
		if(Physics.Raycast(array_puntos_raycast_laterales[0].position, raycast_lateral, out hit, 3) || Physics.Raycast(array_puntos_raycast_laterales[1].position, raycast_lateral, out hit, 3) || Physics.Raycast(array_puntos_raycast_laterales[2].position, raycast_lateral, out hit, 3)){	
			if(hit.collider.gameObject.tag == "Player"){
				input_giro = -0.2f;
			}
		}
		else if(Physics.Raycast(array_puntos_raycast_laterales[0].position, -raycast_lateral, out hit, 3) || Physics.Raycast(array_puntos_raycast_laterales[1].position, -raycast_lateral, out hit, 3) || Physics.Raycast(array_puntos_raycast_laterales[2].position, -raycast_lateral, out hit, 3)){
			if(hit.collider.gameObject.tag == "Player"){
				input_giro = 0.2f;
			}
		}
	}
	/// <summary>
	/// Sets the car upright at the active waypoint's floored x and z and the recorded height, with
	/// zero velocity. The flag stays true for 5 seconds, which stops this reset from starting again
	/// during that time.
	/// </summary>
	public IEnumerator VoltearVehiculo (){
		tiempo_parado_volteado = 0;
		tiempo_parado = 0;
		transform.position = new Vector3(Mathf.FloorToInt(active_waypoint.gameObject.transform.position.x), posicion_y_estable, Mathf.FloorToInt(active_waypoint.gameObject.transform.position.z));
		transform.rotation = Quaternion.identity;
		Vector3 centro_masa = rigidbody.centerOfMass;
		centro_masa.y = -0.52f;
		rigidbody.centerOfMass = centro_masa;
		rigidbody.velocity = Vector3.zero;
		yield return new WaitForSeconds(5);
		volteando_vehiculo = false;
	}
	/// <summary>
	/// Called on every physics step while stopped for over 2 seconds; it reverses straight until 2
	/// seconds of fixed time build up, then clears both timers.
	/// </summary>
	public void DesatascarVehiculo (){
		desatascando_vehiculo = true;
		if(tiempo_desatascar < 2){
			tiempo_desatascar += Time.fixedDeltaTime;
			input_motor = -1;
			input_giro = 0;
			if(tiempo_desatascar >= 2){
				tiempo_parado = 0;
				tiempo_desatascar = 0;
				desatascando_vehiculo = false;	
			}
		}
	}
	public void ComprobarContactoSuperficie (){
		// The first branch needs all four wheels off the ground; the second covers any wheel off
		// the ground. The shadow shows only when every wheel touches.
		if(!rueda_delantera_derecha.GetGroundHit(out ground_hit_rueda_delantera_derecha) && !rueda_delantera_izquierda.GetGroundHit(out ground_hit_rueda_delantera_izquierda) && !rueda_trasera_derecha.GetGroundHit(out ground_hit_rueda_trasera_derecha) && !rueda_trasera_izquierda.GetGroundHit(out ground_hit_rueda_trasera_izquierda)){
			aplicamos_fuerza_auxiliar = true;
			fuerza_aplicada = fuerza_en_el_aire;
			shadow.SetActive(false);
		}
		else if(!rueda_delantera_derecha.GetGroundHit(out ground_hit_rueda_delantera_derecha) || !rueda_delantera_izquierda.GetGroundHit(out ground_hit_rueda_delantera_izquierda) || !rueda_trasera_derecha.GetGroundHit(out ground_hit_rueda_trasera_derecha) || !rueda_trasera_izquierda.GetGroundHit(out ground_hit_rueda_trasera_izquierda)){
			aplicamos_fuerza_auxiliar = true;
			fuerza_aplicada = fuerza_estabilizadora_suelo;
			shadow.SetActive(false);
		}
		else{
			aplicamos_fuerza_auxiliar = false;
			fuerza_aplicada = fuerza_en_el_aire;
			shadow.SetActive(true);
		}
	}
	/// <summary>
	/// Beyond 200 units the body mesh is hidden; from 50 to 200, low-detail wheels are shown; at 50
	/// or closer, high-detail wheels are shown.
	/// </summary>
	public void MejorarRendimientoJuego (){
		distancia_al_player = Vector3.Distance(player.transform.position, transform.position);
		if(distancia_al_player > 200){
			mesh_car.SetActive(false);
		}
		else{
			mesh_car.SetActive(true);
			if(distancia_al_player > 50){
				ruedas_alta_calidad.SetActive(false);
				ruedas_baja_calidad.SetActive(true);
			}
			else{
				ruedas_alta_calidad.SetActive(true);
				ruedas_baja_calidad.SetActive(false);
			}
		}
	}
	public void Main (){
	}
}
