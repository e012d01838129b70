/*
 * Forces x rotation to -90 every frame, keeping y and z.
 */
using UnityEngine;

public class RotacionHumoCocheIA : MonoBehaviour {

	public void Update(){
		
		Vector3 vector =  transform.eulerAngles;
		vector.x = -90;
		transform.eulerAngles = vector;
	}
}
