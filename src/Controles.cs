using System;
using UnityEngine;

/// <summary>
/// Lays out the touch controls for the PlayerPrefs "Control" mode (Botones_0, Botones_1,
/// Acelerometro or Volante) and draws the steering wheel in Volante mode.
/// </summary>
[Serializable]
public class Controles : MonoBehaviour
{
	private string control;
	
	public GameObject boton_acelerador;	// La capa para el boton de acelerador (A1)
	public GameObject boton_frenar;		// La capa para el boton de frenado (F1)
	public GameObject boton_izquierda;	// La capa para el boton de girar a la izquierda (L1)
	public GameObject boton_derecha;	// La capa para el boton de girar a la derecha (R1)

	public GameObject boton_mitad_izquierda;
	public GameObject boton_mitad_derecha;
	public GameObject boton_mitad_inferior;
	
	public GameObject boton_disparo_alto;
	public GameObject boton_disparo_bajo;
	
	private WheelCollider collider_rueda_direccion_player;
	
	public	 Texture2D textura_volante;
	
	private Vector2 centro;
	
	// Las variables para el HUD del volante
	private float posicion_x_hud_volante 	= 0;
	private float posicion_y_hud_volante 	= 0;
	
	private float ancho_hud_volante;
	private float alto_hud_volante;
	
	private Rect encuadre;
	
	// Las variables para los controles por accelerometros
	private float smooth = 10;		
	
	private Matrix4x4 matrix_backup;
	private float giro_volante_gui = 0;
	
	private ControlCochePlayer script_control_coche_player;
	
	
	public void Awake() 
	{
		// The player car, tagged Player with a ControlCochePlayer, must already exist when this
		// Awake runs.
		script_control_coche_player = ((ControlCochePlayer) (GameObject.FindGameObjectWithTag("Player").GetComponent(typeof(ControlCochePlayer))));
		control = PlayerPrefs.GetString("Control", "Botones_0");
		
		// Runs in Awake, before Start has computed the wheel HUD rectangle.
		SituarControles();
	}
	
	public void Start()
	{
		// Recuperamos la rueda que mueve la direccion
		collider_rueda_direccion_player = ((WheelCollider) (GameObject.Find("FrontRightWheelColliderPlayer").GetComponent(typeof(WheelCollider))));
		
		// Dependiendo de los tamaños de HUM, movemos y redimensionamos el volante del HUD
		ancho_hud_volante = Screen.width/3.5f;
		// The wheel is square, a 3.5th of the screen width, e.g. about 365.7 px on a 1280 px
		// screen.
		alto_hud_volante = ancho_hud_volante;
		
		// This is integer division, e.g. 1280/50 gives 25.
		posicion_x_hud_volante = Screen.width/50;
		// OnGUI measures y down from the top, so this puts the wheel at the bottom-left with a
		// margin of width/50.
		posicion_y_hud_volante = Screen.height - Screen.width/50 - alto_hud_volante;
		
		encuadre = new Rect(posicion_x_hud_volante, posicion_y_hud_volante, ancho_hud_volante, alto_hud_volante);
		
		// Pivot for the rotation applied in OnGUI.
		centro = new Vector2(posicion_x_hud_volante +  ancho_hud_volante/2, posicion_y_hud_volante + alto_hud_volante/2);
		
		DesactivarControles();
	}
	
	public void DesactivarControles()
	{
	}
	
	public void SituarControles()
	{
		// En primer lugar, si el control elegido es el de los botones, los situamos en pantalla con tamaño y transparencia para no molestar
	
		// Hacemos que el boton tenga algo de transparencia, como un boton sutil
		float transparencia = 0.15f;
		// All four main buttons get 0.15 alpha in every mode, even the ones that are later hidden.
		Color color = boton_acelerador.guiTexture.color;
		color.a = transparencia;
		boton_acelerador.guiTexture.color = color;
		
		transparencia = 0.15f;
		color = boton_frenar.guiTexture.color;
		color.a = transparencia;
		boton_frenar.guiTexture.color = color;
		
		transparencia = 0.15f;
		color = boton_izquierda.guiTexture.color;
		color.a = transparencia;
		boton_izquierda.guiTexture.color = color;
		
		transparencia = 0.15f;
		color = boton_derecha.guiTexture.color;
		color.a = transparencia;
		boton_derecha.guiTexture.color = color;
		
		Rect inset;
		
		if(control == "Botones_0")
		{
			// Ahora redimensionamos y situamos el boton de F1, que sera del mismo tamaño que los otros
			boton_frenar.transform.position = Vector3.zero;
			// With zero position and scale, a GUITexture's pixelInset alone sets its rectangle in
			// pixels, measured up from the bottom-left corner. This is the opposite of OnGUI.
			boton_frenar.transform.localScale = Vector3.zero;
		
			inset = boton_frenar.guiTexture.pixelInset;
			// Integer division, e.g. 1280/7 gives 182.
			inset.width = Screen.width/7;
			inset.height = inset.width;
			
			inset.x = Screen.width - inset.width;
			inset.y = Screen.height/50;
			boton_frenar.guiTexture.pixelInset = inset;
		
			// Ahora el boton de A
			boton_acelerador.transform.position = Vector3.zero;
			boton_acelerador.transform.localScale = Vector3.zero;
		
			inset = boton_acelerador.guiTexture.pixelInset;
			inset.width = Screen.width/6;
			inset.height = inset.width;
			
			inset.x = Screen.width - inset.width;
			inset.y = Screen.height/3.5f;
			boton_acelerador.guiTexture.pixelInset = inset;
			
			// Ahora el boton de derecha
			boton_derecha.transform.position = Vector3.zero;
			boton_derecha.transform.localScale = Vector3.zero;
		
			inset = boton_derecha.guiTexture.pixelInset;
			inset.width = Screen.width/7;
			inset.height = inset.width;
			
			// The right button starts 1.3 button widths from the left edge, e.g. 182 gives 236.6.
			inset.x = inset.width + inset.width*0.3f;
			inset.y = Screen.height/50;
			boton_derecha.guiTexture.pixelInset = inset;
			
			// Ahora el boton de izquierda
			boton_izquierda.transform.position = Vector3.zero;
			boton_izquierda.transform.localScale = Vector3.zero;
		
			inset = boton_izquierda.guiTexture.pixelInset;
			inset.width = Screen.width/7;
			inset.height = inset.width;
			
			inset.x = Screen.width/50;
			inset.y = Screen.height/50;
			boton_izquierda.guiTexture.pixelInset = inset;
			
			boton_mitad_izquierda.SetActive(false);
			boton_mitad_derecha.SetActive(false);
			
		}
		else if(control == "Botones_1")
		{
			// Ahora redimensionamos y situamos el boton de F1, que sera del mismo tamaño que los otros
			boton_frenar.transform.position = Vector3.zero;
			boton_frenar.transform.localScale = Vector3.zero;
		
			inset = boton_frenar.guiTexture.pixelInset;
			inset.width = Screen.width/7;
			inset.height = inset.width;
		
			// Brake and accelerator are moved to the top-right corner, past the visible area, and
			// are also deactivated below.
			inset.x = Screen.width;
			inset.y = Screen.height;
			boton_frenar.guiTexture.pixelInset = inset;
		
			// Ahora el boton de A
			boton_acelerador.transform.position = Vector3.zero;
			boton_acelerador.transform.localScale = Vector3.zero;
		
			inset = boton_acelerador.guiTexture.pixelInset;
			inset.width = Screen.width/6;
			inset.height = inset.width;
		
			inset.x = Screen.width;
			inset.y = Screen.height;
			boton_acelerador.guiTexture.pixelInset = inset;
			
			// Ahora el boton de derecha
			boton_derecha.transform.position = Vector3.zero;
			boton_derecha.transform.localScale = Vector3.zero;
		
			inset = boton_derecha.guiTexture.pixelInset;
			inset.width = Screen.width/7;
			inset.height = inset.width;
		
			// Uses the accelerator width just set to Screen.width/6, so this button sits 1.1 of
			// that width in from the right edge.
			inset.x = Screen.width - (boton_acelerador.guiTexture.pixelInset.width*1.1f);
			inset.y = Screen.height/3;
			boton_derecha.guiTexture.pixelInset = inset;
			
			// Ahora el boton de izquierda
			boton_izquierda.transform.position = Vector3.zero;
			boton_izquierda.transform.localScale = Vector3.zero;
		
			inset = boton_izquierda.guiTexture.pixelInset;
			inset.width = Screen.width/7;
			inset.height = inset.width;
		
			inset.x = Screen.width*0.015f;
			inset.y = Screen.height/3;
			boton_izquierda.guiTexture.pixelInset = inset;
			
			// Y el boton del centro, que solo cubre la parte inferior
			boton_mitad_inferior.transform.position = Vector3.zero;
			boton_mitad_inferior.transform.localScale = Vector3.zero;
			
			inset = boton_mitad_inferior.guiTexture.pixelInset;
			inset.width = Screen.width;
			// A full-width strip along the bottom 30% of the screen.
			inset.height = Screen.height*0.30f;
			inset.x = 0;
			inset.y = 0;
			boton_mitad_inferior.guiTexture.pixelInset = inset;
			
			boton_mitad_izquierda.SetActive(false);
			boton_mitad_derecha.SetActive(false);
			
			boton_acelerador.SetActive(false);
			boton_frenar.SetActive(false);
		}
		else if(control == "Acelerometro")
		{
			// Los botones de mitad de pantalla
			boton_mitad_derecha.transform.position = Vector3.zero;
			boton_mitad_derecha.transform.localScale = Vector3.zero;
		
			inset = boton_mitad_derecha.guiTexture.pixelInset;
			// Each half button covers one half of the screen.
			inset.width = Screen.width/2;
			inset.height = Screen.height;
			
			inset.x = Screen.width/2;
			inset.y = 0;
			boton_mitad_derecha.guiTexture.pixelInset = inset;
			
			// Los botones de mitad de pantalla
			boton_mitad_izquierda.transform.position = Vector3.zero;
			boton_mitad_izquierda.transform.localScale = Vector3.zero;
		
			inset = boton_mitad_izquierda.guiTexture.pixelInset;
			inset.width = Screen.width/2;
			inset.height = Screen.height;
			
			inset.x = 0;
			inset.y = 0;
			boton_mitad_izquierda.guiTexture.pixelInset = inset;
			
			// Y los dos botones de arriba para acelerar y frenar
			
			boton_frenar.transform.position = Vector3.zero;
			boton_frenar.transform.localScale = Vector3.zero;
		
			inset = boton_frenar.guiTexture.pixelInset;
			inset.width = Screen.width/7;
			inset.height = inset.width;
			
			inset.x = Screen.width*0.015f;
			inset.y = Screen.height/3;
			boton_frenar.guiTexture.pixelInset = inset;
		
			// Ahora el boton de A
			boton_acelerador.transform.position = Vector3.zero;
			boton_acelerador.transform.localScale = Vector3.zero;
		
			inset = boton_acelerador.guiTexture.pixelInset;
			inset.width = Screen.width/6;
			inset.height = inset.width;
		
			inset.x = Screen.width - (inset.width*1.1f);
			inset.y = Screen.height/3;
			boton_acelerador.guiTexture.pixelInset = inset;
			
			boton_izquierda.SetActive(false);
			boton_derecha.SetActive(false);
		}
		else if(control == "Volante")
		{
			// Los botones de mitad de pantalla
			boton_mitad_izquierda.transform.position = Vector3.zero;
			boton_mitad_izquierda.transform.localScale = Vector3.zero;
		
			inset = boton_mitad_izquierda.guiTexture.pixelInset;
			inset.width = Screen.width/7;
			inset.height = inset.width*2;
			
			inset.x = Screen.width/50;
			inset.y = Screen.width/50;
			boton_mitad_izquierda.guiTexture.pixelInset = inset;
			
			// Los botones de mitad de pantalla
			boton_mitad_derecha.transform.position = Vector3.zero;
			boton_mitad_derecha.transform.localScale = Vector3.zero;
		
			inset = boton_mitad_derecha.guiTexture.pixelInset;
			inset.width = Screen.width/7;
			inset.height = inset.width*2;
			
			// Placed directly to the right of the left half button.
			inset.x = boton_mitad_izquierda.guiTexture.pixelInset.x + inset.width;
			inset.y = Screen.width/50;
			boton_mitad_derecha.guiTexture.pixelInset = inset;
			
			// Y los dos botones de arriba para acelerar y frenar
			boton_frenar.transform.position = Vector3.zero;
			boton_frenar.transform.localScale = Vector3.zero;
		
			inset = boton_frenar.guiTexture.pixelInset;
			inset.width = Screen.width/7;
			inset.height = inset.width;
			
			inset.x = Screen.width - inset.width;
			inset.y = Screen.height/50;
			boton_frenar.guiTexture.pixelInset = inset;
		
			// Ahora el boton de A
			boton_acelerador.transform.position = Vector3.zero;
			boton_acelerador.transform.localScale = Vector3.zero;
		
			inset = boton_acelerador.guiTexture.pixelInset;
			inset.width = Screen.width/6;
			inset.height = inset.width;
			
			inset.x = Screen.width - inset.width;
			inset.y = Screen.height/3.5f;
			boton_acelerador.guiTexture.pixelInset = inset;
			
			boton_izquierda.SetActive(false);
			boton_derecha.SetActive(false);
		}
		
		// Ahora redimensionamos y situamos el boton de disparo para el arma
		// Van junto al acelerador; con Botones_1 el acelerador esta fuera de la pantalla, y van encima del boton de derecha
		Rect referencia = boton_acelerador.guiTexture.pixelInset;
		// In Botones_1 the accelerator is off screen, so the fire buttons go above the right
		// button.
		if(control == "Botones_1")
		{
			referencia = boton_derecha.guiTexture.pixelInset;
			referencia.y += referencia.height;
		}
		
		// A z of 1 draws these above the buttons at z 0.
		boton_disparo_alto.transform.position = new Vector3(0,0,1);
		boton_disparo_alto.transform.localScale = Vector3.zero;
		
		inset = boton_disparo_alto.guiTexture.pixelInset;
		inset.width = Screen.width/10;
		inset.height = inset.width;
					
		// Both fire buttons sit at 96% of the reference x. The low one is at the reference y and
		// the high one is one button height above it. For example, a y of 205 and a height of 128
		// give 205 and 333.
		inset.x = referencia.x*0.96f;
		inset.y = referencia.y + inset.height;
		boton_disparo_alto.guiTexture.pixelInset = inset;
		
		// Disparo bajo (para el segundo rifle)
		boton_disparo_bajo.transform.position = new Vector3(0,0,1);
		boton_disparo_bajo.transform.localScale = Vector3.zero;
		
		inset = boton_disparo_bajo.guiTexture.pixelInset;
		inset.width = Screen.width/10;
		inset.height = inset.width;

		inset.x = referencia.x*0.96f;
		inset.y = referencia.y;
		boton_disparo_bajo.guiTexture.pixelInset = inset;
	}
	
	public void OnGUI()
	 {
	    if(control == "Volante")
		{
			// The matrix is saved and restored so the rotation applies only to the wheel texture.
			matrix_backup = GUI.matrix;
		
			// Esta en grados
			giro_volante_gui = Mathf.Lerp(giro_volante_gui, collider_rueda_direccion_player.steerAngle*5, 0.5f);
			giro_volante_gui = Mathf.Clamp(giro_volante_gui, -75, 75);
			
			GUIUtility.RotateAroundPivot(giro_volante_gui, centro);
			
			GUI.DrawTexture(encuadre, textura_volante);
			
			GUI.matrix = matrix_backup;
		}
		   
	 }

}
