// Stand-in for the Unity engine: the value types and maths (Vector2, Vector3, Quaternion, Matrix4x4,
// Color, Rect, Mathf, Random). Unity is the host of the game and is not rebuilt; the maths here is real.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }

		public static Vector2 Lerp(Vector2 a, Vector2 b, float t)
		{
			t = Mathf.Clamp01(t);
			return new Vector2(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t);
		}

		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }

		public override string ToString() { return "(" + x.ToString("0.0") + ", " + y.ToString("0.0") + ")"; }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public Vector3(float x, float y) : this(x, y, 0) { }

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }

		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

		public Vector3 normalized
		{
			get
			{
				float m = magnitude;
				return m > 1e-5f ? this / m : zero;
			}
		}

		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }

		public static Vector3 Cross(Vector3 a, Vector3 b)
		{
			return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}

		public static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a) { return a * d; }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
		public static bool operator ==(Vector3 a, Vector3 b) { return (a - b).magnitude < 1e-5f; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals(object o) { return o is Vector3 && this == (Vector3)o; }
		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() << 2 ^ z.GetHashCode() >> 2; }

		public override string ToString()
		{
			return "(" + x.ToString("0.0") + ", " + y.ToString("0.0") + ", " + z.ToString("0.0") + ")";
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		static Quaternion Eje(Vector3 eje, float grados)
		{
			float r = grados * Mathf.Deg2Rad * 0.5f;
			float s = (float)Math.Sin(r);
			return new Quaternion(eje.x * s, eje.y * s, eje.z * s, (float)Math.Cos(r));
		}

		// Unity gira primero z, luego x, luego y
		public static Quaternion Euler(float x, float y, float z)
		{
			return Eje(Vector3.up, y) * Eje(Vector3.right, x) * Eje(Vector3.forward, z);
		}

		public static Quaternion Euler(Vector3 angulos) { return Euler(angulos.x, angulos.y, angulos.z); }

		public Vector3 eulerAngles
		{
			get
			{
				float m02 = 2 * (x * z + w * y), m22 = 1 - 2 * (x * x + y * y);
				float m10 = 2 * (x * y + w * z), m11 = 1 - 2 * (x * x + z * z);
				float m12 = 2 * (y * z - w * x), m20 = 2 * (x * z - w * y), m00 = 1 - 2 * (y * y + z * z);
				float ax = (float)Math.Asin(Mathf.Clamp(-m12, -1, 1));
				float ay, az;
				if (Math.Abs(m12) < 0.9999f)
				{
					ay = (float)Math.Atan2(m02, m22);
					az = (float)Math.Atan2(m10, m11);
				}
				else
				{
					ay = (float)Math.Atan2(-m20, m00);
					az = 0;
				}
				return new Vector3(Angulo(ax), Angulo(ay), Angulo(az));
			}
		}

		static float Angulo(float radianes)
		{
			float g = radianes * Mathf.Rad2Deg % 360;
			return g < 0 ? g + 360 : g;
		}

		public static Quaternion LookRotation(Vector3 adelante) { return LookRotation(adelante, Vector3.up); }

		public static Quaternion LookRotation(Vector3 adelante, Vector3 arriba)
		{
			Vector3 ez = adelante.normalized;
			// Unity also logs a "look rotation viewing vector is zero" message here; this stub
			// returns identity silently.
			if (ez == Vector3.zero)
				return identity;
			Vector3 ex = Vector3.Cross(arriba, ez).normalized;
			if (ex == Vector3.zero)
				ex = Vector3.Cross(Vector3.forward, ez).normalized;
			Vector3 ey = Vector3.Cross(ez, ex);
			float traza = ex.x + ey.y + ez.z;
			Quaternion q;
			if (traza > 0)
			{
				float s = (float)Math.Sqrt(traza + 1) * 2;
				q = new Quaternion((ey.z - ez.y) / s, (ez.x - ex.z) / s, (ex.y - ey.x) / s, 0.25f * s);
			}
			else if (ex.x > ey.y && ex.x > ez.z)
			{
				float s = (float)Math.Sqrt(1 + ex.x - ey.y - ez.z) * 2;
				q = new Quaternion(0.25f * s, (ey.x + ex.y) / s, (ez.x + ex.z) / s, (ey.z - ez.y) / s);
			}
			else if (ey.y > ez.z)
			{
				float s = (float)Math.Sqrt(1 + ey.y - ex.x - ez.z) * 2;
				q = new Quaternion((ey.x + ex.y) / s, 0.25f * s, (ez.y + ey.z) / s, (ez.x - ex.z) / s);
			}
			else
			{
				float s = (float)Math.Sqrt(1 + ez.z - ex.x - ey.y) * 2;
				q = new Quaternion((ez.x + ex.z) / s, (ez.y + ey.z) / s, 0.25f * s, (ex.y - ey.x) / s);
			}
			return q.Normalizado();
		}

		Quaternion Normalizado()
		{
			float m = (float)Math.Sqrt(x * x + y * y + z * z + w * w);
			return m < 1e-6f ? identity : new Quaternion(x / m, y / m, z / m, w / m);
		}

		public static Quaternion Inverse(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }

		public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
		{
			t = Mathf.Clamp01(t);
			float signo = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w < 0 ? -1 : 1;
			return new Quaternion(a.x + (signo * b.x - a.x) * t, a.y + (signo * b.y - a.y) * t,
				a.z + (signo * b.z - a.z) * t, a.w + (signo * b.w - a.w) * t).Normalizado();
		}

		public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
		{
			t = Mathf.Clamp01(t);
			float coseno = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
			if (coseno < 0)
			{
				b = new Quaternion(-b.x, -b.y, -b.z, -b.w);
				coseno = -coseno;
			}
			if (coseno > 0.9995f)
				return Lerp(a, b, t);
			float angulo = (float)Math.Acos(coseno);
			float seno = (float)Math.Sin(angulo);
			float fa = (float)Math.Sin((1 - t) * angulo) / seno, fb = (float)Math.Sin(t * angulo) / seno;
			return new Quaternion(a.x * fa + b.x * fb, a.y * fa + b.y * fb, a.z * fa + b.z * fb, a.w * fa + b.w * fb);
		}

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = 2 * Vector3.Cross(u, v);
			return v + q.w * t + Vector3.Cross(u, t);
		}
	}

	public struct Matrix4x4
	{
		internal System.Numerics.Matrix4x4 m;

		public static Matrix4x4 identity { get { return new Matrix4x4 { m = System.Numerics.Matrix4x4.Identity }; } }

		public static Matrix4x4 operator *(Matrix4x4 a, Matrix4x4 b)
		{
			// System.Numerics multiplica vectores fila: a * b de Unity es b * a allí
			return new Matrix4x4 { m = b.m * a.m };
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public Color(float r, float g, float b) : this(r, g, b, 1) { }

		public static Color black { get { return new Color(0, 0, 0); } }
		public static Color white { get { return new Color(1, 1, 1); } }
		public static Color red { get { return new Color(1, 0, 0); } }
		public static Color green { get { return new Color(0, 1, 0); } }
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x; this.y = y; this.width = width; this.height = height;
		}

		public bool Contains(Vector2 p)
		{
			return p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
		}
	}

	public static class Mathf
	{
		public const float PI = (float)Math.PI;
		public const float Deg2Rad = PI / 180;
		public const float Rad2Deg = 180 / PI;

		public static float Abs(float f) { return Math.Abs(f); }
		public static float Sin(float f) { return (float)Math.Sin(f); }
		public static int FloorToInt(float f) { return (int)Math.Floor(f); }
		public static float Clamp(float v, float min, float max) { return v < min ? min : v > max ? max : v; }
		public static float Clamp01(float v) { return Clamp(v, 0, 1); }
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }

		public static float DeltaAngle(float actual, float objetivo)
		{
			float d = (objetivo - actual) % 360;
			if (d > 180) d -= 360;
			if (d < -180) d += 360;
			return d;
		}

		// Muelle críticamente amortiguado hacia el ángulo objetivo
		public static float SmoothDampAngle(float actual, float objetivo, ref float velocidad, float tiempo_suavizado)
		{
			objetivo = actual + DeltaAngle(actual, objetivo);
			float dt = Time.deltaTime;
			tiempo_suavizado = Math.Max(0.0001f, tiempo_suavizado);
			float omega = 2 / tiempo_suavizado;
			float x = omega * dt;
			float exp = 1 / (1 + x + 0.48f * x * x + 0.235f * x * x * x);
			float cambio = actual - objetivo;
			float temp = (velocidad + omega * cambio) * dt;
			velocidad = (velocidad - omega * temp) * exp;
			float resultado = objetivo + (cambio + temp) * exp;
			if (objetivo - actual > 0 == resultado > objetivo)
			{
				resultado = objetivo;
				velocidad = dt > 0 ? (resultado - objetivo) / dt : 0;
			}
			return resultado;
		}
	}

	public static class Random
	{
		static System.Random generador = new System.Random();

		// el anfitrión fija la semilla para repetir una partida
		public static int seed
		{
			// System.Random gives a different sequence for a seed than Unity's own generator, so
			// seeded runs here do not reproduce Unity's numbers.
			set { generador = new System.Random(value); }
		}

		public static int Range(int min, int max)
		{
			return max <= min ? min : generador.Next(min, max);
		}

		public static float Range(float min, float max)
		{
			// NextDouble never reaches 1, so max is never returned here, unlike Unity, where the
			// float Range is inclusive of max.
			return min + (float)generador.NextDouble() * (max - min);
		}
	}
}
