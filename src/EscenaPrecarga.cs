/*
 * Acts as a day-intro screen: it counts visits in the "DiaActual" preference and shows that number
 * in its title. Once a tap ends with all fingers lifted, it shows the loading object and hands off
 * to VariablesGlobales.CargarCircuitoActual.
 */
using UnityEngine;
using System;

[System.Serializable]
public class EscenaPrecarga : MonoBehaviour
{
	public GUIText guitext_nombre_circuito;
	public GUIText titulo;
	public GUIText tocar_pantalla;
	private Vector2 input_position;
	private bool pantalla_pulsada = false;
	public GameObject gui_loading;

	public virtual void Start()
	{
		// Incremented before AjustarGUI reads it, so a missing key (0) becomes 1 and the label
		// reads "Dia 1". Each load of this scene adds one, for example 4 becomes 5.
		PlayerPrefs.SetInt("DiaActual", PlayerPrefs.GetInt("DiaActual", 0) + 1);
		AjustarGUI();
		return;
	}

	public virtual void AjustarGUI()
	{
		guitext_nombre_circuito.text = "Dia " + PlayerPrefs.GetInt("DiaActual", 0);
		titulo.text = TextoJuego.campeonato_final_race + " - " + guitext_nombre_circuito.text;
		tocar_pantalla.text = TextoJuego.tocar_pantalla;
		return;
	}

	public virtual void Update()
	{
		{
			int i = 0;
			while (i < Input.touchCount)
			{
				if (Input.GetTouch(i).phase == TouchPhase.Began)
				{
					pantalla_pulsada = true;
				}
				i++;
			}
		}
		if (Input.touchCount == 0)
		{
			if (pantalla_pulsada)
			{
				pantalla_pulsada = false;
				gui_loading.gameObject.SetActive(true);
				VariablesGlobales.CargarCircuitoActual();
			}
		}
	}

	public virtual void Main()
	{
	}
}
