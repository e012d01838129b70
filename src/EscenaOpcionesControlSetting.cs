/*
 * Lets the player choose one of four control schemes by tapping on-screen buttons, and returns to
 * the main menu through a save button. The choice is stored under the "Control" key in
 * PlayerPrefs, with "Botones_0" used when nothing is stored. Awake reads that key and refreshes
 * the info label and the active-scheme marker. Update records which button each new touch landed
 * on and acts only once every finger is lifted. Each selection rewrites the preference and then
 * re-derives the text and markers from it, so PlayerPrefs is the single value every refresh reads.
 */
using UnityEngine;
using System;
using System.Collections;

[System.Serializable]
public class EscenaOpcionesControlSetting : MonoBehaviour
{
	public GUITexture boton_guardar_configuracion;
	public GUITexture boton_control_botones_0;
	public GUITexture boton_control_botones_1;
	public GUITexture boton_control_volante_joystick;
	public GUITexture boton_control_acelerometro;
	/// <summary>
	/// The five pulsado flags remember which button a touch began on. Each is consumed and cleared
	/// on a frame with no touches, so an action fires on release, not on press.
	/// </summary>
	bool boton_guardar_configuracion_pulsado = false;
	bool boton_control_botones_0_pulsado = false;
	bool boton_control_botones_1_pulsado = false;
	bool boton_control_volante_joystick_pulsado = false;
	bool boton_control_acelerometro_pulsado = false;
	public GUITexture simbolo_activo_buttons_0;
	public GUITexture simbolo_activo_buttons_1;
	public GUITexture simbolo_activo_joystick;
	public GUITexture simbolo_activo_accelerometer;
	public GUIText guitext_info_control;
	public GUIText guitext_titulo;
	public GUIText guitext_boton_guardar_configuracion;
	private AudioSource efecto_sonido_boton;
	private Vector2 input_position;
	/// <summary>
	/// Set by CargarEscena so repeated taps on save during the sound delay cannot start a second
	/// scene load. It is never cleared, since the scene is replaced.
	/// </summary>
	private bool cargando_escena = false;

	public virtual void Awake()
	{
		// The raw stored value is written first. EstablecerTextoInfo then replaces it with a
		// readable label when it is one of the four known values; otherwise the raw string stays
		// visible.
		guitext_info_control.text = PlayerPrefs.GetString("Control", "Botones_0");
		AjustarGUI();
		MostrarSimboloBotonesActivos();
		EstablecerTextoInfo();
		efecto_sonido_boton = (AudioSource)gameObject.GetComponent(typeof(AudioSource));
	}

	public virtual void Update()
	{
		{
			int i = 0;
			while (i < Input.touchCount)
			{
				// Only touches that start this frame are tested, against the buttons in the order
				// below, so one touch marks at most one button. Two fingers on different buttons
				// mark two flags.
				if (Input.GetTouch(i).phase == TouchPhase.Began)
				{
					input_position = Input.GetTouch(i).position;
					if (boton_guardar_configuracion.HitTest(input_position))
					{
						boton_guardar_configuracion_pulsado = true;
					}
					else
					{
						if (boton_control_botones_0.HitTest(input_position))
						{
							boton_control_botones_0_pulsado = true;
						}
						else
						{
							if (boton_control_botones_1.HitTest(input_position))
							{
								boton_control_botones_1_pulsado = true;
							}
							else
							{
								if (boton_control_volante_joystick.HitTest(input_position))
								{
									boton_control_volante_joystick_pulsado = true;
								}
								else
								{
									if (boton_control_acelerometro.HitTest(input_position))
									{
										boton_control_acelerometro_pulsado = true;
									}
								}
							}
						}
					}
				}
				i++;
			}
		}
		// Actions wait until every finger is lifted, and the else chain handles one flag per
		// frame. If botones_0 and acelerometro were both set, botones_0 is applied now and
		// acelerometro on the next touch-free frame, leaving "Acelerometro" stored.
		if (Input.touchCount == 0)
		{
			if (boton_guardar_configuracion_pulsado)
			{
				boton_guardar_configuracion_pulsado = false;
				// Nothing is written to PlayerPrefs here, because each option already stored its
				// value when chosen. This branch only leaves the screen, and the click sound plays
				// inside CargarEscena.
				StartCoroutine(CargarEscena("MENU_PRINCIPAL"));
			}
			else
			{
				if (boton_control_botones_0_pulsado)
				{
					efecto_sonido_boton.PlayOneShot(efecto_sonido_boton.clip, 1);
					boton_control_botones_0_pulsado = false;
					// The preference is written before the two refresh calls because both read
					// "Control" back from PlayerPrefs rather than taking a parameter.
					PlayerPrefs.SetString("Control", "Botones_0");
					EstablecerTextoInfo();
					MostrarSimboloBotonesActivos();
				}
				else
				{
					if (boton_control_botones_1_pulsado)
					{
						efecto_sonido_boton.PlayOneShot(efecto_sonido_boton.clip, 1);
						boton_control_botones_1_pulsado = false;
						PlayerPrefs.SetString("Control", "Botones_1");
						EstablecerTextoInfo();
						MostrarSimboloBotonesActivos();
					}
					else
					{
						if (boton_control_volante_joystick_pulsado)
						{
							efecto_sonido_boton.PlayOneShot(efecto_sonido_boton.clip, 1);
							boton_control_volante_joystick_pulsado = false;
							PlayerPrefs.SetString("Control", "Volante");
							EstablecerTextoInfo();
							MostrarSimboloBotonesActivos();
						}
						else
						{
							if (boton_control_acelerometro_pulsado)
							{
								efecto_sonido_boton.PlayOneShot(efecto_sonido_boton.clip, 1);
								boton_control_acelerometro_pulsado = false;
								PlayerPrefs.SetString("Control", "Acelerometro");
								EstablecerTextoInfo();
								MostrarSimboloBotonesActivos();
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Maps the stored value to a display label through four independent comparisons. An
	/// unrecognised value matches none and leaves the label unchanged.
	/// </summary>
	public virtual void EstablecerTextoInfo()
	{
		if (PlayerPrefs.GetString("Control", "Botones_0") == "Botones_0")
		{
			guitext_info_control.text = "Buttons mode 1 - Accelerator Manual";
		}
		if (PlayerPrefs.GetString("Control", "Botones_0") == "Botones_1")
		{
			guitext_info_control.text = "Buttons mode 2 - Accelerator Auto";
		}
		if (PlayerPrefs.GetString("Control", "Botones_0") == "Volante")
		{
			guitext_info_control.text = "Steering Wheel";
		}
		if (PlayerPrefs.GetString("Control", "Botones_0") == "Acelerometro")
		{
			guitext_info_control.text = "Accelerometer";
		}
		return;
	}

	public virtual void AjustarGUI()
	{
		guitext_titulo.text = TextoJuego.ajustes_control;
		guitext_boton_guardar_configuracion.text = TextoJuego.boton_guardar_configuracion;
		return;
	}

	/// <summary>
	/// For a recognised value, shows exactly one active marker and hides the other three. An
	/// unrecognised value leaves the markers as they were.
	/// </summary>
	public virtual void MostrarSimboloBotonesActivos()
	{
		if (PlayerPrefs.GetString("Control", "Botones_0") == "Botones_0")
		{
			simbolo_activo_buttons_0.enabled = true;
			simbolo_activo_buttons_1.enabled = false;
			simbolo_activo_joystick.enabled = false;
			simbolo_activo_accelerometer.enabled = false;
		}
		if (PlayerPrefs.GetString("Control", "Botones_0") == "Botones_1")
		{
			simbolo_activo_buttons_0.enabled = false;
			simbolo_activo_buttons_1.enabled = true;
			simbolo_activo_joystick.enabled = false;
			simbolo_activo_accelerometer.enabled = false;
		}
		if (PlayerPrefs.GetString("Control", "Botones_0") == "Volante")
		{
			simbolo_activo_buttons_0.enabled = false;
			simbolo_activo_buttons_1.enabled = false;
			simbolo_activo_joystick.enabled = true;
			simbolo_activo_accelerometer.enabled = false;
		}
		if (PlayerPrefs.GetString("Control", "Botones_0") == "Acelerometro")
		{
			simbolo_activo_buttons_0.enabled = false;
			simbolo_activo_buttons_1.enabled = false;
			simbolo_activo_joystick.enabled = false;
			simbolo_activo_accelerometer.enabled = true;
		}
		return;
	}

	/// <summary>
	/// Plays the click and waits the clip's length so the sound is heard before loading the named
	/// scene. Any call after the first does nothing because of cargando_escena.
	/// </summary>
	public virtual IEnumerator CargarEscena(string escena)
	{
		if (!cargando_escena)
		{
			cargando_escena = true;
			efecto_sonido_boton.PlayOneShot(efecto_sonido_boton.clip, 1);
			yield return new WaitForSeconds(efecto_sonido_boton.clip.length);
			Application.LoadLevel(escena);
		}
		yield break;
	}

	public virtual void Main()
	{
	}
}
