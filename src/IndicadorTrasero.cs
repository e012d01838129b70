/*
 * Each frame picks the nearest AI car behind the player and shows that driver's face and distance
 * on screen, or hides both. Start fills two parallel arrays by index: the car objects and their
 * ControlMonoplazaIA scripts. Update reads both arrays, so it depends on Start having run first.
 */
using UnityEngine;

[System.Serializable]
public class IndicadorTrasero : MonoBehaviour {

public GUIText guitext_distancia;
public GUITexture guitexture_cara_piloto_ia;
private float separacion_gui;

private GameObject player;
private Vector3 posicion_relativa_al_player;

private GameObject[] array_players_ia;
private float distancia_monoplaza_mas_cercano;
private float distancia_auxiliar;
private int indice_array_monoplaza_mas_cercano;

private Camera camara_exterior;
private CambioCamara script_cambio_camara;
private ControlMonoplazaIA[] array_script_control_monoplaza_ia;

	/// <summary>
	/// True while Update has the face indicator shown.
	/// </summary>
	public bool FlechaIndicadorTraseroActivada (){
		return guitexture_cara_piloto_ia.gameObject.activeSelf;
	}

	/// <summary>
	/// Holds 100 when the last Update found no car behind; a real index can remain while the
	/// indicator is hidden for range.
	/// </summary>
	public int IndicePilotoIATrasero (){
		return indice_array_monoplaza_mas_cercano;
	}

	public void Awake () {
		camara_exterior = GameObject.Find("Main Camera").GetComponent<Camera>();
	}

	public void Start () {
		script_cambio_camara = GameObject.Find("GameLogic").GetComponent<CambioCamara>();
		// Gap between face and distance text, e.g. 60 px on a 1000 px wide screen.
		separacion_gui = Screen.width * 0.06f;
		player = GameObject.FindGameObjectWithTag("Player");
		
		// Slot i holds the object tagged Player_IA_i, or null when no object carries that tag.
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
		// Null cars leave their script slot null as well.
		for(int i = 0; i < array_script_control_monoplaza_ia.Length; i++)
			if(array_players_ia[i] != null)
				array_script_control_monoplaza_ia[i] = array_players_ia[i].GetComponent<ControlMonoplazaIA>();
	}

	public void Update () {
		// Busco el monoplaza más cercano y que se encuentre por detrás del coche del jugador.
		distancia_monoplaza_mas_cercano = 5000;
		// 5000 is larger than any distance that can be shown, and index 100 means no car found.
		distancia_auxiliar = distancia_monoplaza_mas_cercano;
		indice_array_monoplaza_mas_cercano = 100;
		for(int i = 0; i < array_players_ia.Length; i++){
			// Scanning stops at the first empty slot, so cars in later slots are not checked.
			if(array_players_ia[i] != null)		// Hay monoplazas IA sin pilotos, por eso compruebo si esta en escena.
				distancia_auxiliar = Vector3.Distance(player.transform.position, array_players_ia[i].transform.position);
			else
				break;
			if(distancia_auxiliar < distancia_monoplaza_mas_cercano){
				posicion_relativa_al_player = player.transform.InverseTransformPoint(array_players_ia[i].transform.position);
				// Negative local z puts the car behind the player's forward direction.
				if(posicion_relativa_al_player.z < 0){
					distancia_monoplaza_mas_cercano = distancia_auxiliar;
					indice_array_monoplaza_mas_cercano = i;
				}
			}
		}
		
		// The indicator appears only for cars between 8 and 100 units away.
		if(indice_array_monoplaza_mas_cercano == 100 || distancia_monoplaza_mas_cercano > 100 || distancia_monoplaza_mas_cercano < 8){
			guitexture_cara_piloto_ia.gameObject.SetActive(false);
			guitext_distancia.gameObject.SetActive(false);
			return;
		} else {
			guitexture_cara_piloto_ia.gameObject.SetActive(true);
			guitexture_cara_piloto_ia.texture = array_script_control_monoplaza_ia[indice_array_monoplaza_mas_cercano].GetTexturaCaraPiloto();
			
			guitext_distancia.gameObject.SetActive(true);
			
			// Only the screen x of the car is used.
			float player_screen_position = camara_exterior.WorldToScreenPoint(array_players_ia[indice_array_monoplaza_mas_cercano].transform.position).x;
			Rect inset = guitexture_cara_piloto_ia.guiTexture.pixelInset;
			inset.x = player_screen_position;
			guitexture_cara_piloto_ia.guiTexture.pixelInset = inset;
			// The x is mirrored, e.g. 300 on a 1000 px screen becomes 700.
			inset.x = Screen.width - guitexture_cara_piloto_ia.guiTexture.pixelInset.x;
			guitexture_cara_piloto_ia.guiTexture.pixelInset = inset;
			// With a 50 px texture on a 1000 px screen, x is kept within 0 to 850.
			inset.x = Mathf.Clamp( guitexture_cara_piloto_ia.guiTexture.pixelInset.x, 0, Screen.width - 3 * guitexture_cara_piloto_ia.guiTexture.pixelInset.width); 
			guitexture_cara_piloto_ia.guiTexture.pixelInset = inset;
			// The distance text sits separacion_gui pixels to the right of the face texture's x.
			float separacion_gui_texturas = guitexture_cara_piloto_ia.guiTexture.pixelInset.x + separacion_gui;
			Vector2 offset = guitext_distancia.guiText.pixelOffset;
			offset.x = separacion_gui_texturas;
			guitext_distancia.guiText.pixelOffset = offset;
			// A distance of 20.7 is shown as 14.
			guitext_distancia.guiText.text = Mathf.FloorToInt(distancia_monoplaza_mas_cercano - 6) + "";	// Le resto 6 porque el centro de coordenadas del monoplaza
																										// no coincide con el pivote del coche.
		}
	}
}
