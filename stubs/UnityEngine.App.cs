// Stand-in for the Unity engine (UnityEngine): Time, Screen, Input (fed by the host), Application, Debug, Resources.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		// inside FixedUpdate and the physics messages: the fixed step
		public static float deltaTime => Cengine.inFixed ? Cengine.fixedDeltaTime : Cengine.deltaTime;
		public static float time => (float)Cengine.time;
		public static float timeScale { get => Cengine.timeScale; set => Cengine.timeScale = value; }
		public static float fixedDeltaTime => Cengine.fixedDeltaTime;
	}

	public static class Screen
	{
		public static int width { get; set; } = 1024;
		public static int height { get; set; } = 768;
	}

	public enum KeyCode { Escape = 27 }

	// The host queues mouse states; each frame takes the next one (Down/Up on the frame the state changes).
	public static class Input
	{
		static readonly Queue<(Vector3 pos, bool down)> queue = new Queue<(Vector3, bool)>();
		static HashSet<KeyCode> keys = new HashSet<KeyCode>(), pending = new HashSet<KeyCode>();
		static bool down, was;
		static Vector3 pos;

		// x, y in screen pixels, origin bottom-left (Unity's)
		public static void setMouse(float x, float y, bool down) => queue.Enqueue((new Vector3(x, y, 0), down));
		// GetKeyDown(k) is true in the next frame only
		public static void pressKey(KeyCode k) => pending.Add(k);

		internal static void reset() { queue.Clear(); keys.Clear(); pending.Clear(); down = was = false; pos = Vector3.zero; }
		internal static void frame()
		{
			was = down;
			if (queue.Count > 0) (pos, down) = queue.Dequeue();
			keys = pending;
			pending = new HashSet<KeyCode>();
		}

		public static Vector3 mousePosition => pos;
		public static bool GetMouseButton(int button) => button == 0 && down;
		public static bool GetMouseButtonDown(int button) => button == 0 && down && !was;
		public static bool GetMouseButtonUp(int button) => button == 0 && !down && was;
		public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
	}

	public static class Application
	{
		public static int targetFrameRate;
		public static void OpenURL(string url) => Cengine.print("URL: " + url);
		public static void Quit() => Cengine.print("Application.Quit");
	}

	public static class Debug
	{
		public static void Log(object message) => Cengine.print(message == null ? "Null" : message.ToString());
	}

	public static class Resources
	{
		internal static Dictionary<string, Object> assets = new Dictionary<string, Object>();
		public static void register(string name, Object asset) => assets[name] = asset;
		public static Object Load(string path) => assets.GetValueOrDefault(path);
	}
}
