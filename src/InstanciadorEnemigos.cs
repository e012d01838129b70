/*
 * Spawns enemy groups from prefabs in Awake: one helicopter system at every object tagged
 * PuntoInstanciarHelicopteros, and one zombie group at every object tagged PuntoInstanciarZombies.
 * It also spawns one hunter-drone system at the first PuntoInstanciarDroneCazador. Each copy takes
 * its spawn point's position and rotation and is parented under its named container. Awake runs
 * before any Start, so GestionEnemigos later finds these containers with their children already
 * attached and hides them.
 */
using UnityEngine;

public class InstanciadorEnemigos : MonoBehaviour {
	
	public GameObject prefab_grupo_zombies;
	public GameObject prefab_sistema_helicoptero;
	public GameObject prefab_sistema_drone_cazador;
	private GameObject[] array_puntos_intanciar_sistemas_helicopteros;
	private GameObject[] array_puntos_intanciar_sistemas_drone_cazador;
	private GameObject[] array_puntos_intanciar_grupos_zombies;
	private GameObject padre_sistemas_helicopteros;
	private GameObject padre_sistemas_drone_cazador;
	private GameObject padre_grupos_zombies;

	
	public void Awake () {
		// FindGameObjectsWithTag returns an empty array when nothing matches, so the matching loop
		// below spawns nothing.
		array_puntos_intanciar_sistemas_helicopteros = GameObject.FindGameObjectsWithTag("PuntoInstanciarHelicopteros");
		array_puntos_intanciar_sistemas_drone_cazador = GameObject.FindGameObjectsWithTag("PuntoInstanciarDroneCazador");
		array_puntos_intanciar_grupos_zombies = GameObject.FindGameObjectsWithTag("PuntoInstanciarZombies");
		padre_sistemas_helicopteros = GameObject.Find("SistemasHelicopteros");
		padre_sistemas_drone_cazador = GameObject.Find("SistemasDroneCazadores");
		padre_grupos_zombies = GameObject.Find("SistemasZombies");
		
		for(int i=0; i<array_puntos_intanciar_sistemas_helicopteros.Length; i++){
			GameObject prefab = (GameObject) Instantiate(prefab_sistema_helicoptero, array_puntos_intanciar_sistemas_helicopteros[i].transform.position, array_puntos_intanciar_sistemas_helicopteros[i].transform.rotation);
			prefab.transform.parent = padre_sistemas_helicopteros.transform;
		}
		
		for(int i=0; i<array_puntos_intanciar_grupos_zombies.Length; i++){
			GameObject prefab = (GameObject) Instantiate(prefab_grupo_zombies, array_puntos_intanciar_grupos_zombies[i].transform.position, array_puntos_intanciar_grupos_zombies[i].transform.rotation);
			prefab.transform.parent = padre_grupos_zombies.transform;
		}

		// Only index 0 is used; at least one drone spawn point must exist, or this indexing
		// throws.
		GameObject prefab_cazador = (GameObject) Instantiate(prefab_sistema_drone_cazador, array_puntos_intanciar_sistemas_drone_cazador[0].transform.position, array_puntos_intanciar_sistemas_drone_cazador[0].transform.rotation);
		prefab_cazador.transform.parent = padre_sistemas_drone_cazador.transform;
	}
}
