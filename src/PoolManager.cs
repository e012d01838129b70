/*
 * Keeps fixed-size pools of bullets, fragments, explosions, smoke, blood and limb objects so they
 * are reused rather than created during play. Awake fills every pool once, parking each instance,
 * inactive, under its spawn point and telling its Reset component where to return. Each Activar
 * method takes the first inactive instance, restarts its Reset lifetime, detaches and places it,
 * then activates it; Reset later sends it back and deactivates it, which frees the slot. When a
 * whole pool is busy the request is dropped, and the two methods that return an object return
 * null.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class PoolManager : MonoBehaviour {

	/// <summary>
	/// Prefabs to clone, one per pool; each must carry a Reset component, because filling and
	/// activating a pool both call it. The bullet and limb prefabs also need a Rigidbody.
	/// </summary>
	public GameObject prefab_bullet_0;

	public GameObject prefab_metralla_0;
	public GameObject prefab_metralla_1;

	public GameObject prefab_explosion_0;
	public GameObject prefab_explosion_1;

	public GameObject prefab_humo_explosion_0;

	public GameObject prefab_explosion_miembros_0;
	public GameObject prefab_sangre_0;
	public GameObject prefab_miembro_0;

	/// <summary>
	/// Spawn-point objects: each pool's idle instances are created at, parented under and returned
	/// to its point.
	/// </summary>
	public GameObject punto_instanciacion_bullets_0;

	public GameObject punto_instanciacion_metralla_0;
	public GameObject punto_instanciacion_metralla_1;

	public GameObject punto_instanciacion_explosiones_0;
	public GameObject punto_instanciacion_explosiones_1;
	public GameObject punto_instanciacion_humo_explosiones_0;

	public GameObject punto_instanciacion_explosiones_miembros_0;
	public GameObject punto_instanciacion_sangre_0;
	public GameObject punto_instanciacion_miembros_0;

	/// <summary>
	/// Pool arrays, filled once in Awake; a slot counts as free exactly while its object is
	/// inactive, so activeSelf is the only bookkeeping.
	/// </summary>
	GameObject[] array_bullets_0;

	GameObject[] array_metralla_0;
	GameObject[] array_metralla_1;

	GameObject[] array_explosiones_0;
	GameObject[] array_explosiones_1;
	GameObject[] array_humo_explosiones_0;

	GameObject[] array_explosiones_miembros_0;
	GameObject[] array_sangre_0;
	GameObject[] array_miembros_0;

	/// <summary>
	/// Builds all nine pools; callers in other scripts should wait until Start or later, since each
	/// array stays null until its fill method runs.
	/// </summary>
	public virtual void Awake(){

		InstanciarExplosionesMiembros_0_Pool();
		InstanciarSangre_0_Pool();
		InstanciarBullets_0_Pool();
		InstanciarMetralla_0_Pool();
		InstanciarMetralla_1_Pool();
		InstanciarExplosiones_0_Pool();
		InstanciarExplosiones_1_Pool();
		InstanciarHumoExplosiones_0_Pool();
		InstanciarMiembros_0_Pool();
	}

	/// <summary>
	/// Returns the activated bullet, or null when all 8 are alive. The scan starts at slot 0 on
	/// every call, so the lowest free slot is reused first.
	/// </summary>
	public virtual GameObject ActivarBullet_0(GameObject punto){
		
		GameObject bullet=null;

		for(int i=0; i<array_bullets_0.Length; i++){

			if(!array_bullets_0[i].activeSelf){

				((Reset)(array_bullets_0[i].GetComponent(typeof(Reset)))).RestaurarTiempoDesactivar();
				// Clearing the parent first makes the position and rotation below world values
				// rather than offsets from the bullet spawn point.
				array_bullets_0[i].transform.parent=null;
				array_bullets_0[i].transform.position=punto.transform.position;
				array_bullets_0[i].transform.rotation=punto.transform.rotation;
				// Reset clears only linear velocity when it parks a bullet, so spin is cleared
				// here as well, before the bullet appears at its new pose.
				array_bullets_0[i].rigidbody.velocity=Vector3.zero;
				array_bullets_0[i].rigidbody.angularVelocity=Vector3.zero;
		
				array_bullets_0[i].SetActive(true);
				bullet=array_bullets_0[i];
				break;
			}
		}

		return bullet;
	}


	/// <summary>
	/// Places one of the 10 type-0 explosions at the impact point with identity rotation;
	/// activating it is what fires the prefab's OnEnable effects, so nothing happens when all 10
	/// are alive.
	/// </summary>
	public virtual void ActivarExplosion_0(Vector3 punto_impacto){
		
		for(int i=0; i<array_explosiones_0.Length; i++){

			if(!array_explosiones_0[i].activeSelf){

				((Reset)(array_explosiones_0[i].GetComponent(typeof(Reset)))).RestaurarTiempoDesactivar();
				array_explosiones_0[i].transform.parent=null;
				array_explosiones_0[i].transform.position=punto_impacto;
				array_explosiones_0[i].transform.rotation=Quaternion.identity;
		
				array_explosiones_0[i].SetActive(true);
				break;
			}
		}
	}

	/// <summary>
	/// Same steps as ActivarExplosion_0 on the second explosion pool, also 10 deep, which clones
	/// prefab_explosion_1.
	/// </summary>
	public virtual void ActivarExplosion_1(Vector3 punto_impacto){

		for(int i=0; i<array_explosiones_1.Length; i++){

			if(!array_explosiones_1[i].activeSelf){

				((Reset)(array_explosiones_1[i].GetComponent(typeof(Reset)))).RestaurarTiempoDesactivar();
				array_explosiones_1[i].transform.parent=null;
				array_explosiones_1[i].transform.position=punto_impacto;
				array_explosiones_1[i].transform.rotation=Quaternion.identity;

				array_explosiones_1[i].SetActive(true);
				break;
			}
		}
	}

	/// <summary>
	/// The smoke pool holds only 2 instances, so a third request while both are still within their
	/// lifetime is dropped. Explosion calls this after its smoke delay.
	/// </summary>
	public virtual void ActivarHumoExplosion_0(Vector3 punto_impacto){

		for(int i=0; i<array_humo_explosiones_0.Length; i++){

			if(!array_humo_explosiones_0[i].activeSelf){

				((Reset)(array_humo_explosiones_0[i].GetComponent(typeof(Reset)))).RestaurarTiempoDesactivar();
				array_humo_explosiones_0[i].transform.parent=null;
				array_humo_explosiones_0[i].transform.position=punto_impacto;
				array_humo_explosiones_0[i].transform.rotation=Quaternion.identity;

				array_humo_explosiones_0[i].SetActive(true);
				break;
			}
		}
	}


	/// <summary>
	/// Places one of the 4 type-0 fragment effects at the impact point, unparented and unrotated; a
	/// request while all 4 are alive does nothing.
	/// </summary>
	public virtual void ActivarMetralla_0(Vector3 punto_impacto, GameObject padre){

		for(int i=0; i<array_metralla_0.Length; i++){
			
			if(!array_metralla_0[i].activeSelf){
				
				((Reset)(array_metralla_0[i].GetComponent(typeof(Reset)))).RestaurarTiempoDesactivar();
				array_metralla_0[i].transform.parent=null;
				array_metralla_0[i].transform.position=punto_impacto;
				array_metralla_0[i].transform.rotation=Quaternion.identity;
				
				array_metralla_0[i].SetActive(true);
				break;
			}
		}
	}

	/// <summary>
	/// Same as ActivarMetralla_0 on the type-1 fragment pool, also 4 deep.
	/// </summary>
	public virtual void ActivarMetralla_1(Vector3 punto_impacto, GameObject padre){

		for(int i=0; i<array_metralla_1.Length; i++){
			
			if(!array_metralla_1[i].activeSelf){
				
				((Reset)(array_metralla_1[i].GetComponent(typeof(Reset)))).RestaurarTiempoDesactivar();
				array_metralla_1[i].transform.parent=null;
				array_metralla_1[i].transform.position=punto_impacto;
				array_metralla_1[i].transform.rotation=Quaternion.identity;
				
				array_metralla_1[i].SetActive(true);
				break;
			}
		}
	}


	/// <summary>
	/// Puts the limb-explosion effect 1.5 units above the given object and copies its rotation; an
	/// object at (2, 0, 5) gives the effect position (2, 1.5, 5). Only 4 can be alive at once.
	/// </summary>
	public virtual void ActivarExplosionMiembros_0(GameObject punto){
		
		for(int i=0; i<array_explosiones_miembros_0.Length; i++){
			
			if(!array_explosiones_miembros_0[i].activeSelf){
				
				((Reset)(array_explosiones_miembros_0[i].GetComponent(typeof(Reset)))).RestaurarTiempoDesactivar();
				array_explosiones_miembros_0[i].transform.parent=null;
				array_explosiones_miembros_0[i].transform.position=new Vector3(punto.transform.position.x, (punto.transform.position.y+1.5f), punto.transform.position.z);
				array_explosiones_miembros_0[i].transform.rotation=punto.transform.rotation;
				
				array_explosiones_miembros_0[i].SetActive(true);
				break;
			}
		}
	}

	/// <summary>
	/// Puts blood 1 unit above the given object, with its rotation; an object at (0, 2, 0) gives
	/// (0, 3, 0). Up to 10 can be alive at once.
	/// </summary>
	public virtual void ActivarSangre_0(GameObject punto){
		
		for(int i=0; i<array_sangre_0.Length; i++){
			
			if(!array_sangre_0[i].activeSelf){
				
				((Reset)(array_sangre_0[i].GetComponent(typeof(Reset)))).RestaurarTiempoDesactivar();
				array_sangre_0[i].transform.parent=null;
				array_sangre_0[i].transform.position=new Vector3(punto.transform.position.x, (punto.transform.position.y+1), punto.transform.position.z);
				array_sangre_0[i].transform.rotation=punto.transform.rotation;
				
				array_sangre_0[i].SetActive(true);
				break;
			}
		}
	}

	/// <summary>
	/// Returns the activated limb, or null when all 50 are in use. This method takes a raw position
	/// and rotation, raising the position by 1 on y and using the rotation unchanged.
	/// </summary>
	public virtual GameObject ActivarMiembro_0(Vector3 posicion, Quaternion rotacion){

		GameObject miembro=null;

		for(int i=0; i<array_miembros_0.Length; i++){
			
			if(!array_miembros_0[i].activeSelf){
				
				((Reset)(array_miembros_0[i].GetComponent(typeof(Reset)))).RestaurarTiempoDesactivar();
				array_miembros_0[i].transform.parent=null;
				array_miembros_0[i].transform.position=new Vector3(posicion.x, (posicion.y+1), posicion.z);
				array_miembros_0[i].transform.rotation=rotacion;
				// As with bullets, both velocities are cleared so the limb starts at rest.
				array_miembros_0[i].rigidbody.velocity=Vector3.zero;
				array_miembros_0[i].rigidbody.angularVelocity=Vector3.zero;
				
				array_miembros_0[i].SetActive(true);
				miembro=array_miembros_0[i];
				break;
			}
		}

		return miembro;
	}

	/// <summary>
	/// Creates the 8 bullets. Each is parented under its spawn point, told to return there, then
	/// deactivated at once, so its Reset Start does not run until its first activation and then
	/// sets the lifetime again.
	/// </summary>
	public virtual void InstanciarBullets_0_Pool(){
			
		array_bullets_0 = ((GameObject[])(new UnityScript.Lang.Array(8)).ToBuiltin(typeof(GameObject)));

		for(int i=0; i<array_bullets_0.Length;i++){
			
			array_bullets_0[i]=((GameObject)(Instantiate(prefab_bullet_0, punto_instanciacion_bullets_0.transform.position, punto_instanciacion_bullets_0.transform.rotation)));
			array_bullets_0[i].transform.parent=punto_instanciacion_bullets_0.transform;
			((Reset)(array_bullets_0[i].GetComponent(typeof(Reset)))).EstablecerPuntoReset(punto_instanciacion_bullets_0);
			array_bullets_0[i].SetActive(false);
			
		}
	}

	/// <summary>
	/// Creates the 10 type-0 explosions the same way, all waiting at their own spawn point.
	/// </summary>
	public virtual void InstanciarExplosiones_0_Pool(){
			
		array_explosiones_0 = ((GameObject[])(new UnityScript.Lang.Array(10)).ToBuiltin(typeof(GameObject)));

		for(int i=0; i<array_explosiones_0.Length;i++){
			
			array_explosiones_0[i]=((GameObject)(Instantiate(prefab_explosion_0, punto_instanciacion_explosiones_0.transform.position, punto_instanciacion_explosiones_0.transform.rotation)));
			array_explosiones_0[i].transform.parent=punto_instanciacion_explosiones_0.transform;
			((Reset)(array_explosiones_0[i].GetComponent(typeof(Reset)))).EstablecerPuntoReset(punto_instanciacion_explosiones_0);
			array_explosiones_0[i].SetActive(false);
			
		}
	}

	/// <summary>
	/// Creates the 10 type-1 explosions from prefab_explosion_1.
	/// </summary>
	public virtual void InstanciarExplosiones_1_Pool(){
			
		array_explosiones_1 = ((GameObject[])(new UnityScript.Lang.Array(10)).ToBuiltin(typeof(GameObject)));

		for(int i=0; i<array_explosiones_1.Length;i++){
			
			array_explosiones_1[i]=((GameObject)(Instantiate(prefab_explosion_1, punto_instanciacion_explosiones_1.transform.position, punto_instanciacion_explosiones_1.transform.rotation)));
			array_explosiones_1[i].transform.parent=punto_instanciacion_explosiones_1.transform;
			((Reset)(array_explosiones_1[i].GetComponent(typeof(Reset)))).EstablecerPuntoReset(punto_instanciacion_explosiones_1);
			array_explosiones_1[i].SetActive(false);			
		}
	}

	/// <summary>
	/// Creates the 2 smoke instances, the smallest pool.
	/// </summary>
	public virtual void InstanciarHumoExplosiones_0_Pool(){

		array_humo_explosiones_0 = ((GameObject[])(new UnityScript.Lang.Array(2)).ToBuiltin(typeof(GameObject)));

		for(int i=0; i<array_humo_explosiones_0.Length;i++){
			
			array_humo_explosiones_0[i]=((GameObject)(Instantiate(prefab_humo_explosion_0, punto_instanciacion_humo_explosiones_0.transform.position, punto_instanciacion_humo_explosiones_0.transform.rotation)));
			array_humo_explosiones_0[i].transform.parent=punto_instanciacion_humo_explosiones_0.transform;
			((Reset)(array_humo_explosiones_0[i].GetComponent(typeof(Reset)))).EstablecerPuntoReset(punto_instanciacion_humo_explosiones_0);
			array_humo_explosiones_0[i].SetActive(false);		
		}
	}

	/// <summary>
	/// Creates the 4 type-0 fragment effects.
	/// </summary>
	public virtual void InstanciarMetralla_0_Pool(){
			
		array_metralla_0 = ((GameObject[])(new UnityScript.Lang.Array(4)).ToBuiltin(typeof(GameObject)));

		for(int i=0; i<array_metralla_0.Length;i++){
			
			array_metralla_0[i]=((GameObject)(Instantiate(prefab_metralla_0, punto_instanciacion_metralla_0.transform.position, punto_instanciacion_metralla_0.transform.rotation)));
			array_metralla_0[i].transform.parent=punto_instanciacion_metralla_0.transform;
			((Reset)(array_metralla_0[i].GetComponent(typeof(Reset)))).EstablecerPuntoReset(punto_instanciacion_metralla_0);
			array_metralla_0[i].SetActive(false);		
		}
	}

	/// <summary>
	/// Creates the 4 type-1 fragment effects from prefab_metralla_1.
	/// </summary>
	public virtual void InstanciarMetralla_1_Pool(){
		
		array_metralla_1 = ((GameObject[])(new UnityScript.Lang.Array(4)).ToBuiltin(typeof(GameObject)));
		
		for(int i=0; i<array_metralla_1.Length;i++){
			
			array_metralla_1[i]=((GameObject)(Instantiate(prefab_metralla_1, punto_instanciacion_metralla_1.transform.position, punto_instanciacion_metralla_1.transform.rotation)));
			array_metralla_1[i].transform.parent=punto_instanciacion_metralla_1.transform;
			((Reset)(array_metralla_1[i].GetComponent(typeof(Reset)))).EstablecerPuntoReset(punto_instanciacion_metralla_1);
			array_metralla_1[i].SetActive(false);		
		}
	}

	/// <summary>
	/// Creates the 4 limb-explosion effects.
	/// </summary>
	public virtual void InstanciarExplosionesMiembros_0_Pool(){
			
		array_explosiones_miembros_0 = ((GameObject[])(new UnityScript.Lang.Array(4)).ToBuiltin(typeof(GameObject)));

		for(int i=0; i<array_explosiones_miembros_0.Length;i++){
			
			array_explosiones_miembros_0[i]=((GameObject)(Instantiate(prefab_explosion_miembros_0, punto_instanciacion_explosiones_miembros_0.transform.position, punto_instanciacion_explosiones_miembros_0.transform.rotation)));
			array_explosiones_miembros_0[i].transform.parent=punto_instanciacion_explosiones_miembros_0.transform;
			((Reset)(array_explosiones_miembros_0[i].GetComponent(typeof(Reset)))).EstablecerPuntoReset(punto_instanciacion_explosiones_miembros_0);
			array_explosiones_miembros_0[i].SetActive(false);		
		}
	}

	/// <summary>
	/// Creates the 10 blood effects.
	/// </summary>
	public virtual void InstanciarSangre_0_Pool(){
		
		array_sangre_0 = ((GameObject[])(new UnityScript.Lang.Array(10)).ToBuiltin(typeof(GameObject)));
		
		for(int i=0; i<array_sangre_0.Length;i++){
			
			array_sangre_0[i]=((GameObject)(Instantiate(prefab_sangre_0, punto_instanciacion_sangre_0.transform.position, punto_instanciacion_sangre_0.transform.rotation)));
			array_sangre_0[i].transform.parent=punto_instanciacion_sangre_0.transform;
			((Reset)(array_sangre_0[i].GetComponent(typeof(Reset)))).EstablecerPuntoReset(punto_instanciacion_sangre_0);
			array_sangre_0[i].SetActive(false);		
		}
	}

	/// <summary>
	/// Creates the 50 limbs, the largest pool, so Awake instantiates 50 objects here and 102 across
	/// all nine pools.
	/// </summary>
	public virtual void InstanciarMiembros_0_Pool(){
		
		array_miembros_0 = ((GameObject[])(new UnityScript.Lang.Array(50)).ToBuiltin(typeof(GameObject)));
		
		for(int i=0; i<array_miembros_0.Length;i++){
			
			array_miembros_0[i]=((GameObject)(Instantiate(prefab_miembro_0, punto_instanciacion_miembros_0.transform.position, punto_instanciacion_miembros_0.transform.rotation)));
			array_miembros_0[i].transform.parent=punto_instanciacion_miembros_0.transform;
			((Reset)(array_miembros_0[i].GetComponent(typeof(Reset)))).EstablecerPuntoReset(punto_instanciacion_miembros_0);
			array_miembros_0[i].SetActive(false);		
		}
	}

	public virtual void Main(){}
		
}
