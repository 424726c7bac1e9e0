// Stand-in for the Unity engine (UnityEngine): objects, components, transforms, coroutines and the frame loop (Cengine).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		static int ids;
		internal int id = ++ids;
		internal bool destroyed;
		string _name = "";
		public virtual string name { get => _name; set => _name = value; }

		// A destroyed object equals null, as in Unity.
		static bool dead(Object o) => ReferenceEquals(o, null) || o.destroyed;
		public static bool operator ==(Object a, Object b) => dead(a) ? dead(b) : !dead(b) && ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => !dead(o);
		public override bool Equals(object o) => ReferenceEquals(this, o);
		public override int GetHashCode() => id;
		public override string ToString() => name + " (" + GetType().Name + ")";

		public static void Destroy(Object obj, float t = 0f)
		{
			if (!dead(obj)) Cengine.destroys.Add((obj, Cengine.time + t));
		}

		public static T Instantiate<T>(T original) where T : Object => Cengine.clone(original, null, default);
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => Cengine.clone(original, position, rotation);

		// the first active component of that type in the scene
		public static T FindObjectOfType<T>() where T : Object =>
			Cengine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.comps).OfType<T>().FirstOrDefault();
	}

	public sealed class GameObject : Object
	{
		internal List<Component> comps = new List<Component>();
		internal bool asset, selfActive = true;
		public Transform transform { get; internal set; }
		/// <summary>
		/// Any string can be set as the tag here, while Unity throws for a tag that is not defined
		/// in the project.
		/// </summary>
		public string tag = "Untagged";
		public int layer;

		public GameObject(string name = "New Game Object") : this(name, false, true) { }

		internal GameObject(string name, bool asset, bool withTransform)
		{
			this.name = name;
			this.asset = asset;
			if (withTransform) { transform = new Transform(); transform.go = this; comps.Add(transform); }
			if (!asset) Cengine.objects.Add(this);
		}

		public bool activeSelf => selfActive;
		public bool activeInHierarchy => selfActive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			if (selfActive == value) return;
			bool was = activeInHierarchy;
			selfActive = value;
			if (!asset && !destroyed && was != activeInHierarchy) Cengine.activeChanged(this, value);
		}

		public T AddComponent<T>() where T : Component
		{
			var c = (T)Activator.CreateInstance(typeof(T), true);
			c.go = this;
			comps.Add(c);
			if (!asset && activeInHierarchy) Cengine.awake(c);
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (var c in comps) if (c is T t) return t;
			return default;
		}

		// By type name, as Unity's GetComponent("Name").
		public Component GetComponent(string type) => comps.FirstOrDefault(c => c.GetType().Name == type);

		public T[] GetComponentsInChildren<T>()
		{
			var r = new List<T>();
			void walk(GameObject g)
			{
				if (!g.activeInHierarchy) return;
				foreach (var c in g.comps) if (c is T t) r.Add(t);
				foreach (var k in g.transform.children) walk(k.gameObject);
			}
			walk(this);
			return r.ToArray();
		}

		public Rigidbody rigidbody => GetComponent<Rigidbody>();
	}

	public class Component : Object
	{
		internal GameObject go;
		internal bool awoken, started;
		public GameObject gameObject => go;
		public Transform transform => go.transform;
		public override string name { get => go.name; set => go.name = value; }
		public string tag { get => go.tag; set => go.tag = value; }

		public T GetComponent<T>() => go.GetComponent<T>();
		public Component GetComponent(string type) => go.GetComponent(type);
		public T[] GetComponentsInChildren<T>() => go.GetComponentsInChildren<T>();

		public Animation animation => go.GetComponent<Animation>();
		public AudioSource audio => go.GetComponent<AudioSource>();
		public Renderer renderer => go.GetComponent<Renderer>();
		public Rigidbody rigidbody => go.GetComponent<Rigidbody>();
		public Light light => go.GetComponent<Light>();

		// After Instantiate copied the fields: engine parts that must not be shared with the original.
		internal virtual void cloned() { }
	}

	public class Behaviour : Component
	{
		bool _enabled = true;
		public bool enabled
		{
			get => _enabled;
			set
			{
				if (_enabled == value) return;
				_enabled = value;
				if (awoken && !destroyed && go.activeInHierarchy && this is MonoBehaviour mb) Cengine.send(mb, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine) => Cengine.startCo(this, routine, null);

		// The method is found by name on the real type (private ones and base classes too).
		public Coroutine StartCoroutine(string methodName, object value = null)
		{
			var m = Cengine.find(GetType(), methodName, value == null ? 0 : 1);
			if (m != null && Cengine.call(this, m, value) is IEnumerator e) return Cengine.startCo(this, e, methodName);
			if (m == null) Cengine.print("Coroutine '" + methodName + "' couldn't be started!");
			return null;
		}

		public void StopCoroutine(string methodName)
		{
			foreach (var c in Cengine.coroutines) if (ReferenceEquals(c.owner, this) && c.name == methodName) c.done = true;
		}

		public void StopAllCoroutines()
		{
			foreach (var c in Cengine.coroutines) if (ReferenceEquals(c.owner, this)) c.done = true;
		}
	}

	public class Transform : Component
	{
		internal Transform parentT;
		internal List<Transform> children = new List<Transform>();
		Vector3 lp;
		Quaternion lr = Quaternion.identity;
		Vector3 ls = Vector3.one;
		internal Transform() { }

		public Vector3 localPosition { get => lp; set => lp = value; }
		public Quaternion localRotation { get => lr; set => lr = value; }
		public Vector3 localScale { get => ls; set => ls = value; }
		public Vector3 position
		{
			get => parentT == null ? lp : parentT.TransformPoint(lp);
			set => lp = parentT == null ? value : parentT.InverseTransformPoint(value);
		}
		public Quaternion rotation
		{
			get => parentT == null ? lr : parentT.rotation * lr;
			set => lr = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value;
		}
		internal Vector3 lossyScale => parentT == null ? ls : Vector3.Scale(parentT.lossyScale, ls);
		public Vector3 forward => rotation * Vector3.forward;

		internal Vector3 TransformPoint(Vector3 p)
		{
			var q = lp + lr * Vector3.Scale(ls, p);
			return parentT == null ? q : parentT.TransformPoint(q);
		}

		internal Vector3 InverseTransformPoint(Vector3 p)
		{
			if (parentT != null) p = parentT.InverseTransformPoint(p);
			p = Quaternion.Inverse(lr) * (p - lp);
			return new Vector3(div(p.x, ls.x), div(p.y, ls.y), div(p.z, ls.z));
		}
		static float div(float a, float b) => b == 0 ? 0 : a / b;

		// Like Unity's parent setter: the world position, rotation and scale stay.
		public Transform parent
		{
			get => parentT;
			set
			{
				if (ReferenceEquals(value, parentT)) return;
				var p = position; var r = rotation; var s = lossyScale;
				bool was = go.activeInHierarchy;
				parentT?.children.Remove(this);
				parentT = value;
				value?.children.Add(this);
				position = p; rotation = r;
				ls = value == null ? s : new Vector3(div(s.x, value.lossyScale.x), div(s.y, value.lossyScale.y), div(s.z, value.lossyScale.z));
				if (value != null && value.go.asset && !go.asset) Cengine.toAsset(go);
				else if (!go.asset && was != go.activeInHierarchy) Cengine.activeChanged(go, !was);
			}
		}

		public void LookAt(Vector3 worldPosition)
		{
			var d = worldPosition - position;
			if (d.sqrMagnitude > 1e-12f) rotation = Quaternion.LookRotation(d);
		}

		public void Rotate(Vector3 eulers) => lr = lr * Quaternion.Euler(eulers);
		public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z));
		public void Translate(Vector3 translation) => position += rotation * translation;
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string name;
		internal bool done;
		internal int frame;          // resumes only in a later frame
		internal double until = -1;  // WaitForSeconds, on scaled time
		internal Coroutine wait;     // a nested coroutine
	}

	// The engine: the scene, the frame loop and the host's hooks.
	public static class Cengine
	{
		public static List<string> lines = new List<string>();
		public static Action<string> output = Console.WriteLine;
		public static List<Exception> errors = new List<Exception>();  // exceptions caught in messages and coroutines
		public static event Action onReset;
		public static event Action onFrame;
		public static int frameCount;
		/// <summary>
		/// Each frame lasts exactly 1/40 s of game time times timeScale, whatever the real time,
		/// while Unity's frame times vary.
		/// </summary>
		public const float frameTime = 1f / 40;

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<(Object obj, double at)> destroys = new List<(Object, double)>();
		internal static double time, fixedLeft;
		internal static float deltaTime, timeScale = 1, fixedDeltaTime = 0.02f;
		internal static bool inFixed;

		public static void print(string s)
		{
			lines.Add(s);
			output?.Invoke(s);
		}

		// A GameObject kept out of the scene, as a prefab asset: it, and what is parented under it, gets no
		// messages; Instantiate copies it into the scene. (Parent children before adding their components.)
		public static GameObject prefab(string name) => new GameObject(name, true, true);

		public static void reset()
		{
			foreach (var g in objects) { g.destroyed = true; foreach (var c in g.comps) c.destroyed = true; }
			objects.Clear(); coroutines.Clear(); destroys.Clear(); lines.Clear(); errors.Clear();
			time = fixedLeft = 0; deltaTime = 0; timeScale = 1; frameCount = 0;
			Physics.reset(); Input.reset(); Resources.assets.Clear(); GUILayout.reset();
			Screen.width = 1024; Screen.height = 768;
			Random.InitState(0);
			onReset?.Invoke();
		}

		public static void run(float seconds)
		{
			for (int n = (int)Math.Round(seconds / frameTime); n > 0; n--) step();
		}

		public static void step()
		{
			frameCount++;
			deltaTime = frameTime * timeScale;
			time += deltaTime;
			Input.frame();
			starts();
			for (fixedLeft += deltaTime; fixedLeft >= fixedDeltaTime - 1e-7; fixedLeft -= fixedDeltaTime)
			{
				inFixed = true;
				each("FixedUpdate");
				Physics.simulate(fixedDeltaTime);
				inFixed = false;
			}
			starts();
			each("Update");
			foreach (var g in objects.ToArray())
				if (g.activeInHierarchy) foreach (var a in g.comps.OfType<Animation>().ToArray()) if (a.enabled) a.advance(deltaTime);
			each("LateUpdate");
			// Coroutines resume after LateUpdate here, while Unity resumes them after Update,
			// before animations advance and before LateUpdate.
			runCoroutines();
			if (onFrame != null) foreach (Action a in onFrame.GetInvocationList()) { try { a(); } catch (Exception e) { fail(e); } }
			GUILayout.begin();
			// OnGUI runs once a frame here, while Unity calls it several times a frame, once for
			// layout and once per event.
			GUILayout.end(each("OnGUI"));
			for (int i = 0; i < destroys.Count; i++)
				if (destroys[i].at <= time + 1e-6) { var o = destroys[i].obj; destroys.RemoveAt(i--); destroyNow(o); }
		}

		static List<MonoBehaviour> behaviours() =>
			objects.Where(g => g.activeInHierarchy).SelectMany(g => g.comps.OfType<MonoBehaviour>()).ToList();

		static bool live(MonoBehaviour b) => !b.destroyed && b.enabled && b.go.activeInHierarchy;

		// Start for enabled components in the active scene that have not started yet.
		static void starts()
		{
			for (bool again = true; again;)
			{
				again = false;
				foreach (var b in behaviours())
					if (!b.started && b.awoken && live(b)) { again = b.started = true; send(b, "Start"); }
			}
		}

		static bool each(string msg)
		{
			bool any = false;
			foreach (var b in behaviours())
				if (b.started && live(b) && find(b.GetType(), msg, 0) != null) { any = true; send(b, msg); }
			return any;
		}

		// --- messages by name (public or private, base classes too; the most derived one wins);
		// a message with an argument also finds a method without one (OnCollisionEnter())
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

		internal static MethodInfo find(Type t, string name, int argc)
		{
			if (methods.TryGetValue((t, name, argc), out var m)) return m;
			const BindingFlags f = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			for (int pass = 0; pass < 2 && m == null; pass++)
				for (var k = t; k != null && m == null; k = k.BaseType)
					m = k.GetMethods(f).FirstOrDefault(x => x.Name == name && !x.IsGenericMethodDefinition &&
						(pass == 0 ? x.GetParameters().Length == argc : x.GetParameters().Length < argc));
			return methods[(t, name, argc)] = m;
		}

		internal static object call(object target, MethodInfo m, object arg)
		{
			try { return m.Invoke(target, m.GetParameters().Length == 1 ? new[] { arg } : null); }
			catch (TargetInvocationException e) { fail(e.InnerException); return null; }
		}

		internal static void send(MonoBehaviour b, string msg, object arg = null)
		{
			var m = find(b.GetType(), msg, arg == null ? 0 : 1);
			// Any message whose method returns an IEnumerator becomes a coroutine here, Update and
			// OnGUI included. Unity accepts this only for some messages, such as Start and the
			// collision ones, and reports an error for Update.
			if (m != null && call(b, m, arg) is IEnumerator e) b.StartCoroutine(e);
		}

		// As Unity does: the exception is logged and the game goes on.
		internal static void fail(Exception e)
		{
			errors.Add(e);
			var m = new System.Diagnostics.StackTrace(e).GetFrame(0)?.GetMethod();
			print(e.GetType().Name + ": " + e.Message + (m == null ? "" : " (at " + m.DeclaringType?.Name + "." + m.Name + ")"));
		}

		// --- lifecycle
		internal static void awake(Component c)
		{
			if (c.awoken || c.destroyed) return;
			c.awoken = true;
			if (c is MonoBehaviour mb) { send(mb, "Awake"); if (mb.enabled && !mb.destroyed) send(mb, "OnEnable"); }
		}

		// g has become active (Awake/OnEnable) or inactive (OnDisable, its coroutines stop) in the hierarchy.
		internal static void activeChanged(GameObject g, bool on)
		{
			foreach (var c in g.comps.ToArray())
			{
				if (on && !c.awoken) awake(c);
				else if (c.awoken && c is MonoBehaviour mb && mb.enabled) send(mb, on ? "OnEnable" : "OnDisable");
			}
			if (!on) foreach (var co in coroutines) if (co.owner.go == g) co.done = true;
			foreach (var t in g.transform.children.ToArray()) if (t.go.selfActive) activeChanged(t.go, on);
		}

		internal static void toAsset(GameObject g)
		{
			g.asset = true;
			objects.Remove(g);
			foreach (var t in g.transform.children) toAsset(t.go);
		}

		// OnDisable and OnDestroy for all first, then they are gone (null)
		static void destroyNow(Object o)
		{
			// Destroying a Transform is ignored silently here, while Unity logs an error for it.
			if (o.destroyed || o is Transform) return;
			var gone = new List<Object> { o };
			if (o is GameObject g)
			{
				g.transform.parentT?.children.Remove(g.transform);
				void tree(GameObject k, bool active)
				{
					objects.Remove(k);
					foreach (var c in k.comps.ToArray()) { ending(c, active); gone.Add(c); }
					foreach (var t in k.transform.children.ToArray()) { gone.Add(t.go); tree(t.go, active && t.go.selfActive); }
				}
				tree(g, g.activeInHierarchy);
			}
			else if (o is Component c)
			{
				c.go.comps.Remove(c);
				ending(c, c.go.activeInHierarchy);
			}
			foreach (var x in gone) x.destroyed = true;
			foreach (var co in coroutines) if (co.owner.destroyed) co.done = true;
		}

		static void ending(Component c, bool active)
		{
			if (c is MonoBehaviour mb && c.awoken)
			{
				if (active && mb.enabled) send(mb, "OnDisable");
				send(mb, "OnDestroy");
			}
		}

		// --- Instantiate: copies the hierarchy, its components and their fields; references to objects
		// inside the copied hierarchy are pointed at the copies (arrays and lists of them too).
		internal static T clone<T>(T original, Vector3? position, Quaternion rotation) where T : Object
		{
			var src = original as GameObject ?? ((Component)(object)original).go;
			var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject copy(GameObject s)
			{
				var g = new GameObject(s.name, false, false) { tag = s.tag, layer = s.layer, selfActive = s.selfActive };
				map[s] = g;
				foreach (var c in s.comps)
				{
					var n = (Component)Activator.CreateInstance(c.GetType(), true);
					n.go = g;
					g.comps.Add(n);
					map[c] = n;
					if (n is Transform t) g.transform = t;
				}
				foreach (var k in s.transform.children) copy(k.go);
				return g;
			}
			var root = copy(src);
			root.name = src.name + "(Clone)";
			foreach (var pair in map)
				if (pair.Key is Component c) { copyFields(c, pair.Value, typeof(Component), map); ((Component)pair.Value).cloned(); }
			root.transform.parentT = null;
			if (position != null) { root.transform.position = position.Value; root.transform.rotation = rotation; }
			if (root.selfActive) activeChanged(root, true);
			return original is GameObject ? (T)(object)root : (T)map[original];
		}

		/// <summary>
		/// Every instance field is copied, private and unserialized ones too. A reference that is
		/// not an Object, array or List keeps pointing at the original's value, so a Dictionary is
		/// shared. Unity's Instantiate copies only serialized fields.
		/// </summary>
		static void copyFields(object from, object to, Type stop, Dictionary<Object, Object> map)
		{
			for (var k = from.GetType(); k != stop; k = k.BaseType)
				foreach (var f in k.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					f.SetValue(to, remap(f.GetValue(from), map));
		}

		static object remap(object v, Dictionary<Object, Object> map)
		{
			switch (v)
			{
				case Object o: return map.TryGetValue(o, out var n) ? n : o;
				case Array a:
					var b = (Array)a.Clone();
					if (a.Rank == 1) for (int i = 0; i < b.Length; i++) if (b.GetValue(i) is Object e) b.SetValue(remap(e, map), i);
					return b;
				case IList l when v is ArrayList || v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>):
					var r = (IList)Activator.CreateInstance(v.GetType());
					foreach (var e in l) r.Add(remap(e, map));
					return r;
				default: return v;
			}
		}

		// --- coroutines
		internal static Coroutine startCo(MonoBehaviour owner, IEnumerator routine, string name)
		{
			if (owner.destroyed || !owner.go.activeInHierarchy)
			{
				print("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			var co = new Coroutine { owner = owner, routine = routine, name = name };
			coroutines.Add(co);
			advance(co);
			return co;
		}

		static void advance(Coroutine co)
		{
			bool more;
			try { more = co.routine.MoveNext(); }
			catch (Exception e) { fail(e); more = false; }
			if (!more || co.done) { co.done = true; return; }
			co.frame = frameCount; co.until = -1; co.wait = null;
			switch (co.routine.Current)
			{
				case WaitForSeconds w: co.until = time + w.seconds; break;
				case Coroutine c: co.wait = c; break;
				case IEnumerator e: co.wait = co.owner.StartCoroutine(e); break;
			}
		}

		static void runCoroutines()
		{
			for (int i = 0; i < coroutines.Count; i++)
			{
				var co = coroutines[i];
				if (co.done || co.frame >= frameCount || time + 1e-6 < co.until || co.wait != null && !co.wait.done) continue;
				if (co.owner.destroyed || !co.owner.go.activeInHierarchy) co.done = true;
				else advance(co);
			}
			coroutines.RemoveAll(c => c.done);
		}
	}
}
