// Stands in for the Unity engine: the built-in components the game drives (renderers, colliders,
// Camera, Animation with AnimationClip/AnimationState, Animator, AudioSource, ParticleSystem,
// MeshFilter). Nothing is drawn, heard or simulated; they keep their settings, and what the game
// reads back (clip lengths, play state and time, camera projection) follows the frame clock.
// On a placeholder object (see Resources) Animation.GetClip makes a blank clip for a missing name.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public abstract class Renderer : Component
	{
		[SerializeField] bool m_Enabled = true;
		[SerializeField] Material[] m_Materials = new Material[0];
		[SerializeField] int m_SortingOrder;
		[SerializeField] string m_SortingLayerName = "Default";
		bool m_instanced;

		public bool enabled
		{
			get { return m_Enabled; }
			set { m_Enabled = value; }
		}

		public int sortingOrder
		{
			get { return m_SortingOrder; }
			set { m_SortingOrder = value; }
		}

		public string sortingLayerName
		{
			get { return m_SortingLayerName; }
			set { m_SortingLayerName = value; }
		}

		public Material sharedMaterial
		{
			get { return m_Materials.Length == 0 ? null : m_Materials[0]; }
			set { sharedMaterials = new[] { value }; }
		}

		public Material[] sharedMaterials
		{
			get { return (Material[])m_Materials.Clone(); }
			set
			{
				m_Materials = value == null ? new Material[0] : (Material[])value.Clone();
				m_instanced = false;
			}
		}

		/// <summary>This renderer's own copy of its first material (a blank one when it has none).</summary>
		public Material material
		{
			get
			{
				if (m_Materials.Length == 0) m_Materials = new[] { new Material() };
				return materials[0];
			}
			set { sharedMaterial = value; }
		}

		/// <summary>This renderer's own copies of its materials, made on first use.</summary>
		public Material[] materials
		{
			get
			{
				if (!m_instanced)
				{
					for (int i = 0; i < m_Materials.Length; i++)
						if (m_Materials[i] != null) m_Materials[i] = new Material(m_Materials[i]);
					m_instanced = true;
				}
				return (Material[])m_Materials.Clone();
			}
			set { sharedMaterials = value; }
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class TrailRenderer : Renderer
	{
	}

	public class SkinnedMeshRenderer : Renderer
	{
		[SerializeField] Mesh m_Mesh;
		[SerializeField] Transform[] m_Bones = new Transform[0];

		public Mesh sharedMesh
		{
			get { return m_Mesh; }
			set { m_Mesh = value; }
		}

		public Transform[] bones
		{
			get { return (Transform[])m_Bones.Clone(); }
			set { m_Bones = value == null ? new Transform[0] : (Transform[])value.Clone(); }
		}
	}

	public class ParticleSystemRenderer : Renderer
	{
		[SerializeField] ParticleSystemRenderMode m_RenderMode = ParticleSystemRenderMode.Billboard;

		public ParticleSystemRenderMode renderMode
		{
			get { return m_RenderMode; }
			set { m_RenderMode = value; }
		}
	}

	public class MeshFilter : Component
	{
		[SerializeField] Mesh m_Mesh;

		public Mesh mesh
		{
			get { return m_Mesh; }
			set { m_Mesh = value; }
		}
	}

	public abstract class Collider : Component
	{
		[SerializeField] bool m_Enabled = true;

		public bool enabled
		{
			get { return m_Enabled; }
			set { m_Enabled = value; }
		}
	}

	public class BoxCollider : Collider
	{
		[SerializeField] Vector3 m_Center;
		[SerializeField] Vector3 m_Size = new Vector3(1f, 1f, 1f);

		public Vector3 center
		{
			get { return m_Center; }
			set { m_Center = value; }
		}

		public Vector3 size
		{
			get { return m_Size; }
			set { m_Size = value; }
		}
	}

	public class Camera : Behaviour
	{
		[SerializeField] Rect m_Rect = new Rect(0f, 0f, 1f, 1f);
		[SerializeField] float m_OrthographicSize = 5f;
		[SerializeField] bool m_Orthographic;
		[SerializeField] float m_FieldOfView = 60f;
		[SerializeField] RenderTexture m_TargetTexture;

		/// <summary>The first enabled camera on an active object tagged "MainCamera".</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.SceneObjects())
				{
					if (go.tag != "MainCamera" || !go.activeInHierarchy) continue;
					Camera cam = (Camera)go.FindComponent(typeof(Camera));
					if (cam != null && cam.enabled) return cam;
				}
				return null;
			}
		}

		/// <summary>The part of the screen it draws to, as fractions (0..1) of the screen.</summary>
		public Rect rect
		{
			get { return m_Rect; }
			set { m_Rect = value; }
		}

		/// <summary>The part of the screen it draws to, in pixels.</summary>
		public Rect pixelRect
		{
			get { return new Rect(m_Rect.x * Screen.width, m_Rect.y * Screen.height, m_Rect.width * Screen.width, m_Rect.height * Screen.height); }
			set { m_Rect = new Rect(value.x / Screen.width, value.y / Screen.height, value.width / Screen.width, value.height / Screen.height); }
		}

		public bool orthographic
		{
			get { return m_Orthographic; }
			set { m_Orthographic = value; }
		}

		public float orthographicSize
		{
			get { return m_OrthographicSize; }
			set { m_OrthographicSize = value; }
		}

		public RenderTexture targetTexture
		{
			get { return m_TargetTexture; }
			set { m_TargetTexture = value; }
		}

		/// <summary>Draws the view into targetTexture; there is no graphics device, so nothing is drawn.</summary>
		public void Render()
		{
		}

		/// <summary>The screen pixel position of a world point (z: its depth in front of the camera).</summary>
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Transform t = transform;
			Vector3 l = Quaternion.Inverse(t.rotation) * (p - t.position);
			Rect px = pixelRect;
			float aspect = px.height == 0f ? 1f : px.width / px.height;
			float halfH = m_Orthographic ? m_OrthographicSize : l.z * (float)Math.Tan(m_FieldOfView * Math.PI / 360.0);
			if (halfH == 0f) halfH = 1f;
			float nx = l.x / (halfH * aspect), ny = l.y / halfH;
			return new Vector3(px.x + (nx * 0.5f + 0.5f) * px.width, px.y + (ny * 0.5f + 0.5f) * px.height, l.z);
		}
	}

	public class AnimationClip : Object
	{
		[SerializeField] float m_Length;

		public AnimationClip()
		{
		}

		internal AnimationClip(string name, float length)
		{
			this.name = name;
			m_Length = length;
		}

		/// <summary>Seconds the clip lasts.</summary>
		public float length
		{
			get { return m_Length; }
		}

		/// <summary>Poses the object as the clip has it at 'time'; a clip here carries no curves, so the pose stays.</summary>
		public void SampleAnimation(GameObject go, float time)
		{
		}
	}

	/// <summary>The playing state of one clip of an Animation.</summary>
	public sealed class AnimationState
	{
		readonly AnimationClip m_clip;
		readonly string m_name;
		float m_startTime = float.NaN;
		float m_speed = 1f;

		internal AnimationState(string name, AnimationClip clip)
		{
			m_name = name;
			m_clip = clip;
		}

		public string name
		{
			get { return m_name; }
		}

		public AnimationClip clip
		{
			get { return m_clip; }
		}

		public float length
		{
			get { return m_clip.length; }
		}

		public float speed
		{
			get { return m_speed; }
			set
			{
				float t = time;
				m_speed = value;
				time = t;
			}
		}

		/// <summary>Seconds into the clip while playing (0 when not playing).</summary>
		public float time
		{
			get { return float.IsNaN(m_startTime) ? 0f : Math.Max(0f, (Time.time - m_startTime) * m_speed); }
			set { m_startTime = Time.time - (m_speed == 0f ? 0f : value / m_speed); }
		}

		internal bool Playing
		{
			get { return !float.IsNaN(m_startTime) && Time.time >= m_startTime && (m_speed <= 0f ? m_speed < 0f && time > 0f : (Time.time - m_startTime) * m_speed < length); }
		}

		internal float EndTime
		{
			get { return float.IsNaN(m_startTime) || m_speed <= 0f ? Time.time : m_startTime + length / m_speed; }
		}

		internal void StartAt(float t)
		{
			m_startTime = t;
		}

		internal void Stop()
		{
			m_startTime = float.NaN;
		}
	}

	public sealed class Animation : Behaviour
	{
		[SerializeField] AnimationClip m_Animation;
		[SerializeField] List<AnimationClip> m_Animations = new List<AnimationClip>();
		[SerializeField] bool m_PlayAutomatically = true;
		readonly Dictionary<string, AnimationState> m_states = new Dictionary<string, AnimationState>();

		/// <summary>The default clip.</summary>
		public AnimationClip clip
		{
			get { return m_Animation; }
			set { m_Animation = value; }
		}

		public bool playAutomatically
		{
			get { return m_PlayAutomatically; }
			set { m_PlayAutomatically = value; }
		}

		public bool isPlaying
		{
			get
			{
				foreach (AnimationState s in m_states.Values)
					if (s.Playing) return true;
				return false;
			}
		}

		void OnEnable()
		{
			if (m_PlayAutomatically && m_Animation != null) Play();
		}

		public AnimationClip GetClip(string name)
		{
			foreach (AnimationClip c in m_Animations)
				if (c != null && c.name == name) return c;
			if (m_gameObject.m_placeholder)
			{
				AnimationClip blank = new AnimationClip(name, 0f);
				m_Animations.Add(blank);
				return blank;
			}
			return null;
		}

		public void AddClip(AnimationClip clip, string newName)
		{
			AnimationClip named = new AnimationClip(newName, clip.length);
			m_Animations.RemoveAll(c => c != null && c.name == newName);
			m_Animations.Add(named);
			m_states.Remove(newName);
		}

		public AnimationState this[string name]
		{
			get
			{
				AnimationState state;
				if (m_states.TryGetValue(name, out state)) return state;
				AnimationClip c = GetClip(name);
				if (c == null) return null;
				state = new AnimationState(name, c);
				m_states[name] = state;
				return state;
			}
		}

		public bool Play()
		{
			return m_Animation != null && Play(m_Animation.name);
		}

		/// <summary>Stops the other clips and plays this one from its start.</summary>
		public bool Play(string animation)
		{
			AnimationState state = this[animation];
			if (state == null) return false;
			foreach (AnimationState s in m_states.Values) s.Stop();
			state.StartAt(Time.time);
			return true;
		}

		/// <summary>Plays the clip after the ones playing now have ended.</summary>
		public AnimationState PlayQueued(string animation)
		{
			AnimationState state = this[animation];
			if (state == null) return null;
			float start = Time.time;
			foreach (AnimationState s in m_states.Values)
				if (s != state && s.Playing) start = Math.Max(start, s.EndTime);
			state.StartAt(start);
			return state;
		}

		public void Stop()
		{
			foreach (AnimationState s in m_states.Values) s.Stop();
		}
	}

	public class Animator : Behaviour
	{
		[SerializeField] string m_State;

		/// <summary>Switches the state machine to the named state.</summary>
		public void Play(string stateName)
		{
			m_State = stateName;
		}
	}

	public class AudioSource : Behaviour
	{
		[SerializeField] AudioClip m_Clip;
		[SerializeField] bool m_Loop;
		[SerializeField] bool m_Mute;
		[SerializeField] bool m_PlayOnAwake = true;
		[SerializeField] float m_Volume = 1f;
		bool m_playing;
		bool m_paused;

		public AudioClip clip
		{
			get { return m_Clip; }
			set { m_Clip = value; }
		}

		public bool loop
		{
			get { return m_Loop; }
			set { m_Loop = value; }
		}

		public bool mute
		{
			get { return m_Mute; }
			set { m_Mute = value; }
		}

		public bool playOnAwake
		{
			get { return m_PlayOnAwake; }
			set { m_PlayOnAwake = value; }
		}

		public float volume
		{
			get { return m_Volume; }
			set { m_Volume = Math.Max(0f, Math.Min(1f, value)); }
		}

		/// <summary>A looping clip plays until stopped; clips here carry no sound, so others end at once.</summary>
		public bool isPlaying
		{
			get { return m_playing && m_Loop && m_Clip != null; }
		}

		void Awake()
		{
			if (m_PlayOnAwake && m_Clip != null) Play();
		}

		public void Play()
		{
			m_playing = true;
			m_paused = false;
		}

		public void Pause()
		{
			m_paused = m_playing;
			m_playing = false;
		}

		/// <summary>Resumes a paused source; a stopped one stays stopped.</summary>
		public void UnPause()
		{
			m_playing = m_playing || m_paused;
			m_paused = false;
		}

		public void Stop()
		{
			m_playing = false;
			m_paused = false;
		}

		/// <summary>Plays the clip over whatever plays now; a soundless clip ends at once.</summary>
		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
		}
	}

	[RequireComponent(typeof(ParticleSystemRenderer))]
	public class ParticleSystem : Component
	{
		[SerializeField] ParticleSystemSimulationSpace m_SimulationSpace;
		[SerializeField] bool m_EnableEmission = true;
		[SerializeField] float m_StartLifetime = 5f;
		[SerializeField] float m_StartSize = 1f;
		float m_playStart = float.NaN;
		float m_time;

		public ParticleSystemSimulationSpace simulationSpace
		{
			get { return m_SimulationSpace; }
			set { m_SimulationSpace = value; }
		}

		public bool enableEmission
		{
			get { return m_EnableEmission; }
			set { m_EnableEmission = value; }
		}

		public float startLifetime
		{
			get { return m_StartLifetime; }
			set { m_StartLifetime = value; }
		}

		public float startSize
		{
			get { return m_StartSize; }
			set { m_StartSize = value; }
		}

		public bool isPlaying
		{
			get { return !float.IsNaN(m_playStart); }
		}

		/// <summary>Seconds the system has played.</summary>
		public float time
		{
			get { return float.IsNaN(m_playStart) ? m_time : Time.time - m_playStart; }
			set
			{
				m_time = value;
				if (!float.IsNaN(m_playStart)) m_playStart = Time.time - value;
			}
		}

		public void Play(bool withChildren)
		{
			foreach (ParticleSystem ps in Systems(withChildren))
				if (float.IsNaN(ps.m_playStart)) ps.m_playStart = Time.time - ps.m_time;
		}

		public void Stop(bool withChildren)
		{
			foreach (ParticleSystem ps in Systems(withChildren))
			{
				ps.m_time = ps.time;
				ps.m_playStart = float.NaN;
			}
		}

		public void Clear()
		{
			Clear(true);
		}

		/// <summary>Removes the live particles; the clock goes on.</summary>
		public void Clear(bool withChildren)
		{
		}

		IEnumerable<ParticleSystem> Systems(bool withChildren)
		{
			return withChildren ? m_gameObject.GetComponentsInChildren<ParticleSystem>(true) : new[] { this };
		}
	}
}
