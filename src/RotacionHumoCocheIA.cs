using UnityEngine;

public class RotacionHumoCocheIA : MonoBehaviour {

	public void Update(){
		
		float temp = -90;
		Vector3 vector =  transform.eulerAngles;
		vector.x = temp;
		transform.eulerAngles = vector;
	}
}
