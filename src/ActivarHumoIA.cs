using UnityEngine;

// Humos de los coches IA, helicópteros y drones: averiado y reventado
public class ActivarHumoIA : MonoBehaviour {

	/// <summary>
	/// Both smokes are assigned and hidden in Carrera.PartesDanos; each method below toggles one of
	/// them.
	/// </summary>
	public GameObject humo_averiado;
	public GameObject humo_reventado;

	public void ActivarHumoAveriado () { humo_averiado.SetActive(true); }
	public void DesactivarHumoAveriado () { humo_averiado.SetActive(false); }
	public void ActivarHumoReventado () { humo_reventado.SetActive(true); }
	public void DesactivarHumoReventado () { humo_reventado.SetActive(false); }
}
