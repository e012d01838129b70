using UnityEngine;

public class ElementosPlayer : MonoBehaviour
{
	// Partículas de los impactos del player
	private GameObject particulas_impacto_disparo_coches_ia;
	private GameObject particulas_impacto_disparo_helicopteros_ia;
	
	/* -	FUNCIONES GET	- */
	
	/**
	
	Función que devuelve el gameObject del disparo a los coches
	
	@return particulas_impacto_disparo_coches_ia gameObject del objeto particulas_impacto_disparo_coches_ia
	
	*/
	public GameObject GetParticulasImpactosDisparoCochesIA()
	{
		return particulas_impacto_disparo_coches_ia;
	}
	
	/**
	
	Función que devuelve el gameObject del disparo a los helicopteros
	
	@return particulas_impacto_disparo_helicopteros_ia gameObject del objeto particulas_impacto_disparo_helicopteros_ia
	
	*/
	public GameObject GetParticulasImpactosDisparoHelicopterosIA()
	{
		return particulas_impacto_disparo_helicopteros_ia;
	}
	
 	/// <summary>
 	/// GameObject.Find skips inactive objects, so both particle objects must be active in the scene
 	/// when this runs.
 	/// </summary>
 	void Start ()
	{
		// Inicializamos los objetos del player	
		particulas_impacto_disparo_coches_ia = GameObject.Find("MetrallaImpactoBulletPlayer");
		particulas_impacto_disparo_helicopteros_ia = GameObject.Find("MetrallaImpactoBulletPlayerHelicoptero");
		
		// Los desactivamos
		particulas_impacto_disparo_coches_ia.SetActive(false);
		// Once deactivated they can no longer be found by name; other scripts reach them only
		// through the getters, which return null before Start.
		particulas_impacto_disparo_helicopteros_ia.SetActive(false);
	}
}
