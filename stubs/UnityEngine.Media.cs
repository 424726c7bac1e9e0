// Stand-in for the Unity engine (UnityEngine): animation, sound, renderers, materials, lights, camera and WWW.
// There is no renderer: these hold their values; sounds print what they play.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum WrapMode { Default = 0, Once = 1, Loop = 2, ClampForever = 8 }

	public sealed class AnimationState
	{
		internal string name;
		public float time, speed = 1, length = 1;  // length: 1 s unless the host sets it
		public WrapMode wrapMode;                  // Default: the Animation's wrapMode
		internal bool playing;
		internal AnimationState copy() => (AnimationState)MemberwiseClone();
	}

	// Remembers the clips playing; a clip that does not loop stops after its length (ClampForever holds its end).
	public sealed class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string last;
		public WrapMode wrapMode;

		// Any name has a state (missing art is blank).
		public AnimationState this[string name]
		{
			get
			{
				if (!states.TryGetValue(name, out var s)) states[name] = s = new AnimationState { name = name };
				return s;
			}
		}

		public bool isPlaying => states.Values.Any(s => s.playing);
		public bool IsPlaying(string name) => states.TryGetValue(name, out var s) && s.playing;

		// Like Unity's, Play does not rewind a clip that is playing; the others stop.
		public bool Play(string name)
		{
			foreach (var s in states.Values) if (s.name != name && s.playing) { s.playing = false; s.time = 0; }
			this[name].playing = true;
			last = name;
			return true;
		}

		public bool Play() => last != null && Play(last);
		public void CrossFade(string name, float fadeLength = 0.3f) => Play(name);

		public void Stop()
		{
			foreach (var s in states.Values) { s.playing = false; s.time = 0; }
		}

		internal void advance(float dt)
		{
			foreach (var s in states.Values)
				if (s.playing)
				{
					s.time += dt * s.speed;
					WrapMode w = s.wrapMode != WrapMode.Default ? s.wrapMode : wrapMode;
					if (w == WrapMode.ClampForever) s.time = System.Math.Min(s.time, s.length);
					else if (w != WrapMode.Loop && s.time >= s.length) { s.playing = false; s.time = 0; }
				}
		}

		internal override void cloned() => states = states.ToDictionary(p => p.Key, p => p.Value.copy());
	}

	public class AudioClip : Object { }

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		bool playing;
		static string title(AudioClip c) => c == null ? "null" : c.name;
		public void Play() { playing = true; Cengine.print("sound: " + title(clip)); }
		public void PlayOneShot(AudioClip c) => Cengine.print("sound: " + title(c));
		public void Stop() { if (playing) Cengine.print("sound: stop " + title(clip)); playing = false; }
		public void Pause() { if (playing) Cengine.print("sound: pause " + title(clip)); playing = false; }
	}

	public class Texture : Object { }

	public class Texture2D : Texture
	{
		public int width, height;
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Mesh : Object { }

	public class Material : Object
	{
		Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		public Material() { }
		public Material(Material source) { name = source.name + " (Instance)"; textures = new Dictionary<string, Texture>(source.textures); }
		public Texture mainTexture { get => textures.GetValueOrDefault("_MainTex"); set => SetTexture("_MainTex", value); }
		public void SetTexture(string name, Texture value) => textures[name] = value;
	}

	public class Renderer : Component
	{
		Material[] mats = new Material[1];
		Material own;  // the copy that .material made for this renderer
		public bool enabled = true;
		public Material sharedMaterial { get => mats.Length > 0 ? mats[0] : null; set { if (mats.Length == 0) mats = new Material[1]; mats[0] = value; } }
		public Material[] sharedMaterials { get => (Material[])mats.Clone(); set => mats = (Material[])value.Clone(); }
		// As in Unity: the first access gives this renderer its own copy of the shared material.
		public Material material
		{
			get
			{
				if (sharedMaterial != null && !ReferenceEquals(sharedMaterial, own)) sharedMaterial = own = new Material(sharedMaterial);
				return sharedMaterial;
			}
		}
		internal override void cloned() => own = null;
	}

	public sealed class SkinnedMeshRenderer : Renderer
	{
		public Mesh sharedMesh;
	}

	public sealed class Light : Behaviour
	{
		public float intensity = 1;
	}

	public sealed class LensFlare : Behaviour
	{
		public float brightness = 1;
	}

	public static class RenderSettings
	{
		public static Material skybox;
		public static bool fog;
		public static float fogDensity;
		public static Color fogColor;
	}

	public sealed class Camera : Behaviour
	{
		// the enabled camera in the active scene whose object is tagged MainCamera
		public static Camera main =>
			Cengine.objects.Where(g => g.tag == "MainCamera" && g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
	}

	// No network: a request is done at once, with an empty texture.
	public sealed class WWW
	{
		public WWW(string url) { }
		public Texture2D texture => new Texture2D(0, 0);
	}
}
