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

		Collider[] array=Physics.OverlapSphere(transform.position, radio_explosion);
		foreach(Collider var_collider in array)
		if(var_collider.rigidbody)
		if((var_collider.gameObject.tag!="Player") || ((var_collider.gameObject.tag=="Player") && !VariablesGlobales.ventaja_inmune_explosiones))
		var_collider.rigidbody.AddExplosionForce(fuerza_explosion, transform.position, radio_explosion, 3);

		if(efecto_humo)
		StartCoroutine(ActivarHumo());
	}

	public virtual IEnumerator ActivarHumo(){

		yield return new WaitForSeconds(tiempo_aparicion_humo);
		script_pool_manager.ActivarHumoExplosion_0(transform.position);
	}

	public virtual void Main(){}

}
