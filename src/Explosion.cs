/*
 * When enabled, pushes every rigidbody inside the radius away from this point. If efecto_humo is
 * set, it also asks the pool manager for a smoke effect after a delay.
 */
using System;
using System.Collections;
using UnityEngine;
[Serializable]
public class Explosion : MonoBehaviour {

	public int fuerza_explosion;
	public int radio_explosion;

	public bool efecto_humo;
	PoolManager script_pool_manager;
	public float tiempo_aparicion_humo;

	public virtual void Awake(){

		script_pool_manager=((PoolManager)(GameObject.Find("PoolManager").GetComponent(typeof(PoolManager))));
	}

	public virtual void OnEnable(){

		Collider[] colliders=Physics.OverlapSphere(transform.position, radio_explosion);
		foreach(Collider hit in colliders)
		if(hit.rigidbody)
		if((hit.gameObject.tag!="Player") || ((hit.gameObject.tag=="Player") && !VariablesGlobales.ventaja_inmune_explosiones))
		hit.rigidbody.AddExplosionForce(fuerza_explosion, transform.position, radio_explosion, 3);

		if(efecto_humo)
		StartCoroutine(ActivarHumo());
	}

	public virtual IEnumerator ActivarHumo(){

		yield return new WaitForSeconds(tiempo_aparicion_humo);
		script_pool_manager.ActivarHumoExplosion_0(transform.position);
	}

	public virtual void Main(){}

}
