/*
 * Each frame, sets the health bar object's local x scale to the sibling DamageManagerIA's salud
 * divided by 500, so 500 health draws a full bar.
 */
using UnityEngine;

[System.Serializable]
public class BarraSaludIA : MonoBehaviour {
	private DamageManagerIA script_damage_manager;
	public GameObject barra_salud;
	
	public void Start (){
		script_damage_manager = (DamageManagerIA)GetComponent(typeof(DamageManagerIA));
	}
	public void Update (){
		float escala = script_damage_manager.salud/500;
		Vector3 escala_barra = barra_salud.transform.localScale;
		escala_barra.x = escala;
		barra_salud.transform.localScale = escala_barra;
	}
	public void Main (){
	}
}
