// Stand-in for Unity's built-in components and assets (camera, renderers, materials, textures,
// legacy GUIText/GUITexture, lights, audio, animation, legacy particles, rigidbodies and
// colliders, WWW), written for this project. Nothing is drawn or played: each keeps the state the
// scripts set and read. A Rigidbody moves by its velocity and a WheelCollider turns with its body.
using System;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView { get; set; } = 60f;
		public float nearClipPlane { get; set; } = 0.3f;

		// The first enabled camera tagged "MainCamera" in the scene.
		public static Camera main
		{
			get
			{
				foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
				{
					Camera c = go.GetComponent<Camera>();
					if (c != null && c.enabled) return c;
				}
				return null;
			}
		}

		// Perspective projection of a world point: x and y in 0..1 across the view, z the depth.
		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float halfHeight = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			float aspect = (float)Screen.width / Screen.height;
			if (p.z == 0) return new Vector3(0.5f, 0.5f, 0);
			return new Vector3(0.5f + p.x / (p.z * halfHeight * aspect) * 0.5f, 0.5f + p.y / (p.z * halfHeight) * 0.5f, p.z);
		}
	}

	public class Material : Object
	{
		public Texture mainTexture { get; set; }
		public Color color { get; set; } = Color.white;

		public Material() { }

		public Material(string name) { this.name = name; }

		public Material(Material source)
		{
			name = source.name;
			mainTexture = source.mainTexture;
			color = source.color;
		}
	}

	public class Renderer : Component
	{
		Material[] slots = new Material[1];

		public bool enabled { get; set; } = true;

		/// <summary>
		/// Unlike Unity, where reading material gives the renderer its own copy of the shared
		/// material, here material and sharedMaterial are the same object, so a colour set through
		/// either reaches every renderer holding that material.
		/// </summary>
		public Material material { get { return slots.Length > 0 ? slots[0] : null; } set { if (slots.Length == 0) slots = new Material[1]; slots[0] = value; } }

		public Material sharedMaterial { get { return material; } set { material = value; } }

		// A copy of the array, as in Unity: edit it and assign it back.
		public Material[] materials { get { return (Material[])slots.Clone(); } set { slots = (Material[])value.Clone(); } }
	}

	public class MeshRenderer : Renderer { }

	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
	}

	public enum TextureFormat { Alpha8 = 1, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, PVRTC_RGBA4 = 33 }

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, false) { }

		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			this.width = width;
			this.height = height;
		}

		public void Apply() { }

		// A blank (transparent) PNG image of the texture's size.
		public byte[] EncodeToPNG()
		{
			MemoryStream raw = new MemoryStream();
			using (ZLibStream z = new ZLibStream(raw, CompressionLevel.Fastest, true))
			{
				byte[] row = new byte[1 + width * 4];
				for (int y = 0; y < height; y++) z.Write(row, 0, row.Length);
			}
			MemoryStream png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
			byte[] header = new byte[13];
			WriteBigEndian(header, 0, width);
			WriteBigEndian(header, 4, height);
			header[8] = 8;
			header[9] = 6;
			Chunk(png, "IHDR", header);
			Chunk(png, "IDAT", raw.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		// Reads the size from a PNG file's header; other data gives Unity's 8 x 8 placeholder.
		internal static Texture2D FromFile(byte[] data)
		{
			bool png = data.Length >= 24 && data[0] == 137 && data[1] == 80 && data[2] == 78 && data[3] == 71;
			if (!png) return new Texture2D(8, 8);
			return new Texture2D(ReadBigEndian(data, 16), ReadBigEndian(data, 20));
		}

		static void WriteBigEndian(byte[] b, int at, int v)
		{
			b[at] = (byte)(v >> 24);
			b[at + 1] = (byte)(v >> 16);
			b[at + 2] = (byte)(v >> 8);
			b[at + 3] = (byte)v;
		}

		static int ReadBigEndian(byte[] b, int at) { return b[at] << 24 | b[at + 1] << 16 | b[at + 2] << 8 | b[at + 3]; }

		static void Chunk(Stream s, string type, byte[] data)
		{
			byte[] len = new byte[4];
			WriteBigEndian(len, 0, data.Length);
			s.Write(len, 0, 4);
			byte[] body = new byte[4 + data.Length];
			for (int i = 0; i < 4; i++) body[i] = (byte)type[i];
			Array.Copy(data, 0, body, 4, data.Length);
			s.Write(body, 0, body.Length);
			byte[] crc = new byte[4];
			WriteBigEndian(crc, 0, (int)Crc32(body));
			s.Write(crc, 0, 4);
		}

		static uint Crc32(byte[] data)
		{
			uint c = 0xFFFFFFFF;
			foreach (byte b in data)
			{
				c ^= b;
				for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
			}
			return c ^ 0xFFFFFFFF;
		}
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
		{
			return new Sprite { texture = texture, rect = rect };
		}
	}

	public class Light : Behaviour
	{
		public Color color { get; set; } = Color.white;
		public float intensity { get; set; } = 1f;
	}

	public class LensFlare : Behaviour
	{
		public float brightness { get; set; } = 1f;
	}

	public class GUIElement : Behaviour
	{
		// The element's rectangle on the screen in pixels (origin bottom-left).
		internal virtual Rect ScreenRect()
		{
			Vector3 p = transform.position, s = transform.localScale;
			return new Rect(p.x * Screen.width - s.x * Screen.width / 2, p.y * Screen.height - s.y * Screen.height / 2, s.x * Screen.width, s.y * Screen.height);
		}

		// True when the screen point (pixels, origin bottom-left) falls on the element.
		public bool HitTest(Vector3 screenPosition)
		{
			return enabled && gameObject.activeInHierarchy && ScreenRect().Contains(screenPosition);
		}
	}

	public class GUIText : GUIElement
	{
		public string text { get; set; } = "";
		public int fontSize { get; set; }
		public Color color { get; set; } = Color.white;
		public Vector2 pixelOffset { get; set; }
		public Material material { get; set; }
	}

	public class GUITexture : GUIElement
	{
		public Rect pixelInset { get; set; }
		public Texture texture { get; set; }
		public Color color { get; set; } = new Color(0.5f, 0.5f, 0.5f, 0.5f);

		internal override Rect ScreenRect()
		{
			Rect r = base.ScreenRect();
			return new Rect(r.x + pixelInset.x, r.y + pixelInset.y, r.width + pixelInset.width, r.height + pixelInset.height);
		}
	}

	public enum RigidbodyInterpolation { None, Interpolate, Extrapolate }

	public class Rigidbody : Component
	{
		public Vector3 velocity { get; set; }
		public float mass { get; set; } = 1f;
		public float drag { get; set; }
		public bool isKinematic { get; set; }
		public bool useGravity { get; set; } = true;
		public Vector3 centerOfMass { get; set; }
		public RigidbodyInterpolation interpolation { get; set; }

		public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }

		public Vector3 position { get { return transform.position; } set { transform.position = value; } }

		// A continuous force: changes the velocity by force / mass over one fixed step.
		public void AddForce(Vector3 force)
		{
			if (isKinematic) return;
			velocity += force * (Time.fixedDeltaTime / mass);
		}

		/// <summary>
		/// Moves the body by its velocity and drag only: useGravity gives no fall here, unlike
		/// Unity, which adds gravity to a non-kinematic body each step.
		/// </summary>
		internal void Integrate(float dt)
		{
			if (drag > 0) velocity *= Mathf.Clamp01(1f - drag * dt);
			transform.position += velocity * dt;
		}
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }

		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
				{
					Rigidbody r = t.GetComponent<Rigidbody>();
					if (r != null) return r;
				}
				return null;
			}
		}
	}

	public class BoxCollider : Collider { }

	public class WheelCollider : Collider
	{
		public float radius { get; set; } = 0.5f;
		public float suspensionDistance { get; set; } = 0.3f;
		public float motorTorque { get; set; }
		public float brakeTorque { get; set; }
		public float steerAngle { get; set; }

		// Revolutions per minute of a wheel rolling with its body's forward speed.
		public float rpm
		{
			get
			{
				// Unlike Unity's simulated wheel, motorTorque, brakeTorque and steerAngle play no
				// part: at 10 m/s forward with radius 0.5 the result is 10 / 3.14 * 60, about 191.
				Rigidbody body = attachedRigidbody;
				if (body == null || radius <= 0) return 0f;
				float forwardSpeed = Vector3.Dot(body.velocity, body.transform.forward);
				return forwardSpeed / (2f * Mathf.PI * radius) * 60f;
			}
		}
	}

	// What OnCollisionEnter receives; the host makes one for the object that was hit.
	public class Collision
	{
		public Collision(GameObject other) { gameObject = other; }

		public GameObject gameObject { get; private set; }

		public Transform transform { get { return gameObject.transform; } }

		public Collider collider { get { return gameObject.GetComponent<Collider>(); } }
	}

	public class AudioClip : Object
	{
		public AudioClip() { }

		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public bool loop { get; set; }
		public bool mute { get; set; }
		public float volume { get; set; } = 1f;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }

		public void PlayOneShot(AudioClip clip) { }

		public void Stop() { isPlaying = false; }
	}

	public class Animator : Behaviour
	{
		/// <summary>
		/// Ignores the trigger, unlike Unity's Animator, which sets the parameter and may start a
		/// transition.
		/// </summary>
		public void SetTrigger(string name) { }
	}

	public class AnimationClip : Object { }

	public class Animation : Behaviour
	{
		public AnimationClip clip { get; set; }
	}

	public struct Particle
	{
		public Vector3 position { get; set; }
		public Vector3 velocity { get; set; }
		public float energy { get; set; }
	}

	public class ParticleEmitter : Component
	{
		Particle[] live = new Particle[0];

		public float maxEnergy { get; set; } = 1f;
		public Vector3 localVelocity { get; set; }

		public int particleCount { get { return live.Length; } }

		// A copy of the particles, as in Unity: edit it and assign it back.
		public Particle[] particles { get { return (Particle[])live.Clone(); } set { live = (Particle[])value.Clone(); } }
	}

	public class EllipsoidParticleEmitter : ParticleEmitter { }

	// Reads file URLs (file://...); any other address fails, as with no network.
	public class WWW : IDisposable
	{
		byte[] data;

		public WWW(string url)
		{
			this.url = url;
			try
			{
				if (!url.StartsWith("file://", StringComparison.OrdinalIgnoreCase)) throw new IOException("Cannot resolve destination host");
				data = File.ReadAllBytes(new Uri(url).LocalPath);
			}
			catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is UriFormatException)
			{
				error = e.Message;
				data = new byte[0];
			}
			// Loading finishes in the constructor, so isDone is already true, unlike Unity's WWW,
			// which loads over later frames.
			isDone = true;
		}

		public string url { get; private set; }
		public bool isDone { get; private set; }
		public string error { get; private set; }
		public Texture2D texture { get { return Texture2D.FromFile(data); } }

		public void Dispose() { }
	}
}
