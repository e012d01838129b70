// Stand-in for the Unity engine: audio, camera, lights, render settings, art and effects. Unity is the
// host of the game and is not rebuilt: there is no renderer and no sound; these hold and record the
// state that the game's scripts set, and art is a named placeholder.
namespace UnityEngine
{
	public class Texture : Object { }

	public sealed class Texture2D : Texture { }

	public sealed class Material : Object { }

	public sealed class AudioClip : Object
	{
		// La duración la fija el anfitrión
		public float length;
	}

	public enum AudioRolloffMode { Custom }

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float pitch = 1, volume = 1;
		public bool mute, loop, playOnAwake = true;
		public AudioRolloffMode rolloffMode;
		public bool isPlaying { get; private set; }
		// Cuántas veces sonó un efecto con PlayOneShot
		public int efectos_reproducidos;

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip efecto) { PlayOneShot(efecto, 1); }
		public void PlayOneShot(AudioClip efecto, float volumen) { efectos_reproducidos++; }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public sealed class Camera : Behaviour
	{
		public float fieldOfView = 60;

		// Proyección en perspectiva desde el transform de la cámara; z es la profundidad
		public Vector3 WorldToScreenPoint(Vector3 punto)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (punto - transform.position);
			float focal = Screen.height / 2f / (float)System.Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
			float z = System.Math.Abs(local.z) < 1e-4f ? 1e-4f : local.z;
			return new Vector3(Screen.width / 2f + local.x * focal / z, Screen.height / 2f + local.y * focal / z, local.z);
		}
	}

	public enum LightShadows { None, Soft }

	public sealed class Light : Behaviour
	{
		public float intensity = 1;
		public LightShadows shadows = LightShadows.Soft;
	}

	public enum FogMode { Linear, Exponential }

	public static class RenderSettings
	{
		public static bool fog;
		public static FogMode fogMode;
		public static Color fogColor, ambientLight;
		public static float fogDensity, fogStartDistance, fogEndDistance;
		public static Material skybox;
	}

	public class Renderer : Component
	{
		public Material material;
	}

	public sealed class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		public Vector2[] uv = new Vector2[0];
		public int[] triangles = new int[0];
		public Vector3[] normals = new Vector3[0];

		// La normal de cada vértice: la media de las de sus triángulos
		public void RecalculateNormals()
		{
			normals = new Vector3[vertices.Length];
			for (int i = 0; i + 2 < triangles.Length; i += 3)
			{
				Vector3 a = vertices[triangles[i]], b = vertices[triangles[i + 1]], c = vertices[triangles[i + 2]];
				Vector3 normal = Vector3.Cross(b - a, c - a);
				normals[triangles[i]] += normal;
				normals[triangles[i + 1]] += normal;
				normals[triangles[i + 2]] += normal;
			}
			for (int i = 0; i < normals.Length; i++)
				normals[i] = normals[i].normalized;
		}
	}

	public sealed class MeshFilter : Component
	{
		public Mesh mesh;
	}

	public sealed class ParticleSystem : Component
	{
		public bool enableEmission = true;
		public float startSpeed;
	}

	public enum WrapMode { Default, Loop }

	public sealed class Animation : Behaviour
	{
		public WrapMode wrapMode;
		// El clip que suena tras el último CrossFade
		public string clip_reproduciendo;

		public void CrossFade(string clip) { clip_reproduciendo = clip; }
	}

	public static class Gizmos
	{
		public static Color color;
		public static void DrawLine(Vector3 desde, Vector3 hasta) { }
	}
}
