/*
 * Empty component marked to run in edit mode; it defines no behavior.
 */
using UnityEngine;

[System.Serializable]
[ExecuteInEditMode]
public class EstableceSombras : MonoBehaviour
{
	
	public EstableceSombras () 
	{ 
	}
public virtual void Main () {}
}
