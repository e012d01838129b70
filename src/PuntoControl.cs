using UnityEngine;

// Punto de control de la pista: cuenta el paso de cada coche por los diez puntos de una vuelta, en orden
public class PuntoControl : MonoBehaviour {

	//Orden del punto en la pista, de 0 a 9: el 0 es la línea de salida y meta
	public int indice;

	/// <summary>
	/// The counter holds points passed: 23 means two full laps and point 3 next, so points taken
	/// out of order never count.
	/// </summary>
	public void OnTriggerEnter (Collider other) {

		//Contador del coche: 0 el player, k + 1 el coche IA con etiqueta Player_IA_k
		int contador;
		// Colliders without one of these tags leave every counter untouched.
		if (other.gameObject.tag == "Player")
			contador = 0;
		else if (other.gameObject.tag.StartsWith("Player_IA_"))
			contador = int.Parse(other.gameObject.tag.Substring("Player_IA_".Length)) + 1;
		else
			return;

		//Solo cuenta si este es el siguiente punto de control del coche
		if (GameLogic.array_variables_contador[contador] % 10 == indice)
			GameLogic.array_variables_contador[contador]++;
	}
}
