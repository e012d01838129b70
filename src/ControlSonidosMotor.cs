/*
 * Switches between engine-sound objects based on a choice saved under the PlayerPrefs key
 * "SonidoMotor", which defaults to 1. Start applies the stored choice, SetSonidoMotor changes and
 * saves it, and GetSonidoMotorActivo reads it back.
 */
using UnityEngine;

[System.Serializable]
public class ControlSonidosMotor : MonoBehaviour {
	
	public GameObject[] array_sonidos_motor;
	
	void Start () {
		
		// All three are switched off first, so only the chosen ones end up active; the array needs
		// at least three elements.
		array_sonidos_motor[0].SetActive(false);
		array_sonidos_motor[1].SetActive(false);
		array_sonidos_motor[2].SetActive(false);
		
		
		// 0 enables element 0, 1 enables element 1, and 2 enables elements 1 and 2 together; any
		// other stored value leaves all three off.
		if(PlayerPrefs.GetInt("SonidoMotor",1) == 0) array_sonidos_motor[0].SetActive(true);
		else if(PlayerPrefs.GetInt("SonidoMotor",1) == 1) array_sonidos_motor[1].SetActive(true);
		else if(PlayerPrefs.GetInt("SonidoMotor",1) == 2){array_sonidos_motor[1].SetActive(true); array_sonidos_motor[2].SetActive(true);} 
		
		
	}
	
	public int GetSonidoMotorActivo(){return PlayerPrefs.GetInt("SonidoMotor",1);}
	
	public void SetSonidoMotor(int s){
		
		// Any s other than 0, 1 or 2 changes nothing and saves nothing.
		if(s == 0){
			array_sonidos_motor[0].SetActive(true);
			array_sonidos_motor[1].SetActive(false);
			array_sonidos_motor[2].SetActive(false);
			PlayerPrefs.SetInt("SonidoMotor",0);
		}else if(s == 1){
			array_sonidos_motor[0].SetActive(false);
			array_sonidos_motor[1].SetActive(true);
			array_sonidos_motor[2].SetActive(false);
			PlayerPrefs.SetInt("SonidoMotor",1);
		}else if(s==2){
			array_sonidos_motor[0].SetActive(false);
			array_sonidos_motor[1].SetActive(true);
			array_sonidos_motor[2].SetActive(true);
			PlayerPrefs.SetInt("SonidoMotor",1);
			PlayerPrefs.SetInt("SonidoMotor",2);
		}
		
	}
	

}
