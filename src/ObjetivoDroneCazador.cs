using UnityEngine;

public class ObjetivoDroneCazador : MonoBehaviour {
	
	private GameObject player;
	public float altura;
	public float distancia;
	private Vector3 aux;

	public void Start () {
		player = GameObject.FindGameObjectWithTag("Player");
		transform.position = player.transform.position;
	}
	
	public void Update () {
		
		aux = player.transform.TransformPoint (0, 0, distancia);
		aux.y = altura;
		transform.position = aux;
		
	} 
}
