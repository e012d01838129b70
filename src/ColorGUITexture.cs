using System;
using UnityEngine;

/// <summary>
/// Tints this sprite with the low, medium or high level color from EscenaSeleccionCoche on the
/// object named "Logic". The flags are checked in that order, so if several are set the lowest
/// level wins. With none set, the sprite is black.
/// </summary>
[Serializable]
public class ColorGUITexture : MonoBehaviour {

	//Declaración de variables

	//Variable que nos indicará el color asignado al nivel BAJO
	public bool color_nivel_bajo;

	//Variable que nos indicará el color asignado al nivel MEDIO
	public bool color_nivel_medio;

	//Variable que nos indicará el color asignado al nivel ALTO
	public bool color_nivel_alto;

	//Referencia al script EscenaSeleccionCoche
	private EscenaSeleccionCoche script_escena_seleccion_coche;

	//Métodos

	//Gestionar los niveles del coche
	public virtual void Start () {

		//Obtener una referencia al script EscenaSeleccionCoche
		script_escena_seleccion_coche = (EscenaSeleccionCoche) GameObject.Find("Logic").GetComponent(typeof(EscenaSeleccionCoche));

		//Asignar a los sprite el color que les corresponda
		if (color_nivel_bajo) {

			//Asignar a este sprite en concreto el color que tiene asignado el nivel bajo
			guiTexture.color = script_escena_seleccion_coche.GetColorNivelBajo();

		}//Fin del if
		else if (color_nivel_medio) {

			//Asignar a este sprite en concreto el color que tiene asignado el nivel medio
			guiTexture.color = script_escena_seleccion_coche.GetColorNivelMedio();

		}//Fin del else if
		else if (color_nivel_alto) {

			//Asignar a este sprite en concreto el color que tiene asignado el nivel alto
			guiTexture.color = script_escena_seleccion_coche.GetColorNivelAlto();

		}//Fin del else if
		else {

			//Colocar el color negro por defecto
			guiTexture.color = Color.black;

		}//Fin del else

		//Colocar la transparencia del color
		Color color = guiTexture.color;

		// Only the alpha changes, so every sprite keeps its tint but is half transparent. The
		// color is a struct, so it has to be copied, edited and assigned back.
		color.a = 0.5f;

		guiTexture.color = color;

		return;

	}//Fin del método Start

}//Fin del script
