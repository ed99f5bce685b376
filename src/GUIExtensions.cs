using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public static class GUIExtensions {

	//Adds an event type to the list of supported events by an Event Trigger
	public static void AddListener( this EventTrigger eventTrigger, EventTriggerType type, UnityAction<BaseEventData> action ) {
		// A trigger with no list yet gets an empty one so Find can run.
		if(eventTrigger.triggers == null) eventTrigger.triggers = new List<EventTrigger.Entry>();
		// Reuses the entry for this event type, so each type has one entry.
		EventTrigger.Entry entry = eventTrigger.triggers.Find( e=> e.eventID == type );
		if(entry == null) {
			entry = new EventTrigger.Entry();
			entry.eventID = type;
			entry.callback = new EventTrigger.TriggerEvent();
			eventTrigger.triggers.Add(entry);
		}
		// Listeners accumulate, so registering the same action twice makes it fire twice.
		entry.callback.AddListener(action);
	}

	//Sets an element as being focused by the EventsSystem.
	public static void SetSelected(this EventSystem eventSystem, MonoBehaviour selected) {
		// The selection event is attributed to this EventSystem.
		BaseEventData baseEventData = new BaseEventData(eventSystem);
		// Selects the component's GameObject, as the GameObject overload does.
		eventSystem.SetSelectedGameObject(selected.gameObject, baseEventData);
	}

	//Sets an element as being focused by the EventsSystem.
	public static void SetSelected(this EventSystem eventSystem, GameObject selected) {
		BaseEventData baseEventData = new BaseEventData(eventSystem);
		eventSystem.SetSelectedGameObject(selected, baseEventData);
	}
}
