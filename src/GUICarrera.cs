/*
 * Shows race messages one at a time. MostrarNuevoMensaje queues each message's text, duration and
 * icon, and shows it at once if nothing is on screen. Update hides the current message when its
 * time runs out, then shows the next one in the queue.
 */
using UnityEngine;
using System.Collections.Generic;

// Muestra los mensajes de la carrera (texto e icono), uno detrás de otro, cada uno durante sus segundos
public class GUICarrera : MonoBehaviour {

	public GUIText guitext_mensaje;
	public GUITexture guitexture_icono_mensaje;

	//Mensajes a la espera de mostrarse
	private Queue<string> cola_mensajes = new Queue<string>();
	/// <summary>
	/// The three queues always grow and shrink together, so their heads belong to the same message.
	/// </summary>
	private Queue<float> cola_segundos = new Queue<float>();
	private Queue<Texture> cola_iconos = new Queue<Texture>();

	private bool mostrando_mensaje;
	/// <summary>
	/// An absolute Time.time: a message shown at 10 for 3 seconds hides at 13.
	/// </summary>
	private float tiempo_ocultar_mensaje;

	public void Start () {
		// Hides the text and icon only if no message started before Start ran.
		if (!mostrando_mensaje)
			OcultarMensaje();
	}

	public void MostrarNuevoMensaje (string mensaje, float segundos, Texture icono) {
		cola_mensajes.Enqueue(mensaje);
		cola_segundos.Enqueue(segundos);
		cola_iconos.Enqueue(icono);
		if (!mostrando_mensaje)
			MostrarSiguienteMensaje();
	}

	public void Update () {
		if (mostrando_mensaje && Time.time >= tiempo_ocultar_mensaje) {
			OcultarMensaje();
			if (cola_mensajes.Count > 0)
				MostrarSiguienteMensaje();
		}
	}

	private void MostrarSiguienteMensaje () {
		guitext_mensaje.text = cola_mensajes.Dequeue();
		guitexture_icono_mensaje.texture = cola_iconos.Dequeue();
		tiempo_ocultar_mensaje = Time.time + cola_segundos.Dequeue();
		guitext_mensaje.gameObject.SetActive(true);
		guitexture_icono_mensaje.gameObject.SetActive(true);
		mostrando_mensaje = true;
	}

	private void OcultarMensaje () {
		guitext_mensaje.gameObject.SetActive(false);
		guitexture_icono_mensaje.gameObject.SetActive(false);
		mostrando_mensaje = false;
	}
}
