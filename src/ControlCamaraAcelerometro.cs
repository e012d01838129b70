/*
 * Rolls the camera about its local z axis in proportion to the device's sideways acceleration,
 * easing toward that roll every frame. Start picks the tilt limit once from the saved control
 * mode.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class ControlCamaraAcelerometro : MonoBehaviour
{
    public ControlCamaraAcelerometro() : base()
    {
        angulo = Vector3.zero;
    }

    public virtual void Start()
    {
        control = PlayerPrefs.GetString("Control", "Botones_0");
        // Only the exact string "Acelerometro" selects the accelerometer limit; any other stored
        // value, including the default, uses the button limit.
        if (control == "Acelerometro")
        {
            maxima_inclinacion = maxima_inclinacion_acelerometro;
        }
        else
        {
            maxima_inclinacion = maxima_inclinacion_botones;
        }
    }

    public virtual void LateUpdate()
    {
        GiroCamaraAcelerometro();
    }

    public virtual void GiroCamaraAcelerometro()
    {
        // Example: acceleration.x 1 with maxima_inclinacion 20 gives a roll of -10 degrees.
        angulo.z = -Input.acceleration.x * 0.5f * maxima_inclinacion;
        transform.localRotation = Quaternion.Lerp(transform.localRotation, Quaternion.Euler(angulo), smooth * Time.deltaTime);
    }

    public float maxima_inclinacion_acelerometro;
    public float maxima_inclinacion_botones;
    public float smooth;
    private Vector3 angulo;
    private float maxima_inclinacion;
    private string control;
}
