// Stand-in for the Unity engine's built-in components and assets that the scripts touch: GUIText,
// GUITexture, Texture, Renderer, Material, Rigidbody, Collider, Camera, Animation, AudioSource,
// AudioListener and ParticleSystem. Nothing is drawn or played: they hold the state the scripts
// read back, and Rigidbody and BoxCollider take part in the plain physics of EngineHost.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object { }

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { }
	}

	public class GUIText : Behaviour
	{
		[SerializeField] string mText = string.Empty;
		[SerializeField] int mFontSize;

		public string text { get { return mText; } set { mText = value; } }
		public int fontSize { get { return mFontSize; } set { mFontSize = value; } }
	}

	public class GUITexture : Behaviour
	{
		[SerializeField] Texture mTexture;
		[SerializeField] Color mColor = new Color(0.5f, 0.5f, 0.5f, 0.5f);

		public Texture texture { get { return mTexture; } set { mTexture = value; } }
		public Color color { get { return mColor; } set { mColor = value; } }
	}

	public class Material : Object
	{
		readonly Dictionary<string, float> mFloats = new Dictionary<string, float>();

		public Vector2 mainTextureScale = new Vector2(1f, 1f);
		public Vector2 mainTextureOffset;

		public void SetFloat(string propertyName, float value) { mFloats[propertyName] = value; }
		public float GetFloat(string propertyName) { float value; return mFloats.TryGetValue(propertyName, out value) ? value : 0f; }
	}

	public class Renderer : Component
	{
		[SerializeField] bool mEnabled = true;
		Material mMaterial;

		public bool enabled { get { return mEnabled; } set { mEnabled = value; } }

		/// <summary>This renderer's own material, made on first use.</summary>
		public Material material
		{
			get { return mMaterial ?? (mMaterial = new Material()); }
			set { mMaterial = value; }
		}
	}

	public class Rigidbody : Component
	{
		Vector3 mVelocity;
		internal bool mSleeping;
		public Vector3 angularVelocity;
		public bool isKinematic;
		public bool useGravity = true;
		public float mass = 1f;

		/// <summary>Setting a velocity wakes the body.</summary>
		public Vector3 velocity { get { return mVelocity; } set { mVelocity = value; mSleeping = false; } }

		public void Sleep() { mSleeping = true; }

		/// <summary>Pushes the body away from the point when it lies within the radius.</summary>
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
		{
			Vector3 away = transform.position - explosionPosition;
			float distance = away.magnitude;
			if (distance > explosionRadius)
				return;
			float falloff = explosionRadius > 0f ? 1f - distance / explosionRadius : 1f;
			velocity += (away.normalized + Vector3.up * upwardsModifier) * (explosionForce * falloff / mass);
		}
	}

	public class Collider : Component
	{
		[SerializeField] bool mEnabled = true;
		public bool isTrigger;

		public bool enabled { get { return mEnabled; } set { mEnabled = value; } }
		public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
	}

	public class Collision
	{
		public Collider collider;

		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;

		/// <summary>The first enabled Camera on an active object tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject go in EngineHost.FindAllActive(g => g.tag == "MainCamera"))
				{
					Camera camera = go.GetComponent<Camera>();
					if (camera != null && camera.enabled)
						return camera;
				}
				return null;
			}
		}

		/// <summary>A plain perspective projection: (0,0) bottom left, (1,1) top right, z the depth.</summary>
		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float tan = (float)Math.Tan(fieldOfView * Mathf.Deg2Rad * 0.5f);
			float aspect = (float)Screen.width / Screen.height;
			if (Math.Abs(local.z) < 1e-5f)
				return new Vector3(0.5f, 0.5f, 0f);
			return new Vector3(0.5f + local.x / (local.z * tan * aspect) * 0.5f, 0.5f + local.y / (local.z * tan) * 0.5f, local.z);
		}
	}

	[Serializable]
	public class AnimationState
	{
		public string name;
		public float length;
	}

	/// <summary>Plays named clips by their lengths; a clip plays once, for its length.</summary>
	public class Animation : Behaviour
	{
		[SerializeField] internal List<AnimationState> mClips = new List<AnimationState>();
		string mPlaying;
		double mPlayStart;

		public AnimationState this[string name]
		{
			get { return mClips.Find(c => c.name == name); }
		}

		public bool Play(string animation)
		{
			AnimationState clip = this[animation];
			if (clip == null)
				return false;
			mPlaying = animation;
			mPlayStart = EngineHost.sTime;
			return true;
		}

		public void CrossFade(string animation) { Play(animation); }

		public bool IsPlaying(string name)
		{
			AnimationState clip = this[name];
			return mPlaying == name && clip != null && EngineHost.sTime - mPlayStart < clip.length;
		}
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1f;
		bool mPlaying;

		public bool isPlaying { get { return mPlaying && clip != null; } }
		public void Play() { mPlaying = clip != null; }
		public void Stop() { mPlaying = false; }
		public void PlayOneShot(AudioClip clip) { }
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	public class ParticleSystem : Component
	{
		public bool enableEmission = true;
		bool mPlaying;

		public bool isPlaying { get { return mPlaying; } }
		public void Play(bool withChildren) { mPlaying = true; }
	}
}
