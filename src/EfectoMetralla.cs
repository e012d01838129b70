/*
 * Each time this object is enabled, spawns five copies of a fragment prefab: one at its own
 * position and four offset by half a unit on two or three axes. Each copy gets a random
 * whole-number uniform scale.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class EfectoMetralla : MonoBehaviour {

	public GameObject metralla;
	GameObject[] array_metralla;

	[Range(1,10)]
	public float max_size_metralla;

	/// <summary>
	/// Runs on every enable, so an object that is deactivated and reactivated spawns a fresh set of
	/// five fragments.
	/// </summary>
	public virtual void OnEnable(){

		array_metralla=((GameObject[])(new UnityScript.Lang.Array(5)).ToBuiltin(typeof(GameObject)));
		array_metralla[0]=((GameObject)(UnityEngine.Object.Instantiate(metralla, new Vector3((transform.position.x+0.5f), (transform.position.y+0.5f), (transform.position.z+0.5f)), transform.rotation)));
		array_metralla[1]=((GameObject)(UnityEngine.Object.Instantiate(metralla, new Vector3(transform.position.x, (transform.position.y+0.5f), (transform.position.z+0.5f)), transform.rotation)));
		array_metralla[2]=((GameObject)(UnityEngine.Object.Instantiate(metralla, new Vector3((transform.position.x+0.5f), transform.position.y, (transform.position.z+0.5f)), transform.rotation)));
		array_metralla[3]=((GameObject)(UnityEngine.Object.Instantiate(metralla, new Vector3((transform.position.x+0.5f), (transform.position.y+0.5f), transform.position.z), transform.rotation)));
		array_metralla[4]=((GameObject)(UnityEngine.Object.Instantiate(metralla, new Vector3(transform.position.x, transform.position.y, transform.position.z), transform.rotation)));

		for(int i=0; i<array_metralla.Length; i++){

			// The float overload of Random.Range is used because the maximum is a float; the cast
			// truncates, so a draw of 3.8 gives scale 3.
			int escala=((int)(UnityEngine.Random.Range(1, max_size_metralla)));
			array_metralla[i].transform.localScale=new Vector3(escala, escala, escala);
		}
	}

	public virtual void Main(){}
}
