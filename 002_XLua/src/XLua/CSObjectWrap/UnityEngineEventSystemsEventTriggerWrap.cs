/*
 * Exposes UnityEngine.EventSystems.EventTrigger to Lua through xLua. __Register builds the
 * instance table with 34 callable methods plus a triggers getter and setter, and a class table
 * whose constructor always raises an error. The bridged functions share one path: find the
 * ObjectTranslator for the Lua state, read the EventTrigger receiver from stack slot 1, and (for
 * all but the getter) convert the value in slot 2. They then call into C# and return how many
 * values they pushed back. The On* methods pass event data to the trigger's own handlers, while
 * the AddOn* methods hand the trigger and a Lua-supplied delegate to static UIExtFun functions. C#
 * exceptions are caught and turned into Lua errors instead of escaping the native callback.
 */
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using XLua;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using XLua.LuaDLL;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua.CSObjectWrap
{
    /// <summary>
    /// Holds only static members. Lua reaches them through the function pointers that __Register
    /// installs, so the class itself is never instantiated here.
    /// </summary>
    public class UnityEngineEventSystemsEventTriggerWrap
    {
        private static XLua.LuaDLL.lua_CSFunction cachedFunction0 = null;		    private static XLua.LuaDLL.lua_CSFunction cachedFunction1 = null;		    private static XLua.LuaDLL.lua_CSFunction cachedFunction2 = null;		    private static XLua.LuaDLL.lua_CSFunction cachedFunction3 = null;		    private static XLua.LuaDLL.lua_CSFunction cachedFunction4 = null;		    private static XLua.LuaDLL.lua_CSFunction cachedFunction5 = null;		    private static XLua.LuaDLL.lua_CSFunction cachedFunction6 = null;		    private static XLua.LuaDLL.lua_CSFunction cachedFunction7 = null;		    private static XLua.LuaDLL.lua_CSFunction cachedFunction8 = null;		    private static XLua.LuaDLL.lua_CSFunction cachedFunction9 = null;		    private static XLua.LuaDLL.lua_CSFunction cachedFunction10 = null;		    private static XLua.LuaDLL.lua_CSFunction cachedFunction11 = null;		    private static XLua.LuaDLL.lua_CSFunction cachedFunction12 = null;		    private static XLua.LuaDLL.lua_CSFunction cachedFunction13 = null;		    private static XLua.LuaDLL.lua_CSFunction cachedFunction14 = null;		    private static XLua.LuaDLL.lua_CSFunction cachedFunction15 = null;		    private static XLua.LuaDLL.lua_CSFunction cachedFunction16 = null;		    private static XLua.LuaDLL.lua_CSFunction cachedFunction17 = null;		    private static XLua.LuaDLL.lua_CSFunction cachedFunction18 = null;		    private static XLua.LuaDLL.lua_CSFunction cachedFunction19 = null;		    private static XLua.LuaDLL.lua_CSFunction cachedFunction20 = null;		    private static XLua.LuaDLL.lua_CSFunction cachedFunction21 = null;		    private static XLua.LuaDLL.lua_CSFunction cachedFunction22 = null;		    private static XLua.LuaDLL.lua_CSFunction cachedFunction23 = null;		    private static XLua.LuaDLL.lua_CSFunction cachedFunction24 = null;		    private static XLua.LuaDLL.lua_CSFunction cachedFunction25 = null;		    private static XLua.LuaDLL.lua_CSFunction cachedFunction26 = null;		    private static XLua.LuaDLL.lua_CSFunction cachedFunction27 = null;		    private static XLua.LuaDLL.lua_CSFunction cachedFunction28 = null;		    private static XLua.LuaDLL.lua_CSFunction cachedFunction29 = null;		    private static XLua.LuaDLL.lua_CSFunction cachedFunction30 = null;		    private static XLua.LuaDLL.lua_CSFunction cachedFunction31 = null;		    private static XLua.LuaDLL.lua_CSFunction cachedFunction32 = null;		    private static XLua.LuaDLL.lua_CSFunction cachedFunction33 = null;		    private static XLua.LuaDLL.lua_CSFunction cachedFunction34 = null;		    private static XLua.LuaDLL.lua_CSFunction cachedFunction35 = null;		    private static XLua.LuaDLL.lua_CSFunction cachedFunction36 = null;
        
		/// <summary>
		/// The calls between each Begin/End pair fill the table that pair opened. Instance members
		/// therefore have to be registered between BeginObjectRegister and EndObjectRegister, and
		/// class-level members between BeginClassRegister and EndClassRegister.
		/// </summary>
		public static void __Register(IntPtr L)
		{
		    // Finds the translator tied to this Lua state. Every callback below repeats this
		    // lookup because a static lua_CSFunction receives nothing but L.
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			ObjectTranslatorExtensions ext = translator as ObjectTranslatorExtensions;
            System.Type type = typeof(UnityEngine.EventSystems.EventTrigger);
			// The counts 34, 1 and 1 match the numbers of METHOD_IDX, GETTER_IDX and SETTER_IDX
			// registrations below. Keep them in step whenever a RegisterFunc call is added or
			// removed.
			Utils.BeginObjectRegister(type, L, translator, 0, 34, 1, 1, -1);
			
			// Each string is the name Lua code uses after the colon. For example,
			// trigger:OnPointerEnter(data) lands in _m_OnPointerEnter with the trigger in slot 1
			// and data in slot 2.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnPointerEnter", _m_OnPointerEnter);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnPointerExit", _m_OnPointerExit);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnDrag", _m_OnDrag);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnDrop", _m_OnDrop);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnPointerDown", _m_OnPointerDown);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnPointerUp", _m_OnPointerUp);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnPointerClick", _m_OnPointerClick);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnSelect", _m_OnSelect);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnDeselect", _m_OnDeselect);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnScroll", _m_OnScroll);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnMove", _m_OnMove);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnUpdateSelected", _m_OnUpdateSelected);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnInitializePotentialDrag", _m_OnInitializePotentialDrag);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnBeginDrag", _m_OnBeginDrag);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnEndDrag", _m_OnEndDrag);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnSubmit", _m_OnSubmit);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnCancel", _m_OnCancel);
			// The AddOn* entries are routed to static UIExtFun functions rather than to
			// EventTrigger members. Lua still calls them with method syntax, exactly like the
			// handlers registered above, and the trigger arrives as the first argument.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AddOnPointerEnter", _m_AddOnPointerEnter);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AddOnPointerExit", _m_AddOnPointerExit);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AddOnPointerDown", _m_AddOnPointerDown);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AddOnPointerUp", _m_AddOnPointerUp);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AddOnPointerClick", _m_AddOnPointerClick);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AddOnDrag", _m_AddOnDrag);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AddOnDrop", _m_AddOnDrop);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AddOnScroll", _m_AddOnScroll);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AddOnSelect", _m_AddOnSelect);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AddOnUpdateSelect", _m_AddOnUpdateSelect);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AddOnDeselect", _m_AddOnDeselect);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AddOnMove", _m_AddOnMove);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AddOnSubmit", _m_AddOnSubmit);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AddOnCancel", _m_AddOnCancel);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AddOnInitializePotentialDrag", _m_AddOnInitializePotentialDrag);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AddOnBeginDrag", _m_AddOnBeginDrag);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AddOnEndDrag", _m_AddOnEndDrag);
			// Getter and setter share the name triggers but go into separate index tables. Reading
			// trigger.triggers runs _g_get_triggers, and assigning to it runs _s_set_triggers.
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "triggers", _g_get_triggers);
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "triggers", _s_set_triggers);
            
			
			Utils.EndObjectRegister(type, L, translator, null, null,
			    null, null, null);

		    // __CreateInstance becomes the class table's constructor entry, so calling the class
		    // from Lua runs it. No static fields or methods are registered before EndClassRegister
		    // closes the class table.
		    Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			
			Utils.EndClassRegister(type, L, translator);
        }

        /// <summary>
        /// Raises a Lua error with a fixed message instead of building an object. As a result, an
        /// EventTrigger only reaches Lua as an existing C# object pushed by the translator.
        /// Returning luaL_error's result is the usual Lua idiom for raising an error from a C
        /// function.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CreateInstance(IntPtr L)
        {
            return LuaAPI.luaL_error(L, "UnityEngine.EventSystems.EventTrigger does not have a constructor!");
        }
        
        
        /// <summary>
        /// Bridges trigger:OnPointerEnter(eventData). The receiver comes from slot 1 and the
        /// PointerEventData from slot 2. The trigger's own OnPointerEnter runs with that data, and
        /// nothing is pushed back to Lua.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_OnPointerEnter(System.IntPtr L)
        {
            // The try covers every step, including the translator lookup and the casts. A failed
            // conversion or a throwing handler therefore surfaces as a Lua error rather than a
            // managed exception crossing into native code.
            try {
            
            
            // Static callbacks get only the state pointer, so the translator for this Lua state is
            // looked up again on each call.
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			ObjectTranslatorExtensions ext = translator as ObjectTranslatorExtensions;
            
            // FastGetCSObj reads the object at slot 1, which is the value before the colon in Lua.
            // If that object is some other C# type, the cast to EventTrigger throws and the catch
            // reports it.
            UnityEngine.EventSystems.EventTrigger gen_to_be_invoked = (UnityEngine.EventSystems.EventTrigger)ext.FastGetCSObj(L, 1);

            
            // GetObject converts the slot 2 value toward PointerEventData. A null result passes
            // the cast, while an object of a different type makes the cast throw.
            UnityEngine.EventSystems.PointerEventData _eventData = (UnityEngine.EventSystems.PointerEventData)ext.GetObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));

            // Unity's EventTrigger handles this by invoking whichever entries in its triggers list
            // are registered for the PointerEnter event.
            gen_to_be_invoked.OnPointerEnter( _eventData );

            

            
            // 0 tells Lua that the call produced no results.
            return 0;
            } catch (System.Exception gen_e) {
                // Concatenating the exception calls its ToString, so the Lua error text holds the
                // C# exception type, message and stack trace after the "c# exception:" prefix.
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Same conversion path as _m_OnPointerEnter, ending in the trigger's OnPointerExit. The
        /// slot 2 value has to come back as a PointerEventData (or null), or the cast fails and
        /// becomes a Lua error.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_OnPointerExit(System.IntPtr L)
        {
            try {
            
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			ObjectTranslatorExtensions ext = translator as ObjectTranslatorExtensions;
            
            UnityEngine.EventSystems.EventTrigger gen_to_be_invoked = (UnityEngine.EventSystems.EventTrigger)ext.FastGetCSObj(L, 1);

            
            UnityEngine.EventSystems.PointerEventData _eventData = (UnityEngine.EventSystems.PointerEventData)ext.GetObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));

            gen_to_be_invoked.OnPointerExit( _eventData );

            

            
            return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Forwards a drag update to the trigger with PointerEventData, as the pointer bridges do.
        /// Only slots 1 and 2 are read, so any extra Lua arguments are ignored.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_OnDrag(System.IntPtr L)
        {
            try {
            
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			ObjectTranslatorExtensions ext = translator as ObjectTranslatorExtensions;
            
            UnityEngine.EventSystems.EventTrigger gen_to_be_invoked = (UnityEngine.EventSystems.EventTrigger)ext.FastGetCSObj(L, 1);

            
            UnityEngine.EventSystems.PointerEventData _eventData = (UnityEngine.EventSystems.PointerEventData)ext.GetObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));

            gen_to_be_invoked.OnDrag( _eventData );

            

            
            return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Delivers a drop to this trigger with the PointerEventData from slot 2. Like every On*
        /// bridge, it pushes nothing and returns 0.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_OnDrop(System.IntPtr L)
        {
            try {
            
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			ObjectTranslatorExtensions ext = translator as ObjectTranslatorExtensions;
            
            UnityEngine.EventSystems.EventTrigger gen_to_be_invoked = (UnityEngine.EventSystems.EventTrigger)ext.FastGetCSObj(L, 1);

            
            UnityEngine.EventSystems.PointerEventData _eventData = (UnityEngine.EventSystems.PointerEventData)ext.GetObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));

            gen_to_be_invoked.OnDrop( _eventData );

            

            
            return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Passes slot 2 to EventTrigger.OnPointerDown. This bridge imposes no ordering with
        /// _m_OnPointerUp or _m_OnPointerClick, so Lua decides the sequence in which a press is
        /// replayed.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_OnPointerDown(System.IntPtr L)
        {
            try {
            
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			ObjectTranslatorExtensions ext = translator as ObjectTranslatorExtensions;
            
            UnityEngine.EventSystems.EventTrigger gen_to_be_invoked = (UnityEngine.EventSystems.EventTrigger)ext.FastGetCSObj(L, 1);

            
            UnityEngine.EventSystems.PointerEventData _eventData = (UnityEngine.EventSystems.PointerEventData)ext.GetObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));

            gen_to_be_invoked.OnPointerDown( _eventData );

            

            
            return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Forwards the release half of a press to EventTrigger.OnPointerUp. The steps and failure
        /// handling are the same as in _m_OnPointerDown.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_OnPointerUp(System.IntPtr L)
        {
            try {
            
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			ObjectTranslatorExtensions ext = translator as ObjectTranslatorExtensions;
            
            UnityEngine.EventSystems.EventTrigger gen_to_be_invoked = (UnityEngine.EventSystems.EventTrigger)ext.FastGetCSObj(L, 1);

            
            UnityEngine.EventSystems.PointerEventData _eventData = (UnityEngine.EventSystems.PointerEventData)ext.GetObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));

            gen_to_be_invoked.OnPointerUp( _eventData );

            

            
            return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Calls the trigger's OnPointerClick with the converted PointerEventData. It does not
        /// first call the down or up handlers.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_OnPointerClick(System.IntPtr L)
        {
            try {
            
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			ObjectTranslatorExtensions ext = translator as ObjectTranslatorExtensions;
            
            UnityEngine.EventSystems.EventTrigger gen_to_be_invoked = (UnityEngine.EventSystems.EventTrigger)ext.FastGetCSObj(L, 1);

            
            UnityEngine.EventSystems.PointerEventData _eventData = (UnityEngine.EventSystems.PointerEventData)ext.GetObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));

            gen_to_be_invoked.OnPointerClick( _eventData );

            

            
            return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Unlike the pointer bridges, selection events take BaseEventData, so slot 2 is converted
        /// with typeof(BaseEventData). A PointerEventData is also accepted, because in Unity it
        /// derives from BaseEventData.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_OnSelect(System.IntPtr L)
        {
            try {
            
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			ObjectTranslatorExtensions ext = translator as ObjectTranslatorExtensions;
            
            UnityEngine.EventSystems.EventTrigger gen_to_be_invoked = (UnityEngine.EventSystems.EventTrigger)ext.FastGetCSObj(L, 1);

            
            UnityEngine.EventSystems.BaseEventData _eventData = (UnityEngine.EventSystems.BaseEventData)ext.GetObject(L, 2, typeof(UnityEngine.EventSystems.BaseEventData));

            gen_to_be_invoked.OnSelect( _eventData );

            

            
            return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Mirror of _m_OnSelect for losing selection. It uses the same BaseEventData conversion
        /// and returns 0 results.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_OnDeselect(System.IntPtr L)
        {
            try {
            
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			ObjectTranslatorExtensions ext = translator as ObjectTranslatorExtensions;
            
            UnityEngine.EventSystems.EventTrigger gen_to_be_invoked = (UnityEngine.EventSystems.EventTrigger)ext.FastGetCSObj(L, 1);

            
            UnityEngine.EventSystems.BaseEventData _eventData = (UnityEngine.EventSystems.BaseEventData)ext.GetObject(L, 2, typeof(UnityEngine.EventSystems.BaseEventData));

            gen_to_be_invoked.OnDeselect( _eventData );

            

            
            return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Scroll events carry PointerEventData in Unity's event system, so slot 2 is cast to that
        /// type before EventTrigger.OnScroll runs.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_OnScroll(System.IntPtr L)
        {
            try {
            
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			ObjectTranslatorExtensions ext = translator as ObjectTranslatorExtensions;
            
            UnityEngine.EventSystems.EventTrigger gen_to_be_invoked = (UnityEngine.EventSystems.EventTrigger)ext.FastGetCSObj(L, 1);

            
            UnityEngine.EventSystems.PointerEventData _eventData = (UnityEngine.EventSystems.PointerEventData)ext.GetObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));

            gen_to_be_invoked.OnScroll( _eventData );

            

            
            return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// This is the only On* bridge that needs AxisEventData. A PointerEventData in slot 2 makes
        /// the cast throw, because AxisEventData and PointerEventData are separate subclasses of
        /// BaseEventData.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_OnMove(System.IntPtr L)
        {
            try {
            
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			ObjectTranslatorExtensions ext = translator as ObjectTranslatorExtensions;
            
            UnityEngine.EventSystems.EventTrigger gen_to_be_invoked = (UnityEngine.EventSystems.EventTrigger)ext.FastGetCSObj(L, 1);

            
            UnityEngine.EventSystems.AxisEventData _eventData = (UnityEngine.EventSystems.AxisEventData)ext.GetObject(L, 2, typeof(UnityEngine.EventSystems.AxisEventData));

            gen_to_be_invoked.OnMove( _eventData );

            

            
            return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Passes BaseEventData to EventTrigger.OnUpdateSelected. Lua may call this as often as it
        /// likes, because the bridge keeps no state between calls.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_OnUpdateSelected(System.IntPtr L)
        {
            try {
            
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			ObjectTranslatorExtensions ext = translator as ObjectTranslatorExtensions;
            
            UnityEngine.EventSystems.EventTrigger gen_to_be_invoked = (UnityEngine.EventSystems.EventTrigger)ext.FastGetCSObj(L, 1);

            
            UnityEngine.EventSystems.BaseEventData _eventData = (UnityEngine.EventSystems.BaseEventData)ext.GetObject(L, 2, typeof(UnityEngine.EventSystems.BaseEventData));

            gen_to_be_invoked.OnUpdateSelected( _eventData );

            

            
            return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Forwards the PointerEventData that precedes a drag to
        /// EventTrigger.OnInitializePotentialDrag. It is converted exactly as in the other pointer
        /// bridges.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_OnInitializePotentialDrag(System.IntPtr L)
        {
            try {
            
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			ObjectTranslatorExtensions ext = translator as ObjectTranslatorExtensions;
            
            UnityEngine.EventSystems.EventTrigger gen_to_be_invoked = (UnityEngine.EventSystems.EventTrigger)ext.FastGetCSObj(L, 1);

            
            UnityEngine.EventSystems.PointerEventData _eventData = (UnityEngine.EventSystems.PointerEventData)ext.GetObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));

            gen_to_be_invoked.OnInitializePotentialDrag( _eventData );

            

            
            return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Starts the drag sequence on the trigger. This bridge does not check whether
        /// _m_OnInitializePotentialDrag ran first.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_OnBeginDrag(System.IntPtr L)
        {
            try {
            
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			ObjectTranslatorExtensions ext = translator as ObjectTranslatorExtensions;
            
            UnityEngine.EventSystems.EventTrigger gen_to_be_invoked = (UnityEngine.EventSystems.EventTrigger)ext.FastGetCSObj(L, 1);

            
            UnityEngine.EventSystems.PointerEventData _eventData = (UnityEngine.EventSystems.PointerEventData)ext.GetObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));

            gen_to_be_invoked.OnBeginDrag( _eventData );

            

            
            return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Ends a drag on the trigger with PointerEventData from slot 2. It does not track whether
        /// a matching begin call was made.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_OnEndDrag(System.IntPtr L)
        {
            try {
            
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			ObjectTranslatorExtensions ext = translator as ObjectTranslatorExtensions;
            
            UnityEngine.EventSystems.EventTrigger gen_to_be_invoked = (UnityEngine.EventSystems.EventTrigger)ext.FastGetCSObj(L, 1);

            
            UnityEngine.EventSystems.PointerEventData _eventData = (UnityEngine.EventSystems.PointerEventData)ext.GetObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));

            gen_to_be_invoked.OnEndDrag( _eventData );

            

            
            return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Submit events use BaseEventData, so slot 2 is converted with that type before
        /// EventTrigger.OnSubmit is called.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_OnSubmit(System.IntPtr L)
        {
            try {
            
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			ObjectTranslatorExtensions ext = translator as ObjectTranslatorExtensions;
            
            UnityEngine.EventSystems.EventTrigger gen_to_be_invoked = (UnityEngine.EventSystems.EventTrigger)ext.FastGetCSObj(L, 1);

            
            UnityEngine.EventSystems.BaseEventData _eventData = (UnityEngine.EventSystems.BaseEventData)ext.GetObject(L, 2, typeof(UnityEngine.EventSystems.BaseEventData));

            gen_to_be_invoked.OnSubmit( _eventData );

            

            
            return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// The last of the On* bridges. Like submit, cancel takes BaseEventData and returns no
        /// values to Lua.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_OnCancel(System.IntPtr L)
        {
            try {
            
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			ObjectTranslatorExtensions ext = translator as ObjectTranslatorExtensions;
            
            UnityEngine.EventSystems.EventTrigger gen_to_be_invoked = (UnityEngine.EventSystems.EventTrigger)ext.FastGetCSObj(L, 1);

            
            UnityEngine.EventSystems.BaseEventData _eventData = (UnityEngine.EventSystems.BaseEventData)ext.GetObject(L, 2, typeof(UnityEngine.EventSystems.BaseEventData));

            gen_to_be_invoked.OnCancel( _eventData );

            

            
            return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Bridges trigger:AddOnPointerEnter(fn). GetDelegate turns the Lua value in slot 2 into a
        /// parameterless UnityAction, and the trigger and that delegate go to the static
        /// UIExtFun.AddOnPointerEnter.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_AddOnPointerEnter(System.IntPtr L)
        {
            try {
            
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			ObjectTranslatorExtensions ext = translator as ObjectTranslatorExtensions;
            
            UnityEngine.EventSystems.EventTrigger gen_to_be_invoked = (UnityEngine.EventSystems.EventTrigger)ext.FastGetCSObj(L, 1);

            
            // The delegate type fixes the callback's shape. UnityAction takes no arguments, so the
            // Lua function receives no event data when the delegate is invoked.
            UnityEngine.Events.UnityAction _callback = ext.GetDelegate<UnityEngine.Events.UnityAction>(L, 2);

            // global:: starts the name lookup at the root namespace, so this resolves to the
            // top-level UIExtFun even from inside XLua.CSObjectWrap.
            global::UIExtFun.AddOnPointerEnter( gen_to_be_invoked, _callback );

            

            
            return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Same as _m_AddOnPointerEnter, but the UnityAction built from slot 2 is passed to
        /// UIExtFun.AddOnPointerExit together with the trigger.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_AddOnPointerExit(System.IntPtr L)
        {
            try {
            
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			ObjectTranslatorExtensions ext = translator as ObjectTranslatorExtensions;
            
            UnityEngine.EventSystems.EventTrigger gen_to_be_invoked = (UnityEngine.EventSystems.EventTrigger)ext.FastGetCSObj(L, 1);

            
            UnityEngine.Events.UnityAction _callback = ext.GetDelegate<UnityEngine.Events.UnityAction>(L, 2);

            global::UIExtFun.AddOnPointerExit( gen_to_be_invoked, _callback );

            

            
            return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Wraps slot 2 as a UnityAction and passes it with the trigger to
        /// UIExtFun.AddOnPointerDown. If the conversion throws, the catch reports it as a Lua
        /// error.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_AddOnPointerDown(System.IntPtr L)
        {
            try {
            
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			ObjectTranslatorExtensions ext = translator as ObjectTranslatorExtensions;
            
            UnityEngine.EventSystems.EventTrigger gen_to_be_invoked = (UnityEngine.EventSystems.EventTrigger)ext.FastGetCSObj(L, 1);

            
            UnityEngine.Events.UnityAction _callback = ext.GetDelegate<UnityEngine.Events.UnityAction>(L, 2);

            global::UIExtFun.AddOnPointerDown( gen_to_be_invoked, _callback );

            

            
            return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Hands the trigger and a parameterless callback built from slot 2 to
        /// UIExtFun.AddOnPointerUp, and pushes nothing back.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_AddOnPointerUp(System.IntPtr L)
        {
            try {
            
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			ObjectTranslatorExtensions ext = translator as ObjectTranslatorExtensions;
            
            UnityEngine.EventSystems.EventTrigger gen_to_be_invoked = (UnityEngine.EventSystems.EventTrigger)ext.FastGetCSObj(L, 1);

            
            UnityEngine.Events.UnityAction _callback = ext.GetDelegate<UnityEngine.Events.UnityAction>(L, 2);

            global::UIExtFun.AddOnPointerUp( gen_to_be_invoked, _callback );

            

            
            return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Converts slot 2 to UnityAction for UIExtFun.AddOnPointerClick. The Lua callback gets no
        /// click data because the delegate has no parameters.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_AddOnPointerClick(System.IntPtr L)
        {
            try {
            
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			ObjectTranslatorExtensions ext = translator as ObjectTranslatorExtensions;
            
            UnityEngine.EventSystems.EventTrigger gen_to_be_invoked = (UnityEngine.EventSystems.EventTrigger)ext.FastGetCSObj(L, 1);

            
            UnityEngine.Events.UnityAction _callback = ext.GetDelegate<UnityEngine.Events.UnityAction>(L, 2);

            global::UIExtFun.AddOnPointerClick( gen_to_be_invoked, _callback );

            

            
            return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Passes the trigger and a UnityAction from slot 2 to UIExtFun.AddOnDrag, following the
        /// same single-overload path as the other AddOn* bridges.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_AddOnDrag(System.IntPtr L)
        {
            try {
            
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			ObjectTranslatorExtensions ext = translator as ObjectTranslatorExtensions;
            
            UnityEngine.EventSystems.EventTrigger gen_to_be_invoked = (UnityEngine.EventSystems.EventTrigger)ext.FastGetCSObj(L, 1);

            
            UnityEngine.Events.UnityAction _callback = ext.GetDelegate<UnityEngine.Events.UnityAction>(L, 2);

            global::UIExtFun.AddOnDrag( gen_to_be_invoked, _callback );

            

            
            return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Forwards the trigger and a parameterless delegate to UIExtFun.AddOnDrop and returns 0
        /// results.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_AddOnDrop(System.IntPtr L)
        {
            try {
            
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			ObjectTranslatorExtensions ext = translator as ObjectTranslatorExtensions;
            
            UnityEngine.EventSystems.EventTrigger gen_to_be_invoked = (UnityEngine.EventSystems.EventTrigger)ext.FastGetCSObj(L, 1);

            
            UnityEngine.Events.UnityAction _callback = ext.GetDelegate<UnityEngine.Events.UnityAction>(L, 2);

            global::UIExtFun.AddOnDrop( gen_to_be_invoked, _callback );

            

            
            return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Builds a UnityAction from slot 2 and passes it to UIExtFun.AddOnScroll. Scroll deltas
        /// are not passed to the Lua function by this delegate type.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_AddOnScroll(System.IntPtr L)
        {
            try {
            
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			ObjectTranslatorExtensions ext = translator as ObjectTranslatorExtensions;
            
            UnityEngine.EventSystems.EventTrigger gen_to_be_invoked = (UnityEngine.EventSystems.EventTrigger)ext.FastGetCSObj(L, 1);

            
            UnityEngine.Events.UnityAction _callback = ext.GetDelegate<UnityEngine.Events.UnityAction>(L, 2);

            global::UIExtFun.AddOnScroll( gen_to_be_invoked, _callback );

            

            
            return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Hands the trigger and the converted UnityAction to UIExtFun.AddOnSelect, which has only
        /// this single-delegate form here.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_AddOnSelect(System.IntPtr L)
        {
            try {
            
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			ObjectTranslatorExtensions ext = translator as ObjectTranslatorExtensions;
            
            UnityEngine.EventSystems.EventTrigger gen_to_be_invoked = (UnityEngine.EventSystems.EventTrigger)ext.FastGetCSObj(L, 1);

            
            UnityEngine.Events.UnityAction _callback = ext.GetDelegate<UnityEngine.Events.UnityAction>(L, 2);

            global::UIExtFun.AddOnSelect( gen_to_be_invoked, _callback );

            

            
            return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Registered under the Lua name AddOnUpdateSelect. It wraps slot 2 as a UnityAction and
        /// calls UIExtFun.AddOnUpdateSelect with the trigger.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_AddOnUpdateSelect(System.IntPtr L)
        {
            try {
            
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			ObjectTranslatorExtensions ext = translator as ObjectTranslatorExtensions;
            
            UnityEngine.EventSystems.EventTrigger gen_to_be_invoked = (UnityEngine.EventSystems.EventTrigger)ext.FastGetCSObj(L, 1);

            
            UnityEngine.Events.UnityAction _callback = ext.GetDelegate<UnityEngine.Events.UnityAction>(L, 2);

            global::UIExtFun.AddOnUpdateSelect( gen_to_be_invoked, _callback );

            

            
            return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Passes the trigger and a UnityAction from slot 2 to UIExtFun.AddOnDeselect. Any
        /// conversion failure becomes a Lua error.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_AddOnDeselect(System.IntPtr L)
        {
            try {
            
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			ObjectTranslatorExtensions ext = translator as ObjectTranslatorExtensions;
            
            UnityEngine.EventSystems.EventTrigger gen_to_be_invoked = (UnityEngine.EventSystems.EventTrigger)ext.FastGetCSObj(L, 1);

            
            UnityEngine.Events.UnityAction _callback = ext.GetDelegate<UnityEngine.Events.UnityAction>(L, 2);

            global::UIExtFun.AddOnDeselect( gen_to_be_invoked, _callback );

            

            
            return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// The only AddOn* bridge that chooses between two UIExtFun.AddOnMove overloads. It checks
        /// the argument count and the type of slot 2 before converting anything.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_AddOnMove(System.IntPtr L)
        {
            try {
            
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			ObjectTranslatorExtensions ext = translator as ObjectTranslatorExtensions;
            
            UnityEngine.EventSystems.EventTrigger gen_to_be_invoked = (UnityEngine.EventSystems.EventTrigger)ext.FastGetCSObj(L, 1);
            
            
            // Counts the Lua arguments including the receiver, so trigger:AddOnMove(fn) gives 2.
            int gen_param_count = LuaAPI.lua_gettop(L);
            
            // The parameterless UnityAction overload is tried first. When a value fits both
            // delegate types, this branch wins, so swapping the two checks changes which
            // UIExtFun.AddOnMove overload runs.
            if(gen_param_count == 2&& ext.Assignable<UnityEngine.Events.UnityAction>(L, 2)) 
            {
                UnityEngine.Events.UnityAction _callback = ext.GetDelegate<UnityEngine.Events.UnityAction>(L, 2);
                
                global::UIExtFun.AddOnMove( gen_to_be_invoked, _callback );
                
                
                

                
                
                return 0;
            }
            // Second candidate: a delegate that receives BaseEventData, so the Lua callback gets
            // the move event as an argument.
            if(gen_param_count == 2&& ext.Assignable<UnityEngine.Events.UnityAction<UnityEngine.EventSystems.BaseEventData>>(L, 2)) 
            {
                UnityEngine.Events.UnityAction<UnityEngine.EventSystems.BaseEventData> _callback = ext.GetDelegate<UnityEngine.Events.UnityAction<UnityEngine.EventSystems.BaseEventData>>(L, 2);
                
                global::UIExtFun.AddOnMove( gen_to_be_invoked, _callback );
                
                
                

                
                
                return 0;
            }
            
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached when the count is not 2 or slot 2 fits neither delegate type. This return
            // sits after the try, so it reports argument mismatches, while thrown C# exceptions
            // still go through the catch.
            return LuaAPI.luaL_error(L, "invalid arguments to UnityEngine.EventSystems.EventTrigger.AddOnMove!");
            
        }
        
        
        /// <summary>
        /// Wraps slot 2 as a UnityAction and passes it with the trigger to UIExtFun.AddOnSubmit.
        /// Unlike AddOnMove, no argument count is checked.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_AddOnSubmit(System.IntPtr L)
        {
            try {
            
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			ObjectTranslatorExtensions ext = translator as ObjectTranslatorExtensions;
            
            UnityEngine.EventSystems.EventTrigger gen_to_be_invoked = (UnityEngine.EventSystems.EventTrigger)ext.FastGetCSObj(L, 1);

            
            UnityEngine.Events.UnityAction _callback = ext.GetDelegate<UnityEngine.Events.UnityAction>(L, 2);

            global::UIExtFun.AddOnSubmit( gen_to_be_invoked, _callback );

            

            
            return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Passes the trigger and a parameterless callback from slot 2 to UIExtFun.AddOnCancel,
        /// returning no values.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_AddOnCancel(System.IntPtr L)
        {
            try {
            
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			ObjectTranslatorExtensions ext = translator as ObjectTranslatorExtensions;
            
            UnityEngine.EventSystems.EventTrigger gen_to_be_invoked = (UnityEngine.EventSystems.EventTrigger)ext.FastGetCSObj(L, 1);

            
            UnityEngine.Events.UnityAction _callback = ext.GetDelegate<UnityEngine.Events.UnityAction>(L, 2);

            global::UIExtFun.AddOnCancel( gen_to_be_invoked, _callback );

            

            
            return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Converts slot 2 to UnityAction and forwards it with the trigger to
        /// UIExtFun.AddOnInitializePotentialDrag.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_AddOnInitializePotentialDrag(System.IntPtr L)
        {
            try {
            
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			ObjectTranslatorExtensions ext = translator as ObjectTranslatorExtensions;
            
            UnityEngine.EventSystems.EventTrigger gen_to_be_invoked = (UnityEngine.EventSystems.EventTrigger)ext.FastGetCSObj(L, 1);

            
            UnityEngine.Events.UnityAction _callback = ext.GetDelegate<UnityEngine.Events.UnityAction>(L, 2);

            global::UIExtFun.AddOnInitializePotentialDrag( gen_to_be_invoked, _callback );

            

            
            return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Hands a UnityAction built from slot 2 to UIExtFun.AddOnBeginDrag along with the trigger.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_AddOnBeginDrag(System.IntPtr L)
        {
            try {
            
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			ObjectTranslatorExtensions ext = translator as ObjectTranslatorExtensions;
            
            UnityEngine.EventSystems.EventTrigger gen_to_be_invoked = (UnityEngine.EventSystems.EventTrigger)ext.FastGetCSObj(L, 1);

            
            UnityEngine.Events.UnityAction _callback = ext.GetDelegate<UnityEngine.Events.UnityAction>(L, 2);

            global::UIExtFun.AddOnBeginDrag( gen_to_be_invoked, _callback );

            

            
            return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Last AddOn* bridge: the trigger and the slot 2 callback go to UIExtFun.AddOnEndDrag,
        /// with the same error handling as the rest.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_AddOnEndDrag(System.IntPtr L)
        {
            try {
            
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			ObjectTranslatorExtensions ext = translator as ObjectTranslatorExtensions;
            
            UnityEngine.EventSystems.EventTrigger gen_to_be_invoked = (UnityEngine.EventSystems.EventTrigger)ext.FastGetCSObj(L, 1);

            
            UnityEngine.Events.UnityAction _callback = ext.GetDelegate<UnityEngine.Events.UnityAction>(L, 2);

            global::UIExtFun.AddOnEndDrag( gen_to_be_invoked, _callback );

            

            
            return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Runs when Lua reads trigger.triggers. It pushes the trigger's list and reports one
        /// result.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_triggers(System.IntPtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				ObjectTranslatorExtensions ext = translator as ObjectTranslatorExtensions;
                UnityEngine.EventSystems.EventTrigger gen_to_be_invoked = (UnityEngine.EventSystems.EventTrigger)ext.FastGetCSObj(L, 1);
                // With an ObjectTranslatorExtensions available, ext's Push is used. Otherwise the
                // base translator's Push handles the list.
                if (ext != null)
                {
                    ext.Push(L, gen_to_be_invoked.triggers);
                }
                else
                {
                    translator.Push(L, gen_to_be_invoked.triggers);
                }
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // The return sits after the try so both push branches share it. On an exception the
            // catch returns first, so this line is skipped.
            return 1;
        }
        
        /// <summary>
        /// Runs for the assignment trigger.triggers = value, with the trigger in slot 1 and the new
        /// value in slot 2.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_triggers(System.IntPtr L)
        {
            try {
    			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				ObjectTranslatorExtensions ext = translator as ObjectTranslatorExtensions;
                UnityEngine.EventSystems.EventTrigger gen_to_be_invoked = (UnityEngine.EventSystems.EventTrigger)ext.FastGetCSObj(L, 1);
                // The property is reassigned, not merged, so the trigger's previous list is no
                // longer the one it holds. GetObject must return a List<EventTrigger.Entry> or
                // null for slot 2, or the cast throws and the catch raises a Lua error.
                gen_to_be_invoked.triggers = (System.Collections.Generic.List<UnityEngine.EventSystems.EventTrigger.Entry>)ext.GetObject(L, 2, typeof(System.Collections.Generic.List<UnityEngine.EventSystems.EventTrigger.Entry>));
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // A setter leaves nothing for Lua, hence 0 results.
            return 0;
        }
        
	}
}
