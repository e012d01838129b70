/*
 * Keeps a chase camera behind and above a target transform, pulling it back further as the
 * player's rigidbody moves faster. Start looks up the target and the tagged player once,
 * FixedUpdate samples the rigidbody speed, and LateUpdate uses that speed to place and aim the
 * camera after other objects have moved. Height and heading are eased toward the target's instead
 * of copied, so the camera trails slightly through turns and bumps.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class CarSmoothFollow : MonoBehaviour
{
    public virtual void SetAltura(float a)
    {
        altura = a;
    }

    public virtual void SetDistancia(float d)
    {
        distancia = d;
    }

    public virtual void SetTarget(Transform t)
    {
        target = t;
    }

    public virtual void Start()
    {
        control = PlayerPrefs.GetString("Control", "Botones");
        script_gestionar_salida = ((GestionarSalida)GameObject.Find("GameLogic").GetComponent(typeof(GestionarSalida)));
        target = GameObject.Find("ObjetivoCamaraExterior").transform;
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        rigidbody_target = player.GetComponent<Rigidbody>();
        // Starting from the target's rotation means the first yaw damping begins at the target's
        // heading instead of swinging in from the camera's scene rotation.
        transform.rotation = target.transform.rotation;
        // These defaults overwrite whatever SetAltura, SetDistancia or the inspector supplied
        // earlier, so only calls made after Start take effect.
        altura = 1.5f;
        distancia = 5;
    }

    public virtual void FixedUpdate()
    {
        // The speed is sampled on the physics step and read in LateUpdate, so the camera uses the
        // latest simulated speed.
        velocidad_rigidbody = rigidbody_target.velocity.magnitude;
    }

    public virtual void LateUpdate()
    {
        if (target)
        {
            altura_objetivo = target.position.y + altura;
            altura_actual = transform.position.y;
            angulo_objetivo = target.eulerAngles.y;
            angulo_actual = transform.eulerAngles.y;
            // SmoothDampAngle wraps at 360, so a heading going from 350 to 10 degrees turns 20
            // degrees rather than 340.
            angulo_actual = Mathf.SmoothDampAngle(angulo_actual, angulo_objetivo, ref y_velocity, smooth_rotacion);
            // The Lerp factor scales with frame time: smooth_altura 2 at 0.02 s closes 4% of the
            // height gap this frame.
            altura_actual = Mathf.Lerp(altura_actual, altura_objetivo, smooth_altura * Time.deltaTime);
            posicion_objetivo = target.position;
            posicion_objetivo.y = altura_actual;
            // The wanted distance grows linearly with speed: distancia 5, multiplicador_distancia
            // 0.1 and a speed of 20 give 7.
            distancia_modificable_por_velocidad = Mathf.SmoothDampAngle(distancia_modificable_por_velocidad, distancia + velocidad_rigidbody * multiplicador_distancia, ref z_velocity, smooth_distancia);
            // A NaN result falls back to the last finite distance, keeping NaN out of
            // transform.position; only finite results update that stored value.
            if (float.IsNaN(distancia_modificable_por_velocidad))
            {
                distancia_modificable_por_velocidad = distancia_modificable_por_velocidad_valida;
            }
            else
            {
                distancia_modificable_por_velocidad_valida = distancia_modificable_por_velocidad;
            }

            // The offset turns by the damped yaw alone, so the target's pitch and roll never tilt
            // the camera's orbit.
            posicion_objetivo += Quaternion.Euler(0f, angulo_actual, 0f) * new Vector3(0f, 0f, -distancia_modificable_por_velocidad);
            transform.position = posicion_objetivo;
            transform.LookAt(target.position);
        }
    }

    public CarSmoothFollow() : base()
    {
    }

    public UnityEngine.Transform target;
    public float distancia;
    public float altura;
    public float smooth_altura;
    public float smooth_rotacion;
    public float smooth_distancia;
    public float multiplicador_distancia;
    private float distancia_modificable_por_velocidad;
    private float distancia_modificable_por_velocidad_valida;
    private Vector3 posicion_objetivo;
    private float angulo_objetivo;
    private float altura_objetivo;
    private float angulo_actual;
    private float altura_actual;
    private Quaternion rotacion_actual;
    private float y_velocity;
    private float z_velocity;
    private Rigidbody rigidbody_target;
    private float velocidad_rigidbody;
    private Quaternion rotacion_player;
    private string control;
    private GestionarSalida script_gestionar_salida;
}
