/*
 * Serializable set of forward and sideways wheel friction values, each with slip and value at the
 * extremum and the asymptote plus a stiffness factor limited to 0..1 in the inspector.
 */
using UnityEngine;

[System.Serializable]
public class CurvaDeFriccion{

	// Forward
	public float forward_friction_extremum_slip;
	public float forward_friction_extremum_value;
	public float forward_friction_asymptote_slip;
	public float forward_friction_asymptote_value;
	[Range(0F,1F)] public float forward_friction_stiffness_factor;
	
	// Sideways 
	public float sideways_friction_extremum_slip;
	public float sideways_friction_extremum_value;
	public float sideways_friction_asymptote_slip;
	public float sideways_friction_asymptote_value;
	[Range(0F,1F)] public float sideways_friction_stiffness_factor;

}
