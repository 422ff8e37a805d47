// Stand-in for the Unity engine: renderers, meshes, materials, particles, sound and animation as plain data.
// Nothing is drawn and nothing is heard; missing art is a blank placeholder.

namespace UnityEngine
{
	public class Material : Object
	{
		public Color color = Color.white;

		public Material()
		{
		}

		public Material(Material source)
		{
			name = source.name;
			color = source.color;
		}
	}

	public class Mesh : Object
	{
		public Vector3[] vertices { get; set; }
		public Vector2[] uv { get; set; }
		public int[] triangles { get; set; }
	}

	public class MeshFilter : Component
	{
		[SerializeField]
		private Mesh m_Mesh;

		public Mesh sharedMesh
		{
			get { return m_Mesh; }
			set { m_Mesh = value; }
		}

		public Mesh mesh
		{
			// Returns the held mesh itself, making an empty one only when none is set. Unity
			// instead gives the first read its own copy of the shared mesh.
			get
			{
				if (m_Mesh == null)
				{
					m_Mesh = new Mesh();
				}
				return m_Mesh;
			}
			set { m_Mesh = value; }
		}
	}

	public class Renderer : Component
	{
		[SerializeField]
		private Material m_Material;
		[SerializeField]
		private bool m_Enabled = true;
		private bool instanced;

		public bool enabled
		{
			get { return m_Enabled; }
			set { m_Enabled = value; }
		}

		public Material sharedMaterial
		{
			get { return m_Material; }
			set
			{
				m_Material = value;
				instanced = false;
			}
		}

		// Like Unity: the first read makes the renderer its own copy of the shared material.
		public Material material
		{
			get
			{
				if (!instanced && m_Material != null)
				{
					m_Material = new Material(m_Material);
					m_Material.name += " (Instance)";
					instanced = true;
				}
				return m_Material;
			}
			set { sharedMaterial = value; }
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class ParticleSystem : Component
	{
	}

	public class AudioClip : Object
	{
		private float lengthValue;

		public float length { get { return lengthValue; } }

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool _3D, bool stream)
		{
			AudioClip clip = new AudioClip();
			clip.name = name;
			clip.lengthValue = frequency > 0 ? (float)lengthSamples / frequency : 0f;
			return clip;
		}
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1f;
		public bool loop;
		public AudioClip clip;
		public int priority = 128;
		private bool playing;
		private float startTime;

		public int timeSamples
		{
			// The value is ignored: any assignment restarts the timer from now, where Unity seeks
			// to that sample.
			set { startTime = Time.realtimeSinceStartup; }
		}

		public bool isPlaying
		{
			get { return playing && clip != null && (loop || Time.realtimeSinceStartup - startTime < clip.length); }
		}

		public void Play()
		{
			playing = true;
			startTime = Time.realtimeSinceStartup;
		}

		public void Stop()
		{
			playing = false;
		}
	}

	public class Animation : Behaviour
	{
		[SerializeField]
		internal float m_Length;
		private float startTime = float.NegativeInfinity;

		public bool isPlaying
		{
			get { return Time.realtimeSinceStartup - startTime < m_Length; }
		}

		public void Play()
		{
			startTime = Time.realtimeSinceStartup;
		}
	}
}
