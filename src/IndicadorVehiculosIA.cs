/*
 * Shows a fading face icon over the nearest AI car ahead of the player. Start gathers the eleven
 * cars and their ControlMonoplazaIA scripts. Each LateUpdate picks the closest car that is at
 * least 10 units in front of the player and places guitexture_fondo over it in Main Camera screen
 * space. It sets the icon's alpha and texture from that distance, and hides it when no chosen car
 * is between 5 and 200 units away. TexturaCaraPilotoIADelantero returns the face of the last
 * chosen car.
 */
using UnityEngine;

public class IndicadorVehiculosIA : MonoBehaviour {

	public GUITexture guitexture_fondo;
	private GameObject player;
	private Vector3 posicion_relativa_al_player;
	private GameObject[] array_players_ia;
	private float distancia_monoplaza_mas_cercano;
	private float distancia_auxiliar;
	private int indice_array_monoplaza_mas_cercano;
	private Camera camara_exterior;
	private CambioCamara script_cambio_camara;
	private ControlMonoplazaIA[] array_script_control_monoplaza_ia;
	private float smooth = 0.95F;

	public Texture TexturaCaraPilotoIADelantero(){
		// Before the first LateUpdate, or after one that found no car, the index holds 100 and
		// this lookup is out of range.
		return array_script_control_monoplaza_ia[indice_array_monoplaza_mas_cercano].GetTexturaCaraPiloto();		
	}
	
	public void Awake(){
		camara_exterior = (Camera) GameObject.Find("Main Camera").GetComponent(typeof(Camera));
	}
	
	public void Start() {
		script_cambio_camara = (CambioCamara) GameObject.Find("GameLogic").GetComponent(typeof(CambioCamara));
		player = GameObject.FindGameObjectWithTag("Player");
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
		array_script_control_monoplaza_ia = new ControlMonoplazaIA[11];
		for(int i = 0; i < array_script_control_monoplaza_ia.Length; i++)
			array_script_control_monoplaza_ia[i] = (ControlMonoplazaIA) array_players_ia[i].GetComponent(typeof(ControlMonoplazaIA));
	}
	
	/*
	 * Codigo añadido en LateUpdate para asegurar que los calculos de la distancia con los monoplazas ya esten realizados
	*/
	public void LateUpdate () {

		// 5000 and 100 are sentinels: any distance below 5000 can win, and index 100 means no car
		// was picked.
		distancia_monoplaza_mas_cercano = 5000;
		distancia_auxiliar = distancia_monoplaza_mas_cercano;
		indice_array_monoplaza_mas_cercano = 100;
		for(int i = 0; i < array_players_ia.Length; i++){
			// The scan stops at the first missing car, so later entries are never checked.
			if(array_players_ia[i] != null)
				distancia_auxiliar = array_script_control_monoplaza_ia[i].GetDistanciaAlPlayer();
			else
				break;
			
			if(distancia_auxiliar < distancia_monoplaza_mas_cercano){
				posicion_relativa_al_player = player.transform.InverseTransformPoint(array_players_ia[i].transform.position);
				// A local z of at least 10 means the car is at least 10 units ahead along the
				// player's forward axis; cars beside or behind are skipped even if closer.
				if(posicion_relativa_al_player.z >= 10){
					distancia_monoplaza_mas_cercano = distancia_auxiliar;
					indice_array_monoplaza_mas_cercano = i;
				}
			}
		}
		// Example: a chosen car at 150 units shows the icon, while one at 3 or 250 units hides it.
		if(indice_array_monoplaza_mas_cercano != 100 
			&& distancia_monoplaza_mas_cercano <= 200 
			&& distancia_monoplaza_mas_cercano >= 5){
			
			ControlAlphaGUI(distancia_monoplaza_mas_cercano);
			guitexture_fondo.gameObject.SetActive(true);
			
			Vector2 posicion_lerp;
			Rect inset = guitexture_fondo.guiTexture.pixelInset;
			inset.x = camara_exterior.WorldToScreenPoint(array_players_ia[indice_array_monoplaza_mas_cercano].transform.position).x;
			guitexture_fondo.guiTexture.pixelInset = inset;
			inset = guitexture_fondo.guiTexture.pixelInset;
			// Uses a point 2 units above the car, so the icon sits over the car rather than at its
			// centre.
			inset.y = camara_exterior.WorldToScreenPoint(new Vector3(array_players_ia[indice_array_monoplaza_mas_cercano].transform.position.x, array_players_ia[indice_array_monoplaza_mas_cercano].transform.position.y + 2, array_players_ia[indice_array_monoplaza_mas_cercano].transform.position.z)).y;
			guitexture_fondo.guiTexture.pixelInset = inset;
			// Both ends share y, so only x moves: with x 400 and width 64 the target is 368, and
			// the result is 400 - 0.95 * 32 = 369.6, which nearly centres the icon.
			posicion_lerp = Vector2.Lerp(new Vector2(guitexture_fondo.guiTexture.pixelInset.x, guitexture_fondo.guiTexture.pixelInset.y), new Vector2(guitexture_fondo.guiTexture.pixelInset.x - (guitexture_fondo.guiTexture.pixelInset.width / 2), guitexture_fondo.guiTexture.pixelInset.y), smooth);
			inset = guitexture_fondo.guiTexture.pixelInset;
			inset.x = posicion_lerp.x;
			guitexture_fondo.guiTexture.pixelInset = inset;
			inset = guitexture_fondo.guiTexture.pixelInset;
			inset.y = posicion_lerp.y;
			guitexture_fondo.guiTexture.pixelInset = inset;
			
		} else {
			guitexture_fondo.gameObject.SetActive(false);
		}
	}
	
	public void ControlAlphaGUI(float d){
		
		// Alpha works out to (200 - d) / 20: d 200 gives 0, 190 gives 0.5, 180 gives 1, and d 5
		// gives 9.75.
		float t = (200 - d) / 2;
		float a = t / 10;
		Color color = guitexture_fondo.color;
		color.a = a;
		guitexture_fondo.color = color;
		
		guitexture_fondo.texture = array_script_control_monoplaza_ia[indice_array_monoplaza_mas_cercano].GetTexturaCaraPiloto();
		
	}
}
