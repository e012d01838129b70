/*
 * Turns tagged zombie groups on or off each frame by their distance to the player. Groups closer
 * than distancia_activacion are active and the rest are inactive.
 */
using System;
using UnityEngine;

[Serializable]
public class GestionGruposZombies : MonoBehaviour
{
    private GameObject[] array_grupo_zombies;
    private GameObject player;
    public int distancia_activacion;

    public virtual void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        // FindGameObjectsWithTag only returns active objects, so each group must be active when
        // Start runs to be managed at all.
        array_grupo_zombies = GameObject.FindGameObjectsWithTag("GrupoZombie");
    }

    public virtual void Update()
    {
        for (int i = 0; i < array_grupo_zombies.Length; i++)
        {
            // Strictly less than the threshold; a group at exactly that distance is deactivated.
            if (Vector3.Distance(array_grupo_zombies[i].transform.position, player.transform.position) < distancia_activacion)
            {
                array_grupo_zombies[i].SetActive(true);
            }
            else
            {
                array_grupo_zombies[i].SetActive(false);
            }
        }
    }

    public virtual void Main()
    {
    }
}
