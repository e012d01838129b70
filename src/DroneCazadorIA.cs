/*
 * Drives a hunter drone with two states held in the buscar and atacar flags. While searching it
 * can follow a chain of Waypoint objects, and it switches to attack once the player is within
 * distancia_ataque. While attacking it trails a scene object found by name and fires volleys: each
 * volley picks five impact points, shows ground reticles on them, waits, then spawns pooled
 * explosions one by one while a flash object blinks. The disparando flag and the
 * tiempo_espera_rafaga timer, both handled in Update, decide when the next volley coroutine may
 * start.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class DroneCazadorIA : MonoBehaviour {

	public float velocidad_normal ;
	public float velocidad_perseguir ;
	/// <summary>
	/// Speed used by MoverseHacia. It starts at velocidad_normal and PerseguirPlayer overwrites it
	/// on every attack frame.
	/// </summary>
	private float velocidad_actual ;
	public float velocidad_rotacion ;
	public float distancia_ataque ;

	public float altura_drone;
	
	GameObject punto_delante_player;
	GameObject player ;
	/// <summary>
	/// Player's rigidbody speed, sampled in FixedUpdate and copied into velocidad_actual while
	/// chasing.
	/// </summary>
	private float velocidad_player ;
	
	private bool buscar = true;
	private bool atacar ;
	private bool disparando ;
	
	private float tiempo_acercarse ;
	private float tiempo_colocarse_delante_player ;
	public float retardo_cambio_estado_perseguir;
	private bool acercarse_al_player ;
	
	private Vector3 direccion_disparo;
	private Vector3 direccion_objetivo ;
	
	AudioSource fire_sound;
	
	public float ratio_fire  ;
	public float flash_rate;
	public GameObject flash;
	
	
	public float misiles_rafaga = 5f;
	public float tiempo_entre_rafagas ;
	public float tiempo_espera_disparo ;
	/// <summary>
	/// Seconds accumulated in the attack state. When it reaches tiempo_entre_rafagas it is zeroed
	/// and disparando is cleared, so Update can start a new volley.
	/// </summary>
	private float tiempo_espera_rafaga ;
	private float contador_rafaga ;
	
	PoolManager script_pool_manager;
	public GameObject mirilla_0;
	public GameObject mirilla_1;
	public GameObject mirilla_2;
	public GameObject mirilla_3;
	public GameObject mirilla_4;
	public GameObject[] puntos_instanciar_bombas ;
	/// <summary>
	/// The five chosen impact points, one per reticle, filled by fireEnemy at the start of each
	/// volley.
	/// </summary>
	private GameObject[] punto_impacto ;
	
	void Awake()
	{
		// The chase target is this named scene object, not the player itself. The player's own
		// position is used only for the attack-range test in Update.
		punto_delante_player = GameObject.Find("ObjetivoDroneCazador") ;
	}
	
	// Use this for initialization
	void Start () 
	{
		script_pool_manager = (PoolManager)GameObject.Find("PoolManager").GetComponent(typeof(PoolManager));
		player = GameObject.FindGameObjectWithTag("Player") ;
		fire_sound = (AudioSource)GetComponent(typeof(AudioSource)) ;
		velocidad_actual = velocidad_normal ;
		flash.SetActive(false);
		
		sonido_rotor.Play() ;
		
		mirilla_0.SetActive(false) ;
		mirilla_1.SetActive(false) ;
		mirilla_2.SetActive(false) ;
		mirilla_3.SetActive(false) ;
		mirilla_4.SetActive(false) ;
		
		punto_impacto = new GameObject[5] ;
	}
	
	//para calcular la velocidad del player
	void FixedUpdate()
	{
		velocidad_player = player.rigidbody.velocity.magnitude;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(buscar)
		{
			if(ia_waypoints)
			{
				// Within distancia_minima_punto of the current waypoint, the next one becomes
				// active and the drone does not move that frame. Otherwise it flies toward the
				// waypoint and stops short at 5 units.
				if(Vector3.Distance(active_waypoint.gameObject.transform.position , transform.position) < distancia_minima_punto)
				{
					active_waypoint = active_waypoint.ActivarSiguienteWaypoint() ; 
				}
				else
				{
					MoverseHacia(  active_waypoint.gameObject.transform.position , 5 ) ;
				}
			}
			//si esta cerca del player
			if(Vector3.Distance(transform.position , player.transform.position ) < distancia_ataque)
			{
				// The drone leaves the search state only here, and only a call to
				// cambiarEstado("buscar") sets buscar again.
				cambiarEstado("atacar");
			}
		}
		//si esta en el rango de ataque
		else if(atacar)
		{
			PerseguirPlayer();
			//fire enemy con corrutina
			if(!disparando)
			{
				StartCoroutine(fireEnemy());
			}
			
			// The timer runs on every attack frame whether or not a volley is in progress, so it
			// is not tied to when the explosions finish. For example, with tiempo_entre_rafagas at
			// 4, a volley starts roughly every 4 seconds.
			tiempo_espera_rafaga += Time.deltaTime ;
			if(tiempo_espera_rafaga >= tiempo_entre_rafagas)
			{
				tiempo_espera_rafaga = 0 ;
				disparando = false ;
			}
		}
		
		//ejecuta la rotacion del rotor
		Rotor() ;
		// Height is clamped from below only: the drone can rise above altura_drone but never drops
		// under it.
		if(transform.position.y < altura_drone)
		{
			transform.position = new Vector3(transform.position.x, altura_drone, transform.position.z);
		}
	}
	
	/// <summary>
	/// Unknown strings fall through and leave every flag unchanged. Switching to buscar clears
	/// disparando but does not stop coroutines that are already running.
	/// </summary>
	public void cambiarEstado( string estado ) 
	{
		if(estado == "atacar")
		{
			atacar = true ;
			buscar = false ;
			
	       return;
	    }
		else if(estado == "buscar")
		{
			atacar = false ;
			buscar = true ;
			disparando = false;
			return ;
		}
	}
	
	void Rotor() 
	{
		// Both rotors spin at 2000 degrees per second around their local up axis, scaled by
		// deltaTime so the speed does not depend on frame rate.
		rotor_0.transform.Rotate(Vector3.up * Time.deltaTime * 2000);
		rotor_1.transform.Rotate(Vector3.up * Time.deltaTime * 2000);
	}
	
	/// <summary>
	/// Turns toward position and moves along its new forward at velocidad_actual. If the drone is
	/// already closer than distancia_minima, it neither turns nor moves.
	/// </summary>
	public void MoverseHacia( Vector3 position , float distancia_minima )
	{
		//si no esta lejos de la distancia minima no se mueve
		direccion_objetivo = position - transform.position;
		if(direccion_objetivo.magnitude < distancia_minima) return ;
		
		// Keeps a zero vector away from LookRotation. A zero vector can only get here when
		// distancia_minima is zero or less.
		if(direccion_objetivo != Vector3.zero)
		{
			transform.rotation = Quaternion.Slerp( transform.rotation , Quaternion.LookRotation(direccion_objetivo) , velocidad_rotacion * Time.deltaTime );
			// Dropping pitch and roll keeps the drone level and turning only around its vertical
			// axis, so the Translate below moves it horizontally.
			transform.eulerAngles = new Vector3(0 , transform.eulerAngles.y , 0) ;
		}
		
		transform.Translate( Vector3.forward * velocidad_actual * Time.deltaTime ) ;
	}
	
	//para rotar al punto de waypoint
	public void RotarHacia( Vector3 position , float distancia_minima )
	{
		//si no esta lejos de la distancia minima no se mueve
		direccion_objetivo = position - transform.position;
		// Uses the same turning logic as MoverseHacia but without the forward move.
		if(direccion_objetivo.magnitude < distancia_minima) return ;
		
		if(direccion_objetivo != Vector3.zero)
		{
			transform.rotation = Quaternion.Slerp( transform.rotation , Quaternion.LookRotation(direccion_objetivo) , velocidad_rotacion * Time.deltaTime );
			transform.eulerAngles = new Vector3(0 , transform.eulerAngles.y , 0) ;
		}
	}
	
	public void PerseguirPlayer()
	{
		//si se acerca casi al player, para
		direccion_objetivo = punto_delante_player.transform.position - transform.position ;
		
		// Matches the player's speed by default and switches to velocidad_perseguir beyond 150
		// units. For example, 200 units away it uses velocidad_perseguir, 100 units away it uses
		// the player's speed, and under 20 units MoverseHacia leaves it in place.
		velocidad_actual = velocidad_player ;
		
		
		if(direccion_objetivo.magnitude > 150)
		{
			velocidad_actual = velocidad_perseguir ;			
		}
		
		MoverseHacia( punto_delante_player.transform.position , 20 ) ;
		
	}
	
	public IEnumerator fireEnemy()
	{
		//boolean usado para que desde Update no se llame a esta corrutina hasta que no se le pasa a falso
		disparando = true ;
		
		// Integer Random.Range excludes the upper bound, so the five picks come from the separate
		// index groups 0-2, 3-5, 6-8, 9-11 and 12-13. This means puntos_instanciar_bombas needs at
		// least 14 entries.
		punto_impacto[0] = puntos_instanciar_bombas[ Random.Range(0 , 3) ];
		punto_impacto[1] = puntos_instanciar_bombas[ Random.Range(3 , 6) ];
		punto_impacto[2] = puntos_instanciar_bombas[ Random.Range(6 , 9) ];
		punto_impacto[3] = puntos_instanciar_bombas[ Random.Range(9 , 12) ];
		punto_impacto[4] = puntos_instanciar_bombas[ Random.Range(12 , 14) ];
		
		ActivarMirillaImpactos() ;
		
		// The reticles stay visible for tiempo_espera_disparo seconds, then the explosions and the
		// flash start together.
		yield return new WaitForSeconds( tiempo_espera_disparo ) ;
		
		StartCoroutine( ActivarExplosiones() ) ;
		StartCoroutine( ActivarFlash() ) ;
	}
	
	public void ActivarMirillaImpactos()
	{
		// Each reticle is placed at its impact point's x and z on the y = 0 plane and unparented,
		// so it stays put while the drone keeps moving.
		Vector3 posicion_0 = mirilla_0.transform.position ;
		posicion_0.x = punto_impacto[0].transform.position.x ;
		posicion_0.z = punto_impacto[0].transform.position.z ;
		posicion_0.y = 0 ;
		mirilla_0.transform.position = posicion_0 ;
		mirilla_0.transform.parent = null;
		mirilla_0.SetActive(true);
		
		Vector3 posicion_1 = mirilla_1.transform.position ;
		posicion_1.x = punto_impacto[1].transform.position.x ;
		posicion_1.z = punto_impacto[1].transform.position.z ;
		posicion_1.y = 0 ;
		mirilla_1.transform.position = posicion_1 ;
		mirilla_1.transform.parent = null;
		mirilla_1.SetActive(true);
		
		Vector3 posicion_2 = mirilla_2.transform.position ;
		posicion_2.x = punto_impacto[2].transform.position.x ;
		posicion_2.z = punto_impacto[2].transform.position.z ;
		posicion_2.y = 0 ;
		mirilla_2.transform.position = posicion_2 ;
		mirilla_2.transform.parent = null;
		mirilla_2.SetActive(true);
		
		Vector3 posicion_3 = mirilla_3.transform.position ;
		posicion_3.x = punto_impacto[3].transform.position.x ;
		posicion_3.z = punto_impacto[3].transform.position.z ;
		posicion_3.y = 0 ;
		mirilla_3.transform.position = posicion_3 ;
		mirilla_3.transform.parent = null;
		mirilla_3.SetActive(true);
		
		Vector3 posicion_4 = mirilla_4.transform.position ;
		posicion_4.x = punto_impacto[4].transform.position.x ;
		posicion_4.z = punto_impacto[4].transform.position.z ;
		posicion_4.y = 0 ;
		mirilla_4.transform.position = posicion_4 ;
		mirilla_4.transform.parent = null;
		mirilla_4.SetActive(true);
	}//fin sacar mirilla
	
	/// <summary>
	/// Explodes at each reticle in order, ratio_fire seconds apart, then hides that reticle and
	/// reattaches it to the drone for the next volley. For example, with ratio_fire at 0.3 the
	/// fifth explosion comes 1.2 seconds after the first.
	/// </summary>
	public IEnumerator ActivarExplosiones()
	{
		script_pool_manager.ActivarExplosion_0( mirilla_0.transform.position ) ;
		mirilla_0.SetActive(false);
		mirilla_0.transform.parent = transform;
		yield return new WaitForSeconds(ratio_fire) ;
		script_pool_manager.ActivarExplosion_0( mirilla_1.transform.position ) ;
		mirilla_1.SetActive(false);
		mirilla_1.transform.parent = transform;
		yield return new WaitForSeconds(ratio_fire) ;
		script_pool_manager.ActivarExplosion_0( mirilla_2.transform.position ) ;
		mirilla_2.SetActive(false);
		mirilla_2.transform.parent = transform;
		yield return new WaitForSeconds(ratio_fire) ;
		script_pool_manager.ActivarExplosion_0( mirilla_3.transform.position ) ;
		mirilla_3.SetActive(false);
		mirilla_3.transform.parent = transform;
		yield return new WaitForSeconds(ratio_fire) ;
		
		script_pool_manager.ActivarExplosion_0( mirilla_4.transform.position ) ;
		mirilla_4.SetActive(false);
		mirilla_4.transform.parent = transform;
		disparando = true ;
	}
	
	/// <summary>
	/// Blinks five times, each on or off phase lasting flash_rate, with nine waits in all and the
	/// flash ending off. With flash_rate at 0.1 the blinking lasts 0.9 seconds.
	/// </summary>
	public IEnumerator ActivarFlash()
	{
		flash.SetActive(true);
		yield return new WaitForSeconds(flash_rate);
		flash.SetActive(false);
		yield return new WaitForSeconds(flash_rate);
		flash.SetActive(true);
		yield return new WaitForSeconds(flash_rate);
		flash.SetActive(false);
		yield return new WaitForSeconds(flash_rate);
		flash.SetActive(true);
		yield return new WaitForSeconds(flash_rate);
		flash.SetActive(false);
		yield return new WaitForSeconds(flash_rate);
		flash.SetActive(true);
		yield return new WaitForSeconds(flash_rate);
		flash.SetActive(false);
		yield return new WaitForSeconds(flash_rate);
		flash.SetActive(true);
		yield return new WaitForSeconds(flash_rate);
		flash.SetActive(false);
	}
	
	
	/// <summary>
	/// When false, the search state skips waypoint movement and only checks the attack range.
	/// </summary>
	public bool ia_waypoints ;
	
	public float distancia_minima_punto ;
	/// <summary>
	/// Current waypoint. ActivarSiguienteWaypoint returns the one to use next.
	/// </summary>
	public Waypoint active_waypoint ;
	
	public GameObject rotor_0;
	public GameObject rotor_1;
	
	//SOUND ROTOR
	public AudioSource sonido_rotor;
}
