/*
 * Runs a pit stop when the player's car enters this trigger: it halts and freezes the car, marks
 * it as in a pit stop, and one second later shows three clickable screen buttons placed over world
 * anchor points seen through the main camera. Each part needs two clicks: the first-stage button
 * hides itself and shows its second-stage button in the same spot, and the second-stage click sets
 * that part's flag. Once all three flags are set, Update clears them and FinalizarPitStop releases
 * the car and turns the trigger off for 20 seconds. Awake must find and hide the buttons before
 * Start looks up the anchors and the player.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class EntradaPitStop : MonoBehaviour {
	
	/// <summary>
	/// World-space anchors, found in Start; SituarGUI projects them to screen pixels on every pit
	/// stop.
	/// </summary>
	private GameObject posicion_gui_municion;
	private GameObject posicion_gui_gasolina;
	private GameObject posicion_gui_carroceria;
	
	/// <summary>
	/// First-stage buttons; clicking one hides it and reveals the matching second-stage button.
	/// </summary>
	private GUITexture gui_desmontar_municion;
	private GUITexture gui_desmontar_gasolina;
	private GUITexture gui_desmontar_carroceria;
	
	private GUITexture gui_restablecer_municion;
	private GUITexture gui_restablecer_gasolina;
	private GUITexture gui_restablecer_carroceria;
	
	/// <summary>
	/// Set by second-stage clicks and cleared only together, once all three are true, so each pit
	/// stop starts with all of them false.
	/// </summary>
	private bool municion_restablecida = false;
	private bool gasolina_restablecida = false;
	private bool carroceria_restablecida = false;
	
	/// <summary>
	/// Taken from this object, so an AudioSource must sit beside this script; its own clip is
	/// played on each accepted click.
	/// </summary>
	private AudioSource sound_atornillador;
	
	private ParametrosEspecialesCoche script_parametros_especiales_coche;
	private ControlCochePlayer script_control_coche_player;
	private GUICarrera script_informacion_gui_carrera;
	private GameObject player;
	private Camera camara_exterior;
	
	public void Awake()
	{
		// GameObject.Find only returns active objects, so all six buttons must be active in the
		// scene when Awake runs; SituarGUIInicio hides them afterwards, and a later search would
		// fail.
		camara_exterior = (Camera) GameObject.Find("Main Camera").GetComponent(typeof(Camera));
		gui_desmontar_municion = (GUITexture) GameObject.Find("GUIDesmontarMunicion").GetComponent(typeof(GUITexture));
		gui_desmontar_gasolina = (GUITexture) GameObject.Find("GUIDesmontarGasolina").GetComponent(typeof(GUITexture));
		gui_desmontar_carroceria = (GUITexture) GameObject.Find("GUIDesmontarCarroceria").GetComponent(typeof(GUITexture));
		gui_restablecer_municion = (GUITexture) GameObject.Find("GUIRestablecerMunicion").GetComponent(typeof(GUITexture));
		gui_restablecer_gasolina = (GUITexture) GameObject.Find("GUIRestablecerGasolina").GetComponent(typeof(GUITexture));
		gui_restablecer_carroceria = (GUITexture) GameObject.Find("GUIRestablecerCarroceria").GetComponent(typeof(GUITexture));
		
		// Must follow the six lookups, because it writes to every one of them.
		SituarGUIInicio();
		
		sound_atornillador = (AudioSource) GetComponent(typeof(AudioSource));
	}
	
	public void Start()
	{
		posicion_gui_municion = GameObject.Find("PosicionGUIMunicion");
		posicion_gui_gasolina = GameObject.Find("PosicionGUIGasolina");
		posicion_gui_carroceria =  GameObject.Find("PosicionGUICarroceria");
		// Takes the first object tagged "Player"; if none exists, player is null and the next line
		// throws.
		player = GameObject.FindGameObjectWithTag("Player");
		script_control_coche_player = (ControlCochePlayer) player.GetComponent(typeof(ControlCochePlayer));
		script_parametros_especiales_coche = (ParametrosEspecialesCoche) player.GetComponent(typeof(ParametrosEspecialesCoche));
		 script_informacion_gui_carrera = (GUICarrera) GameObject.Find("GameLogic").GetComponent(typeof(GUICarrera));
	}
	
	public void Update () 
	{
		// The else-if chain handles at most one button per click, and a button counts only while
		// its object is active. Example: first-stage ammo is active and its second stage hidden at
		// the same rect; click one hides the first stage and shows the second, and click two at
		// the same spot can now match only the second stage.
		if(Input.GetMouseButtonDown(0))
		{
			if(gui_desmontar_municion.HitTest(Input.mousePosition) && gui_desmontar_municion.gameObject.activeSelf)
			{
				sound_atornillador.PlayOneShot(sound_atornillador.clip);
				gui_desmontar_municion.gameObject.SetActive(false);
				gui_restablecer_municion.gameObject.SetActive(true);
			}else if(gui_desmontar_gasolina.HitTest(Input.mousePosition) && gui_desmontar_gasolina.gameObject.activeSelf)
			{
				sound_atornillador.PlayOneShot(sound_atornillador.clip);
				gui_desmontar_gasolina.gameObject.SetActive(false);
				gui_restablecer_gasolina.gameObject.SetActive(true);
			}else if(gui_desmontar_carroceria.HitTest(Input.mousePosition) && gui_desmontar_carroceria.gameObject.activeSelf)
			{
				sound_atornillador.PlayOneShot(sound_atornillador.clip);
				gui_desmontar_carroceria.gameObject.SetActive(false);
				gui_restablecer_carroceria.gameObject.SetActive(true);
			}
			else if(gui_restablecer_municion.HitTest(Input.mousePosition) && gui_restablecer_municion.gameObject.activeSelf)
			{
				municion_restablecida = true;
				sound_atornillador.PlayOneShot(sound_atornillador.clip);
				gui_restablecer_municion.gameObject.SetActive(false);
			}else if(gui_restablecer_gasolina.HitTest(Input.mousePosition) && gui_restablecer_gasolina.gameObject.activeSelf)
			{
				gasolina_restablecida = true;
				sound_atornillador.PlayOneShot(sound_atornillador.clip);
				gui_restablecer_gasolina.gameObject.SetActive(false);
			}else if(gui_restablecer_carroceria.HitTest(Input.mousePosition) && gui_restablecer_carroceria.gameObject.activeSelf)
			{
				carroceria_restablecida = true;
				sound_atornillador.PlayOneShot(sound_atornillador.clip);
				gui_restablecer_carroceria.gameObject.SetActive(false);
			}
		}
		
		// Checked every frame, not only on clicks; the flags are cleared before finishing so the
		// next pit stop starts fresh.
		if(municion_restablecida == true && gasolina_restablecida == true && carroceria_restablecida == true)
		{
			municion_restablecida = false;
			gasolina_restablecida = false;
			carroceria_restablecida = false;
			
			FinalizarPitStop();
		}
	}
	
	/// <summary>
	/// Disables the trigger first, then restores the car's special parameters, removes the freeze
	/// applied in OnTriggerEnter and clears the pit-stop flag on the controller.
	/// </summary>
	public void FinalizarPitStop()
	{
		DesactivarTrigger();
		script_parametros_especiales_coche.RestaurarParametrosEspeciales();
		player.rigidbody.constraints = RigidbodyConstraints.None;
		script_control_coche_player.SetPitStop(false);
	}
	
	public void DesactivarTrigger()
	{
		((Collider) GetComponent(typeof(Collider))).enabled = false;
		// Keeps the car from starting another pit stop through this trigger for 20 seconds.
		StartCoroutine(ActivarTrigger(20f));
	}
	
	/// <summary>
	/// A coroutine stops if this object is deactivated, so the collider would then stay off.
	/// </summary>
	public IEnumerator ActivarTrigger(float t)
	{
		yield return new WaitForSeconds(t);
		((Collider) GetComponent(typeof(Collider))).enabled = true;
	}
	
	public void OnTriggerEnter(Collider other)
	{
		// Acts on the cached player, not on other, so the object found in Start is the one stopped
		// and frozen.
		if(other.gameObject.tag == "Player")
		{
			// Velocity is zeroed before FreezeAll so the car stops in place instead of keeping its
			// speed while frozen.
			player.gameObject.rigidbody.velocity = Vector3.zero;
			script_control_coche_player.SetPitStop(true);
			player.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
			
			// The buttons appear one second after entry, placed from the camera's view at that
			// moment.
			StartCoroutine(SituarGUI(1f));
		}
	}
	
	public IEnumerator SituarGUI(float t)
	{
		yield return new WaitForSeconds(t);
		
		Rect inset;
		
		inset = gui_desmontar_municion.pixelInset;
		// WorldToScreenPoint gives pixels from the bottom-left. x is shifted by half the width to
		// center the button, and y puts its bottom edge at the anchor. Example: the anchor
		// projects to (400, 300) and width is 80, so the inset is x 360, y 300, covering 360–440
		// across and 300–380 up.
		inset.x = camara_exterior.WorldToScreenPoint(posicion_gui_municion.transform.position).x - inset.width/2;
		inset.y = camara_exterior.WorldToScreenPoint(posicion_gui_municion.transform.position).y;
		gui_desmontar_municion.pixelInset = inset;
		
		inset = gui_desmontar_gasolina.pixelInset;
		inset.x = camara_exterior.WorldToScreenPoint(posicion_gui_gasolina.transform.position).x - inset.width/2;
		inset.y = camara_exterior.WorldToScreenPoint(posicion_gui_gasolina.transform.position).y;
		gui_desmontar_gasolina.pixelInset = inset;
		
		inset = gui_desmontar_carroceria.pixelInset;
		inset.x = camara_exterior.WorldToScreenPoint(posicion_gui_carroceria.transform.position).x - inset.width/2;
		inset.y = camara_exterior.WorldToScreenPoint(posicion_gui_carroceria.transform.position).y;
		gui_desmontar_carroceria.pixelInset = inset;
		
		// Only the first stage is shown; the second-stage buttons are placed on the same rects
		// below but stay hidden until their first stage is clicked.
		gui_desmontar_municion.gameObject.SetActive(true);
		gui_desmontar_gasolina.gameObject.SetActive(true);
		gui_desmontar_carroceria.gameObject.SetActive(true);
		
		inset = gui_restablecer_municion.pixelInset;
		inset.x = camara_exterior.WorldToScreenPoint(posicion_gui_municion.transform.position).x - inset.width/2;
		inset.y = camara_exterior.WorldToScreenPoint(posicion_gui_municion.transform.position).y;
		gui_restablecer_municion.pixelInset = inset;
		
		inset = gui_restablecer_gasolina.pixelInset;
		inset.x = camara_exterior.WorldToScreenPoint(posicion_gui_gasolina.transform.position).x - inset.width/2;
		inset.y = camara_exterior.WorldToScreenPoint(posicion_gui_gasolina.transform.position).y;
		gui_restablecer_gasolina.pixelInset = inset;
		
		inset = gui_restablecer_carroceria.pixelInset;
		inset.x = camara_exterior.WorldToScreenPoint(posicion_gui_carroceria.transform.position).x - inset.width/2;
		inset.y = camara_exterior.WorldToScreenPoint(posicion_gui_carroceria.transform.position).y;
		gui_restablecer_carroceria.pixelInset = inset;
		
		// Hidden again because they may still be active from an earlier, unfinished pass.
		gui_restablecer_municion.gameObject.SetActive(false);
		gui_restablecer_gasolina.gameObject.SetActive(false);
		gui_restablecer_carroceria.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Gives all six buttons a square pixel size, parks them off screen and hides them until
	/// SituarGUI places them.
	/// </summary>
	public void SituarGUIInicio()
	{
		Rect inset;
		
		// With position and scale at zero, pixelInset alone sets the texture's rect in screen
		// pixels, which SituarGUI relies on.
		gui_desmontar_municion.transform.position = Vector3.zero;
		gui_desmontar_municion.transform.localScale = Vector3.zero;
		
		inset = gui_desmontar_municion.guiTexture.pixelInset;
		// Integer division: with a screen 1024 wide, the width is 102, and the height is set equal
		// to it.
		inset.width = Screen.width/10;
		
		inset.height = inset.width;
		
		// Puts the left edge at the right border, just off screen, until SituarGUI moves the
		// button.
		inset.x = Screen.width;
		inset.y = 0;
		gui_desmontar_municion.guiTexture.pixelInset = inset;
		
		gui_desmontar_gasolina.transform.position = Vector3.zero;
		gui_desmontar_gasolina.transform.localScale = Vector3.zero;
		
		inset = gui_desmontar_gasolina.guiTexture.pixelInset;
		inset.width = Screen.width/10;
		
		inset.height = inset.width;
		
		inset.x = Screen.width;
		inset.y = 0;
		gui_desmontar_gasolina.guiTexture.pixelInset = inset;
		
		gui_desmontar_carroceria.transform.position = Vector3.zero;
		gui_desmontar_carroceria.transform.localScale = Vector3.zero;
		
		inset = gui_desmontar_carroceria.guiTexture.pixelInset;
		inset.width = Screen.width/10;
		
		inset.height = inset.width;
		
		inset.x = Screen.width;
		inset.y = 0;
		gui_desmontar_carroceria.guiTexture.pixelInset = inset;
		
		gui_restablecer_municion.transform.position = Vector3.zero;
		gui_restablecer_municion.transform.localScale = Vector3.zero;
		
		inset = gui_restablecer_municion.guiTexture.pixelInset;
		inset.width = Screen.width/10;
		
		inset.height = inset.width;
		
		inset.x = Screen.width;
		inset.y = 0;
		gui_restablecer_municion.guiTexture.pixelInset = inset;
		
		gui_restablecer_gasolina.transform.position = Vector3.zero;
		gui_restablecer_gasolina.transform.localScale = Vector3.zero;
		
		inset = gui_restablecer_gasolina.guiTexture.pixelInset;
		inset.width = Screen.width/10;
		
		inset.height = inset.width;
		
		inset.x = Screen.width;
		inset.y = 0;
		gui_restablecer_gasolina.guiTexture.pixelInset = inset;
		
		gui_restablecer_carroceria.transform.position = Vector3.zero;
		gui_restablecer_carroceria.transform.localScale = Vector3.zero;
		
		inset = gui_restablecer_carroceria.guiTexture.pixelInset;
		inset.width = Screen.width/10;
		
		inset.height = inset.width;
		
		inset.x = Screen.width;
		inset.y = 0;
		gui_restablecer_carroceria.guiTexture.pixelInset = inset;
		
		// All six start hidden, so Update ignores clicks on them until OnTriggerEnter starts
		// SituarGUI.
		gui_desmontar_municion.gameObject.SetActive(false);
		gui_desmontar_gasolina.gameObject.SetActive(false);
		gui_desmontar_carroceria.gameObject.SetActive(false);
		gui_restablecer_municion.gameObject.SetActive(false);
		gui_restablecer_gasolina.gameObject.SetActive(false);
		gui_restablecer_carroceria.gameObject.SetActive(false);
	}
}
