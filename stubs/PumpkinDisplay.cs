// Stand-in for the uniSWF Flash UI layer (pumpkin.*): display list — DisplayObject, DisplayObjectContainer,
// MovieClip (timeline), TextField, Graphics and the Unity behaviours that carry clips. No art: a symbol
// ("file.swf:symbol") is a blank placeholder whose named children are made when the code asks for them.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using pumpkin.events;

namespace pumpkin.display
{
	public class DisplayObject : EventDispatcher
	{
		public string name;
		public float x, y, scaleX = 1, scaleY = 1, rotation;
		public bool visible = true, mouseEnabled = true;
		public object userData;
		float _alpha = 1;

		public float alpha { get => _alpha; set => _alpha = Math.Clamp(value, 0f, 1f); }
		public DisplayObjectContainer parent { get; internal set; }
		// Placeholder art has no drawing to measure: a nominal 100×100 box, scaled.
		public float width => 100 * Math.Abs(scaleX);
		public float height => 100 * Math.Abs(scaleY);

		internal override EventDispatcher bubbleParent => parent;
	}

	public class DisplayObjectContainer : DisplayObject
	{
		internal readonly List<DisplayObject> children = new List<DisplayObject>();
		public bool mouseChildren = true;

		public int numChildren => children.Count;

		public DisplayObject getChildAt(int i) => children[i];

		public DisplayObject addChild(DisplayObject c)
		{
			c.parent?.removeChild(c);
			children.Add(c);
			c.parent = this;
			return c;
		}

		// Callers remove clips they looked up by name that may be absent (null): nothing happens then.
		public DisplayObject removeChild(DisplayObject c)
		{
			if (c != null && c.parent == this) { children.Remove(c); c.parent = null; }
			return c;
		}

		internal DisplayObject named(string n) => children.Find(c => c.name == n);

		// A placeholder symbol has every child asked for: made blank, of the asked type, on first asking.
		public virtual T getChildByName<T>(string name) where T : DisplayObject, new()
		{
			var c = named(name);
			if (c == null) addChild(c = new T { name = name });
			return c as T;
		}
	}

	public class MovieClip : DisplayObjectContainer
	{
		internal string symbol, label;	// label: the last frame label gone to (shown by Stage.dump)
		internal bool timed;	// the code has driven the timeline (shown by Stage.dump)
		internal bool playing = true;
		int frame = 1, total = 100;	// placeholder timelines: 100 frames, growing if a higher frame is asked
		Dictionary<string, int> labels;
		Graphics gfx;

		public Rect clipRect;

		public MovieClip() { }
		public MovieClip(string symbol) { this.symbol = symbol; }

		public int currentFrame => frame;
		public Graphics graphics => gfx ??= new Graphics();

		public void play() { playing = timed = true; }
		public void stop() { playing = false; timed = true; }
		public void gotoAndStop(int f) { go(f, null); stop(); }
		public void gotoAndPlay(int f) { go(f, null); play(); }
		public void gotoAndStop(string l) { go(labelFrame(l), l); stop(); }
		public void gotoAndPlay(string l) { go(labelFrame(l), l); play(); }

		void go(int f, string l)
		{
			frame = Math.Max(1, f);
			label = l;
			total = Math.Max(total, frame);
		}

		// Labels of placeholder art are unknown: each new label of a clip gets the next frame from 2.
		int labelFrame(string l)
		{
			labels ??= new Dictionary<string, int>();
			if (!labels.TryGetValue(l, out int f)) labels[l] = f = labels.Count + 2;
			return f;
		}

		// One frame on while playing, looping past the last.
		internal void advance()
		{
			if (playing && ++frame > total) frame = 1;
		}
	}

	// Drawing calls are accepted and drawn nowhere (there is no renderer).
	public class Graphics
	{
		public void drawRectUV(Texture texture, Rect uv, Rect rect) { }
	}

	public class PumpkinBehaviour : MonoBehaviour { }

	// A UI drawn over the camera: every one draws on the one global stage.
	public class MovieClipOverlayCameraBehaviour : MonoBehaviour
	{
		public Stage stage => Stage.instance;
	}

	// A clip carried by a 3D object (blank, made on first use); its timelines and ENTER_FRAME run in Update.
	public class MovieClipBehaviour : MonoBehaviour
	{
		MovieClip clip;

		public MovieClip movieClip => clip ??= new MovieClip();

		// For the host's screen: the active objects' clips, and a clip's tree as the stage prints it.
		public static IEnumerable<MovieClipBehaviour> active =>
			Cengine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.comps).OfType<MovieClipBehaviour>().Where(b => b.clip != null);

		public string dump(int depth)
		{
			var sb = new System.Text.StringBuilder();
			Stage.write(sb, clip, depth);
			return sb.ToString();
		}

		void Update()
		{
			if (clip != null) Stage.tick(clip);
		}
	}
}

namespace pumpkin.text
{
	public class TextField : pumpkin.display.DisplayObject
	{
		public string text = "";
	}
}

// The scripts import these namespaces without calling anything in them; a marker type makes each exist.
namespace pumpkin.swf { static class Ns { } }
namespace pumpkin.geom { static class Ns { } }
namespace pumpkin.net { static class Ns { } }
namespace pumpkin.tools { static class Ns { } }
namespace pumpkin.utils { static class Ns { } }
