/*
 * Spins the object about its local forward axis and pulses it, swapping its scale between the
 * initial x scale and 70% of it every 0.08 seconds. An initial x scale of 2 alternates with 1.4 on
 * all three axes.
 */
using System;
using UnityEngine;
[Serializable]
public class EfectosFlash : MonoBehaviour {

	public float velocidad_rotacion;
	float tiempo;
	readonly float retardo=0.08f;

	float escala_inicial;
	float escala_reducida;
	float escala_actual;

	public virtual void Awake(){

		escala_inicial=transform.localScale.x;
		escala_reducida=escala_inicial*0.7f;
		escala_actual=escala_inicial;
	}
		

	public virtual void Update(){

		transform.Rotate((Vector3.forward*Time.deltaTime)*velocidad_rotacion);
	
		// tiempo starts at zero, so the first swap happens on the first frame.
		if(tiempo<Time.time){
		
			if(escala_actual==escala_inicial){
			
				transform.localScale=new Vector3(escala_reducida, escala_reducida, escala_reducida);
				escala_actual=escala_reducida;
			}else{
			
				transform.localScale=new Vector3(escala_inicial, escala_inicial, escala_inicial);
				escala_actual=escala_inicial;
			}

			tiempo=Time.time+retardo;

		}

	}

	public virtual void Main(){}
}
