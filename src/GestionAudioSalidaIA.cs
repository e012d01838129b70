/*
 * Starts this object's own sound, then collects the eleven cars tagged Player_IA_0 to Player_IA_10
 * and their AudioSource components. Each frame it asks GestionarSalida whether the start is
 * allowed. Once it is, it plays the sources of the even-indexed cars and switches its own
 * GameObject off, so that branch runs a single time. ActivarAudioMotorIA plays all eleven sources.
 */
using UnityEngine;

public class GestionAudioSalidaIA : MonoBehaviour {
	
	private GameObject[] array_players_ia;
	private AudioSource[] array_audio_ia;
	private GestionarSalida script_gestionar_salida;
	
	public void Start () {
		
		audio.Play();
		script_gestionar_salida = (GestionarSalida) GameObject.Find("GameLogic").GetComponent(typeof(GestionarSalida));
		array_players_ia = new GameObject[11];
		array_players_ia[0] = GameObject.FindGameObjectWithTag("Player_IA_0");
		array_players_ia[1] = GameObject.FindGameObjectWithTag("Player_IA_1");
		array_players_ia[2] = GameObject.FindGameObjectWithTag("Player_IA_2");
		array_players_ia[3] = GameObject.FindGameObjectWithTag("Player_IA_3");
		array_players_ia[4] = GameObject.FindGameObjectWithTag("Player_IA_4");
		array_players_ia[5] = GameObject.FindGameObjectWithTag("Player_IA_5");
		array_players_ia[6] = GameObject.FindGameObjectWithTag("Player_IA_6");
		array_players_ia[7] = GameObject.FindGameObjectWithTag("Player_IA_7");
		array_players_ia[8] = GameObject.FindGameObjectWithTag("Player_IA_8");
		array_players_ia[9] = GameObject.FindGameObjectWithTag("Player_IA_9");
		array_players_ia[10] = GameObject.FindGameObjectWithTag("Player_IA_10");
		array_audio_ia = new AudioSource[11];
		
		for(int i = 0; i < array_players_ia.Length; i++)
			array_audio_ia[i] = (AudioSource) array_players_ia[i].GetComponent(typeof(AudioSource));
		
	}
	
	public void Update () {
		
		if(script_gestionar_salida.GetSalidaPermitida() == true){
			for(int i = 0; i < array_players_ia.Length; i++){
				// i % 2 == 0 selects indexes 0, 2, 4, 6, 8 and 10, which is six of the eleven
				// cars.
				if(i % 2 == 0){
					array_audio_ia[i].Play();
				}
			}
			// Deactivating the GameObject stops Update, so these sounds are triggered only once.
			this.gameObject.SetActive(false);
		}	
		
	}
	
	public void ActivarAudioMotorIA(){
		for(int i = 0; i < array_players_ia.Length; i++){
			array_audio_ia[i].Play();
		}
	}
}
