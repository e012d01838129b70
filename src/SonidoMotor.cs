using UnityEngine;
using System.Collections;
using System;

/// <summary>
/// Pitch is the absolute rpm divided by divisor_pitch, clamped to min_pitch and max_pitch. For
/// example, 4000 over 2000 gives 2. divisor_pitch must not be zero, and the Player-tagged object
/// must carry RPM.
/// </summary>
[Serializable]
public class SonidoMotor : MonoBehaviour {

	//Declaración de variables

	//Valor mínimo que podrá tener el pitch
	public float min_pitch;

	//Valor máximo que podrá tener el pitch
	public float max_pitch;

	//Valor con el que se divide el rpm para calcular la fuerza del pitch
	public float divisor_pitch;

	//Script con los valores del rpm de los coches
	private RPM script_rpm;

	//Métodos

	public SonidoMotor () {

		return;

	}//Fin del método SonidoMotor

	//Método que actualiza el juego al inicializarse
	public virtual void Start () {

		//Al inicializarse el nivel, asignar al player su script de rpm
		script_rpm = (RPM) GameObject.FindGameObjectWithTag("Player").GetComponent(typeof(RPM));

		return;

	}//Fin del método Start

	//Método que actualizar el nivel en cada frame
	public virtual void Update () {

		//Dependiendo del RPM que ejecute el coche, la intensidad del motor será uno distinto
		audio.pitch = Mathf.Abs(script_rpm.GetRpm() / divisor_pitch);

		//Valor mínimo y máximo que tendrá el sonido del pitch
		audio.pitch = Mathf.Clamp(audio.pitch, min_pitch, max_pitch);

		return;

	}//Fin del método Update

	//Arrancar el motor
	public virtual IEnumerator ActivarAudioMotor (float t) {

		//Esperar al tiempo
		yield return new WaitForSeconds(t);

		//Arrancar el motor
		audio.Play();

		yield break;

	}//Fin del método ActivarAudioMotor

	//Activar el sonido del motor cuando su script está activado
	public virtual void OnEnable () {

		// Each enable starts playback after a one second wait, while OnDisable stops it at once.
		StartCoroutine(ActivarAudioMotor(1));

		return;

	}//Fin del método OnEnable

	//Desactivar el sonido del motor cuando su script está desactivado
	public virtual void OnDisable () {

		//Parar el motor si su script está desactivado
		audio.Stop();

		return;

	}//Fin del método OnDisable

}//Fin del script
