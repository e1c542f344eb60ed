// Stands in for UnionAssets.FLE, the event system of Stan's Assets plug-ins: listeners added by
// event name (and removed again) are called with a CEvent carrying the event's data.
using System.Collections.Generic;

namespace UnionAssets.FLE
{
	public delegate void DataEventHandlerFunction(CEvent e);

	public class CEvent
	{
		public CEvent(object data) { this.data = data; }

		public object data { get; private set; }
	}

	public class EventDispatcherBase
	{
		readonly Dictionary<string, DataEventHandlerFunction> listeners = new Dictionary<string, DataEventHandlerFunction>();

		public void addEventListener(string eventName, DataEventHandlerFunction handler)
		{
			listeners.TryGetValue(eventName, out DataEventHandlerFunction before);
			listeners[eventName] = before + handler;
		}

		public void removeEventListener(string eventName, DataEventHandlerFunction handler)
		{
			if (listeners.TryGetValue(eventName, out DataEventHandlerFunction before)) listeners[eventName] = before - handler;
		}

		internal void dispatch(string eventName, object data)
		{
			if (listeners.TryGetValue(eventName, out DataEventHandlerFunction handlers)) handlers?.Invoke(new CEvent(data));
		}
	}
}
