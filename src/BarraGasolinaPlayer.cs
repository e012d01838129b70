/*
 * Scales this bar's height each frame to the fuel of the object tagged Player.
 */
using UnityEngine;

[System.Serializable]
public class BarraGasolinaPlayer : MonoBehaviour {

private ParametrosEspecialesCoche script_parametros_especiales_coche;

	public void Start () {
		script_parametros_especiales_coche = GameObject.FindGameObjectWithTag("Player").GetComponent<ParametrosEspecialesCoche>();
	}

	public void Update () {
		// A fuel value of 50 gives a height scale of 0.5.
		float escala = script_parametros_especiales_coche.GetGasolina() / 100;
		Vector3 escala_local = transform.localScale;
		escala_local.y = escala;
		transform.localScale = escala_local;
	}
}
