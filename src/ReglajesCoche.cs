using UnityEngine;
using System;

/// <summary>
/// The arrays are static, so every instance shares them. Each reglajes array holds one pair per
/// gear for six gears, and each pair starts one above the end of the previous pair.
/// </summary>
[Serializable]
public class ReglajesCoche : MonoBehaviour {

	//Velocidades máximas que alcanza el coche en cada una de las 6 marchas

	//FÓRMULA 1
	public static float[] array_velocidad_maxima_marchas_formula_1 = new float[] {115, 165, 195, 220, 260, 290};

	//Retardos de cambio de marchas
	public static float[] array_reglajes_formula_1 = new float[] {100, 130, 131, 170, 171, 200, 201, 230, 231, 270, 271, 300};

	//RALLY
	public static float[] array_velocidad_maxima_marchas_rally = new float[] {80, 110, 130, 150, 170, 190};

	//Retardos de cambio de marchas
	public static float[] array_reglajes_rally = new float[] {60, 100, 101, 120, 121, 140, 141, 160, 161, 180, 181, 200};

	public virtual void Main () {

		return;

	}//Fin del método Main

}//Fin del script
