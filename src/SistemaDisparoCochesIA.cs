/*
 * Damages the player, starting 6 seconds after Start. While
 * IndicadorTrasero.FlechaIndicadorTraseroActivada() is true, the player avoids hits by steering at
 * a speed of 20 or more. Otherwise, after 0.5 seconds without that, a hit lands every 0.12 seconds
 * with a sound and impact particles. Disparando reports whether hits are landing.
 */
using UnityEngine;
using System.Collections;

public class SistemaDisparoCochesIA : MonoBehaviour {

	public float damage;
	private float retardo_disparo;
	private float tiempo_disparo;
	private float retardo_margen_comenzar_disparar;
	private float tiempo_margen_comenzar_disparar;
	private bool disparando;
	private GameObject player;
	private IndicadorTrasero script_indicador_trasero;
	private ControlCochePlayer script_control_coche_player;
	private ElementosPlayer script_elementos_player;
	private DamageManagerPlayer script_damage_manager;
	private AudioSource sonido_impacto_bullet_player;
	private bool disparo_ia_activado;
	
	public SistemaDisparoCochesIA(){
		retardo_disparo = 0.12f;
		retardo_margen_comenzar_disparar = 0.5f;
	}
	
	public bool Disparando(){
		return disparando;
	}
	
	public IEnumerator Start () {
		
		script_elementos_player = (ElementosPlayer) GameObject.Find("GameLogic").GetComponent(typeof(ElementosPlayer));
		script_indicador_trasero = (IndicadorTrasero) GameObject.Find("IndicadorTrasero").GetComponent(typeof(IndicadorTrasero));
		player = GameObject.FindGameObjectWithTag("Player");
		script_damage_manager = (DamageManagerPlayer) player.GetComponent(typeof(DamageManagerPlayer));
		script_control_coche_player = (ControlCochePlayer) player.GetComponent(typeof(ControlCochePlayer));
		sonido_impacto_bullet_player = (AudioSource) GameObject.Find("SonidoImpactoBullet_1").GetComponent(typeof(AudioSource));
		// Start runs as a coroutine, so the references are set before firing is enabled 6 seconds
		// later.
		yield return new WaitForSeconds(6);
		disparo_ia_activado = true;
	}
	
	public void Update () {
		
		if(disparo_ia_activado == true){
			if(script_indicador_trasero.FlechaIndicadorTraseroActivada()){

				// Steering input alone is not enough: at speeds under 20 the player is still hit.
				if(script_control_coche_player.GetInputGiro() != 0 && player.rigidbody.velocity.magnitude >= 20){
					disparando = false;
					tiempo_disparo = Time.time + retardo_disparo;
					script_elementos_player.GetParticulasImpactosDisparoCochesIA().SetActive(false);
					// Clearing the margin restarts the 0.5 second wait after every dodge.
					tiempo_margen_comenzar_disparar = 0;
				} 
				else {
					tiempo_margen_comenzar_disparar += Time.deltaTime;	
					if(Time.time > tiempo_disparo){
						// Example: the player drives straight for 0.5 seconds, takes a hit, then
						// one every 0.12 seconds, limited by frame rate.
						if(tiempo_margen_comenzar_disparar >= retardo_margen_comenzar_disparar){	
							sonido_impacto_bullet_player.PlayOneShot(sonido_impacto_bullet_player.clip, 1);
							script_damage_manager.ApplyDamage(damage);								
							script_elementos_player.GetParticulasImpactosDisparoCochesIA().SetActive(true);
							tiempo_disparo = Time.time + retardo_disparo;
							disparando = true;
						}
					}
				}	
			} else {
				// When the indicator is off, the same reset runs as for a dodge.
				disparando = false;
				tiempo_disparo = Time.time + retardo_disparo;
				script_elementos_player.GetParticulasImpactosDisparoCochesIA().SetActive(false);
				tiempo_margen_comenzar_disparar = 0;
			}
		}
	}
}
