// Host side of the Unity stand-in (not Unity API): what the engine does around the scripts (scene
// loading, the frame loop, messages, coroutines, Invoke, Destroy, Instantiate, plain box physics)
// and the calls the start and the tests drive it with.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineHost
	{
		class Invocation
		{
			public MonoBehaviour mOwner;
			public string mMethod;
			public double mTime;
		}

		static readonly Dictionary<int, Action> sScenes = new Dictionary<int, Action>();
		static readonly List<GameObject> sObjects = new List<GameObject>();
		static readonly List<Component> sComponents = new List<Component>();
		static readonly List<Coroutine> sCoroutines = new List<Coroutine>();
		static readonly List<Invocation> sInvokes = new List<Invocation>();
		static readonly List<Object> sDestroyQueue = new List<Object>();
		static readonly Dictionary<(Type, string), MethodInfo> sMethods = new Dictionary<(Type, string), MethodInfo>();
		static HashSet<long> sContacts = new HashSet<long>();
		static int sLoadRequest = -1;
		static bool sLoading;
		static int sFrame;
		static Vector2? sPendingClick;
		internal static double sTime;

		/// <summary>Exceptions the scripts threw; each is printed and the frame goes on, as in Unity.</summary>
		public static readonly List<Exception> Errors = new List<Exception>();

		/// <summary>Set when the game asked the platform to quit.</summary>
		public static bool QuitRequested;

		/// <summary>The live objects of the loaded scene, in creation order.</summary>
		public static List<GameObject> Objects { get { return sObjects.FindAll(go => go.InScene); } }

		public static void RegisterScene(int buildIndex, Action build) { sScenes[buildIndex] = build; }

		public static void SetPrefsFile(string path) { PlayerPrefs.Load(path); }
		public static void Seed(int seed) { Random.Seed(seed); }
		public static void SetTouch(bool down) { Input.sTouchNext = down; }
		public static void SetTouch(bool down, Vector2 position) { Input.sTouchNext = down; Input.mousePosition = position; }
		public static void SetAcceleration(Vector3 acceleration) { Input.acceleration = acceleration; }
		public static void PressKey(KeyCode key) { Input.sKeysNext.Add(key); }
		public static void ReleaseKey(KeyCode key) { Input.sKeysNext.Remove(key); }

		/// <summary>A click for the next OnGUI pass, in GUI coordinates (top-left origin).</summary>
		public static void ClickPoint(float x, float y) { sPendingClick = new Vector2(x, y); }

		/// <summary>What the player typed into the open keyboard, and whether they closed it.</summary>
		public static void Type(string text, bool done)
		{
			if (TouchScreenKeyboard.sOpen == null)
				return;
			TouchScreenKeyboard.sOpen.text = text;
			TouchScreenKeyboard.sOpen.done = done;
		}

		public static void AddClip(Animation animation, string name, float length)
		{
			AnimationState clip = new AnimationState();
			clip.name = name;
			clip.length = length;
			animation.mClips.Add(clip);
		}

		/// <summary>Takes the object and its children out of the scene: their scripts never run.</summary>
		public static void MakePrefab(GameObject go)
		{
			go.transform.SetParent(null, true);
			go.mPrefab = true;
		}

		/// <summary>Clicks a UI Button (its onClick) or an object (OnMouseDown, OnMouseUp, OnMouseUpAsButton).</summary>
		public static void Click(GameObject go)
		{
			UnityEngine.UI.Button button = go.GetComponent<UnityEngine.UI.Button>();
			if (button != null)
			{
				try { button.onClick.Invoke(); }
				catch (Exception e) { Report(e); }
				return;
			}
			// These messages are sent with no raycast and no collider check, whereas Unity sends
			// mouse messages only to an object whose collider is under the pointer.
			SendTo(go, "OnMouseDown", null);
			SendTo(go, "OnMouseUp", null);
			SendTo(go, "OnMouseUpAsButton", null);
		}

		public static void Reset()
		{
			foreach (GameObject go in sObjects.ToArray())
				DestroyNow(go);
			sObjects.Clear();
			sComponents.Clear();
			sCoroutines.Clear();
			sInvokes.Clear();
			sDestroyQueue.Clear();
			sContacts.Clear();
			sScenes.Clear();
			sLoadRequest = -1;
			sLoading = false;
			sFrame = 0;
			sTime = 0;
			sPendingClick = null;
			Time.time = 0f;
			Time.deltaTime = 0f;
			Time.timeScale = 1f;
			Input.sTouch = Input.sWasTouch = Input.sTouchNext = false;
			Input.sKeys.Clear();
			Input.sPreviousKeys.Clear();
			Input.sKeysNext.Clear();
			Input.acceleration = Vector3.zero;
			Input.mousePosition = Vector3.zero;
			PlayerPrefs.Load(null);
			Screen.width = 800;
			Screen.height = 480;
			Screen.sleepTimeout = SleepTimeout.SystemSetting;
			Application.targetFrameRate = -1;
			Application.loadedLevel = 0;
			AudioListener.volume = 1f;
			TouchScreenKeyboard.sOpen = null;
			GUI.sClick = null;
			Random.Seed(0);
			QuitRequested = false;
			Errors.Clear();
			ExternalInterfaceHandler.Clear();
			RewardMobHandler.Clear();
			iPhoneSpeaker.Clear();
		}

		static EngineHost() { Reset(); }

		/// <summary>Destroys the scene's objects (not those kept with DontDestroyOnLoad), builds the
		/// scene, then runs every Awake in creation order.</summary>
		public static void LoadScene(int buildIndex)
		{
			Action build;
			if (!sScenes.TryGetValue(buildIndex, out build))
				throw new ArgumentException("no scene with build index " + buildIndex);
			foreach (GameObject go in sObjects.ToArray())
				if (!go.mDestroyed && go.transform.mParent == null && !go.mDontDestroy)
					DestroyNow(go);
			Application.loadedLevel = buildIndex;
			sLoading = true;
			try { build(); }
			finally { sLoading = false; }
			foreach (Component c in sComponents.ToArray())
				AwakeComponent(c);
		}

		internal static void RequestLoad(int buildIndex) { sLoadRequest = buildIndex; }

		/// <summary>One frame of the given length in seconds, scaled by Time.timeScale.</summary>
		public static void Frame(float step)
		{
			sFrame++;
			Input.NextFrame();
			float delta = step * Time.timeScale;
			sTime += delta;
			Time.time = (float)sTime;
			Time.deltaTime = delta;
			RunStarts();
			// FixedUpdate runs exactly once per Frame call, and Time.deltaTime there is the
			// frame's delta. In Unity it runs at a fixed timestep, which can mean zero or several
			// times in a rendered frame, and deltaTime inside it is the fixed step.
			Broadcast("FixedUpdate");
			Physics(delta);
			RunStarts();
			Broadcast("Update");
			RunCoroutines();
			RunInvokes();
			GUI.sClick = sPendingClick;
			sPendingClick = null;
			Broadcast("OnGUI");
			GUI.sClick = null;
			while (sDestroyQueue.Count > 0)
			{
				Object[] queue = sDestroyQueue.ToArray();
				sDestroyQueue.Clear();
				foreach (Object o in queue)
					DestroyNow(o);
			}
			if (sLoadRequest >= 0)
			{
				int index = sLoadRequest;
				sLoadRequest = -1;
				LoadScene(index);
			}
		}

		internal static void Register(GameObject go) { sObjects.Add(go); }
		internal static void ComponentAdded(Component component) { sComponents.Add(component); }

		static bool Live(Component c) { return !c.mDestroyed && c.gameObject.InScene && c.gameObject.activeInHierarchy; }

		internal static GameObject FindActive(Predicate<GameObject> match)
		{
			for (int i = sObjects.Count - 1; i >= 0; i--)
				if (sObjects[i].InScene && sObjects[i].activeInHierarchy && match(sObjects[i]))
					return sObjects[i];
			return null;
		}

		internal static List<GameObject> FindAllActive(Predicate<GameObject> match)
		{
			return sObjects.FindAll(go => go.InScene && go.activeInHierarchy && match(go));
		}

		/// <summary>Awake runs once, when the component first sits on an active scene object, and
		/// waits while a scene is being built.</summary>
		internal static void AwakeComponent(Component component)
		{
			MonoBehaviour behaviour = component as MonoBehaviour;
			if (sLoading || behaviour == null || behaviour.mAwoken || !Live(behaviour))
				return;
			behaviour.mAwoken = true;
			Send(behaviour, "Awake", null);
		}

		internal static void AwakePending(GameObject root)
		{
			foreach (MonoBehaviour behaviour in root.GetComponentsInChildren<MonoBehaviour>())
				AwakeComponent(behaviour);
		}

		static void RunStarts()
		{
			foreach (Component c in sComponents.ToArray())
			{
				MonoBehaviour behaviour = c as MonoBehaviour;
				if (behaviour != null && behaviour.mAwoken && !behaviour.mStarted && behaviour.enabled && Live(behaviour))
				{
					behaviour.mStarted = true;
					Send(behaviour, "Start", null);
				}
			}
		}

		static void Broadcast(string message)
		{
			foreach (Component c in sComponents.ToArray())
			{
				MonoBehaviour behaviour = c as MonoBehaviour;
				if (behaviour != null && behaviour.mStarted && behaviour.enabled && Live(behaviour))
					Send(behaviour, message, null);
			}
		}

		/// <summary>Collision and mouse messages reach every script on the object, enabled or not.</summary>
		static void SendTo(GameObject go, string message, object argument)
		{
			foreach (MonoBehaviour behaviour in go.GetComponents<MonoBehaviour>())
				if (behaviour.mAwoken && !behaviour.mDestroyed)
					Send(behaviour, message, argument);
		}

		/// <summary>The message is looked up by name on the most derived type first, private ones included.</summary>
		static MethodInfo FindMethod(Type type, string name)
		{
			(Type, string) key = (type, name);
			MethodInfo found;
			if (sMethods.TryGetValue(key, out found))
				return found;
			for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo method in t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					if (method.Name == name && method.GetParameters().Length <= 1)
					{
						found = method;
						break;
					}
			sMethods[key] = found;
			return found;
		}

		static void Send(MonoBehaviour target, string message, object argument)
		{
			MethodInfo method = FindMethod(target.GetType(), message);
			if (method == null)
				return;
			object result = Invoke(target, method, method.GetParameters().Length == 1 ? new object[] { argument } : null);
			IEnumerator routine = result as IEnumerator;
			if (routine != null)
				StartCoroutine(target, routine);
		}

		internal static object Call(MonoBehaviour target, string methodName)
		{
			MethodInfo method = FindMethod(target.GetType(), methodName);
			if (method == null)
			{
				Report(new MissingMethodException(target.GetType().Name, methodName));
				return null;
			}
			return Invoke(target, method, null);
		}

		static object Invoke(MonoBehaviour target, MethodInfo method, object[] arguments)
		{
			try { return method.Invoke(target, arguments); }
			catch (TargetInvocationException e) { Report(e.InnerException); }
			return null;
		}

		static void Report(Exception e)
		{
			Errors.Add(e);
			Console.WriteLine(e.GetType().Name + ": " + e.Message);
			Console.WriteLine(e.StackTrace);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine();
			coroutine.mOwner = owner;
			coroutine.mRoutine = routine;
			if (routine == null)
				return coroutine;
			Step(coroutine);
			if (!coroutine.mDone)
				sCoroutines.Add(coroutine);
			return coroutine;
		}

		static void Step(Coroutine coroutine)
		{
			bool more = false;
			try { more = coroutine.mRoutine.MoveNext(); }
			catch (Exception e) { Report(e); }
			if (!more)
			{
				coroutine.mDone = true;
				return;
			}
			WaitForSeconds wait = coroutine.mRoutine.Current as WaitForSeconds;
			coroutine.mResumeFrame = sFrame + 1;
			coroutine.mResumeTime = wait == null ? 0 : sTime + wait.mSeconds;
		}

		static void RunCoroutines()
		{
			foreach (Coroutine coroutine in sCoroutines.ToArray())
				if (!coroutine.mDone && sFrame >= coroutine.mResumeFrame && sTime + 1e-6 >= coroutine.mResumeTime)
					Step(coroutine);
			sCoroutines.RemoveAll(c => c.mDone);
		}

		internal static void StopCoroutines(MonoBehaviour owner)
		{
			foreach (Coroutine coroutine in sCoroutines)
				if (coroutine.mOwner == (object)owner)
					coroutine.mDone = true;
		}

		internal static void StopCoroutinesBelow(GameObject root)
		{
			foreach (MonoBehaviour behaviour in root.GetComponentsInChildren<MonoBehaviour>(true))
				StopCoroutines(behaviour);
		}

		internal static void Invoke(MonoBehaviour owner, string methodName, float time)
		{
			Invocation invocation = new Invocation();
			invocation.mOwner = owner;
			invocation.mMethod = methodName;
			invocation.mTime = sTime + time;
			sInvokes.Add(invocation);
		}

		static void RunInvokes()
		{
			foreach (Invocation invocation in sInvokes.ToArray())
			{
				if (invocation.mOwner.mDestroyed)
					sInvokes.Remove(invocation);
				else if (sTime + 1e-6 >= invocation.mTime)
				{
					sInvokes.Remove(invocation);
					Call(invocation.mOwner, invocation.mMethod);
				}
			}
		}

		internal static void Destroy(Object obj, bool now)
		{
			if (obj == null)
				return;
			if (now)
				DestroyNow(obj);
			else if (!sDestroyQueue.Contains(obj))
				sDestroyQueue.Add(obj);
		}

		static void DestroyNow(Object obj)
		{
			if (obj.mDestroyed)
				return;
			GameObject go = obj as GameObject;
			Component component = obj as Component;
			if (go != null)
			{
				foreach (Transform child in go.transform.mChildren.ToArray())
					DestroyNow(child.gameObject);
				if (go.transform.mParent != null)
					go.transform.mParent.mChildren.Remove(go.transform);
				// The dying scripts get no OnDisable or OnDestroy message here, unlike Unity,
				// which sends both when a scene object is destroyed.
				foreach (Component c in go.mComponents)
					Kill(c);
				go.mDestroyed = true;
				sObjects.Remove(go);
			}
			else if (component != null && !(component is Transform))
			{
				component.gameObject.mComponents.Remove(component);
				Kill(component);
			}
			else if (component == null)
				obj.mDestroyed = true;
		}

		static void Kill(Component component)
		{
			component.mDestroyed = true;
			sComponents.Remove(component);
			MonoBehaviour behaviour = component as MonoBehaviour;
			if (behaviour != null)
			{
				StopCoroutines(behaviour);
				sInvokes.RemoveAll(i => i.mOwner == (object)behaviour);
			}
		}

		/// <summary>Deep-copies the object and its children with every component, copying the fields
		/// Unity's serializer would; references into the copied hierarchy point at the copies.</summary>
		internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			List<KeyValuePair<Component, Component>> copies = new List<KeyValuePair<Component, Component>>();
			GameObject clone = CloneObject(source, map, copies);
			clone.name = source.name + "(Clone)";
			foreach (KeyValuePair<Component, Component> pair in copies)
				CopyFields(pair.Key, pair.Value, map);
			clone.transform.mLocalPosition = position ?? source.transform.position;
			clone.transform.mLocalRotation = rotation ?? source.transform.rotation;
			AwakePending(clone);
			return original is GameObject ? clone : map[original];
		}

		static GameObject CloneObject(GameObject source, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> copies)
		{
			GameObject copy = new GameObject(source.name);
			copy.tag = source.tag;
			copy.layer = source.layer;
			copy.mActiveSelf = source.mActiveSelf;
			copy.transform.mLocalPosition = source.transform.mLocalPosition;
			copy.transform.mLocalRotation = source.transform.mLocalRotation;
			copy.transform.mLocalScale = source.transform.mLocalScale;
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (Component c in source.mComponents)
			{
				if (c is Transform || c.mDestroyed)
					continue;
				Component component = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.Attach(component);
				map[c] = component;
				copies.Add(new KeyValuePair<Component, Component>(c, component));
			}
			foreach (Transform child in source.transform.mChildren)
			{
				GameObject childCopy = CloneObject(child.gameObject, map, copies);
				childCopy.transform.mParent = copy.transform;
				copy.transform.mChildren.Add(childCopy.transform);
			}
			return copy;
		}

		static void CopyFields(object source, object target, Dictionary<Object, Object> map)
		{
			for (Type t = source.GetType(); t != null && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo field in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				{
					if (field.IsInitOnly || field.IsNotSerialized || !(field.IsPublic || field.IsDefined(typeof(SerializeField), false)))
						continue;
					object value;
					if (CloneValue(field.GetValue(source), map, out value))
						field.SetValue(target, value);
				}
		}

		static bool CloneValue(object value, Dictionary<Object, Object> map, out object result)
		{
			result = value;
			if (value == null || value is string)
				return true;
			Object unityObject = value as Object;
			if (unityObject != null)
			{
				Object copy;
				if (map.TryGetValue(unityObject, out copy))
					result = copy;
				return true;
			}
			Type type = value.GetType();
			if (type.IsValueType)
				return true;
			if (type.IsArray)
			{
				Array array = (Array)value;
				Array copy = Array.CreateInstance(type.GetElementType(), array.Length);
				for (int i = 0; i < array.Length; i++)
				{
					object element;
					if (!CloneValue(array.GetValue(i), map, out element))
						return false;
					copy.SetValue(element, i);
				}
				result = copy;
				return true;
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList copy = (IList)Activator.CreateInstance(type);
				foreach (object item in (IList)value)
				{
					object element;
					if (!CloneValue(item, map, out element))
						return false;
					copy.Add(element);
				}
				result = copy;
				return true;
			}
			if ((type.Attributes & TypeAttributes.Serializable) != 0 && type.Assembly != typeof(object).Assembly && !typeof(Delegate).IsAssignableFrom(type))
			{
				result = Activator.CreateInstance(type, true);
				CopyFields(value, result, map);
				return true;
			}
			return false;
		}

		/// <summary>Moves awake, non-kinematic bodies by their velocity (gravity where asked), then
		/// sends OnTriggerEnter or OnCollisionEnter once when two enabled boxes start to overlap.</summary>
		static void Physics(float delta)
		{
			List<BoxCollider> boxes = new List<BoxCollider>();
			List<Rigidbody> bodies = new List<Rigidbody>();
			foreach (Component c in sComponents.ToArray())
			{
				Rigidbody body = c as Rigidbody;
				if (body != null && Live(body) && !body.isKinematic && !body.mSleeping)
				{
					if (body.useGravity)
						body.velocity += new Vector3(0f, -9.81f, 0f) * delta;
					body.transform.position += body.velocity * delta;
					if (body.angularVelocity != Vector3.zero)
						body.transform.rotation = Quaternion.Euler(body.angularVelocity * (Mathf.Rad2Deg * delta)) * body.transform.rotation;
				}
				BoxCollider box = c as BoxCollider;
				if (box != null && box.enabled && Live(box))
				{
					boxes.Add(box);
					bodies.Add(box.attachedRigidbody);
				}
			}
			HashSet<long> contacts = new HashSet<long>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
				{
					BoxCollider a = boxes[i], b = boxes[j];
					Rigidbody bodyA = bodies[i], bodyB = bodies[j];
					if ((bodyA == null && bodyB == null) || (bodyA != null && bodyA == bodyB) || !Overlap(a, b))
						continue;
					long key = ((long)Math.Min(a.mId, b.mId) << 32) | (uint)Math.Max(a.mId, b.mId);
					contacts.Add(key);
					if (sContacts.Contains(key) || a.mDestroyed || b.mDestroyed || !a.enabled || !b.enabled)
						continue;
					// Only the Enter messages are sent, once per new overlap. Unity also sends
					// Stay and Exit messages, and for two solid colliders it pushes the bodies
					// apart, while here they keep moving through each other.
					if (a.isTrigger || b.isTrigger)
					{
						Touch(a, bodyA, "OnTriggerEnter", b);
						Touch(b, bodyB, "OnTriggerEnter", a);
					}
					else
					{
						Collision hitB = new Collision(), hitA = new Collision();
						hitB.collider = b;
						hitA.collider = a;
						Touch(a, bodyA, "OnCollisionEnter", hitB);
						Touch(b, bodyB, "OnCollisionEnter", hitA);
					}
				}
			sContacts = contacts;
		}

		static void Touch(Collider self, Rigidbody body, string message, object argument)
		{
			SendTo(self.gameObject, message, argument);
			if (body != null && body.gameObject != self.gameObject)
				SendTo(body.gameObject, message, argument);
		}

		static bool Overlap(BoxCollider a, BoxCollider b)
		{
			Vector3 scaleA = a.transform.lossyScale, scaleB = b.transform.lossyScale;
			Vector3 centreA = a.transform.position + Vector3.Scale(scaleA, a.center), centreB = b.transform.position + Vector3.Scale(scaleB, b.center);
			Vector3 sizeA = Vector3.Scale(scaleA, a.size), sizeB = Vector3.Scale(scaleB, b.size);
			// Each box is treated as axis-aligned, using only position and lossy scale, so
			// rotation is ignored, while Unity's BoxCollider turns with its transform. For
			// example, boxes of size 1 centred at x 0 and x 0.9 overlap because 0.9 * 2 < 1 + 1.
			return Math.Abs(centreA.x - centreB.x) * 2f < Math.Abs(sizeA.x) + Math.Abs(sizeB.x)
				&& Math.Abs(centreA.y - centreB.y) * 2f < Math.Abs(sizeA.y) + Math.Abs(sizeB.y)
				&& Math.Abs(centreA.z - centreB.z) * 2f < Math.Abs(sizeA.z) + Math.Abs(sizeB.z);
		}
	}
}
