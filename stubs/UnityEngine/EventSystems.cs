// Stand-in for UnityEngine.EventSystems.EventTrigger: the component that joins a held button's
// pointer-down and pointer-up to handlers, as a prefab does in the inspector. The host calls
// OnPointerDown and OnPointerUp.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.EventSystems
{
	public enum EventTriggerType { PointerDown, PointerUp }

	public class BaseEventData { }

	public class PointerEventData : BaseEventData { }

	public class EventTrigger : MonoBehaviour
	{
		public class TriggerEvent : UnityEvent<BaseEventData> { }

		public class Entry
		{
			public EventTriggerType eventID;
			public TriggerEvent callback = new TriggerEvent();
		}

		public List<Entry> triggers = new List<Entry>();

		public void OnPointerDown(PointerEventData eventData) { Execute(EventTriggerType.PointerDown, eventData); }
		public void OnPointerUp(PointerEventData eventData) { Execute(EventTriggerType.PointerUp, eventData); }

		void Execute(EventTriggerType id, BaseEventData eventData)
		{
			foreach (Entry entry in triggers)
				if (entry.eventID == id)
					entry.callback.Invoke(eventData);
		}
	}
}
