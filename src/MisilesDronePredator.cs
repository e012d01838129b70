/*
 * Fires pairs of missiles at random intervals. When the deadline in tiempo passes, Update picks
 * one impact point from each of two index groups, places the two ground reticles and sets a new
 * deadline. A coroutine then hides the reticles after two seconds, reattaches them to the drone
 * and starts the explosions. Because tiempo starts at zero, the first pair is fired on the first
 * frame.
 */
using UnityEngine;
using System.Collections;


//Utilizado por el drone para disparar ambos misiles a la vez.
[System.Serializable]
public class MisilesDronePredator : MonoBehaviour {

	public GameObject mirilla_0 ;
	public GameObject mirilla_1 ;
	public GameObject[] puntos_instanciar_bombas ;
	
	private float tiempo ;
	public float minimo_retardo ;
	public float maximo_retardo ;
	private float retardo ;
	
	private GameObject[] punto_impacto ;
	
	PoolManager script_pool_manager;
	
	void Start () 
	{
		script_pool_manager = (PoolManager)GameObject.Find("PoolManager").GetComponent(typeof(PoolManager));
		
		mirilla_0.SetActive(false);
		mirilla_1.SetActive(false);
		punto_impacto = new GameObject[2];
	}
	
	void Update () 
	{
		if(tiempo < Time.time)
		{
			
			// Integer Range excludes the upper bound, so the first point comes from indices 0-5
			// and the second from 6-10. The array therefore needs at least 11 entries.
			punto_impacto[0] = puntos_instanciar_bombas[ Random.Range(0 , 6) ];
			punto_impacto[1] = puntos_instanciar_bombas[ Random.Range(6 , 11) ];
			
			ActivarMirillaImpactos() ;
			StartCoroutine( DesactivarMirillaImpactos() ) ;
			
			// A float Range gives the next gap. For example, with limits 3 and 6, a roll of 4.2 at
			// time 10 schedules the next pair for 12.2.
			retardo = Random.Range(minimo_retardo, maximo_retardo) ;
			tiempo = retardo + Time.time;
		}
	}
	
	public void ActivarMirillaImpactos()
	{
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
	}//fin sacar mirilla
		
	public IEnumerator DesactivarMirillaImpactos()
	{
		yield return new WaitForSeconds(2.0f);
		mirilla_0.SetActive(false);
		mirilla_0.transform.parent = transform;
		mirilla_1.SetActive(false);
		mirilla_1.transform.parent = transform;
		
		StartCoroutine( ActivarExplosion() ) ;
	}
	
	public IEnumerator ActivarExplosion()
	{
		script_pool_manager.ActivarExplosion_0( mirilla_0.transform.position ) ;
		// El segundo punto de impacto se toma ya: la mirilla va con el drone mientras espera
		Vector3 impacto_1 = mirilla_1.transform.position ;
		// The two explosions are separated by a random 0.2 to 0.5 seconds.
		yield return new WaitForSeconds(Random.Range(0.2f , 0.5f)) ;
		script_pool_manager.ActivarExplosion_0( impacto_1 ) ;
	}
}
