using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace TORVILOR.MODULE
{
    /// <summary>
    /// Turns the UI pointer events of its object into the game's callbacks: OnDown, OnUp and
    /// OnBeginDragging get the object and the event data; OnUnityClick fires on a completed click
    /// (press and release on the object).
    /// </summary>
    public class EventTriggerListener : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerClickHandler,
        IBeginDragHandler, IDragHandler
    {
        public delegate void PointerDelegate(GameObject go, PointerEventData eventData);

        public event PointerDelegate OnDown;
        public event PointerDelegate OnUp;
        public event PointerDelegate OnBeginDragging;

        public UnityEvent OnUnityClick = new UnityEvent();

        /// <summary>
        /// The listener of the object, added on first use.
        /// </summary>
        public static EventTriggerListener Get(GameObject go)
        {
            var listener = go.GetComponent<EventTriggerListener>();
            if (listener == null)
            {
                listener = go.AddComponent<EventTriggerListener>();
            }

            return listener;
        }

        /// <summary>
        /// Drops every callback on the target's object and removes its listener.
        /// </summary>
        public static void Remove(Component target)
        {
            var listener = target.GetComponent<EventTriggerListener>();
            if (listener == null)
            {
                return;
            }

            listener.OnDown = null;
            listener.OnUp = null;
            listener.OnBeginDragging = null;
            listener.OnUnityClick.RemoveAllListeners();
            Destroy(listener);
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            if (OnDown != null) OnDown(gameObject, eventData);
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            if (OnUp != null) OnUp(gameObject, eventData);
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            OnUnityClick.Invoke();
        }

        public void OnBeginDrag(PointerEventData eventData)
        {
            if (OnBeginDragging != null) OnBeginDragging(gameObject, eventData);
        }

        /// <summary>
        /// Taking drags makes this object the one that begins them.
        /// </summary>
        public void OnDrag(PointerEventData eventData)
        {
        }
    }
}
