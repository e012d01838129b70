using UnityEngine;

// Deja un item donde un coche IA ha reventado
public class GestionItems : MonoBehaviour {

	public GameObject prefab_item;

	/// <summary>
	/// Spawns the item at the given transform's position and rotation; t must not be null.
	/// </summary>
	public void ActivarItem (Transform t) {
		Instantiate(prefab_item, t.position, t.rotation);
	}
}
