// Stand-in for Unity UI's EventSystem and its pointer input. The host's taps (EngineHost.Tap) are
// raycast against the UI as UGUI does it (the topmost active, raycast-target Graphic under the
// point, by canvas sorting order and drawing order, skipping groups that do not block raycasts),
// and the pointer events are sent to what was hit as UGUI's input module sends them: enter, down,
// potential drag, up, click, exit.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;

namespace UnityEngine.EventSystems
{
    public class EventSystem : UIBehaviour
    {
        public static EventSystem current { get; set; }
        GameObject m_Selected;

        static EventSystem() { EngineHost.Resetting += () => current = null; }

        public void SetSelectedGameObject(GameObject selected) => SetSelectedGameObject(selected, new BaseEventData(this));
        public void SetSelectedGameObject(GameObject selected, BaseEventData pointer)
        {
            if (selected == m_Selected) return;
            ExecuteEvents.Execute(m_Selected, pointer, ExecuteEvents.deselectHandler);
            m_Selected = selected;
            ExecuteEvents.Execute(m_Selected, pointer, ExecuteEvents.selectHandler);
        }

        void OnEnable() { if (current == null) current = this; }
        void OnDisable() { if (current == this) current = null; }
    }

    /// <summary>The host's pointer: raycasts the UI and sends the events of a tap.</summary>
    internal static class PointerInput
    {
        /// <summary>World point at the centre of an object's rect (its position when it has no rect).</summary>
        internal static Vector3 CenterOf(GameObject go)
        {
            return go.transform is RectTransform rt ? rt.TransformPoint(rt.rect.center) : go.transform.position;
        }

        /// <summary>The topmost UI object under a world point, as the graphic raycaster finds it.</summary>
        internal static GameObject Raycast(Vector3 worldPoint)
        {
            var order = new Dictionary<Transform, int>();
            foreach (var root in EngineHost.SceneObjects().Where(g => g.transform.parent == null))
                Number(root.transform, order);
            Graphic best = null;
            int bestSorting = int.MinValue, bestDepth = -1;
            foreach (var g in Object.FindObjectsOfType<Graphic>())
            {
                if (!g.isActiveAndEnabled || !g.raycastTarget || !BlocksRaycasts(g.transform)) continue;
                var canvas = g.GetComponentInParent<Canvas>();
                if (canvas == null || !canvas.isActiveAndEnabled) continue;
                var rt = g.rectTransform;
                // A graphic scaled to zero covers no point (its matrix has no inverse).
                if (rt.lossyScale.x == 0f || rt.lossyScale.y == 0f) continue;
                if (!rt.rect.Contains((Vector2)rt.InverseTransformPoint(worldPoint))) continue;
                int sorting = canvas.EffectiveSortingOrder, depth = order.TryGetValue(rt, out var d) ? d : 0;
                if (sorting > bestSorting || sorting == bestSorting && depth > bestDepth)
                {
                    best = g; bestSorting = sorting; bestDepth = depth;
                }
            }
            return best != null ? best.gameObject : null;
        }

        static void Number(Transform t, Dictionary<Transform, int> order)
        {
            order[t] = order.Count;
            foreach (Transform c in t) Number(c, order);
        }

        static bool BlocksRaycasts(Transform t)
        {
            for (; t != null; t = t.parent)
            {
                var group = t.GetComponent<CanvasGroup>();
                if (group == null || !group.enabled) continue;
                if (!group.blocksRaycasts) return false;
                if (group.ignoreParentGroups) return true;
            }
            return true;
        }

        static PointerEventData NewData(Vector3 point, GameObject hit)
        {
            return new PointerEventData(EventSystem.current)
            {
                position = point, pointerCurrentRaycast = new RaycastResult { gameObject = hit },
                eligibleForClick = true, button = PointerEventData.InputButton.Left
            };
        }

        static void Press(PointerEventData data, GameObject hit)
        {
            for (var t = hit != null ? hit.transform : null; t != null; t = t.parent)
            {
                ExecuteEvents.Execute(t.gameObject, data, ExecuteEvents.pointerEnterHandler);
                data.hovered.Add(t.gameObject);
            }
            var pressed = ExecuteEvents.ExecuteHierarchy(hit, data, ExecuteEvents.pointerDownHandler)
                          ?? ExecuteEvents.GetEventHandler<IPointerClickHandler>(hit);
            if (EventSystem.current != null) EventSystem.current.SetSelectedGameObject(ExecuteEvents.GetEventHandler<ISelectHandler>(hit), data);
            data.pointerPress = pressed;
            data.pointerDrag = ExecuteEvents.GetEventHandler<IDragHandler>(hit);
            if (data.pointerDrag != null) ExecuteEvents.Execute(data.pointerDrag, data, ExecuteEvents.initializePotentialDrag);
        }

        static void Release(PointerEventData data)
        {
            var over = data.pointerCurrentRaycast.gameObject;
            ExecuteEvents.Execute(data.pointerPress, data, ExecuteEvents.pointerUpHandler);
            var clickHandler = ExecuteEvents.GetEventHandler<IPointerClickHandler>(over);
            if (data.pointerPress != null && data.pointerPress == clickHandler && data.eligibleForClick)
                ExecuteEvents.Execute(data.pointerPress, data, ExecuteEvents.pointerClickHandler);
            data.eligibleForClick = false;
            data.pointerPress = null;
            data.pointerDrag = null;
            foreach (var go in data.hovered) ExecuteEvents.Execute(go, data, ExecuteEvents.pointerExitHandler);
            data.hovered.Clear();
        }

        /// <summary>A tap at a world point; returns the object hit (null when no UI is there).</summary>
        internal static GameObject Tap(Vector3 point)
        {
            var hit = Raycast(point);
            var data = NewData(point, hit);
            Press(data, hit);
            Release(data);
            return hit;
        }
    }
}
