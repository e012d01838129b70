/*
 * Hides one helicopter when it is farther from the player than distancia_desactivar_elementos and
 * shows it otherwise, re-checking every frame.
 */
using System;
using UnityEngine;

[Serializable]
public class SistemaHelicoptero : MonoBehaviour
{
    private GameObject player;
    private float distancia_al_player;
    public float distancia_desactivar_elementos;
    public GameObject helicoptero;

    public virtual void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
    }

    public virtual void Update()
    {
        MejorarRendimientoJuego();
    }

    public virtual void MejorarRendimientoJuego()
    {
        // Unity's null check: an unassigned or destroyed helicopter is skipped.
        if (helicoptero)
        {
            distancia_al_player = Vector3.Distance(player.transform.position, helicoptero.transform.position);
            // At exactly the threshold distance the helicopter stays active.
            if (distancia_al_player > distancia_desactivar_elementos)
            {
                helicoptero.SetActive(false);
            }
            else
            {
                helicoptero.SetActive(true);
            }
        }
    }

    public virtual void Main()
    {
    }
}
