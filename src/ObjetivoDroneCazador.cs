/*
 * Keeps this object distancia ahead of the player along the player's forward axis, held at the
 * fixed world height altura.
 */
using UnityEngine;

public class ObjetivoDroneCazador : MonoBehaviour {
	
	private GameObject player;
	public float altura;
	public float distancia;
	private Vector3 posicion;

	public void Start () {
		player = GameObject.FindGameObjectWithTag("Player");
		transform.position = player.transform.position;
	}
	
	public void Update () {
		
		posicion = player.transform.TransformPoint (0, 0, distancia);
		posicion.y = altura;
		transform.position = posicion;
		
	} 
}
