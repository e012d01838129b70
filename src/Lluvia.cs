using UnityEngine;

/**
	Clase que se encarga del control de la lluvia
*/
public class Lluvia : MonoBehaviour
{
	// Guarda el objeto del player
	private GameObject player;
	
	// Controla la velocidad del rigidbody	
	private float velocidad_rigidbody;
	
	public GameObject particulas_lluvia;
	
	/// <summary>
	/// The player is looked up on each enable. With no Player tag, Update does nothing.
	/// </summary>
	void OnEnable()
	{
		// Inicializa el GameOject player
		player = GameObject.FindGameObjectWithTag("Player");
	}
	
	// Toma la velocidad del rigidbody del player en cada paso de físicas
    void FixedUpdate () 
	{ 
		// Speed is sampled in the physics step and used by the next Update.
		if(player)
			velocidad_rigidbody = player.rigidbody.velocity.magnitude;
	}
	
    void Update () 
	{
		// Si el objeto expuesto es nulo no sigue y si no lo es le asignamos su transform de posición
		if(player){
			// Si la velocidad no supera 20 entonces coloca la lluvia
			if(velocidad_rigidbody <= 20){
				// Activa las gotas de particulas
				particulas_lluvia.SetActive(true);
				
				// Manteiene su posición constante con el player		
				transform.position = player.transform.position;
			}
			else{
				// Desactiva la colocación de las gotas de agua
				particulas_lluvia.SetActive(false);
			}
		}
	}
	
}
