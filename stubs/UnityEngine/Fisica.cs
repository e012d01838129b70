// Stand-in for the Unity engine: physics without a simulation. Rigidbody holds its state and changes
// its velocity when a force is added; colliders are found by OverlapSphere; Raycast hits nothing; the
// host sets the wheels' rpm and ground contacts and plays contacts through Motor.Contacto.
// Unity is the host of the game and is not rebuilt.
namespace UnityEngine
{
	public enum ForceMode { VelocityChange }

	public enum RigidbodyConstraints { None, FreezeAll }

	public sealed class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity, centerOfMass;
		public float drag, mass = 1;
		public bool useGravity = true;
		public RigidbodyConstraints constraints;

		public void AddForce(Vector3 fuerza, ForceMode modo)
		{
			velocity += fuerza;
		}

		// La onda empuja desde el centro (bajado upwardsModifier), menos cuanto más lejos, nada fuera del radio;
		// como en el modo por defecto de Unity (ForceMode.Force), la fuerza actúa durante un paso de física
		public void AddExplosionForce(float fuerza, Vector3 centro, float radio, float modificador_arriba)
		{
			Vector3 p = transform.position;
			float distancia = Vector3.Distance(p, centro);
			if (radio > 0 && distancia > radio)
				return;
			Vector3 direccion = (p - (centro - Vector3.up * modificador_arriba)).normalized;
			float atenuacion = radio > 0 ? 1 - distancia / radio : 1;
			velocity += direccion * (fuerza * atenuacion / mass * Time.fixedDeltaTime);
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
	}

	public sealed class CharacterController : Collider { }

	public struct WheelFrictionCurve
	{
		public float extremumSlip, extremumValue, asymptoteSlip, asymptoteValue, stiffness;
	}

	public struct WheelHit
	{
		public Collider collider;
		public float sidewaysSlip;
	}

	public sealed class WheelCollider : Collider
	{
		public Vector3 center;
		public float radius, suspensionDistance, steerAngle, motorTorque, brakeTorque;
		public WheelFrictionCurve forwardFriction, sidewaysFriction;
		// Lo fija el anfitrión: las vueltas de la rueda y su contacto con el suelo
		public float rpm;
		public WheelHit? contacto_suelo;

		public bool GetGroundHit(out WheelHit contacto)
		{
			contacto = contacto_suelo ?? new WheelHit();
			return contacto_suelo.HasValue;
		}
	}

	public sealed class Collision
	{
		public GameObject gameObject { get; private set; }
		internal Collision(GameObject otro) { gameObject = otro; }
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public Collider collider;
	}

	public static class Physics
	{
		public static bool Raycast(Vector3 origen, Vector3 direccion, out RaycastHit impacto, float distancia)
		{
			impacto = new RaycastHit();
			return false;
		}

		public static Collider[] OverlapSphere(Vector3 centro, float radio)
		{
			System.Collections.Generic.List<Collider> dentro = new System.Collections.Generic.List<Collider>();
			foreach (GameObject go in Motor.objetos)
				if (go.activeInHierarchy && Vector3.Distance(go.transform.position, centro) <= radio)
					foreach (Component c in go.componentes)
						if (c is Collider && ((Collider)c).enabled)
							dentro.Add((Collider)c);
			return dentro.ToArray();
		}
	}
}
