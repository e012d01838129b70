/*
 * Keeps a camera behind the object tagged "Player". Start finds that object and copies only its
 * yaw. LateUpdate then turns the camera toward the target's rotation and places it above and
 * behind the target. The turn rate grows with the yaw gap, so large gaps close quickly and small
 * ones ease in.
 */
using UnityEngine;

[System.Serializable]
public class CamaraCarSmooth : MonoBehaviour 
{
public GameObject target= null;
public float distancia= 0.0f;
public float altura= 0.0f;
public float smooth_elevacion= 0.0f;
public float smooth_rotacion= 0.0f;
public float smooth_distancia= 0.0f;
private float smooth_rotacion_inicial=0.0f;

private float velocidad_rigidbody_target;
private Vector3 vector_distancia;

private float diferencia_angulos_camara_target;
private float variacion_giro_target_frame;
private float giro_frame_anterior;

public CamaraCarSmooth () 
{
	smooth_rotacion_inicial = smooth_rotacion;
}
	
public virtual void Start () 
{	
	target=GameObject.FindGameObjectWithTag("Player");

	Vector3 angulos = transform.eulerAngles;
	angulos.y = target.transform.eulerAngles.y;
	this.transform.eulerAngles = angulos;
}

public virtual void FixedUpdate()
{
	velocidad_rigidbody_target = target.rigidbody.velocity.magnitude; 
	
}
	
	public float aux;
	
public virtual void LateUpdate () 
{
	diferencia_angulos_camara_target=Mathf.Abs(Mathf.DeltaAngle(target.transform.eulerAngles.y, transform.eulerAngles.y));
	// Blend factor example: a gap of 10°, deltaTime 0.02 and smooth_rotacion 0.05 give
	// 10*0.02*100*0.05 = 1, which is a full snap. Quaternion.Lerp clamps any larger value to 1.
	aux=diferencia_angulos_camara_target* Time.deltaTime *100 * smooth_rotacion;
	
	transform.rotation = Quaternion.Lerp(transform.rotation, target.transform.rotation,aux);	 
	

	transform.position = new Vector3(target.transform.position.x, //horizontal=x, vertical=y, profundidad=z
		                             target.transform.position.y + altura, 
		                             target.transform.position.z); 

	// This uses the rotation set just above, so the distancia offset runs back along the camera's
	// new forward rather than the target's.
	transform.position = transform.position - transform.rotation * Vector3.forward * distancia;
}

	public virtual Quaternion GiroSmoothMantis (Quaternion origen, Quaternion destino, float smooth) 
	{
		
		return default(Quaternion);
	}
	
public virtual void Main () {}
}
