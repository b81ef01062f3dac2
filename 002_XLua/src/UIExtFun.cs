/*
 * Every public method goes through the two private Add overloads: callbacks with no parameter are
 * wrapped so they ignore the event data, and the overload that takes the data builds the trigger
 * entry. Nothing is ever removed or merged, so calling a method twice for the same event adds a
 * second entry and the callback then runs twice per event.
 */
using UnityEngine.Events;
using UnityEngine.EventSystems;

/// <summary>
/// Attaches callbacks to the events of an EventTrigger (trigger:AddOnPointerClick(f) from Lua):
/// each call adds an entry for its event to the trigger, whose callback runs when the trigger gets
/// the event.
/// </summary>
public static class UIExtFun
{
    public static void AddOnPointerEnter(this EventTrigger trigger, UnityAction callback) { Add(trigger, EventTriggerType.PointerEnter, callback); }
    public static void AddOnPointerExit(this EventTrigger trigger, UnityAction callback) { Add(trigger, EventTriggerType.PointerExit, callback); }
    public static void AddOnPointerDown(this EventTrigger trigger, UnityAction callback) { Add(trigger, EventTriggerType.PointerDown, callback); }
    public static void AddOnPointerUp(this EventTrigger trigger, UnityAction callback) { Add(trigger, EventTriggerType.PointerUp, callback); }
    public static void AddOnPointerClick(this EventTrigger trigger, UnityAction callback) { Add(trigger, EventTriggerType.PointerClick, callback); }
    public static void AddOnDrag(this EventTrigger trigger, UnityAction callback) { Add(trigger, EventTriggerType.Drag, callback); }
    public static void AddOnDrop(this EventTrigger trigger, UnityAction callback) { Add(trigger, EventTriggerType.Drop, callback); }
    public static void AddOnScroll(this EventTrigger trigger, UnityAction callback) { Add(trigger, EventTriggerType.Scroll, callback); }
    public static void AddOnSelect(this EventTrigger trigger, UnityAction callback) { Add(trigger, EventTriggerType.Select, callback); }
    /// <summary>
    /// UpdateSelected is sent to the selected object every frame, so this callback runs each frame
    /// while the object stays selected.
    /// </summary>
    public static void AddOnUpdateSelect(this EventTrigger trigger, UnityAction callback) { Add(trigger, EventTriggerType.UpdateSelected, callback); }
    public static void AddOnDeselect(this EventTrigger trigger, UnityAction callback) { Add(trigger, EventTriggerType.Deselect, callback); }
    public static void AddOnMove(this EventTrigger trigger, UnityAction callback) { Add(trigger, EventTriggerType.Move, callback); }
    /// <summary>
    /// The only overload that passes the trigger's BaseEventData straight to the callback, without
    /// the wrapper that drops it.
    /// </summary>
    public static void AddOnMove(this EventTrigger trigger, UnityAction<BaseEventData> callback) { Add(trigger, EventTriggerType.Move, callback); }
    public static void AddOnSubmit(this EventTrigger trigger, UnityAction callback) { Add(trigger, EventTriggerType.Submit, callback); }
    public static void AddOnCancel(this EventTrigger trigger, UnityAction callback) { Add(trigger, EventTriggerType.Cancel, callback); }
    public static void AddOnInitializePotentialDrag(this EventTrigger trigger, UnityAction callback) { Add(trigger, EventTriggerType.InitializePotentialDrag, callback); }
    public static void AddOnBeginDrag(this EventTrigger trigger, UnityAction callback) { Add(trigger, EventTriggerType.BeginDrag, callback); }
    public static void AddOnEndDrag(this EventTrigger trigger, UnityAction callback) { Add(trigger, EventTriggerType.EndDrag, callback); }

    /// <summary>
    /// The lambda is a new delegate around the callback, so the callback cannot later be taken off
    /// the entry by passing the same reference.
    /// </summary>
    static void Add(EventTrigger trigger, EventTriggerType eventID, UnityAction callback)
    {
        Add(trigger, eventID, data => callback());
    }

    static void Add(EventTrigger trigger, EventTriggerType eventID, UnityAction<BaseEventData> callback)
    {
        // A fresh entry is made on every call instead of reusing one with the same eventID, so the
        // trigger's list grows by one each time.
        EventTrigger.Entry entry = new EventTrigger.Entry();
        entry.eventID = eventID;
        entry.callback.AddListener(callback);
        // The trigger reads this list when each event arrives, so the entry takes effect from the
        // next event, and entries for one event run in list order.
        trigger.triggers.Add(entry);
    }
}
