/*
 * Drives an enemy helicopter with two states. While searching, it flies toward its active waypoint
 * or straight at the player. Within distancia_ataque of the player it switches to attacking: it
 * turns in place to face the player and fires on a timer. Firing here only shows the flash object
 * and plays a sound, and GetDisparando exposes the attack state. The rotor model spins every frame
 * in both states.
 */
using UnityEngine;

public class HelicopteroIA : MonoBehaviour {
	
	public float velocidad;
	public float velocidad_rotacion;
	public float distancia_ataque;
	private GameObject player;
	private bool buscar=true;
	private bool atacar;
	private bool disparando;
	private Vector3 direccion_disparo;
	private Vector3 direccion_objetivo;
	private AudioSource fire_sound;
	private float	next_fire				=0;
	public float	ratio_fire				=0.5f;	
	public float 	flash_rate 				=0.5f;
	public GameObject 	flash;
	private float next_flash_time			=0;
	private PoolManager script_pool_manager;
	private bool rafaga_activada;

	public bool ia_waypoints;
	public float distancia_minima_punto;
	public Waypoint active_waypoint;
	public GameObject rotor;
	public AudioSource sonido_rotor;
	
	public bool GetDisparando(){
		return disparando;
	}
	
	public void Start () {
		script_pool_manager = (PoolManager) GameObject.Find("PoolManager").GetComponent(typeof(PoolManager));
		player = GameObject.FindGameObjectWithTag("Player");
		fire_sound = (AudioSource) GetComponent(typeof(AudioSource));
		sonido_rotor.Play();
	}
	
	public void Update () {

		// The flash is hidden once next_flash_time passes; fireEnemy runs later in the same frame
		// and may show it again.
		if(Time.time > next_flash_time)
			flash.SetActive(false);
		
		if(buscar==true){
			if(ia_waypoints){
				if(Vector3.Distance(active_waypoint.gameObject.transform.position, transform.position) < distancia_minima_punto){
					active_waypoint = active_waypoint.ActivarSiguienteWaypoint();
				}
				MoverseHacia(active_waypoint.gameObject.transform.position, 0.5f);
			}
			else{
				MoverseHacia(player.transform.position, 0.5f);
			}
			// The switch to attack checks the distance to the player even while following
			// waypoints.
			if(Vector3.Distance(transform.position, player.transform.position) < distancia_ataque){
				cambiarEstado("atacar");
			}	
		} 
		else if(atacar==true){
			RotarHacia(player.transform.position, 0.5f);
			if(Vector3.Distance(transform.position, player.transform.position) > distancia_ataque){
				cambiarEstado("buscar");
			} else{
				fireEnemy();
			}
	    }
		Rotor();
	}
	

	
	/// <summary>
	/// Any string other than atacar or buscar leaves all three flags unchanged.
	/// </summary>
	public void cambiarEstado(string estado){
		if(estado=="atacar"){
			atacar=true;
			buscar=false;
			disparando=true;
		}else if(estado=="buscar"){
			atacar=false;
			buscar=true;
			disparando=false;
		}
	}
	
	public void Rotor(){
		// Spins the rotor about its local up axis at 2000 degrees per second of frame time.
		rotor.transform.Rotate(Vector3.up * Time.deltaTime * 2000);
	}
	
	
	public void MoverseHacia(Vector3 position, float distancia_minima){
		
		direccion_objetivo = (position-transform.position);
		// Within distancia_minima of the target (Update passes 0.5), the helicopter neither turns
		// nor moves.
		if (direccion_objetivo.magnitude < distancia_minima){
			return;
		}
		if(direccion_objetivo != Vector3.zero){
	        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(direccion_objetivo), velocidad_rotacion * Time.deltaTime);
		 	// Keeps only the yaw, so the helicopter stays level while it turns toward a target
		 	// above or below it.
		 	transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
		}
       	// Moves along its own forward axis, so its path follows the current heading rather than a
       	// straight line to the target.
       	transform.Translate(Vector3.forward * velocidad * Time.deltaTime);
		
	}
	
	public void RotarHacia(Vector3 position, float distancia_minima){
		
		direccion_objetivo = (position-transform.position);
		if (direccion_objetivo.magnitude < distancia_minima){
			return;
		}
		if(direccion_objetivo != Vector3.zero){
	        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(direccion_objetivo), velocidad_rotacion * Time.deltaTime);
		 	transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
		}
		
	}
	
	public void fireEnemy()
	{		
		if (Time.time > next_flash_time){
			// next_flash_time is pushed forward only after it has expired, so the flash window
			// lasts flash_rate from the first shot in each window.
			next_flash_time	= flash_rate + Time.time;
		}
		if(Time.time > next_fire)
		{
			// Activar las particulas
			flash.SetActive(true);
			// Reproducimos el sonido del disparo
			fire_sound.PlayOneShot(fire_sound.clip);
			// Controlador de ratio de disparo
		 	next_fire = Time.time + ratio_fire;
		}
	
	} // end of Fire
	
}
