/*
 * Shows a splash subtitle in the language set by TextoJuego.EstablecerIdioma, then after three
 * seconds opens the main menu if a pilot name is stored. Otherwise it opens the name-entry scene,
 * since a missing key reads back empty.
 */
using UnityEngine;
using System;
using System.Collections;

[System.Serializable]
public class EscenaPresentacion : MonoBehaviour
{
	public GUIText subtitulo;

	public virtual void Awake()
	{
		TextoJuego.EstablecerIdioma();
		AjustarGUI();
	}

	public virtual IEnumerator Start()
	{
		yield return new WaitForSeconds(3);
		if (PlayerPrefs.GetString("NombrePiloto") != string.Empty)
		{
			Application.LoadLevel("MENU_PRINCIPAL");
		}
		else
		{
			Application.LoadLevel("ESCENA_INTRODUCIR_NOMBRE_SESION");
		}
		yield break;
	}

	public virtual void AjustarGUI()
	{
		subtitulo.text = TextoJuego.presenta;
		return;
	}

	public virtual void Main()
	{
	}
}
