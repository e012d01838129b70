/*
 * Makes a zombie turn toward the player and move forward at its current speed. At random intervals
 * it switches between moving and stationary animations. The speed is tied to the chosen animation,
 * so a zombie eating or idling turns in place while a walking one advances.
 */
using System;
using UnityEngine;

[Serializable]
public class ZombieIA : MonoBehaviour
{
    private GameObject player;
    private CharacterController controller;
    public float velocidad;
    public float velocidad_andando;
    public float velocidad_parado;
    public float velocidad_rotacion;
    private float tiempo_cambio_animacion;
    private Vector3 direccion_objetivo;
    private float tiempo;
    private string nombre_animaciones;

    public virtual void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        controller = (CharacterController)this.GetComponent(typeof(CharacterController));
        this.animation.wrapMode = WrapMode.Loop;
        this.animation.CrossFade("idle");
        // Starts idle, matching the "idle" crossfade.
        velocidad = velocidad_parado;
        // The first switch comes after a float time between 3 and 10 seconds.
        tiempo_cambio_animacion = UnityEngine.Random.Range(3.0f, 10.0f);
    }

    public virtual void Update()
    {
        direccion_objetivo = player.transform.position - this.transform.position;
        // Turns gradually toward the player at a rate set by velocidad_rotacion.
        this.transform.rotation = Quaternion.Slerp(this.transform.rotation, Quaternion.LookRotation(direccion_objetivo), velocidad_rotacion *
            Time.deltaTime);
        // Keeps only yaw so the zombie stays upright when the player is above or below it.
        this.transform.eulerAngles = new Vector3(0, this.transform.eulerAngles.y, 0);
        Vector3 direccion;
        direccion = this.transform.TransformDirection(Vector3.forward);
        // Moves along its own facing in world space, so it follows the turn and not the exact
        // player direction.
        this.transform.Translate(direccion * velocidad * Time.deltaTime, Space.World);
        tiempo += Time.deltaTime;
        if (tiempo_cambio_animacion < tiempo)
        {
            AlternarAnimaciones();
            // The integer overload gives whole seconds from 3 to 9 for later switches.
            tiempo_cambio_animacion = UnityEngine.Random.Range(3, 10);
            tiempo = 0;
        }
    }

    public virtual void AlternarAnimaciones()
    {
        int valor_aleatorio;
        // Returns 0 to 6 with equal odds: three cases move at walking speed (3 in 7) and four
        // stand still (4 in 7).
        valor_aleatorio = UnityEngine.Random.Range(0, 7);
        if (valor_aleatorio == 0)
        {
            velocidad = velocidad_andando;
            this.animation.CrossFade("walk");
        }
        else if (valor_aleatorio == 1)
        {
            velocidad = velocidad_andando;
            this.animation.CrossFade("shamble");
        }
        else if (valor_aleatorio == 2)
        {
            velocidad = velocidad_andando;
            this.animation.CrossFade("crawl");
        }
        else if (valor_aleatorio == 3)
        {
            velocidad = velocidad_parado;
            this.animation.CrossFade("eat1");
        }
        else if (valor_aleatorio == 4)
        {
            velocidad = velocidad_parado;
            this.animation.CrossFade("eat2");
        }
        else if (valor_aleatorio == 5)
        {
            velocidad = velocidad_parado;
            this.animation.CrossFade("crouch");
        }
        else if (valor_aleatorio == 6)
        {
            velocidad = velocidad_parado;
            this.animation.CrossFade("idle");
        }
    }

    public virtual void Main()
    {
    }
}
