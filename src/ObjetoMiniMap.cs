/*
 * Keeps a minimap marker over the object tagged TagObjetivo. It copies the target's x and z
 * position and its yaw, leaving the marker's own height and other angles unchanged. Start places
 * the marker once. Update repeats the placement each frame, and deactivates the marker when no
 * target was found or the target has been destroyed.
 */
using UnityEngine;
[System.Serializable]
public class ObjetoMiniMap : MonoBehaviour {
	public string TagObjetivo;
	
	GameObject target;
	
	bool SeguirObjetivo;
	
	/* 
	 * 
	 * 
	 * START
	 * 
	 * 
	 * */
	public virtual void Start () {
		SeguirObjetivo = true;
		
		// Looked up only once, so a target created after Start is never picked up.
		target = GameObject.FindGameObjectWithTag(TagObjetivo);
		
		// Sin objetivo, Update desactiva el marcador
		if(!target) return;
		
		Vector3 posicion									= this.transform.position;
		posicion.x											= target.transform.position.x;
		this.transform.position								= posicion;
		
		posicion											= this.transform.position;
		posicion.z											= target.transform.position.z;
		this.transform.position 							= posicion;
		
		Vector3 angulos										= this.transform.eulerAngles;
		angulos.y 											= target.transform.eulerAngles.y;
		this.transform.eulerAngles							= angulos;
		
		
	}//END START
	
	/* 
	 * 
	 * 
	 * UPDATE
	 * 
	 * 
	 * */
	public virtual void Update () {
		if(target) {
			Vector3 posicion							= this.transform.position;
		    posicion.x									= target.transform.position.x;
			this.transform.position						= posicion;
			
			posicion									= this.transform.position;
			posicion.z									= target.transform.position.z;
			this.transform.position						= posicion;
			
			Vector3 angulos								= this.transform.eulerAngles;
			angulos.y									= target.transform.eulerAngles.y;
			this.transform.eulerAngles					= angulos;
		} else {
			// Unity's overloaded bool check is false both for a failed lookup and for a destroyed
			// target, so either case lands here.
			this.gameObject.SetActive(false);
		}
	}//END UPDATE
}
