/*
 * Reacts to physical collisions on a pooled limb. A bullet hit spawns blood at the limb through
 * the shared PoolManager and resets both the bullet and the limb. A player hit spawns blood and
 * resets only the limb.
 */
using System;
using UnityEngine;

[Serializable]
public class DamageManagerMiembro : MonoBehaviour
{
    private PoolManager script_pool_manager;
    private Reset script_reset;

    public virtual void Start()
    {
        // Looks up PoolManager by object name, so an object named "PoolManager" must exist before
        // Start or the collision handler has nothing to call.
        script_pool_manager = (PoolManager)GameObject.Find("PoolManager").GetComponent(typeof(PoolManager));
        script_reset = (Reset)this.GetComponent(typeof(Reset));
    }

    public virtual void OnCollisionEnter(Collision col)
    {
        // Any tag other than "Bullet" or "Player" is ignored. A bullet is returned to its pool
        // here along with the limb.
        if (col.gameObject.tag == "Bullet")
        {
            script_pool_manager.ActivarSangre_0(this.gameObject);
            ((Reset)col.gameObject.GetComponent(typeof(Reset))).Resetear();
            script_reset.Resetear();
        }
        else if (col.gameObject.tag == "Player")
        {
            script_pool_manager.ActivarSangre_0(this.gameObject);
            script_reset.Resetear();
        }
    }

    public virtual void Main()
    {
    }
}
