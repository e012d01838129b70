/*
 * Pulses the scale of the objects tagged LuzTrasera with a sine wave and keeps only those within
 * 50 units of the player active. The lights are gathered once in Start, so ones deactivated later
 * remain in the array and can be switched back on.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class ControlLucesTraseras : MonoBehaviour
{
    public virtual void Start()
    {
        array_luces_traseras = GameObject.FindGameObjectsWithTag("LuzTrasera");
        // Index 0 needs at least one tagged light; its x scale becomes the pulse centre for every
        // light.
        escala_inicial = array_luces_traseras[0].transform.localScale.x;
        player = GameObject.FindGameObjectWithTag("Player");
    }

    public virtual void Update()
    {
        // The value swings rango either side of escala_inicial, at velocidad radians per second.
        escala_actual = Mathf.Sin(Time.time * velocidad) * rango + escala_inicial;
        for (int i = 0; i < array_luces_traseras.Length; i++)
        {
            if (Vector3.Distance(player.transform.position, array_luces_traseras[i].transform.position) <= 50)
            {
                array_luces_traseras[i].SetActive(true);
                Vector3 escala = array_luces_traseras[i].transform.localScale;
                // Example: rango 2 and escala_inicial 1 give raw values from -1 to 3, which the
                // clamp holds to 0..2; y copies x and z is left alone.
                escala.x = Mathf.Clamp(escala_actual, 0, rango);
                escala.y = escala.x;
                array_luces_traseras[i].transform.localScale = escala;
            }
            else
            {
                array_luces_traseras[i].SetActive(false);
            }
        }
    }

    public ControlLucesTraseras() : base()
    {
    }

    public float velocidad;
    public float rango;
    private float escala_inicial;
    private float escala_actual;
    private GameObject[] array_luces_traseras;
    private GameObject player;
}
