using UnityEngine;


//Para los efectos de humo de los monoplazas que usan la IA.
[System.Serializable]
public class EfectosMonoplazaIA : MonoBehaviour {

	ParticleSystem estela_tierra;
	public GameObject objeto_estela_tierra;
	float velocidad_rigidbody ;
	GameObject player;
	
	public bool desactivar_estela_humo ;
	
	void Awake () 
	{
		estela_tierra = (ParticleSystem)objeto_estela_tierra.GetComponent(typeof(ParticleSystem)) ;
		player = GameObject.FindGameObjectWithTag("Player");
		
		//desactiva si no lo necesita
		if(desactivar_estela_humo)
		{
			objeto_estela_tierra.SetActive(false) ;
			// Disabling the component stops Update, so the trail never runs for this car.
			enabled = false;
		}
		
	}
	
	void FixedUpdate ()
	{
		velocidad_rigidbody = rigidbody.velocity.magnitude ;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(objeto_estela_tierra.activeSelf)
		{
			// The trail emits only above 10 units/s and within 100 units of the player; particle
			// speed follows the car's speed.
			if(velocidad_rigidbody > 10 && Vector3.Distance(transform.position , player.transform.position) < 100.0f )
			{
				estela_tierra.enableEmission = true ;
				estela_tierra.startSpeed = velocidad_rigidbody;
			}
			else
			{
				estela_tierra.enableEmission = false ;
			}
		}
	}
}
