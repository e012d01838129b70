/*
 * A waypoint node in a singly linked route. Each node points to the next one and may hold pit-lane
 * entry points. CalcularSiguienteWaypoint sends an AI car into its own pit entry when stops are
 * enabled and it has not yet stopped, and along next otherwise. Gizmos draw each link in the
 * editor.
 */
using System;
using UnityEngine;

[Serializable]
public class Waypoint : MonoBehaviour
{
    public Waypoint next;
    public Waypoint[] array_waypoints_pitlane;
    private GameLogic script_gamelogic;

    public virtual void Awake()
    {
        // Only logs; an unlinked waypoint still loads, and callers then receive null from next.
        if (!next)
        {
            Debug.Log("This waypoint is not connected, you need to set the next waypoint!", this);
        }
    }

    public virtual void Start()
    {
        // Cached in Start, so CalcularSiguienteWaypoint must not be called before this waypoint's
        // Start has run.
        script_gamelogic = (GameLogic)GameObject.Find("GameLogic").GetComponent(typeof(GameLogic));
    }

    public virtual Waypoint ActivarSiguienteWaypoint()
    {
        // Always follows the main route, ignoring pit stops.
        return next;
    }

    public virtual Waypoint CalcularSiguienteWaypoint(GameObject player_ia, bool parada_pitlane_efectuada)
    {
        Waypoint waypoint;
        // All three conditions are needed; a car that has already stopped, or an empty pit list,
        // keeps it on next.
        if (script_gamelogic.GetEfectuarParadas() && array_waypoints_pitlane.Length > 0 && !parada_pitlane_efectuada)
        {
            ((ControlMonoplazaIA)player_ia.GetComponent(typeof(ControlMonoplazaIA))).SetEnPitlane(true);
            // The tag chooses the car's own pit slot: "Player_IA_3" takes index 3. Any other tag
            // falls through to index 10, so the array needs eleven entries for such cars.
            if (player_ia.gameObject.tag == "Player_IA_0")
            {
                waypoint = array_waypoints_pitlane[0];
            }
            else if (player_ia.gameObject.tag == "Player_IA_1")
            {
                waypoint = array_waypoints_pitlane[1];
            }
            else if (player_ia.gameObject.tag == "Player_IA_2")
            {
                waypoint = array_waypoints_pitlane[2];
            }
            else if (player_ia.gameObject.tag == "Player_IA_3")
            {
                waypoint = array_waypoints_pitlane[3];
            }
            else if (player_ia.gameObject.tag == "Player_IA_4")
            {
                waypoint = array_waypoints_pitlane[4];
            }
            else if (player_ia.gameObject.tag == "Player_IA_5")
            {
                waypoint = array_waypoints_pitlane[5];
            }
            else if (player_ia.gameObject.tag == "Player_IA_6")
            {
                waypoint = array_waypoints_pitlane[6];
            }
            else if (player_ia.gameObject.tag == "Player_IA_7")
            {
                waypoint = array_waypoints_pitlane[7];
            }
            else if (player_ia.gameObject.tag == "Player_IA_8")
            {
                waypoint = array_waypoints_pitlane[8];
            }
            else if (player_ia.gameObject.tag == "Player_IA_9")
            {
                waypoint = array_waypoints_pitlane[9];
            }
            else
            {
                waypoint = array_waypoints_pitlane[10];
            }
        }
        else
        {
            waypoint = next;
        }
        return waypoint;
    }

    public virtual void OnDrawGizmos()
    {
        if (next)
        {
            // Green marks each link in the scene view; the selected waypoint's link is drawn red
            // instead.
            Gizmos.color = Color.green;
            Gizmos.DrawLine(this.transform.position, next.transform.position);
        }
    }

    public virtual void OnDrawGizmosSelected()
    {
        if (next)
        {
            Gizmos.color = Color.red;
            Gizmos.DrawLine(this.transform.position, next.transform.position);
        }
    }

    public virtual void Main()
    {
    }
}
