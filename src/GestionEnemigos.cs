/*
 * Hides four enemy containers at start. On each call from outside, it turns some of them back on
 * and posts a warning with an icon to GUICarrera. On lap 1 it enables helicopters and zombies.
 * Every call then picks one of the two drone types at random.
 */
using UnityEngine;

public class GestionEnemigos : MonoBehaviour {
	 
	private GameObject sistemas_helicopteros;
	private GameObject drone_cazador;
	private GameObject drone_predator;
	private GameObject zombies;
	private int indice_enemigo_activo;
	private GUICarrera script_informacion_gui_carrera;
	
	/// <summary>
	/// Icons by index as used in the messages below: 0 Predator drone, 1 helicopters, 2 hunter
	/// drone, 3 zombies.
	/// </summary>
	public Texture[] array_texturas_enemigos;
	
	
	public void Start () {
		drone_cazador = GameObject.Find("SistemasDroneCazadores");
		drone_predator = GameObject.Find("SistemaDronePredator");
		sistemas_helicopteros = GameObject.Find("SistemasHelicopteros");
		zombies = GameObject.Find("SistemasZombies");
		script_informacion_gui_carrera = (GUICarrera) GameObject.Find("GameLogic").GetComponent(typeof(GUICarrera));
		zombies.SetActive(false);
		sistemas_helicopteros.SetActive(false);
		drone_cazador.SetActive(false);
		drone_predator.SetActive(false);
	}
	
	public void ActivarEnemigoAleatorio (int lap) {
		
		if(lap == 1){
			sistemas_helicopteros.SetActive(true);
			script_informacion_gui_carrera.MostrarNuevoMensaje("Atencion, Peligro!!!\nHelicopteros exterminadores cerca", 2, array_texturas_enemigos[1]);	
			zombies.SetActive(true);
			script_informacion_gui_carrera.MostrarNuevoMensaje("Atencion, Peligro!!!\nZombies", 2, array_texturas_enemigos[3]);	
		}
		
		// The int overload of Random.Range excludes its maximum, so the result is 0 or 1.
		indice_enemigo_activo = Random.Range(0,2);
		
		if(indice_enemigo_activo == 0){	
			script_informacion_gui_carrera.MostrarNuevoMensaje("Atencion, Peligro!!!\nDrone Predator sobrevolando la zona", 2, array_texturas_enemigos[0]);	
			drone_predator.SetActive(true);
			drone_cazador.SetActive(false);
		}
		else if(indice_enemigo_activo == 1 && VariablesGlobales.drones_eliminados == 0){	
			script_informacion_gui_carrera.MostrarNuevoMensaje("Atencion, Peligro!!!\nDrone Cazador en el aire", 2, array_texturas_enemigos[2]);	
			drone_predator.SetActive(false);
			drone_cazador.SetActive(true);
		}
		
	}
}
