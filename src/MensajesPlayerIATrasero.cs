/*
 * Posts chat lines from an AI driver to the race HUD. While
 * IndicadorTrasero.FlechaIndicadorTraseroActivada() is true, Update waits out a delay and gets a
 * car index from IndicePilotoIATrasero. It then sends GUICarrera a random line from a local copy
 * of TextoJuego.array_mensajes_ia, together with that driver's face texture, and draws the next
 * delay at random.
 */
using UnityEngine;

public class MensajesPlayerIATrasero : MonoBehaviour {
	
	private SistemaDisparoCochesIA script_sistema_disparo_coches_ia;
	private GUICarrera script_informacion_gui_carrera;
	private IndicadorTrasero script_indicador_trasero;
	/// <summary>
	/// Seconds to wait between lines; starts at 5 and is redrawn after each message.
	/// </summary>
	private float retardo_mensaje;
	/// <summary>
	/// Seconds since the last message; it keeps counting while the indicator is off.
	/// </summary>
	private float tiempo_mensaje;		
	private ControlMonoplazaIA[] array_script_control_monoplaza_ia;
	private GameObject[] array_players_ia;
	private Texture textura_cara_piloto_ia;
	private int indice_piloto_trasero;	
	private string[] array_mensajes;
	
	public MensajesPlayerIATrasero(){
		retardo_mensaje = 5;		
	}
	
	public void Start () {
		script_sistema_disparo_coches_ia = (SistemaDisparoCochesIA) GetComponent(typeof(SistemaDisparoCochesIA));
		script_indicador_trasero = (IndicadorTrasero) GameObject.Find("IndicadorTrasero").GetComponent(typeof(IndicadorTrasero));
		// GUICarrera is read from this same GameObject, unlike IndicadorTrasero, which is found by
		// name.
		script_informacion_gui_carrera = (GUICarrera) GetComponent(typeof(GUICarrera));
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
		
		// Copies entries 0 to 28, so TextoJuego.array_mensajes_ia must hold at least 29 lines.
		array_mensajes = new string[29];
		array_mensajes[0] = TextoJuego.array_mensajes_ia[0];
		array_mensajes[1] = TextoJuego.array_mensajes_ia[1];
		array_mensajes[2] = TextoJuego.array_mensajes_ia[2];
		array_mensajes[3] = TextoJuego.array_mensajes_ia[3];
		array_mensajes[4] = TextoJuego.array_mensajes_ia[4];
		array_mensajes[5] = TextoJuego.array_mensajes_ia[5];
		array_mensajes[6] = TextoJuego.array_mensajes_ia[6];
		array_mensajes[7] = TextoJuego.array_mensajes_ia[7];
		array_mensajes[8] = TextoJuego.array_mensajes_ia[8];
		array_mensajes[9] = TextoJuego.array_mensajes_ia[9];
		array_mensajes[10] = TextoJuego.array_mensajes_ia[10];
		array_mensajes[11] = TextoJuego.array_mensajes_ia[11];
		array_mensajes[12] = TextoJuego.array_mensajes_ia[12];
		array_mensajes[13] = TextoJuego.array_mensajes_ia[13];
		array_mensajes[14] = TextoJuego.array_mensajes_ia[14];
		array_mensajes[15] = TextoJuego.array_mensajes_ia[15];
		array_mensajes[16] = TextoJuego.array_mensajes_ia[16];
		array_mensajes[17] = TextoJuego.array_mensajes_ia[17];
		array_mensajes[18] = TextoJuego.array_mensajes_ia[18];
		array_mensajes[19] = TextoJuego.array_mensajes_ia[19];
		array_mensajes[20] = TextoJuego.array_mensajes_ia[20];
		array_mensajes[21] = TextoJuego.array_mensajes_ia[21];
		array_mensajes[22] = TextoJuego.array_mensajes_ia[22];
		array_mensajes[23] = TextoJuego.array_mensajes_ia[23];
		array_mensajes[24] = TextoJuego.array_mensajes_ia[24];
		array_mensajes[25] = TextoJuego.array_mensajes_ia[25];
		array_mensajes[26] = TextoJuego.array_mensajes_ia[26];
		array_mensajes[27] = TextoJuego.array_mensajes_ia[27];
		array_mensajes[28] = TextoJuego.array_mensajes_ia[28];
	}
	
	public void Update () {
		
		tiempo_mensaje += Time.deltaTime;
		if(script_indicador_trasero.FlechaIndicadorTraseroActivada()){
			// The timer runs even while the indicator is off, so a line can appear on the first
			// frame it turns on.
			if(tiempo_mensaje >= retardo_mensaje){	
				tiempo_mensaje = 0;
				indice_piloto_trasero = script_indicador_trasero.IndicePilotoIATrasero();
				textura_cara_piloto_ia = array_script_control_monoplaza_ia[indice_piloto_trasero].GetTexturaCaraPiloto();
				// Random.Range(0, 29) with ints yields 0 to 28, so every copied line can be
				// chosen.
				script_informacion_gui_carrera.MostrarNuevoMensaje(array_mensajes[Random.Range(0,array_mensajes.Length)], 2, textura_cara_piloto_ia);
				// With the int overload, the next wait is a whole number from 5 to 19 seconds.
				retardo_mensaje = Random.Range(5,20);
			}
		}
	}
}
