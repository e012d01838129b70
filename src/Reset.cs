/*
 * Gives an object a lifetime; once it runs out, the object is stopped, moved back under its reset
 * point and deactivated, or destroyed if it has no reset point.
 */
using System;
using UnityEngine;
[Serializable]
public class Reset : MonoBehaviour {

	Transform punto_reset;
	public float tiempo_de_vida;
	float tiempo_desactivar;

	public virtual void Start(){

		// Start runs once per object, so a bullet gains 0.1 seconds of lifetime only once when the
		// global flag is set, and that longer lifetime then holds for every reuse.
		if(gameObject.tag=="Bullet" && VariablesGlobales.ventaja_mayor_alcance_armas){

			tiempo_de_vida+=0.1f;
		}

		tiempo_desactivar=tiempo_de_vida+Time.time;
	}

	public virtual void Update(){
	
		if(Time.time>tiempo_desactivar)
		Resetear();
	}
	
	public virtual void Resetear(){
	
		if(rigidbody)
		rigidbody.velocity=Vector3.zero;

		transform.parent=null;
	
		if(punto_reset==null)
		Destroy(gameObject);
		else{
		
			transform.position=punto_reset.position;
			transform.parent=punto_reset.transform;
		}
	
		transform.localEulerAngles=Vector3.zero;

		gameObject.SetActive(false);
	}

	public virtual void EstablecerPuntoReset(GameObject p){
	
		punto_reset=p.transform;
	}

	public virtual void RestaurarTiempoDesactivar(){

		tiempo_desactivar=tiempo_de_vida+Time.time;
	}
		
	public virtual void Main(){}
	
}
