using UnityEngine;

// Clase para mostrar los fps por pantalla
public class MostrarFPS : MonoBehaviour
{
	/// <summary>
	/// FPS is averaged over 0.5 s windows.
	/// </summary>
	private float updateInterval = 0.5f;
	private float accum = 0; // FPS acumulados en el intervalo
	private int   frames = 0; // Cuadros que se han pintado en el intervalo
	private float timeleft; // Tiempo que falta para el siguiente intervalo de actualizacion
	private string Texto_FPS;
	
	float Ancho_Pantalla;
	float Ancho_GUI_FRAMES;
	float Alto_GUI_FRAMES;
	float Posicion_X_FRAMES;
	float Posicion_Y_FRAMES;
	
	public GUISkin MiSkin;
	
	// Script del player
	ControlCochePlayer ScriptPlayer;	
	
	void Awake(){
		Ancho_Pantalla = Screen.width;
		Ancho_GUI_FRAMES = Screen.width / 5;
		// Integer division: a width of 1280 gives 256 by 36.
		Alto_GUI_FRAMES = Screen.width / 35;
		
		Posicion_X_FRAMES = (Ancho_Pantalla / 2f) - (Ancho_GUI_FRAMES/ 2f);
		Posicion_Y_FRAMES = Screen.height * 0.95f;
	}
	
	void Start()
	{
		timeleft = updateInterval; 
		ScriptPlayer = (ControlCochePlayer)GameObject.FindGameObjectWithTag("Player").GetComponent(typeof(ControlCochePlayer));
	}

	// Actualizar el tiempo por cada frame que se muestre
	void Update()
	{
		timeleft -= Time.deltaTime;
		// Adds this frame's rate weighted by timeScale: deltaTime 0.02 at scale 1 adds 50. At
		// timeScale 0 each frame adds 0.
		accum += Time.timeScale / Time.deltaTime;
		++frames;
			
		if( timeleft <= 0.0 ) {
			timeleft = updateInterval;
			// The shown value is the mean of per-frame rates, e.g. 25 frames at 50 give "50.00".
			// Until the first window closes, the label shows only "FPS : ".
			Texto_FPS = string.Empty + (accum/frames).ToString("f2");
			accum = 0.0F;
			frames = 0;
		}
	}
	
	void OnGUI() {
		GUI.skin = MiSkin;

		GUI.skin.label.normal.textColor = Color.black;
		GUI.skin.label.fontSize = Screen.width / 40;
		GUI.Label(new Rect(Posicion_X_FRAMES, Posicion_Y_FRAMES, Ancho_GUI_FRAMES, Alto_GUI_FRAMES), "FPS : " + Texto_FPS);		
    }
}
