/*
 * Burns fuel in proportion to speed. FixedUpdate records this object's rigidbody speed, and every
 * five seconds Update subtracts 0.02 times that speed from the fuel held by the
 * ParametrosEspecialesCoche on the Player-tagged object.
 */
using UnityEngine;

[System.Serializable]
public class GestionGasolinaPlayer : MonoBehaviour {
	
	private ParametrosEspecialesCoche script_parametros_especiales_coche;
	
	private float velocidad_rigidbody;
	private float gasto;
	private float tiempo;
	private float retardo_gasto_gasolina;
	
	public GestionGasolinaPlayer () {
		retardo_gasto_gasolina = 5;
	}
	
	void Start () {
		
		script_parametros_especiales_coche = (ParametrosEspecialesCoche)GameObject.FindGameObjectWithTag("Player").GetComponent(typeof(ParametrosEspecialesCoche) );
	}
	
	void FixedUpdate (){
		
		velocidad_rigidbody = rigidbody.velocity.magnitude;

	}
	
	void Update () {
		
		tiempo += Time.deltaTime;
		
		if(tiempo > retardo_gasto_gasolina){
			
			// A speed of 30 costs 0.6 fuel per interval; resetting tiempo to 0 drops any time past
			// the five seconds.
			gasto = velocidad_rigidbody*0.02f;
			
			script_parametros_especiales_coche.SetGasolina(script_parametros_especiales_coche.GetGasolina()-gasto);
			
			tiempo = 0;
			
		}
		
	}
	

}
