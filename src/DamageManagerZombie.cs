/*
 * Handles trigger hits on a whole zombie. A bullet or the player each trigger a limb explosion
 * through the shared PoolManager, add one to the global kill counter and destroy the zombie. Only
 * the player case also passes damage to the player through DamageZombie.
 */
using System;
using UnityEngine;

[Serializable]
public class DamageManagerZombie : MonoBehaviour
{
    private DamageZombie script_damage_zombie;
    private PoolManager script_pool_manager;

    public virtual void Awake()
    {
        // Cached in Awake so it is ready before any trigger can fire.
        script_damage_zombie = (DamageZombie)GetComponent(typeof(DamageZombie));
    }

    public virtual void Start()
    {
        script_pool_manager = (PoolManager)GameObject.Find("PoolManager").GetComponent(typeof(PoolManager));
    }

    public virtual void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Bullet")
        {
            // Spawns the limb explosion first, at this zombie's transform, while the object still
            // exists.
            script_pool_manager.ActivarExplosionMiembros_0(this.gameObject);
            ((Reset)col.gameObject.GetComponent(typeof(Reset))).Resetear();
            VariablesGlobales.zombies_eliminados++;
            UnityEngine.Object.Destroy(this.gameObject);
        }
        else if (col.gameObject.tag == "Player")
        {
            // Damage goes through DamageZombie, so the player's immunity flag is checked there and
            // not here.
            script_damage_zombie.ApplyDamagePlayer();
            script_pool_manager.ActivarExplosionMiembros_0(this.gameObject);
            VariablesGlobales.zombies_eliminados++;
            UnityEngine.Object.Destroy(this.gameObject);
        }
    }

    public virtual void Main()
    {
    }
}
