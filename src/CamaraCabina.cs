/*
 * Keeps the camera locked to one of two scene anchors found by name. After movement has run each
 * frame, it copies the chosen anchor's rotation and position.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class CamaraCabina : MonoBehaviour {

	GameObject[] array_objetivos;
	GameObject objetivo_actual;
	Camera esta_camara;

	public virtual void Start(){

		esta_camara=((Camera)(GetComponent(typeof(Camera))));
		array_objetivos=((GameObject[])(new UnityScript.Lang.Array(2)).ToBuiltin(typeof(GameObject)));
		array_objetivos[0]=GameObject.Find("ObjetivoCamaraCabina_0");
		array_objetivos[1]=GameObject.Find("ObjetivoCamaraCabina_1");
		objetivo_actual=array_objetivos[0];

	}

	public virtual void LateUpdate(){

		transform.rotation=objetivo_actual.transform.rotation;
		transform.position=objetivo_actual.transform.position;
	}

	/// <summary>
	/// Switches which anchor is followed; n must be 0 or 1, the array's only two slots.
	/// </summary>
	public virtual void CambiarPosicion(int n){

		objetivo_actual=array_objetivos[n];
	}
		
	public virtual void Main(){}
}
