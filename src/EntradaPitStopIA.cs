using UnityEngine;
using System.Collections;


//Un collider que para al monoplaza que entra en el si es el monoplaza asignado.
[System.Serializable]
public class EntradaPitStopIA : MonoBehaviour 
{
	public string tag_ia;
	float tiempo_parada = 3 ;
	GameObject player_ia;
	
	ControlMonoplazaIA script_control_monoplaza_ia;
	
	void Start () 
	{
		// The tagged car must exist at Start, or this lookup throws.
		script_control_monoplaza_ia = (ControlMonoplazaIA)GameObject.FindGameObjectWithTag(tag_ia).GetComponent(typeof(ControlMonoplazaIA));
	}
	
	void OnTriggerEnter(Collider other) 
	{
		//si se trata del monoplaza asignado, se detiene y se invoca el fin del pitstop
		if(other.gameObject.tag == tag_ia)
		{
			player_ia = other.gameObject;
			
			//realizar el pitstop
			player_ia.rigidbody.velocity = Vector3.zero;
			// FreezeAll holds the car in place for tiempo_parada seconds.
			player_ia.rigidbody.constraints = RigidbodyConstraints.FreezeAll ;
			Collider col = (Collider)GetComponent(typeof(Collider));
			// The trigger is switched off after the first entry, so the pit stop runs only once.
			col.enabled = false ;
			StartCoroutine(FinalizarPitStop(tiempo_parada));
		}
	}
	
	public IEnumerator FinalizarPitStop(float t)
	{
		yield return new WaitForSeconds(t);
		// Clears every constraint, not just the freeze, so any constraints the body had before are
		// lost.
		player_ia.rigidbody.constraints = RigidbodyConstraints.None;
		script_control_monoplaza_ia.SetParadaPitlaneEfectuada(true);
	}
}
