// Stand-in for the uniSWF Flash UI layer (pumpkin.*): the one global Stage, which runs the timelines and
// ENTER_FRAME once a frame (UnityEngine.Cengine.onFrame), empties on Cengine.onReset, and has the host hooks:
// find(path), tap(path), dump(). A path is child names from the stage, "a/b/c"; a segment "#N" is the child
// at index N, "@top" the topmost (last-added) visible, mouse-enabled child.
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using pumpkin.events;
using pumpkin.text;

namespace pumpkin.display
{
	public class Stage : DisplayObjectContainer
	{
		public static readonly Stage instance = new Stage();

		Stage() { }

		static Stage()
		{
			Cengine.onFrame += () => tick(instance);
			Cengine.onReset += () => { foreach (var c in instance.children.ToArray()) instance.removeChild(c); };
		}

		// The stage has only what was added to it.
		public override T getChildByName<T>(string name) => named(name) as T;

		// Advances the timelines under root, then sends ENTER_FRAME to those still under it.
		internal static void tick(DisplayObjectContainer root)
		{
			var all = new List<DisplayObject>();
			collect(root, all);
			foreach (var o in all) (o as MovieClip)?.advance();
			foreach (var o in all)
				if (o.listens(CEvent.ENTER_FRAME) && under(o, root)) o.dispatchEvent(new CEvent(CEvent.ENTER_FRAME));
		}

		static void collect(DisplayObject o, List<DisplayObject> all)
		{
			all.Add(o);
			if (o is DisplayObjectContainer c) foreach (var k in c.children) collect(k, all);
		}

		static bool under(DisplayObject o, DisplayObject root)
		{
			while (o != null && o != root) o = o.parent;
			return o == root;
		}

		public DisplayObject find(string path)
		{
			DisplayObject o = this;
			foreach (var s in path.Split('/'))
			{
				if (!(o is DisplayObjectContainer c)) return null;
				if (s == "@top") o = c.children.FindLast(k => k.visible && k.mouseEnabled);
				else if (s.StartsWith("#")) o = int.TryParse(s.Substring(1), out int i) && i >= 0 && i < c.children.Count ? c.children[i] : null;
				else o = c.named(s);
				if (o == null) return null;
			}
			return o;
		}

		// Presses the clip at path: MOUSE_DOWN, MOUSE_UP, CLICK, bubbling. False when it is missing, or it or a
		// parent is hidden or does not take the mouse (mouseEnabled; mouseChildren of the parents).
		public bool tap(string path)
		{
			var t = find(path);
			if (t == null || t == this) return false;
			for (DisplayObject o = t; o != this; o = o.parent)
				if (!o.visible || !o.mouseEnabled || (o != t && !((DisplayObjectContainer)o).mouseChildren)) return false;
			foreach (var type in new[] { MouseEvent.MOUSE_DOWN, MouseEvent.MOUSE_UP, MouseEvent.CLICK })
				t.dispatchEvent(new MouseEvent(type));
			return true;
		}

		// The visible tree, one line each: name, [symbol], frame/label (once the code drove the timeline), "text".
		public string dump()
		{
			var sb = new StringBuilder("stage\n");
			foreach (var c in children) write(sb, c, 1);
			return sb.ToString();
		}

		internal static void write(StringBuilder sb, DisplayObject o, int depth)
		{
			if (!o.visible) return;
			sb.Append(' ', depth * 2).Append(o.name ?? "(unnamed)");
			if (o is MovieClip m)
			{
				if (m.symbol != null) sb.Append(" [").Append(m.symbol).Append(']');
				if (m.timed) sb.Append(" frame ").Append(m.currentFrame).Append(m.label != null ? " \"" + m.label + "\"" : "").Append(m.playing ? " playing" : "");
			}
			if (o is TextField t) sb.Append(" \"").Append(t.text?.Replace("\n", "\\n")).Append('"');
			sb.Append('\n');
			if (o is DisplayObjectContainer c) foreach (var k in c.children) write(sb, k, depth + 1);
		}
	}
}
