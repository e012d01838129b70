/*
 * Runs a pooled limb-explosion effect. Awake caches the pool and hides the object; every later
 * activation fires OnEnable. OnEnable pulls five limbs from the pool around the position, gives
 * each a random scale, plays a random sound and pushes every rigidbody within the radius outward.
 */
using System;
using UnityEngine;

[Serializable]
public class ExplosionMiembros : MonoBehaviour
{
    public int fuerza_explosion;
    public int radio_explosion;
    private GameObject[] array_miembros;
    public AudioClip[] array_sonidos;
    private PoolManager script_pool_manager;

    public virtual void Awake()
    {
        script_pool_manager = (PoolManager)GameObject.Find("PoolManager").GetComponent(typeof(PoolManager));
        // Deactivated right after caching the pool, so the effect stays hidden until something
        // activates it.
        this.gameObject.SetActive(false);
    }

    public virtual void OnEnable()
    {
        // A fresh array on each activation. The five limbs are owned by the pool, not by this
        // effect.
        array_miembros = new GameObject[5];
        // Limbs are offset by 0.1 on different axis combinations so they do not spawn overlapping.
        // The fifth limb sits exactly at the explosion centre.
        array_miembros[0] = script_pool_manager.ActivarMiembro_0(new Vector3(this.transform.position.x + 0.1f, this.transform.
                position.y + 0.1f, this.transform.position.z + 0.1f), this.transform.rotation);
        array_miembros[1] = script_pool_manager.ActivarMiembro_0(new Vector3(this.transform.position.x, this.transform.position.
                    y + 0.1f, this.transform.position.z + 0.1f), this.transform.rotation);
        array_miembros[2] = script_pool_manager.ActivarMiembro_0(new Vector3(this.transform.position.x + 0.1f, this.transform.
                    position.y, this.transform.position.z + 0.1f), this.transform.rotation);
        array_miembros[3] = script_pool_manager.ActivarMiembro_0(new Vector3(this.transform.position.x + 0.1f, this.transform.
                    position.y + 0.1f, this.transform.position.z), this.transform.rotation);
        array_miembros[4] = script_pool_manager.ActivarMiembro_0(new Vector3(this.transform.position.x, this.transform.position.
                    y, this.transform.position.z), this.transform.rotation);
        int valor_aleatorio_escala;
        // The integer overload excludes the maximum, so each limb gets a uniform scale of either 1
        // or 2.
        valor_aleatorio_escala = UnityEngine.Random.Range(1, 3);
        array_miembros[0].transform.localScale = new Vector3(valor_aleatorio_escala, valor_aleatorio_escala, valor_aleatorio_escala);
        valor_aleatorio_escala = UnityEngine.Random.Range(1, 3);
        array_miembros[1].transform.localScale = new Vector3(valor_aleatorio_escala, valor_aleatorio_escala, valor_aleatorio_escala);
        valor_aleatorio_escala = UnityEngine.Random.Range(1, 3);
        array_miembros[2].transform.localScale = new Vector3(valor_aleatorio_escala, valor_aleatorio_escala, valor_aleatorio_escala);
        valor_aleatorio_escala = UnityEngine.Random.Range(1, 3);
        array_miembros[3].transform.localScale = new Vector3(valor_aleatorio_escala, valor_aleatorio_escala, valor_aleatorio_escala);
        valor_aleatorio_escala = UnityEngine.Random.Range(1, 3);
        array_miembros[4].transform.localScale = new Vector3(valor_aleatorio_escala, valor_aleatorio_escala, valor_aleatorio_escala);
        // Picks any clip in array_sonidos, since the upper bound is exclusive; the array must not
        // be empty.
        this.audio.PlayOneShot(array_sonidos[UnityEngine.Random.Range(0, array_sonidos.Length)], 1);
        Collider[] colliders;
        // Catches every collider in the radius, including limbs spawned just above, so they are
        // flung as well.
        colliders = Physics.OverlapSphere(this.transform.position, radio_explosion);
        foreach (Collider hit in colliders)
        {
            // Colliders without a rigidbody are skipped because they cannot take a force.
            if (hit.rigidbody)
            {
                // The 3.0 upwards modifier makes the force act as if applied from below the
                // centre, which lifts objects as well as pushing them.
                hit.rigidbody.AddExplosionForce(fuerza_explosion, this.transform.position, radio_explosion, 3.0f);
            }
        }
    }

    public virtual void Main()
    {
    }
}
