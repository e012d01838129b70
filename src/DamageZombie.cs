/*
 * Forwards this zombie's damage value to the player's DamageManagerPlayer, unless the global
 * zombie-blood immunity flag is set.
 */
using System;
using UnityEngine;

[Serializable]
public class DamageZombie : MonoBehaviour
{
    private DamageManagerPlayer script_damage_manager_player;
    public int damage;
    [NonSerialized]
    public static bool ventaja_player_inmune_sangre_zombie;

    public virtual void Start()
    {
        // Requires an object tagged "Player" with a DamageManagerPlayer when Start runs.
        script_damage_manager_player = (DamageManagerPlayer)GameObject.FindGameObjectWithTag("Player").GetComponent(typeof(
                    DamageManagerPlayer));
    }

    public virtual void ApplyDamagePlayer()
    {
        // While the immunity flag in VariablesGlobales is true, contact does no damage at all.
        if (!VariablesGlobales.ventaja_player_inmune_sangre_zombie)
        {
script_damage_manager_player.ApplyDamage(damage);
        }
    }

    public virtual void Main()
    {
    }
}
