/*
 * Tracks health for an AI car, helicopter or hunter drone and reacts to it. Damage comes through
 * ApplyDamage, including from Bullet-tagged collisions; dropping below 500 starts damage smoke
 * once, and reaching zero calls Dead once until revived. Dead branches on object name or tag. The
 * car named PlayerIA drops an item, switches off its driving, effects and health-bar scripts, and
 * revives after 10 seconds. Aircraft get a heavy falling Rigidbody, and their parent is
 * deactivated 2 seconds later after a second explosion.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class DamageManagerIA : MonoBehaviour {
	public bool efecto_explosion;
	public float salud;
	private bool humo_averiado_activado;
	private float salud_original;
	private Reset script_reset;
	private bool muerto;
	private PoolManager script_pool_manager;
	public HelicopteroIA script_helicoptero_ia;
	private ElementosPlayer script_elementos_player;
	private GestionItems script_gestion_items;
	public DroneCazadorIA script_drone_cazador_ia;
	public ControlMonoplazaIA script_control_monoplaza_ia;
	public EfectosMonoplazaIA script_efectos_monoplaza_ia;
	public BarraSaludIA script_barra_salud_ia;
	public ActivarHumoIA script_activar_humo_ia;
	public GameObject barra_salud;
	public GameObject flash;
	
	public void RestaurarSalud (){
		salud = salud_original;
	}
	public void Awake (){
		// Health as set on the object becomes the baseline used by RestaurarSalud and by
		// RestaurarCocheIA.
		salud_original = salud;
		script_pool_manager = (PoolManager)GameObject.Find("PoolManager").GetComponent(typeof(PoolManager));
		script_elementos_player = (ElementosPlayer)GameObject.Find("GameLogic").GetComponent(typeof(ElementosPlayer));
		script_gestion_items = (GestionItems)GameObject.Find("GameLogic").GetComponent(typeof(GestionItems));
	}
	public void Start (){
		// Reset is optional; script_reset is assigned only when the component is present.
		if(gameObject.GetComponent(typeof(Reset))) script_reset = (Reset)gameObject.GetComponent(typeof(Reset));
	}
	public void ApplyDamage ( float  damage  ){
		salud -= damage;
		// Health is clamped at 0, and muerto stops Dead from running again until RestaurarCocheIA
		// clears it.
		if(salud <= 0){
			salud = 0;
			if(!muerto) Dead();
		}
		// 500 is also the health at which BarraSaludIA draws a full-width bar.
		if(salud < 500 && !humo_averiado_activado){
			humo_averiado_activado = true;
			script_activar_humo_ia.ActivarHumoAveriado();
		}
	}
	// Las balas del player: metralla del pool, la bala vuelve a su pool y daña como un choque (+10 con proyectiles mejorados)
	public void OnCollisionEnter (Collision col){
		if(col.gameObject.tag == "Bullet"){
			script_pool_manager.ActivarMetralla_0(col.gameObject.transform.position, gameObject);
			((Reset)col.gameObject.GetComponent(typeof(Reset))).Resetear();
			ApplyDamage(VariablesGlobales.ventaja_proyectiles_mejorados ? 110 : 100);
		}
	}
	public void Dead (){
		muerto = true;
		// When disabled, only muerto is set, so later damage does not retrigger death.
		if(enabled){
			if(gameObject.name == "PlayerIA"){
				script_gestion_items.ActivarItem(transform);
				if(efecto_explosion)
					script_pool_manager.ActivarExplosion_0(transform.TransformPoint(3, 0, 0));
				VariablesGlobales.coches_eliminados++;
				script_control_monoplaza_ia.enabled = false;
				script_efectos_monoplaza_ia.enabled = false;
				script_barra_salud_ia.enabled = false;
				script_activar_humo_ia.ActivarHumoReventado();
				script_activar_humo_ia.DesactivarHumoAveriado();
				script_activar_humo_ia.enabled = false;
				barra_salud.SetActive(false);
				StartCoroutine(RestaurarCocheIA());
			}
			else if(gameObject.tag == "HelicopteroIA"){
				// A Rigidbody with mass 10000 and gravity is added so the aircraft drops.
				gameObject.AddComponent(typeof(Rigidbody));
				rigidbody.mass = 10000;
				rigidbody.useGravity = true;
				if(efecto_explosion)
					script_pool_manager.ActivarExplosion_0(gameObject.transform.position);
				VariablesGlobales.helicopteros_eliminados++;
				script_elementos_player.GetParticulasImpactosDisparoHelicopterosIA().SetActive(false);
				script_helicoptero_ia.enabled = false;
				script_barra_salud_ia.enabled = false;
				script_activar_humo_ia.enabled = false;
				barra_salud.SetActive(false);
				flash.SetActive(false);
				StartCoroutine(AeronaveAbatida());
			}
			else if(gameObject.tag == "DroneCazadorIA"){
				gameObject.AddComponent(typeof(Rigidbody));
				rigidbody.mass = 10000;
				rigidbody.useGravity = true;
				if(efecto_explosion)
					script_pool_manager.ActivarExplosion_0(gameObject.transform.position);
				VariablesGlobales.drones_eliminados++;
				script_drone_cazador_ia.enabled = false;
				script_barra_salud_ia.enabled = false;
				script_activar_humo_ia.enabled = false;
				barra_salud.SetActive(false);
				flash.SetActive(false);
				StartCoroutine(AeronaveAbatida());
			}
		}
	}
	public IEnumerator AeronaveAbatida (){
		yield return new WaitForSeconds(2);
		script_pool_manager.ActivarExplosion_0(gameObject.transform.position);
		// Deactivates the parent, which hides the whole aircraft hierarchy along with this object.
		transform.parent.gameObject.SetActive(false);
	}
	public IEnumerator RestaurarCocheIA (){
		// After 10 seconds, re-enables the scripts, clears both smokes and restores health.
		// humo_averiado_activado is reset so damage smoke can start again, and muerto is cleared
		// last.
		yield return new WaitForSeconds(10);
		script_control_monoplaza_ia.enabled = true;
		script_efectos_monoplaza_ia.enabled = true;
		script_barra_salud_ia.enabled = true;
		script_activar_humo_ia.DesactivarHumoReventado();
		script_activar_humo_ia.DesactivarHumoAveriado();
		script_activar_humo_ia.enabled = true;
		barra_salud.SetActive(true);
		salud = salud_original;
		humo_averiado_activado = false;
		muerto = false;
	}
	public void Main (){
	}
}
