// Stand-in for the Unity engine's object model: Object, GameObject, Component, Behaviour,
// MonoBehaviour and Transform, with the run-time rules the scripts rely on (a destroyed object
// equals null, Find sees active scene objects only, Instantiate copies serialized fields).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute { }

	public class Object
	{
		static int sNextId;
		internal readonly int mId = ++sNextId;
		internal bool mDestroyed;
		string mName = string.Empty;

		public virtual string name { get { return mName; } set { mName = value; } }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.mDestroyed; }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = IsNull(a), bNull = IsNull(b);
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public override bool Equals(object other) { return other is Object ? this == (Object)other : other == null && IsNull(this); }
		public override int GetHashCode() { return base.GetHashCode(); }
		/// <summary>
		/// Gives the bare name, unlike Unity, which adds the object's type in parentheses.
		/// </summary>
		public override string ToString() { return name; }

		public static T Instantiate<T>(T original) where T : Object { return (T)EngineHost.Instantiate(original, null, null); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)EngineHost.Instantiate(original, position, rotation); }
		public static Object Instantiate(Object original) { return EngineHost.Instantiate(original, null, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return EngineHost.Instantiate(original, position, rotation); }

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy(Object obj) { EngineHost.Destroy(obj, false); }
		public static void DestroyImmediate(Object obj) { EngineHost.Destroy(obj, true); }

		public static void DontDestroyOnLoad(Object target)
		{
			// Marks the root of whatever object is passed, unlike Unity, which acts only on root
			// objects or components on them and warns for any other.
			GameObject go = target as GameObject ?? (target as Component).gameObject;
			go.transform.root.gameObject.mDontDestroy = true;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> mComponents = new List<Component>();
		internal bool mActiveSelf = true;
		internal bool mPrefab;
		internal bool mDontDestroy;
		public int layer;
		/// <summary>
		/// A plain field that takes any string, unlike Unity, whose tag setter throws for a tag not
		/// defined in the project.
		/// </summary>
		public string tag = "Untagged";
		readonly Transform mTransform;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			mTransform = new Transform();
			EngineHost.Register(this);
			Attach(mTransform);
		}

		public Transform transform { get { return mTransform; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return mActiveSelf; } }
		public bool activeInHierarchy { get { return mActiveSelf && (mTransform.mParent == null || mTransform.mParent.gameObject.activeInHierarchy); } }

		/// <summary>In the loaded scene: not destroyed and not part of a prefab.</summary>
		internal bool InScene { get { return !mDestroyed && !mTransform.root.gameObject.mPrefab; } }

		public void SetActive(bool value)
		{
			mActiveSelf = value;
			if (value)
				EngineHost.AwakePending(this);
			else
				EngineHost.StopCoroutinesBelow(this);
		}

		internal void Attach(Component component)
		{
			component.mGameObject = this;
			mComponents.Add(component);
			EngineHost.ComponentAdded(component);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			Attach(component);
			EngineHost.AwakeComponent(component);
			return component;
		}

		public T GetComponent<T>() where T : class
		{
			foreach (Component c in mComponents)
				if (c is T && !c.mDestroyed)
					return c as T;
			return null;
		}

		public T[] GetComponents<T>() where T : class
		{
			List<T> found = new List<T>();
			foreach (Component c in mComponents)
				if (c is T && !c.mDestroyed)
					found.Add(c as T);
			return found.ToArray();
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false) where T : class
		{
			List<T> found = new List<T>();
			CollectBelow(mTransform, includeInactive, found);
			return found.ToArray();
		}

		static void CollectBelow<T>(Transform t, bool includeInactive, List<T> found) where T : class
		{
			if (!includeInactive && !t.gameObject.activeInHierarchy)
				return;
			found.AddRange(t.gameObject.GetComponents<T>());
			foreach (Transform child in t.mChildren.ToArray())
				CollectBelow(child, includeInactive, found);
		}

		/// <summary>
		/// Matches the whole name only, unlike Unity, which reads a name containing '/' as a path
		/// through the hierarchy.
		/// </summary>
		public static GameObject Find(string name)
		{
			return EngineHost.FindActive(go => go.name == name);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return EngineHost.FindActive(go => go.tag == tag);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return EngineHost.FindAllActive(go => go.tag == tag).ToArray();
		}
	}

	public class Component : Object
	{
		internal GameObject mGameObject;

		public GameObject gameObject { get { return mGameObject; } }
		public Transform transform { get { return mGameObject.transform; } }
		public string tag { get { return mGameObject.tag; } set { mGameObject.tag = value; } }
		public override string name { get { return mGameObject.name; } set { mGameObject.name = value; } }

		public T GetComponent<T>() where T : class { return mGameObject.GetComponent<T>(); }
		public T[] GetComponents<T>() where T : class { return mGameObject.GetComponents<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) where T : class { return mGameObject.GetComponentsInChildren<T>(includeInactive); }

		/// <summary>
		/// Checks parents whether or not they are active, unlike Unity, which matches only
		/// components on active objects here.
		/// </summary>
		public T GetComponentInParent<T>() where T : class
		{
			for (Transform t = transform; t != null; t = t.mParent)
			{
				T found = t.gameObject.GetComponent<T>();
				if (found != null)
					return found;
			}
			return null;
		}
	}

	public class Behaviour : Component
	{
		[SerializeField] bool mEnabled = true;

		/// <summary>
		/// A plain field, unlike Unity, where changing it calls OnEnable or OnDisable.
		/// </summary>
		public bool enabled { get { return mEnabled; } set { mEnabled = value; } }
		public bool isActiveAndEnabled { get { return mEnabled && !mDestroyed && gameObject.activeInHierarchy; } }
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float mSeconds;

		public WaitForSeconds(float seconds) { mSeconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour mOwner;
		internal IEnumerator mRoutine;
		internal double mResumeTime;
		internal int mResumeFrame;
		internal bool mDone;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool mAwoken;
		internal bool mStarted;

		/// <summary>Runs the routine at once up to its first yield, then once a frame as it asks.</summary>
		public Coroutine StartCoroutine(IEnumerator routine) { return EngineHost.StartCoroutine(this, routine); }

		public Coroutine StartCoroutine(string methodName)
		{
			return StartCoroutine((IEnumerator)EngineHost.Call(this, methodName));
		}

		public void StopAllCoroutines() { EngineHost.StopCoroutines(this); }

		public void Invoke(string methodName, float time) { EngineHost.Invoke(this, methodName, time); }

		public static void print(object message) { Debug.Log(message); }
	}

	public enum Space
	{
		World,
		Self
	}

	public class Transform : Component
	{
		internal Vector3 mLocalPosition;
		internal Quaternion mLocalRotation = Quaternion.identity;
		internal Vector3 mLocalScale = Vector3.one;
		internal Transform mParent;
		internal readonly List<Transform> mChildren = new List<Transform>();

		public Vector3 localPosition { get { return mLocalPosition; } set { mLocalPosition = value; } }
		public Quaternion localRotation { get { return mLocalRotation; } set { mLocalRotation = value; } }
		public Vector3 localScale { get { return mLocalScale; } set { mLocalScale = value; } }

		public Vector3 position
		{
			get { return mParent == null ? mLocalPosition : mParent.TransformPoint(mLocalPosition); }
			set { mLocalPosition = mParent == null ? value : mParent.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return mParent == null ? mLocalRotation : mParent.rotation * mLocalRotation; }
			set { mLocalRotation = mParent == null ? value : Quaternion.Inverse(mParent.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 lossyScale { get { return mParent == null ? mLocalScale : Vector3.Scale(mParent.lossyScale, mLocalScale); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Transform root { get { return mParent == null ? this : mParent.root; } }
		public Transform GetChild(int index) { return mChildren[index]; }

		/// <summary>Keeps the world position and rotation, as Unity does.</summary>
		public Transform parent
		{
			get { return mParent; }
			set { SetParent(value, true); }
		}

		internal void SetParent(Transform newParent, bool keepWorld)
		{
			Vector3 worldPosition = position;
			Quaternion worldRotation = rotation;
			if (mParent != null)
				mParent.mChildren.Remove(this);
			mParent = newParent;
			if (newParent != null)
				newParent.mChildren.Add(this);
			// Restores only position and rotation and leaves the local scale as it was, unlike
			// Unity, which also changes the local scale to keep the world scale.
			if (keepWorld)
			{
				position = worldPosition;
				rotation = worldRotation;
			}
			if (newParent != null && gameObject.activeInHierarchy)
				EngineHost.AwakePending(gameObject);
		}

		public Vector3 TransformPoint(Vector3 point)
		{
			Vector3 local = mLocalPosition + mLocalRotation * Vector3.Scale(mLocalScale, point);
			return mParent == null ? local : mParent.TransformPoint(local);
		}

		public Vector3 InverseTransformPoint(Vector3 point)
		{
			Vector3 local = mParent == null ? point : mParent.InverseTransformPoint(point);
			Vector3 p = Quaternion.Inverse(mLocalRotation) * (local - mLocalPosition);
			return new Vector3(Divide(p.x, mLocalScale.x), Divide(p.y, mLocalScale.y), Divide(p.z, mLocalScale.z));
		}

		static float Divide(float value, float scale) { return scale == 0f ? 0f : value / scale; }

		public void Translate(Vector3 translation) { Translate(translation, Space.Self); }

		public void Translate(Vector3 translation, Space relativeTo)
		{
			position += relativeTo == Space.Self ? rotation * translation : translation;
		}

		public void Rotate(Vector3 eulers) { Rotate(eulers, Space.Self); }
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z), Space.Self); }
		public void Rotate(float x, float y, float z, Space relativeTo) { Rotate(new Vector3(x, y, z), relativeTo); }

		public void Rotate(Vector3 eulers, Space relativeTo)
		{
			Quaternion turn = Quaternion.Euler(eulers);
			if (relativeTo == Space.Self)
				mLocalRotation = mLocalRotation * turn;
			else
				rotation = turn * rotation;
		}
	}
}
