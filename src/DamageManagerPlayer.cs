/*
 * Tracks damage to the player's car through the health kept in ParametrosEspecialesCoche and, once
 * it reaches zero, runs a one-time destruction sequence. ApplyDamage lowers health, and Dead marks
 * the car dead and starts DesacoplarControlVehiculo. Half a second later that coroutine spawns a
 * pooled explosion, shows smoke, detaches the exterior camera, disables player control and raises
 * drag.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class DamageManagerPlayer : MonoBehaviour {
	
	private float salud;
	public GameObject humo_reventado;
	private bool muerto;
	private float salud_original;
	private Reset script_reset;

	private PoolManager script_pool_manager;
	private CarSmoothFollow script_camara_exterior;
	private ControlCochePlayer script_control_coche_player;

	private ParametrosEspecialesCoche script_parametros_especiales_coche;
	
	void Awake () {
		
		script_pool_manager = (PoolManager)GameObject.Find("PoolManager").GetComponent( typeof(PoolManager) );

	}

	void Start () {

		if(gameObject.GetComponent(typeof(Reset)))
			script_reset = (Reset)gameObject.GetComponent( typeof(Reset) );
		
		script_parametros_especiales_coche = (ParametrosEspecialesCoche)GetComponent(typeof(ParametrosEspecialesCoche) );
		script_control_coche_player = (ControlCochePlayer)GetComponent( typeof(ControlCochePlayer) );
		script_camara_exterior = (CarSmoothFollow)GameObject.Find( "CamaraExterior" ).GetComponent ( typeof(CarSmoothFollow) );
	}

	public void ApplyDamage(float damage){	
		// Health is read back after SetSalud, so the check sees whatever SetSalud stored; for
		// example, health 10 and damage 15 give -5, which triggers Dead.
		script_parametros_especiales_coche.SetSalud(script_parametros_especiales_coche.GetSalud()-damage);
		salud = script_parametros_especiales_coche.GetSalud();	    
		if(salud <= 0.0){
			salud = 0;	       
			// muerto stops later hits from starting the destruction coroutine again.
			if(!muerto)
				Dead();
		}
	}
	
	public void Dead(){
		
		muerto = true;       
		StartCoroutine(DesacoplarControlVehiculo());
		
	}
	
	public IEnumerator DesacoplarControlVehiculo(){
		
		yield return new WaitForSeconds(0.5f);
		
		script_pool_manager.ActivarExplosion_0(gameObject.transform.position);
		
		humo_reventado.SetActive(true);
		
		// La cámara exterior deja de seguir al coche
		script_camara_exterior.SetTarget(null);
		// Desactivamos el script ControlCochePlayer
		script_control_coche_player.enabled = false;
		
		// A drag of 5 makes the now uncontrolled car lose speed quickly.
		rigidbody.drag = 5;
		
		VariablesGlobales.destruido = true;
	}
	
}
