/*
 * Simulates AI helicopter gunfire on the player. Each frame it checks whether any enabled
 * helicopter reports firing. While one does, and the player is not steering or is slower than 20,
 * a startup margin builds up. After that margin, damage, a hit sound and impact particles repeat
 * at a fixed interval. Any other frame resets the margin and interval and hides the particles.
 */
using System;
using UnityEngine;

[Serializable]
public class SistemaDisparoHelicopteroIA : MonoBehaviour
{
    /// <summary>
    /// Seconds between hits once firing has started.
    /// </summary>
    private float retardo_disparo;
    private float tiempo_disparo;
    /// <summary>
    /// Seconds of continuous exposure needed before the first hit.
    /// </summary>
    private float retardo_margen_comenzar_disparar;
    private float tiempo_margen_comenzar_disparar;
    private GameObject player;
    private ControlCochePlayer script_control_coche_player;
    private ElementosPlayer script_elementos_player;
    private DamageManagerPlayer script_damage_manager;
    private HelicopteroIA[] array_scripts_helicopteros;
    private GameObject[] array_helicopteros;
    private AudioSource sonido_impacto_bullet_player;
    private bool helicoptero_disparando;
    public float damage;

    public SistemaDisparoHelicopteroIA()
    {
        retardo_disparo = 0.12f;
        retardo_margen_comenzar_disparar = 0.5f;
    }

    public virtual void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        script_elementos_player = (ElementosPlayer)GameObject.Find("GameLogic").GetComponent(typeof(ElementosPlayer));
        script_control_coche_player = (ControlCochePlayer)player.GetComponent(typeof(ControlCochePlayer));
        script_damage_manager = (DamageManagerPlayer)player.GetComponent(typeof(DamageManagerPlayer));
        sonido_impacto_bullet_player = (AudioSource)GameObject.Find("SonidoImpactoBullet_2").GetComponent(typeof(AudioSource));
        array_helicopteros = GameObject.FindGameObjectsWithTag("HelicopteroIA");
        // Scripts are cached once; the helicopter list is fixed at Start and only includes objects
        // active at that moment.
        array_scripts_helicopteros = new HelicopteroIA[array_helicopteros.Length];
        for (int i = 0; i < array_helicopteros.Length; i++)
        {
            array_scripts_helicopteros[i] = (HelicopteroIA)array_helicopteros[i].GetComponent(typeof(HelicopteroIA));
        }
    }

    public virtual void Update()
    {
        // Stops at the first enabled, firing helicopter. With no helicopters the loop never runs
        // and the flag keeps its last value.
        for (int i = 0; i < array_scripts_helicopteros.Length; i++)
        {
            if (array_scripts_helicopteros[i].GetDisparando() && array_scripts_helicopteros[i].enabled)
            {
                helicoptero_disparando = true;
                break;
            }
            else
            {
                helicoptero_disparando = false;
            }
        }
        if (helicoptero_disparando)
        {
            // Steering while at speed 20 or more is the only way to dodge. Standing still or
            // moving slowly leaves the player hittable even while turning.
            if (script_control_coche_player.GetInputGiro() == 0 || player.rigidbody.velocity.magnitude < 20)
            {
                tiempo_margen_comenzar_disparar += Time.deltaTime;
                // With the defaults, the first hit lands after 0.5 s of exposure and later hits at
                // most every 0.12 s, about eight per second, each applying the full damage value.
                if (Time.time > tiempo_disparo && tiempo_margen_comenzar_disparar >= retardo_margen_comenzar_disparar)
                {
                    sonido_impacto_bullet_player.PlayOneShot(sonido_impacto_bullet_player.clip, 1);
                    script_damage_manager.ApplyDamage(damage);
                    script_elementos_player.GetParticulasImpactosDisparoHelicopterosIA().SetActive(true);
                    tiempo_disparo = Time.time + retardo_disparo;
                }
            }
            else
            {
                // Pushing the next shot forward keeps a hit from landing the instant exposure
                // resumes.
                tiempo_disparo = Time.time + retardo_disparo;
                script_elementos_player.GetParticulasImpactosDisparoHelicopterosIA().SetActive(false);
                tiempo_margen_comenzar_disparar = 0;
            }
        }
        else
        {
            tiempo_disparo = Time.time + retardo_disparo;
            script_elementos_player.GetParticulasImpactosDisparoHelicopterosIA().SetActive(false);
            tiempo_margen_comenzar_disparar = 0;
        }
    }

    public virtual void Main()
    {
    }
}
