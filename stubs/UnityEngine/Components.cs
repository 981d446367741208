// Stand-in for the Unity engine's built-in components and assets: Camera, AudioSource (keeps clip,
// volume, loop and whether it plays; no sound is made), AudioListener, colliders (axis-aligned boxes
// for the trigger checks), CharacterController, renderers and materials, textures, legacy Animation.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public Rect rect = new Rect(0f, 0f, 1f, 1f);

		public float orthographicSize = 5f;

		public float depth;

		public Matrix4x4 projectionMatrix = Matrix4x4.identity;

		public static Camera main
		{
			get
			{
				GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
				return go != null ? go.GetComponent<Camera>() : null;
			}
		}

		public void ResetProjectionMatrix()
		{
			projectionMatrix = Matrix4x4.identity;
		}

		// Screen pixels from world units: the camera's view is 2 x orthographicSize high, centred on it.
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			float unitsToPixels = Screen.height / (2f * orthographicSize);
			Vector3 offset = position - transform.position;
			return new Vector3(Screen.width * 0.5f + offset.x * unitsToPixels, Screen.height * 0.5f + offset.y * unitsToPixels, offset.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float pixelsToUnits = 2f * orthographicSize / Screen.height;
			Vector3 camera = transform.position;
			return new Vector3(camera.x + (position.x - Screen.width * 0.5f) * pixelsToUnits, camera.y + (position.y - Screen.height * 0.5f) * pixelsToUnits, camera.z + position.z);
		}
	}

	public class AudioListener : Behaviour
	{
	}

	public class Texture : Object
	{
		public int width = 1;

		public int height = 1;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public class AudioClip : Object
	{
		public float length = 1f;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		public float volume = 1f;

		public float pitch = 1f;

		public int priority = 128;

		public bool loop;

		public bool mute;

		public bool playOnAwake = true;

		private float startedAt = -1f;

		// The one-shot clips played on this source, newest last.
		public readonly List<AudioClip> oneShots = new List<AudioClip>();

		internal override void EngineAwake()
		{
			if (playOnAwake && clip != null)
			{
				Play();
			}
		}

		public bool isPlaying
		{
			get { return startedAt >= 0f && clip != null && (loop || Time.time - startedAt < clip.length); }
		}

		public void Play()
		{
			startedAt = Time.time;
		}

		public void Play(ulong delay)
		{
			Play();
		}

		public void PlayOneShot(AudioClip oneShot)
		{
			oneShots.Add(oneShot);
		}

		public void Stop()
		{
			startedAt = -1f;
		}

		public void Pause()
		{
			startedAt = -1f;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;

		public bool isTrigger;

		internal virtual Bounds WorldBounds()
		{
			return new Bounds(transform.position, Vector3.zero);
		}

	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;

		public Vector3 size = Vector3.one;

		internal override Bounds WorldBounds()
		{
			Vector3 scale = transform.lossyScale;
			Vector3 worldSize = Vector3.Scale(size, scale);
			worldSize = new Vector3(Math.Abs(worldSize.x), Math.Abs(worldSize.y), Math.Abs(worldSize.z));
			return new Bounds(transform.position + Vector3.Scale(center, scale), worldSize);
		}
	}

	public class CharacterController : Collider
	{
		public Vector3 center = Vector3.zero;

		public float radius = 0.5f;

		public float height = 2f;

		internal override Bounds WorldBounds()
		{
			Vector3 scale = transform.lossyScale;
			float width = 2f * radius * Math.Abs(scale.x);
			return new Bounds(transform.position + Vector3.Scale(center, scale), new Vector3(width, Math.Max(height, 2f * radius) * Math.Abs(scale.y), 2f * radius * Math.Abs(scale.z)));
		}

		// Moves the transform. No level floor is rebuilt to stop a fall, so the downward part is left out.
		public void Move(Vector3 motion)
		{
			transform.position += new Vector3(motion.x, Math.Max(0f, motion.y), motion.z);
		}
	}

	public class Material : Object
	{
		public Color color = Color.white;

		public Texture mainTexture;

		public Material()
		{
		}

		public Material(Material source)
		{
			color = source.color;
			mainTexture = source.mainTexture;
			name = source.name;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;

		public int sortingOrder;

		[SerializeField]
		private Material sharedMaterialRef = null;

		private Material instance;

		// The first read gives the renderer a copy of its own (a plain one when it has none).
		public Material material
		{
			get
			{
				if (instance == null)
				{
					instance = sharedMaterialRef == null ? new Material() : new Material(sharedMaterialRef);
				}
				return instance;
			}
			set { instance = value; }
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	// Legacy animation: nothing is drawn, so a clip plays at once and stops.
	public class Animation : Behaviour
	{
		public bool Play(string animationName)
		{
			return true;
		}

		public void Stop()
		{
		}
	}
}
