// Stand-in for Unity's UI, event and event-system API, written from the game's calls.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public class Graphic : MonoBehaviour { public Color color = Color.white; }
	public class Text : Graphic { public string text { get; set; } = ""; public int fontSize = 14; public Font font; }
	public class Image : Graphic { public Sprite sprite; }
	public class Selectable : MonoBehaviour { }
	public class Slider : Selectable
	{
		float current;
		/// <summary>
		/// Changing minValue or maxValue here leaves the current value as it is; Unity's setters
		/// clamp it again.
		/// </summary>
		public float minValue = 0, maxValue = 1;
		public float value { get { return current; } set { current = Mathf.Clamp(value, minValue, maxValue); } }
	}
	public class Toggle : Selectable { public bool isOn; }

	public abstract class BaseMeshEffect : MonoBehaviour
	{
		public bool IsActive() { return isActiveAndEnabled; }
		public abstract void ModifyMesh(VertexHelper vh);
	}

	/// <summary>Holds a real list of vertices.</summary>
	public class VertexHelper
	{
		readonly List<UIVertex> vertices = new List<UIVertex>();
		public int currentVertCount { get { return vertices.Count; } }
		public void AddVert(UIVertex v) { vertices.Add(v); }
		public void PopulateUIVertex(ref UIVertex vertex, int i) { vertex = vertices[i]; }
		public void SetUIVertex(UIVertex vertex, int i) { vertices[i] = vertex; }
		public void GetUIVertexStream(List<UIVertex> stream) { stream.Clear(); stream.AddRange(vertices); }
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction<T0>(T0 arg0);

	public class UnityEvent<T0>
	{
		readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();
		public void AddListener(UnityAction<T0> call) { listeners.Add(call); }
		public void Invoke(T0 arg0) { foreach (UnityAction<T0> call in listeners.ToArray()) call(arg0); }
	}
}

namespace UnityEngine.EventSystems
{
	public enum EventTriggerType { PointerEnter, PointerExit, PointerDown, PointerUp, PointerClick, Select, Deselect, Submit, Cancel }

	public class BaseEventData
	{
		public BaseEventData(EventSystem eventSystem) { currentInputModule = eventSystem; }
		public EventSystem currentInputModule { get; }
	}

	public class EventTrigger : MonoBehaviour
	{
		public class TriggerEvent : UnityEvent<BaseEventData> { }
		public class Entry
		{
			public EventTriggerType eventID = EventTriggerType.PointerClick;
			public TriggerEvent callback = new TriggerEvent();
		}

		public List<Entry> triggers = new List<Entry>();

		void Execute(EventTriggerType id, BaseEventData eventData)
		{
			if (triggers == null) return;
			foreach (Entry entry in triggers.ToArray())
				if (entry.eventID == id) entry.callback.Invoke(eventData);
		}
		public virtual void OnPointerClick(BaseEventData eventData) { Execute(EventTriggerType.PointerClick, eventData); }
		public virtual void OnSelect(BaseEventData eventData) { Execute(EventTriggerType.Select, eventData); }
		public virtual void OnDeselect(BaseEventData eventData) { Execute(EventTriggerType.Deselect, eventData); }
	}

	/// <summary>Keeps the selected object and tells the old and new one's triggers of the change.</summary>
	public class EventSystem : MonoBehaviour
	{
		public GameObject currentSelectedGameObject { get; private set; }
		/// <summary>
		/// Only the EventTrigger on the old and new object is told here. Unity sends deselect and
		/// select to every handler component on them, such as a Selectable.
		/// </summary>
		public void SetSelectedGameObject(GameObject selected, BaseEventData pointer)
		{
			if (selected == currentSelectedGameObject) return;
			currentSelectedGameObject?.GetComponent<EventTrigger>()?.OnDeselect(pointer);
			currentSelectedGameObject = selected;
			if (selected) selected.GetComponent<EventTrigger>()?.OnSelect(pointer);
		}
	}
}
