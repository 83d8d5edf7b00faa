// Stand-in for Unity 4's UnityEngine: scene objects, their components and scripts, and the
// player's frame loop (Start, Update, coroutines, LateUpdate, Destroy and LoadLevel at the end of
// the frame). The example drives it through Player; nothing is rendered and no physics runs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string ownName;
		internal bool destroyed;

		public virtual string name { get { return ownName; } set { ownName = value; } }

		public static void Destroy(Object obj)
		{
			Player.toDestroy.Add(obj);
		}

		/// <summary>
		/// A component fails this cast, while Unity also accepts a component and keeps its object.
		/// </summary>
		public static void DontDestroyOnLoad(Object obj)
		{
			((GameObject)obj).kept = true;
		}

		/// <summary>
		/// Only a GameObject can be cloned here; Unity's Instantiate takes any Object.
		/// </summary>
		public static Object Instantiate(Object original)
		{
			return ((GameObject)original).Clone(null);
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			var found = Player.scene.Where(g => g.activeInHierarchy).SelectMany<GameObject, Object>(g => type == typeof(GameObject) ? new Object[] { g } : g.components.Where(type.IsInstanceOfType)).ToArray();
			var result = System.Array.CreateInstance(type, found.Length);
			System.Array.Copy(found, result, found.Length);
			return (Object[])result;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool active = true;
		internal bool kept;
		internal List<Component> components = new List<Component>();
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = (Transform)AddComponent(typeof(Transform));
			Player.scene.Add(this);
		}

		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Matches the bare name only, while Unity's GameObject.Find also takes a slash-separated
		/// path.
		/// </summary>
		public static GameObject Find(string name)
		{
			return Player.scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}

		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
		public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type); }
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component[] GetComponents(Type type) { return components.Where(type.IsInstanceOfType).ToArray(); }

		public void SendMessage(string methodName, object value)
		{
			if (!Player.Send(this, methodName, value))
			{
				Console.WriteLine("[error] SendMessage " + methodName + " has no receiver on " + name);
			}
		}

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		internal GameObject Clone(Transform parent)
		{
			var copy = new GameObject(name + (parent == null ? "(Clone)" : ""));
			copy.tag = tag;
			copy.active = active;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			copy.transform.localScale = transform.localScale;
			copy.transform.Attach(parent);
			foreach (var c in components.Where(c => !(c is Transform)))
			{
				copy.components.Add(c.CopyFor(copy));
			}
			foreach (var child in transform.children.ToList())
			{
				child.gameObject.Clone(copy.transform);
			}
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public bool active { get { return gameObject.active; } set { gameObject.active = value; } }

		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public Component GetComponent(string type) { return gameObject.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Collider collider { get { return gameObject.collider; } }
		public Camera camera { get { return gameObject.camera; } }

		internal virtual Component CopyFor(GameObject owner)
		{
			var copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			return copy;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		/// <summary>
		/// Returns null, where Unity returns a Coroutine handle that a routine can yield to wait
		/// for it.
		/// </summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Player.BeginRoutine(this, routine);
			return null;
		}

		public void StopCoroutine(IEnumerator routine)
		{
			Player.routines.RemoveAll(r => r.body == routine);
		}

		public Coroutine StartCoroutine_Auto(IEnumerator routine)
		{
			return StartCoroutine(routine);
		}

		internal override Component CopyFor(GameObject owner)
		{
			var copy = (MonoBehaviour)base.CopyFor(owner);
			copy.started = false;
			return copy;
		}
	}

	public class Coroutine
	{
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class Transform : Component, IEnumerable
	{
		public Vector3 localPosition;
		public Quaternion localRotation;
		public Vector3 localScale = new Vector3(1, 1, 1);
		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		public Vector3 position
		{
			// Only the parent's position is added; Unity also applies the parent's rotation and
			// scale.
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Transform parent
		{
			get { return parentTransform; }
			set { var world = position; Attach(value); position = world; }
		}

		internal void Attach(Transform newParent)
		{
			parentTransform?.children.Remove(this);
			parentTransform = newParent;
			newParent?.children.Add(this);
		}

		/// <summary>
		/// Searches direct children by name only; Unity also follows a slash-separated path.
		/// </summary>
		public Transform FindChild(string name)
		{
			return children.FirstOrDefault(c => c.name == name);
		}

		public void Rotate(float x, float y, float z)
		{
			// Adds to the Euler angles, unlike Unity, which composes the turn as a quaternion in
			// local space.
			localRotation.eulerAngles = localRotation.eulerAngles + new Vector3(x, y, z);
		}

		public IEnumerator GetEnumerator()
		{
			return children.ToList().GetEnumerator();
		}
	}

	/// <summary>Unity's player loop: the scene, the frames, the coroutines and the messages.</summary>
	public static class Player
	{
		public static List<GameObject> scene = new List<GameObject>();
		internal static List<Object> toDestroy = new List<Object>();
		internal static string levelToLoad;
		internal static List<Routine> routines = new List<Routine>();
		internal static HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();
		internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		static int frame;
		/// <summary>Builds the named scene; the example sets it.</summary>
		public static Action<string> buildScene;

		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public int wakeFrame;
			public double wakeTime;
		}

		public static void Reset()
		{
			scene.Clear();
			toDestroy.Clear();
			routines.Clear();
			keysHeld.Clear();
			keysDown.Clear();
			levelToLoad = null;
			frame = 0;
			Time.now = 0;
			Time.timeScale = 1;
			Screen.fullScreen = false;
			PlayerPrefs.values.Clear();
			Random.generator = new System.Random(1);
			tk2dBaseSprite.names.Clear();
		}

		public static void Load(string level)
		{
			foreach (var root in scene.Where(g => g.transform.parent == null && !g.kept).ToList())
			{
				Remove(root);
			}
			buildScene(level);
			Console.WriteLine("[scene] " + level);
		}

		/// <summary>One frame: Start calls, the given messages, Update, coroutines, LateUpdate, then
		/// the end of the frame.</summary>
		public static void Frame(Action messages)
		{
			frame++;
			Time.deltaTime = 0.02f * Time.timeScale;
			Time.now += Time.deltaTime;
			foreach (var script in Scripts())
			{
				if (!script.started && script.gameObject.activeInHierarchy && script.enabled && !script.destroyed)
				{
					script.started = true;
					Call(script, "Start");
				}
			}
			messages?.Invoke();
			foreach (var script in Scripts().Where(Running))
			{
				Call(script, "Update");
			}
			foreach (var routine in routines.ToList())
			{
				if (routine.owner.destroyed || routine.owner.gameObject.destroyed)
				{
					routines.Remove(routine);
				}
				else if (frame >= routine.wakeFrame && Time.now >= routine.wakeTime - 1e-5 && !Step(routine))
				{
					routines.Remove(routine);
				}
			}
			foreach (var script in Scripts().Where(Running))
			{
				Call(script, "LateUpdate");
			}
			keysDown.Clear();
			foreach (var obj in toDestroy.ToList())
			{
				if (obj is GameObject go)
				{
					Remove(go);
				}
				else if (obj is Component c)
				{
					c.destroyed = true;
					c.gameObject.components.Remove(c);
				}
			}
			toDestroy.Clear();
			if (levelToLoad != null)
			{
				var level = levelToLoad;
				levelToLoad = null;
				Load(level);
			}
		}

		static List<MonoBehaviour> Scripts()
		{
			return scene.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
		}

		static bool Running(MonoBehaviour script)
		{
			return script.started && script.enabled && !script.destroyed && script.gameObject.activeInHierarchy;
		}

		static void Remove(GameObject go)
		{
			foreach (var child in go.transform.children.ToList())
			{
				Remove(child.gameObject);
			}
			go.destroyed = true;
			go.transform.Attach(null);
			scene.Remove(go);
		}

		/// <summary>Calls a message method on every script of the object; false when none has it.</summary>
		public static bool Send(GameObject target, string method, object value)
		{
			bool received = false;
			foreach (var script in target.components.OfType<MonoBehaviour>().ToList())
			{
				received |= Call(script, method, value);
			}
			return received;
		}

		static bool Call(MonoBehaviour script, string method, object value = null)
		{
			var info = script.GetType().GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).FirstOrDefault(m => m.Name == method && m.GetParameters().Length <= 1);
			if (info == null)
			{
				return false;
			}
			var parameters = info.GetParameters();
			var args = parameters.Length == 0 ? new object[0] : new[] { value is IConvertible && parameters[0].ParameterType.IsPrimitive ? Convert.ChangeType(value, parameters[0].ParameterType) : value };
			try
			{
				if (info.Invoke(script, args) is IEnumerator routine)
				{
					BeginRoutine(script, routine);
				}
			}
			catch (TargetInvocationException e)
			{
				Report(e.InnerException);
			}
			return true;
		}

		internal static void BeginRoutine(MonoBehaviour owner, IEnumerator body)
		{
			var routine = new Routine { owner = owner, body = body };
			if (Step(routine))
			{
				routines.Add(routine);
			}
		}

		static bool Step(Routine routine)
		{
			try
			{
				if (!routine.body.MoveNext())
				{
					return false;
				}
			}
			catch (Exception e)
			{
				Report(e);
				return false;
			}
			// Any yielded value other than WaitForSeconds waits one frame, including a nested
			// routine, for which Unity would wait until it finished.
			var wait = routine.body.Current as WaitForSeconds;
			routine.wakeFrame = frame + 1;
			routine.wakeTime = Time.now + (wait == null ? 0 : wait.seconds);
			return true;
		}

		static void Report(Exception e)
		{
			Console.WriteLine("[exception] " + e.GetType().Name + ": " + e.Message + " at " + e.StackTrace?.Split('\n')[0].Trim());
		}

		public static void Press(KeyCode key, bool down)
		{
			if (down)
			{
				keysHeld.Add(key);
				keysDown.Add(key);
			}
			else
			{
				keysHeld.Remove(key);
			}
		}
	}
}
