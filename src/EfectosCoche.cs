/*
 * Drives the car's sound, particle and surface effects from wheel contact. Each FixedUpdate reads
 * the speed, then ComprobarContactoSuperficie refreshes the four WheelHit fields and sets
 * sobre_suelo. EfectosSuperficies and EfectosParticulasDerrape then reuse those hits, so this
 * order must be kept. Update shows the sand trail using the speed stored in FixedUpdate, and
 * FuegoEscape is a coroutine for exhaust flames and pops that must be started with StartCoroutine.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class EfectosCoche : MonoBehaviour {

	private WheelCollider rueda_delantera_izquierda;
	private WheelCollider rueda_delantera_derecha;
	private WheelCollider rueda_trasera_izquierda;
	private WheelCollider rueda_trasera_derecha;

	private WheelHit ground_hit_rueda_delantera_izquierda;
	private WheelHit ground_hit_rueda_delantera_derecha;
	private WheelHit ground_hit_rueda_trasera_izquierda;
	private WheelHit ground_hit_rueda_trasera_derecha;

	private AudioSource sound_derrape;
	public AudioClip clip_derrape_asfalto;

	// ESCAPE
	private AudioSource sound_escape;
	public AudioClip clip_escape;

	private AudioSource sonido_motor;

	private ParticleSystem estela_general_arena;
	public GameObject objeto_estela_general_arena;

	public GameObject objeto_particulas_derrape_asfalto;
	private string superficie;

	/// <summary>
	/// Rear sideways stiffness scaled by the drifting factor, computed in Start.
	/// </summary>
	private float stiffness_friccion_lateral_drifting;

	private bool derrapando;
	private bool driftando;
	private bool intentar_drifting;
	private bool sobre_suelo;
	public GameObject shadow;

	private float velocidad_rigidbody;

	/// <summary>
	/// Set while any wheel is off the ground; it makes FixedUpdate push the car downward.
	/// </summary>
	private bool aplicamos_fuerza_auxiliar;

	private ParametrosCoche script_parametros_coche;
	private ControlCochePlayer script_control_coche_player;
	private GestionarSalida script_gestionar_salida;
	private RPM script_rpm;

	public GameObject fuego_escape;

	private bool centro_masa_definido;

	void Awake(){
		
		// Sonidos
		// Derrape
		sound_derrape = (AudioSource)gameObject.AddComponent(typeof(AudioSource) );
		// The skid loop starts here muted, so EfectosParticulasDerrape only has to toggle mute to
		// start or stop it.
		sound_derrape.mute = true;
		sound_derrape.rolloffMode = AudioRolloffMode.Custom;
		sound_derrape.volume = 0.6f;
		sound_derrape.clip = clip_derrape_asfalto;
		sound_derrape.loop = true;
		sound_derrape.Play();
		
		// Escape
		sound_escape = (AudioSource)gameObject.AddComponent(typeof(AudioSource) );
		sound_escape.rolloffMode = AudioRolloffMode.Custom;
		sound_escape.volume = 1;
		sound_escape.clip = clip_escape;
		sound_escape.pitch = 1.5f;
		
		// Scripts
		script_parametros_coche = (ParametrosCoche)GetComponent(typeof(ParametrosCoche) );
		script_control_coche_player = (ControlCochePlayer)GetComponent(typeof(ControlCochePlayer) );
		script_gestionar_salida = (GestionarSalida)GameObject.Find( "GameLogic" ).GetComponent( typeof(GestionarSalida) );
		
		script_rpm = (RPM)GetComponent(typeof(RPM) );
		
		// Recuperamos la referencia de la estela general
		estela_general_arena = (ParticleSystem)objeto_estela_general_arena.GetComponent( typeof(ParticleSystem) );
		
		// Needs a scene object named Sonido_Motor with an AudioSource; that sound is muted while
		// the car is airborne.
		sonido_motor = (AudioSource)GameObject.Find( "Sonido_Motor" ).GetComponent ( typeof(AudioSource) );
	}

	void Start(){
		// Recuperamos todas las ruedas
		rueda_delantera_derecha = script_parametros_coche.GetWheelColliderDelanteroDerecho();
		rueda_delantera_izquierda = script_parametros_coche.GetWheelColliderDelanteroIzquierdo();
		rueda_trasera_derecha = script_parametros_coche.GetWheelColliderTraseroDerecho();
		rueda_trasera_izquierda = script_parametros_coche.GetWheelColliderTraseroIzquierdo();
		
		// For example, rear-left stiffness 1.0 and a drifting factor of 0.5 give 0.5. Start runs
		// after Awake, so script_parametros_coche is already set.
		stiffness_friccion_lateral_drifting = rueda_trasera_izquierda.sidewaysFriction.stiffness * script_parametros_coche.GetFactorDrifting();
	}

	public bool GetDriftando(){return driftando;}

	public bool GetSobreSuelo(){return sobre_suelo;}

	void FixedUpdate(){
		
		velocidad_rigidbody = rigidbody.velocity.magnitude;
		
		ComprobarContactoSuperficie();
		
		// Si estamos en el aire aplicamos fuerza hacia abajo
		if(aplicamos_fuerza_auxiliar)
			rigidbody.AddForce(-(Vector3.up*0.1f),ForceMode.VelocityChange);
		
		EfectosSuperficies();
		
		EfectosParticulasDerrape();
	}
	
	void Update(){
		
		// The trail appears above a speed of 10, and its particle start speed matches the car's: a
		// speed of 25 gives a startSpeed of 25.
		if(velocidad_rigidbody > 10){
			objeto_estela_general_arena.SetActive(true);
			estela_general_arena.startSpeed = velocidad_rigidbody;
		} else {
			objeto_estela_general_arena.SetActive(false);
		}
	}
	public void ComprobarContactoSuperficie(){
		
		//Aplicamos el efecto sobre nuestra rueda si golpea el suelo. Esta diferenciación de situaciones es debido a ahorrar procesamiento con el if cuando el coche esté en el aire y sea innecesario realizar estos cálculos
		if(!(rueda_delantera_derecha.GetGroundHit(out ground_hit_rueda_delantera_derecha)) &&
		   !(rueda_delantera_izquierda.GetGroundHit(out ground_hit_rueda_delantera_izquierda)) &&
		   !(rueda_trasera_derecha.GetGroundHit(out ground_hit_rueda_trasera_derecha)) &&
		   !(rueda_trasera_izquierda.GetGroundHit(out ground_hit_rueda_trasera_izquierda))){
			
			sonido_motor.mute = true;			
			aplicamos_fuerza_auxiliar = true;

			shadow.SetActive(false);
			sobre_suelo = false;
		}else if (
			!(rueda_delantera_derecha.GetGroundHit(out ground_hit_rueda_delantera_derecha)) ||
			!(rueda_delantera_izquierda.GetGroundHit(out ground_hit_rueda_delantera_izquierda)) ||
			!(rueda_trasera_derecha.GetGroundHit(out ground_hit_rueda_trasera_derecha)) ||
			!(rueda_trasera_izquierda.GetGroundHit(out ground_hit_rueda_trasera_izquierda))){
			
			sonido_motor.mute = true;
			aplicamos_fuerza_auxiliar = true;

			shadow.SetActive(false);
			sobre_suelo = false;
				
	    } else{

			sonido_motor.mute = false;
			aplicamos_fuerza_auxiliar = false;


			shadow.SetActive(true);


			// sobre_suelo is true only when all four wheels are grounded and the front-right one
			// touches a collider tagged Tierra.
			if(ground_hit_rueda_delantera_derecha.collider.tag == "Tierra") sobre_suelo = true;
			else sobre_suelo = false;
		}
	}
	
	public void EfectosSuperficies(){
		
		// The front-left hit comes from ComprobarContactoSuperficie earlier in the same step, so
		// its collider is checked for null before its tag is read.
		if (rueda_delantera_derecha.GetGroundHit (out ground_hit_rueda_delantera_derecha)) {

			if (ground_hit_rueda_delantera_derecha.collider.tag == "Tierra" && ground_hit_rueda_delantera_izquierda.collider != null && ground_hit_rueda_delantera_izquierda.collider.tag == "Tierra") superficie = "Tierra";
			else superficie = ground_hit_rueda_delantera_derecha.collider.tag;

			// While the front-right wheel is grounded, the surface passed on is that wheel's
			// collider tag, which is Tierra whenever that wheel is on Tierra.
			script_parametros_coche.EstablecerParametrosWheelColliders (superficie,0);
		}
	}
	
	public void EfectosParticulasDerrape(){

		// Si estamos sobre el suelo activamos el derrape según el deslizamiento lateral
		if(sobre_suelo){

			// The rear wheels decide skidding: with a minimum of 0.3, a rear-right slip of -0.5
			// has magnitude 0.5, which is at least 0.3, so the skid sound plays at volume 0.4 and
			// the smoke turns on.
			if(Mathf.Abs(ground_hit_rueda_trasera_derecha.sidewaysSlip) >= script_parametros_coche.GetSidewaysSlipMinimoDerrape() || Mathf.Abs(ground_hit_rueda_trasera_izquierda.sidewaysSlip) >= script_parametros_coche.GetSidewaysSlipMinimoDerrape()){
				// Sonido
				sound_derrape.mute = false;
				sound_derrape.volume = 0.4f;
				// Humos
				objeto_particulas_derrape_asfalto.SetActive(true);
			}else if (!(Mathf.Abs(ground_hit_rueda_trasera_derecha.sidewaysSlip) >= script_parametros_coche.GetSidewaysSlipMinimoDerrape()) && !(Mathf.Abs(ground_hit_rueda_trasera_izquierda.sidewaysSlip) >= script_parametros_coche.GetSidewaysSlipMinimoDerrape())){
				
				sound_derrape.mute = true;
				// Humos
				objeto_particulas_derrape_asfalto.SetActive(false);
				
			}

		}else{

			sound_derrape.mute = true;
			// Humos
			objeto_particulas_derrape_asfalto.SetActive(false);

		}
	}

	// Escape
	public IEnumerator FuegoEscape(int n){
		
		// A single volume between 0.05 and 0.2 is shared by both pops of a double backfire.
		float volumen = Random.Range(0.05f,0.2f);		
		
		// n = 0 gives one pop and n = 1 gives two pops 0.1 s apart; any other n shows no flame but
		// still schedules the switch-off.
		if(n == 0){
			fuego_escape.SetActive(true);
			sound_escape.PlayOneShot(sound_escape.clip,volumen);
		}else if(n == 1){
			fuego_escape.SetActive(true);
			sound_escape.PlayOneShot(sound_escape.clip,volumen);			
			
			yield return new WaitForSeconds(0.1f);
			
			sound_escape.PlayOneShot(sound_escape.clip,volumen);
		}
		
		// The flame is hidden 0.2 s after this point, so with n = 1 it stays visible for about 0.3
		// s in total.
		StartCoroutine(DesactivarFuegoEscape(0.2f));
		
	}
	
	public IEnumerator DesactivarFuegoEscape(float t){
		
		yield return new WaitForSeconds(t);
		
		fuego_escape.SetActive(false);
		
	}


}
