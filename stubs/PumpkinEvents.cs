// Stand-in for the uniSWF Flash UI layer (pumpkin.*): events — CEvent, MouseEvent, EventDispatcher.
// Listeners are kept by event type; an event that bubbles (mouse events) goes from the target up through its parents.
using System.Collections.Generic;

namespace pumpkin.events
{
	public class CEvent
	{
		public const string ENTER_FRAME = "ENTER_FRAME";
		public string type;
		public bool bubbles;
		public object target, currentTarget;	// target: where it happened; currentTarget: whose listener runs

		public CEvent(string type, bool bubbles = false) { this.type = type; this.bubbles = bubbles; }
	}

	public class MouseEvent : CEvent
	{
		public const string CLICK = "CLICK", MOUSE_DOWN = "MOUSE_DOWN", MOUSE_UP = "MOUSE_UP", MOUSE_MOVE = "MOUSE_MOVE", MOUSE_LEAVE = "MOUSE_LEAVE";

		public MouseEvent(string type) : base(type, true) { }
	}

	public class EventDispatcher
	{
		public delegate void EventCallback(CEvent e);

		Dictionary<string, List<EventCallback>> listeners;

		public void addEventListener(string type, EventCallback cb)
		{
			listeners ??= new Dictionary<string, List<EventCallback>>();
			if (!listeners.TryGetValue(type, out var l)) listeners[type] = l = new List<EventCallback>();
			if (!l.Contains(cb)) l.Add(cb);
		}

		public void removeEventListener(string type, EventCallback cb)
		{
			if (listeners != null && listeners.TryGetValue(type, out var l)) l.Remove(cb);
		}

		// Sends e to this object's listeners and, when it bubbles, to each parent's (the chain is fixed first).
		public void dispatchEvent(CEvent e)
		{
			e.target = this;
			var chain = new List<EventDispatcher>();
			for (var d = this; d != null; d = e.bubbles ? d.bubbleParent : null) chain.Add(d);
			foreach (var d in chain)
			{
				if (!d.listens(e.type)) continue;
				e.currentTarget = d;
				foreach (var cb in d.listeners[e.type].ToArray()) cb(e);
			}
		}

		internal bool listens(string type) => listeners != null && listeners.TryGetValue(type, out var l) && l.Count > 0;

		internal virtual EventDispatcher bubbleParent => null;
	}
}
