// Stand-in for Unity's math value types (UnityEngine.Vector2/Vector3/Quaternion/Color/Rect/Mathf/Random etc.), written for this project, not Unity's code.
using System;
using System.Globalization;

namespace UnityEngine
{
	public struct Vector3 : IEquatable<Vector3>
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public Vector3(float x, float y)
		{
			this.x = x;
			this.y = y;
			this.z = 0f;
		}

		public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
		public static Vector3 one { get { return new Vector3(1f, 1f, 1f); } }
		public static Vector3 forward { get { return new Vector3(0f, 0f, 1f); } }
		public static Vector3 back { get { return new Vector3(0f, 0f, -1f); } }
		public static Vector3 up { get { return new Vector3(0f, 1f, 0f); } }
		public static Vector3 right { get { return new Vector3(1f, 0f, 0f); } }

		public float sqrMagnitude { get { return x * x + y * y + z * z; } }

		public float magnitude { get { return (float)Math.Sqrt((double)x * x + (double)y * y + (double)z * z); } }

		public static float Distance(Vector3 a, Vector3 b)
		{
			return (a - b).magnitude;
		}

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			t = Mathf.Clamp01(t);
			return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 delta = target - current;
			float sq = delta.sqrMagnitude;
			if (sq == 0f || (maxDistanceDelta >= 0f && sq <= maxDistanceDelta * maxDistanceDelta))
				return target;
			float dist = (float)Math.Sqrt(sq);
			return current + delta / dist * maxDistanceDelta;
		}

		public static float Dot(Vector3 a, Vector3 b)
		{
			return a.x * b.x + a.y * b.y + a.z * b.z;
		}

		public static Vector3 Scale(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator -(Vector3 a)
		{
			return new Vector3(-a.x, -a.y, -a.z);
		}

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		public static Vector3 operator *(float d, Vector3 a)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		public static Vector3 operator /(Vector3 a, float d)
		{
			return new Vector3(a.x / d, a.y / d, a.z / d);
		}

		public static bool operator ==(Vector3 a, Vector3 b)
		{
			float dx = a.x - b.x;
			float dy = a.y - b.y;
			float dz = a.z - b.z;
			return dx * dx + dy * dy + dz * dz < 9.99999944E-11f;
		}

		public static bool operator !=(Vector3 a, Vector3 b)
		{
			return !(a == b);
		}

		public static implicit operator Vector2(Vector3 v)
		{
			return new Vector2(v.x, v.y);
		}

		public bool Equals(Vector3 other)
		{
			return x.Equals(other.x) && y.Equals(other.y) && z.Equals(other.z);
		}

		public override bool Equals(object other)
		{
			return other is Vector3 && Equals((Vector3)other);
		}

		public override int GetHashCode()
		{
			return HashCode.Combine(x, y, z);
		}

		public override string ToString()
		{
			return "(" + x.ToString("F1", CultureInfo.InvariantCulture) + ", "
				+ y.ToString("F1", CultureInfo.InvariantCulture) + ", "
				+ z.ToString("F1", CultureInfo.InvariantCulture) + ")";
		}
	}

	public struct Vector2 : IEquatable<Vector2>
	{
		public float x;
		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 zero { get { return new Vector2(0f, 0f); } }

		public float magnitude { get { return (float)Math.Sqrt((double)x * x + (double)y * y); } }

		public static Vector2 operator +(Vector2 a, Vector2 b)
		{
			return new Vector2(a.x + b.x, a.y + b.y);
		}

		public static Vector2 operator -(Vector2 a, Vector2 b)
		{
			return new Vector2(a.x - b.x, a.y - b.y);
		}

		public static Vector2 operator -(Vector2 a)
		{
			return new Vector2(-a.x, -a.y);
		}

		public static Vector2 operator *(Vector2 a, float d)
		{
			return new Vector2(a.x * d, a.y * d);
		}

		public static Vector2 operator *(float d, Vector2 a)
		{
			return new Vector2(a.x * d, a.y * d);
		}

		public static Vector2 operator /(Vector2 a, float d)
		{
			return new Vector2(a.x / d, a.y / d);
		}

		public static bool operator ==(Vector2 a, Vector2 b)
		{
			float dx = a.x - b.x;
			float dy = a.y - b.y;
			return dx * dx + dy * dy < 9.99999944E-11f;
		}

		public static bool operator !=(Vector2 a, Vector2 b)
		{
			return !(a == b);
		}

		public static implicit operator Vector3(Vector2 v)
		{
			return new Vector3(v.x, v.y, 0f);
		}

		public bool Equals(Vector2 other)
		{
			return x.Equals(other.x) && y.Equals(other.y);
		}

		public override bool Equals(object other)
		{
			return other is Vector2 && Equals((Vector2)other);
		}

		public override int GetHashCode()
		{
			return HashCode.Combine(x, y);
		}

		public override string ToString()
		{
			return "(" + x.ToString("F1", CultureInfo.InvariantCulture) + ", "
				+ y.ToString("F1", CultureInfo.InvariantCulture) + ")";
		}
	}

	public struct Quaternion : IEquatable<Quaternion>
	{
		public float x;
		public float y;
		public float z;
		public float w;

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion(0f, 0f, 0f, 1f); } }

		// Degrees; rotation applied about Z first, then X, then Y (q = qY * qX * qZ).
		public static Quaternion Euler(float x, float y, float z)
		{
			double hx = x * Math.PI / 360.0;
			double hy = y * Math.PI / 360.0;
			double hz = z * Math.PI / 360.0;
			double sx = Math.Sin(hx), cx = Math.Cos(hx);
			double sy = Math.Sin(hy), cy = Math.Cos(hy);
			double sz = Math.Sin(hz), cz = Math.Cos(hz);
			// qY * qX
			double ax = cy * sx;
			double ay = sy * cx;
			double az = -sy * sx;
			double aw = cy * cx;
			// (qY * qX) * qZ, qZ = (0, 0, sz, cz)
			double rx = ax * cz + ay * sz;
			double ry = ay * cz - ax * sz;
			double rz = aw * sz + az * cz;
			double rw = aw * cz - az * sz;
			return new Quaternion((float)rx, (float)ry, (float)rz, (float)rw);
		}

		public static Quaternion Euler(Vector3 euler)
		{
			return Euler(euler.x, euler.y, euler.z);
		}

		public Vector3 eulerAngles
		{
			get
			{
				double qx = x, qy = y, qz = z, qw = w;
				double n = qx * qx + qy * qy + qz * qz + qw * qw;
				if (n > 0.0 && Math.Abs(n - 1.0) > 1e-12)
				{
					double inv = 1.0 / Math.Sqrt(n);
					qx *= inv; qy *= inv; qz *= inv; qw *= inv;
				}
				// Rotation matrix R = Ry * Rx * Rz
				double m00 = 1.0 - 2.0 * (qy * qy + qz * qz);
				double m02 = 2.0 * (qx * qz + qw * qy);
				double m10 = 2.0 * (qx * qy + qw * qz);
				double m11 = 1.0 - 2.0 * (qx * qx + qz * qz);
				double m12 = 2.0 * (qy * qz - qw * qx);
				double m20 = 2.0 * (qx * qz - qw * qy);
				double m22 = 1.0 - 2.0 * (qx * qx + qy * qy);

				double sx = -m12;
				if (sx > 1.0) sx = 1.0;
				if (sx < -1.0) sx = -1.0;
				double ex, ey, ez;
				ex = Math.Asin(sx);
				if (Math.Abs(sx) < 0.9999999)
				{
					ey = Math.Atan2(m02, m22);
					ez = Math.Atan2(m10, m11);
				}
				else
				{
					// Gimbal lock: put all of the yaw/roll into Y.
					ey = Math.Atan2(-m20, m00);
					ez = 0.0;
				}
				const double toDeg = 180.0 / Math.PI;
				return new Vector3(
					Wrap360(ex * toDeg),
					Wrap360(ey * toDeg),
					Wrap360(ez * toDeg));
			}
			set
			{
				this = Euler(value);
			}
		}

		private static float Wrap360(double deg)
		{
			double r = deg % 360.0;
			if (r < 0.0) r += 360.0;
			float f = (float)r;
			if (f >= 360f || f == 0f) f = 0f;
			return f;
		}

		public static float Dot(Quaternion a, Quaternion b)
		{
			return a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
		}

		private static Quaternion NormalizeSafe(double x, double y, double z, double w)
		{
			double n = Math.Sqrt(x * x + y * y + z * z + w * w);
			if (n < 1e-12)
				return identity;
			return new Quaternion((float)(x / n), (float)(y / n), (float)(z / n), (float)(w / n));
		}

		public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
		{
			t = Mathf.Clamp01(t);
			float sign = Dot(a, b) < 0f ? -1f : 1f;
			double s = 1.0 - t;
			double u = t * sign;
			return NormalizeSafe(
				a.x * s + b.x * u,
				a.y * s + b.y * u,
				a.z * s + b.z * u,
				a.w * s + b.w * u);
		}

		public static Quaternion Inverse(Quaternion q)
		{
			float n = q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w;
			if (n <= 0f)
				return new Quaternion(-q.x, -q.y, -q.z, q.w);
			float inv = 1f / n;
			return new Quaternion(-q.x * inv, -q.y * inv, -q.z * inv, q.w * inv);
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
			// v' = v + 2w(u x v) + 2(u x (u x v)), u = (x, y, z)
			float tx = 2f * (q.y * v.z - q.z * v.y);
			float ty = 2f * (q.z * v.x - q.x * v.z);
			float tz = 2f * (q.x * v.y - q.y * v.x);
			return new Vector3(
				v.x + q.w * tx + (q.y * tz - q.z * ty),
				v.y + q.w * ty + (q.z * tx - q.x * tz),
				v.z + q.w * tz + (q.x * ty - q.y * tx));
		}

		public static bool operator ==(Quaternion a, Quaternion b)
		{
			return Dot(a, b) > 0.999999f;
		}

		public static bool operator !=(Quaternion a, Quaternion b)
		{
			return !(a == b);
		}

		public bool Equals(Quaternion other)
		{
			return x.Equals(other.x) && y.Equals(other.y) && z.Equals(other.z) && w.Equals(other.w);
		}

		public override bool Equals(object other)
		{
			return other is Quaternion && Equals((Quaternion)other);
		}

		public override int GetHashCode()
		{
			return HashCode.Combine(x, y, z, w);
		}

		public override string ToString()
		{
			return "(" + x.ToString("F5", CultureInfo.InvariantCulture) + ", "
				+ y.ToString("F5", CultureInfo.InvariantCulture) + ", "
				+ z.ToString("F5", CultureInfo.InvariantCulture) + ", "
				+ w.ToString("F5", CultureInfo.InvariantCulture) + ")";
		}
	}

	public struct Color : IEquatable<Color>
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public Color(float r, float g, float b)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = 1f;
		}

		public static Color white { get { return new Color(1f, 1f, 1f, 1f); } }
		public static Color clear { get { return new Color(0f, 0f, 0f, 0f); } }

		public static bool operator ==(Color lhs, Color rhs)
		{
			float dr = lhs.r - rhs.r;
			float dg = lhs.g - rhs.g;
			float db = lhs.b - rhs.b;
			float da = lhs.a - rhs.a;
			return dr * dr + dg * dg + db * db + da * da < 9.99999944E-11f;
		}

		public static bool operator !=(Color lhs, Color rhs)
		{
			return !(lhs == rhs);
		}

		public bool Equals(Color other)
		{
			return r.Equals(other.r) && g.Equals(other.g) && b.Equals(other.b) && a.Equals(other.a);
		}

		public override bool Equals(object other)
		{
			return other is Color && Equals((Color)other);
		}

		public override int GetHashCode()
		{
			return HashCode.Combine(r, g, b, a);
		}

		public override string ToString()
		{
			return "RGBA(" + r.ToString("F3", CultureInfo.InvariantCulture) + ", "
				+ g.ToString("F3", CultureInfo.InvariantCulture) + ", "
				+ b.ToString("F3", CultureInfo.InvariantCulture) + ", "
				+ a.ToString("F3", CultureInfo.InvariantCulture) + ")";
		}
	}

	public struct Rect
	{
		private float m_x;
		private float m_y;
		private float m_width;
		private float m_height;

		public Rect(float x, float y, float width, float height)
		{
			m_x = x;
			m_y = y;
			m_width = width;
			m_height = height;
		}

		public float x { get { return m_x; } set { m_x = value; } }
		public float y { get { return m_y; } set { m_y = value; } }
		public float width { get { return m_width; } set { m_width = value; } }
		public float height { get { return m_height; } set { m_height = value; } }

		public float xMin { get { return m_x; } }
		public float yMin { get { return m_y; } }
		public float xMax { get { return m_x + m_width; } }
		public float yMax { get { return m_y + m_height; } }

		public bool Contains(Vector2 point)
		{
			return point.x >= xMin && point.x < xMax && point.y >= yMin && point.y < yMax;
		}

		public bool Contains(Vector3 point)
		{
			return point.x >= xMin && point.x < xMax && point.y >= yMin && point.y < yMax;
		}

		public override string ToString()
		{
			return "(x:" + m_x.ToString("F2", CultureInfo.InvariantCulture)
				+ ", y:" + m_y.ToString("F2", CultureInfo.InvariantCulture)
				+ ", width:" + m_width.ToString("F2", CultureInfo.InvariantCulture)
				+ ", height:" + m_height.ToString("F2", CultureInfo.InvariantCulture) + ")";
		}
	}

	public static class Mathf
	{
		public const float PI = 3.14159274f;
		public const float Deg2Rad = PI / 180f;
		public const float Rad2Deg = 180f / PI;

		public static float Abs(float f) { return Math.Abs(f); }
		public static int Abs(int value) { return Math.Abs(value); }

		public static float Min(float a, float b) { return a < b ? a : b; }
		public static int Min(int a, int b) { return a < b ? a : b; }
		public static float Max(float a, float b) { return a > b ? a : b; }
		public static int Max(int a, int b) { return a > b ? a : b; }

		public static float Clamp(float value, float min, float max)
		{
			if (value < min) return min;
			if (value > max) return max;
			return value;
		}

		public static int Clamp(int value, int min, int max)
		{
			if (value < min) return min;
			if (value > max) return max;
			return value;
		}

		public static float Clamp01(float value)
		{
			if (value < 0f) return 0f;
			if (value > 1f) return 1f;
			return value;
		}

		public static float Floor(float f) { return (float)Math.Floor(f); }
		public static int CeilToInt(float f) { return (int)Math.Ceiling(f); }
		public static float Round(float f) { return (float)Math.Round(f); }
		public static int RoundToInt(float f) { return (int)Math.Round(f); }

		public static float Tan(float f) { return (float)Math.Tan(f); }
		public static float Atan2(float y, float x) { return (float)Math.Atan2(y, x); }

		public static float Sign(float f) { return f >= 0f ? 1f : -1f; }

		public static float Lerp(float a, float b, float t)
		{
			return a + (b - a) * Clamp01(t);
		}

		public static float Repeat(float t, float length)
		{
			return Clamp(t - Floor(t / length) * length, 0f, length);
		}

		public static float LerpAngle(float a, float b, float t)
		{
			float delta = Repeat(b - a, 360f);
			if (delta > 180f)
				delta -= 360f;
			return a + delta * Clamp01(t);
		}

	}

	public static class Random
	{
		/// <summary>
		/// The generator always starts from seed 0 here, and Host.Reset replays that same sequence.
		/// Unity's UnityEngine.Random is not seeded with a fixed value at startup and uses its own
		/// generator, so the numbers drawn here will not match what Unity would produce for the
		/// same calls. Random.InitState is also absent, so Reset is the only way to restart the
		/// sequence.
		/// </summary>
		private static System.Random s_rng = new System.Random(0);

		// Host.Reset starts the sequence over, so that a run goes the same way each time.
		internal static void Reset()
		{
			s_rng = new System.Random(0);
		}

		// Uniform in [0, 1], both ends included.
		public static float value
		{
			get { return (float)(s_rng.Next(0, 16777217) / 16777216.0); }
		}

		// Max is excluded; returns min when max <= min.
		public static int Range(int min, int max)
		{
			if (max <= min)
				return min;
			return s_rng.Next(min, max);
		}

		// Both ends included.
		public static float Range(float min, float max)
		{
			float r = min + (max - min) * value;
			if (min <= max)
				return Mathf.Clamp(r, min, max);
			return Mathf.Clamp(r, max, min);
		}
	}

	/// <summary>
	/// This stub carries only a settable point and distance, set by whoever builds it. Unity's
	/// RaycastHit is filled in by a physics query and also reports the collider, normal, transform
	/// and other data, none of which exists here.
	/// </summary>
	public struct RaycastHit
	{
		private Vector3 m_point;
		private float m_distance;

		public Vector3 point { get { return m_point; } set { m_point = value; } }
		public float distance { get { return m_distance; } set { m_distance = value; } }
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	/// <summary>
	/// This stub holds only a settable position and phase. Unity's Touch also carries fingerId,
	/// deltaPosition, tapCount and more, and its values come from the input system rather than from
	/// the caller.
	/// </summary>
	public struct Touch
	{
		private Vector2 m_position;
		private TouchPhase m_phase;

		public Vector2 position { get { return m_position; } set { m_position = value; } }
		public TouchPhase phase { get { return m_phase; } set { m_phase = value; } }
	}
}
