/*
 * Gives the body and both wings one material, chosen in Awake by the selected car index in
 * VariablesGlobales.
 */
using UnityEngine;

[System.Serializable]
public class MaterialesCoche : MonoBehaviour {

	public GameObject carroceria;
	public GameObject aleron_delantero;
	public GameObject aleron_trasero;
	public Material[] array_materiales;

	void Awake () {
		
		EstablecerMateriales(VariablesGlobales.coche_seleccionado);
		
	}
	
	public void EstablecerMateriales(int m){
		
		// m must be a valid index into array_materiales; for example, 2 puts array_materiales[2]
		// on all three parts.
		carroceria.renderer.material = array_materiales[m];
		aleron_delantero.renderer.material = array_materiales[m];
		aleron_trasero.renderer.material = array_materiales[m];

	}

}
