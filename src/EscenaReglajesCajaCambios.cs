/*
 * Gearbox tuning screen where six sliders set the top speed of each gear. Awake takes defaults
 * from the ReglajesCoche tables for the chosen tipo_reglajes and then overrides them with any
 * saved "Marcha_1".."Marcha_6" values. OnGUI draws a slider for each gear and writes the edits
 * straight into the speed array. In Update, the save button persists all six values and returns to
 * car selection, while restore brings back the table defaults in memory only.
 */
using UnityEngine;
using UnityScript.Lang;
using System;
using System.Collections;
using Array = UnityScript.Lang.Array;

[System.Serializable]
public class EscenaReglajesCajaCambios : MonoBehaviour
{
	public TipoReglajes tipo_reglajes;
	/// <summary>
	/// Holds the current top speed of gears 1–6 at indexes 0–5. array_reglajes holds the slider
	/// limits as pairs, with the minimum at 2k and the maximum at 2k+1 for gear k+1, so twelve
	/// entries are read.
	/// </summary>
	private float[] array_velocidad_maxima_marchas;
	private float[] array_reglajes;
	private float ancho_area;
	private float alto_area;
	private float pos_x_area;
	private float pos_y_area;
	public GUISkin mi_skin;
	bool boton_guardar_configuracion_pulsado = false;
	public GUITexture boton_guardar_configuracion;
	public GUIText guitext_boton_guardar_configuracion;
	bool boton_restaurar_reglajes_pulsado = false;
	public GUITexture boton_restaurar_reglajes;
	public GUIText guitext_titulo;
	private AudioSource efecto_sonido_boton;
	private Vector2 input_position;
	private bool cargando_escena = false;

	public virtual void Awake()
	{
		efecto_sonido_boton = (AudioSource)gameObject.GetComponent(typeof(AudioSource));
		// The defaults are loaded before the saved keys below because those reads use them as
		// fallbacks.
		if (tipo_reglajes == TipoReglajes.Formula_1)
		{
			array_velocidad_maxima_marchas = (float[])new Array(ReglajesCoche.array_velocidad_maxima_marchas_formula_1).ToBuiltin(typeof(float));
			array_reglajes = (float[])new Array(ReglajesCoche.array_reglajes_formula_1).ToBuiltin(typeof(float));
		}
		else
		{
			if (tipo_reglajes == TipoReglajes.Rally)
			{
				array_velocidad_maxima_marchas = (float[])new Array(ReglajesCoche.array_velocidad_maxima_marchas_rally).ToBuiltin(typeof(float));
				array_reglajes = (float[])new Array(ReglajesCoche.array_reglajes_rally).ToBuiltin(typeof(float));
			}
		}
		EstablecerParametrosOnGUI();
		AjustarGUI();
		// Each saved "Marcha_n" replaces index n-1. A key that was never saved keeps the table
		// default.
		array_velocidad_maxima_marchas[0] = PlayerPrefs.GetFloat("Marcha_1", array_velocidad_maxima_marchas[0]);
		array_velocidad_maxima_marchas[1] = PlayerPrefs.GetFloat("Marcha_2", array_velocidad_maxima_marchas[1]);
		array_velocidad_maxima_marchas[2] = PlayerPrefs.GetFloat("Marcha_3", array_velocidad_maxima_marchas[2]);
		array_velocidad_maxima_marchas[3] = PlayerPrefs.GetFloat("Marcha_4", array_velocidad_maxima_marchas[3]);
		array_velocidad_maxima_marchas[4] = PlayerPrefs.GetFloat("Marcha_5", array_velocidad_maxima_marchas[4]);
		array_velocidad_maxima_marchas[5] = PlayerPrefs.GetFloat("Marcha_6", array_velocidad_maxima_marchas[5]);
	}

	public virtual void Update()
	{
		{
			int i = 0;
			while (i < Input.touchCount)
			{
				if (Input.GetTouch(i).phase == TouchPhase.Began)
				{
					input_position = Input.GetTouch(i).position;
					// Only touches beginning this frame are tested. Save is checked first, so one
					// touch marks at most one of the two buttons.
					if (boton_guardar_configuracion.HitTest(input_position))
					{
						boton_guardar_configuracion_pulsado = true;
					}
					else
					{
						if (boton_restaurar_reglajes.HitTest(input_position))
						{
							boton_restaurar_reglajes_pulsado = true;
						}
					}
				}
				i++;
			}
		}
		// Both actions wait until every finger is lifted. If both flags are set, save runs on this
		// frame and restore on the next touch-free frame.
		if (Input.touchCount == 0)
		{
			if (boton_guardar_configuracion_pulsado)
			{
				boton_guardar_configuracion_pulsado = false;
				// The speeds are persisted only here. Slider moves and restore change memory only,
				// so leaving this screen any other way keeps the previously saved speeds.
				PlayerPrefs.SetFloat("Marcha_1", array_velocidad_maxima_marchas[0]);
				PlayerPrefs.SetFloat("Marcha_2", array_velocidad_maxima_marchas[1]);
				PlayerPrefs.SetFloat("Marcha_3", array_velocidad_maxima_marchas[2]);
				PlayerPrefs.SetFloat("Marcha_4", array_velocidad_maxima_marchas[3]);
				PlayerPrefs.SetFloat("Marcha_5", array_velocidad_maxima_marchas[4]);
				PlayerPrefs.SetFloat("Marcha_6", array_velocidad_maxima_marchas[5]);
				StartCoroutine(CargarEscena("ESCENA_SELECCION_COCHE"));
			}
			else
			{
				// Only the speed array is rebuilt from the defaults table, and the slider limits
				// in array_reglajes stay as they are. The restored values are stored only if save
				// is pressed afterwards.
				if (boton_restaurar_reglajes_pulsado)
				{
					efecto_sonido_boton.PlayOneShot(efecto_sonido_boton.clip, 1);
					boton_restaurar_reglajes_pulsado = false;
					if (tipo_reglajes == TipoReglajes.Formula_1)
					{
						array_velocidad_maxima_marchas = (float[])new Array(ReglajesCoche.array_velocidad_maxima_marchas_formula_1).ToBuiltin(typeof(float));
					}
					else
					{
						if (tipo_reglajes == TipoReglajes.Rally)
						{
							array_velocidad_maxima_marchas = (float[])new Array(ReglajesCoche.array_velocidad_maxima_marchas_rally).ToBuiltin(typeof(float));
						}
					}
				}
			}
		}
	}

	public virtual void OnGUI()
	{
		GUI.skin = mi_skin;
		// The font size is recomputed on every GUI pass from the current width using integer
		// division; 1280 px gives 32.
		mi_skin.label.fontSize = Screen.width / 40;
		GUILayout.BeginArea(new Rect(pos_x_area, pos_y_area, ancho_area, alto_area));
		GUILayout.BeginVertical();
		GUILayout.BeginHorizontal();
		GUILayout.Label(TextoJuego.marcha + " 1");
		// HorizontalSlider returns the value after any drag, kept between array_reglajes[0] and
		// [1], so this assignment is what records the edit.
		array_velocidad_maxima_marchas[0] = GUILayout.HorizontalSlider(array_velocidad_maxima_marchas[0], array_reglajes[0], array_reglajes[1]);
		// The speed is floored for display, so 187.9 shows as "187 Km/h".
		GUILayout.Label(Mathf.FloorToInt(array_velocidad_maxima_marchas[0]).ToString() + " Km/h");
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();
		GUILayout.Label(TextoJuego.marcha + " 2");
		array_velocidad_maxima_marchas[1] = GUILayout.HorizontalSlider(array_velocidad_maxima_marchas[1], array_reglajes[2], array_reglajes[3]);
		GUILayout.Label(Mathf.FloorToInt(array_velocidad_maxima_marchas[1]).ToString() + " Km/h");
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();
		GUILayout.Label(TextoJuego.marcha + " 3");
		array_velocidad_maxima_marchas[2] = GUILayout.HorizontalSlider(array_velocidad_maxima_marchas[2], array_reglajes[4], array_reglajes[5]);
		GUILayout.Label(Mathf.FloorToInt(array_velocidad_maxima_marchas[2]).ToString() + " Km/h");
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();
		GUILayout.Label(TextoJuego.marcha + " 4");
		array_velocidad_maxima_marchas[3] = GUILayout.HorizontalSlider(array_velocidad_maxima_marchas[3], array_reglajes[6], array_reglajes[7]);
		GUILayout.Label(Mathf.FloorToInt(array_velocidad_maxima_marchas[3]).ToString() + " Km/h");
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();
		GUILayout.Label(TextoJuego.marcha + " 5");
		array_velocidad_maxima_marchas[4] = GUILayout.HorizontalSlider(array_velocidad_maxima_marchas[4], array_reglajes[8], array_reglajes[9]);
		GUILayout.Label(Mathf.FloorToInt(array_velocidad_maxima_marchas[4]).ToString() + " Km/h");
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();
		GUILayout.Label(TextoJuego.marcha + " 6");
		array_velocidad_maxima_marchas[5] = GUILayout.HorizontalSlider(array_velocidad_maxima_marchas[5], array_reglajes[10], array_reglajes[11]);
		GUILayout.Label(Mathf.FloorToInt(array_velocidad_maxima_marchas[5]).ToString() + " Km/h");
		GUILayout.EndHorizontal();
		mi_skin.label.normal.textColor = Color.white;
		GUILayout.Space(Screen.height * 0.05f);
		GUILayout.EndVertical();
		GUILayout.EndArea();
	}

	/// <summary>
	/// Sizes are computed once in Awake from the screen size at that moment. For 1280x720 the area
	/// starts at (128, 180) and is 1152 wide and 640 tall, with its height taken from the width.
	/// The sliders are 576 wide, and the thumb is 42 square from 1280/30.
	/// </summary>
	public virtual void EstablecerParametrosOnGUI()
	{
		mi_skin.label.alignment = TextAnchor.MiddleCenter;
		mi_skin.label.normal.textColor = Color.white;
		mi_skin.label.fontSize = Screen.width / 40;
		mi_skin.label.fixedWidth = Screen.width * 0.15f;
		ancho_area = Screen.width * 0.9f;
		alto_area = Screen.width / 2;
		pos_x_area = Screen.width * 0.1f;
		pos_y_area = Screen.height * 0.25f;
		mi_skin.horizontalSlider.fixedWidth = ancho_area * 0.5f;
		mi_skin.horizontalSlider.fixedHeight = Screen.width / 30;
		mi_skin.horizontalSliderThumb.fixedHeight = Screen.width / 30;
		mi_skin.horizontalSliderThumb.fixedWidth = Screen.width / 30;
	}

	public virtual void AjustarGUI()
	{
		guitext_titulo.text = TextoJuego.reglajes_caja_cambios;
		guitext_boton_guardar_configuracion.text = TextoJuego.boton_guardar_configuracion;
		return;
	}

	/// <summary>
	/// Plays the click and waits the clip's length before loading the scene. A second call during
	/// the wait does nothing because cargando_escena is already set.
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
