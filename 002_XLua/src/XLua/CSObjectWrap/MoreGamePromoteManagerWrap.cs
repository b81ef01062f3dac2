/*
 * Makes MoreGame.PromoteManager callable from Lua through xLua. __Register binds each exposed
 * member to one static callback here: fifteen instance methods, eighteen property getters, two
 * setters, a constructor, three static log methods and one static property. Every callback looks
 * up the ObjectTranslator for the calling Lua state, reads its arguments by stack position, calls
 * the C# member, pushes any result and returns how many values it pushed. Instance callbacks
 * expect the object at stack index 1, as a colon call supplies it. Overloads are picked by
 * argument count and Lua type, and C# exceptions are caught and raised as Lua errors.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

namespace XLua.CSObjectWrap
{
    using Utils = XLua.Utils;

    /// <summary>
    /// Holds only static members. Its callbacks keep no state between calls, and all object state
    /// lives in the PromoteManager instance that Lua passes in.
    /// </summary>
    public class MoreGamePromoteManagerWrap
    {
        /// <summary>
        /// Must run against a Lua state before Lua code can index PromoteManager objects or the
        /// class table. The object part is filled between BeginObjectRegister and
        /// EndObjectRegister, and the static part between BeginClassRegister and EndClassRegister.
        /// </summary>
        public static void __Register(RealStatePtr L)
        {
            // The translator maps the Lua state to the object cache that turns C# references into
            // Lua values and back, so the registration and every callback use the one for this
            // state.
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Type type = typeof(MoreGame.PromoteManager);
            // The 15, 18 and 2 passed here equal the numbers of methods, getters and setters
            // registered below. Keep them in step with the registrations when members are added or
            // removed.
            Utils.BeginObjectRegister(type, L, translator, 0, 15, 18, 2, -1);

            // Each string is the key Lua code uses on an instance. For example, obj:DoInit() looks
            // up "DoInit" and reaches _m_DoInit with obj at stack index 1.
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetInterstitialDisplayModel", _m_GetInterstitialDisplayModel);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetRandomDefault", _m_GetRandomDefault);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetBanners", _m_GetBanners);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetTables", _m_GetTables);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "DoInit", _m_DoInit);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetEntryTexAction", _m_GetEntryTexAction);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetTexAction", _m_GetTexAction);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetTexture", _m_GetTexture);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetRandomIcon", _m_GetRandomIcon);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnTextureFetched", _m_OnTextureFetched);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "PlayClickSound", _m_PlayClickSound);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "ReportAd", _m_ReportAd);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetVideoShortLocalPath", _m_GetVideoShortLocalPath);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetVideoFullLocalPath", _m_GetVideoFullLocalPath);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnDestroy", _m_OnDestroy);

            // Eighteen properties can be read from Lua. Only currentInterstitial and
            // OnMoreGameEntryDataFinished also get setters below, so the other sixteen have no
            // registered write path.
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "isChinese", _g_get_isChinese);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "isInterstitialReady", _g_get_isInterstitialReady);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "isIntertitialVideo", _g_get_isIntertitialVideo);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "currentInterstitial", _g_get_currentInterstitial);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "defaultIcon", _g_get_defaultIcon);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "IsEntryDataReady", _g_get_IsEntryDataReady);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "sessionFlag", _g_get_sessionFlag);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "isMoreGameEnabled", _g_get_isMoreGameEnabled);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "sessionId", _g_get_sessionId);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "channel", _g_get_channel);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "appId", _g_get_appId);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "language", _g_get_language);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "deviceModel", _g_get_deviceModel);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "udid", _g_get_udid);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "version", _g_get_version);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "appKey", _g_get_appKey);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "launchTime", _g_get_launchTime);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "OnMoreGameEntryDataFinished", _g_get_OnMoreGameEntryDataFinished);

            // These two setter names match getter names above, which makes those two properties
            // the only instance properties with both a read and a write binding.
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "currentInterstitial", _s_set_currentInterstitial);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "OnMoreGameEntryDataFinished", _s_set_OnMoreGameEntryDataFinished);

            // EndObjectRegister receives null for all of its extra handler arguments, so only the
            // method, getter and setter tables filled above describe instances.
            Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

            // __CreateInstance becomes what runs when Lua calls the class table as a constructor.
            // The static functions, getter and setter registered next hang off the class table,
            // not instances.
            Utils.BeginClassRegister(type, L, __CreateInstance, 4, 1, 1);
            // The three static log callbacks take no instance, so their arguments start at stack
            // index 1.
            Utils.RegisterFunc(L, Utils.CLS_IDX, "Log", _m_Log_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "LogError", _m_LogError_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "LogWarning", _m_LogWarning_xlua_st_);

            // The one static property is registered as both getter and setter, so Lua can read and
            // assign PromoteManager.isPromoteLogEnabled directly.
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "isPromoteLogEnabled", _g_get_isPromoteLogEnabled);
            Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "isPromoteLogEnabled", _s_set_isPromoteLogEnabled);

            Utils.EndClassRegister(type, L, translator);
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int __CreateInstance(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                if (LuaAPI.lua_gettop(L) == 1)
                {
                    MoreGame.PromoteManager instance = new MoreGame.PromoteManager();
                    // Push hands the new object to Lua through the translator, and returning 1
                    // tells Lua that one value, the instance, is the call's result.
                    translator.Push(L, instance);
                    return 1;
                }
            }
            catch (Exception e)
            {
                // Concatenating the exception includes its full text in the Lua error, and
                // luaL_error raises that error instead of returning a normal result.
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }

            return LuaAPI.luaL_error(L, "invalid arguments to MoreGame.PromoteManager constructor!");
        }

        /// <summary>
        /// Lua nil counts as a valid string argument, so it reaches C# as a null string. A Lua
        /// number fails this test because lua_type must report LUA_TSTRING exactly, so 5 is
        /// rejected even though Lua can convert it to "5".
        /// </summary>
        private static bool IsStringOrNil(RealStatePtr L, int index)
        {
            return LuaAPI.lua_isnil(L, index) || LuaAPI.lua_type(L, index) == LuaTypes.LUA_TSTRING;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _m_Log_xlua_st_(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                int paramCount = LuaAPI.lua_gettop(L);

                if (paramCount == 2 && IsStringOrNil(L, 1) && translator.Assignable<UnityEngine.Object>(L, 2))
                {
                    // lua_tostring gives null for a nil argument, which is the case IsStringOrNil
                    // let through.
                    string str = LuaAPI.lua_tostring(L, 1);
                    UnityEngine.Object context = (UnityEngine.Object)translator.GetObject(L, 2, typeof(UnityEngine.Object));
                    MoreGame.PromoteManager.Log(str, context);
                    return 0;
                }

                // This branch is reached only when the two-argument test failed, so a single
                // string, or nil, is logged with a null context.
                if (paramCount == 1 && IsStringOrNil(L, 1))
                {
                    string str = LuaAPI.lua_tostring(L, 1);
                    MoreGame.PromoteManager.Log(str, null);
                    return 0;
                }
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }

            return LuaAPI.luaL_error(L, "invalid arguments to MoreGame.PromoteManager.Log!");
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _m_LogError_xlua_st_(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                int paramCount = LuaAPI.lua_gettop(L);

                if (paramCount == 2 && IsStringOrNil(L, 1) && translator.Assignable<UnityEngine.Object>(L, 2))
                {
                    string str = LuaAPI.lua_tostring(L, 1);
                    UnityEngine.Object context = (UnityEngine.Object)translator.GetObject(L, 2, typeof(UnityEngine.Object));
                    MoreGame.PromoteManager.LogError(str, context);
                    return 0;
                }

                if (paramCount == 1 && IsStringOrNil(L, 1))
                {
                    string str = LuaAPI.lua_tostring(L, 1);
                    MoreGame.PromoteManager.LogError(str, null);
                    return 0;
                }

                // Reached only when the first argument failed the string-or-nil test, for example
                // when it is a pushed C# Exception object.
                if (paramCount == 2 && translator.Assignable<Exception>(L, 1) && translator.Assignable<UnityEngine.Object>(L, 2))
                {
                    Exception exception = (Exception)translator.GetObject(L, 1, typeof(Exception));
                    UnityEngine.Object context = (UnityEngine.Object)translator.GetObject(L, 2, typeof(UnityEngine.Object));
                    MoreGame.PromoteManager.LogError(exception, context);
                    return 0;
                }

                // The single-Exception form passes a null context, as the single-string form above
                // does.
                if (paramCount == 1 && translator.Assignable<Exception>(L, 1))
                {
                    Exception exception = (Exception)translator.GetObject(L, 1, typeof(Exception));
                    MoreGame.PromoteManager.LogError(exception, null);
                    return 0;
                }
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }

            return LuaAPI.luaL_error(L, "invalid arguments to MoreGame.PromoteManager.LogError!");
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _m_LogWarning_xlua_st_(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                int paramCount = LuaAPI.lua_gettop(L);

                if (paramCount == 2 && IsStringOrNil(L, 1) && translator.Assignable<UnityEngine.Object>(L, 2))
                {
                    string str = LuaAPI.lua_tostring(L, 1);
                    UnityEngine.Object context = (UnityEngine.Object)translator.GetObject(L, 2, typeof(UnityEngine.Object));
                    MoreGame.PromoteManager.LogWarning(str, context);
                    return 0;
                }

                if (paramCount == 1 && IsStringOrNil(L, 1))
                {
                    string str = LuaAPI.lua_tostring(L, 1);
                    MoreGame.PromoteManager.LogWarning(str, null);
                    return 0;
                }
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }

            return LuaAPI.luaL_error(L, "invalid arguments to MoreGame.PromoteManager.LogWarning!");
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _m_GetInterstitialDisplayModel(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                MoreGame.PromoteManager self = (MoreGame.PromoteManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, self.GetInterstitialDisplayModel());
                return 1;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _m_GetRandomDefault(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                MoreGame.PromoteManager self = (MoreGame.PromoteManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, self.GetRandomDefault());
                return 1;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _m_GetBanners(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                MoreGame.PromoteManager self = (MoreGame.PromoteManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, self.GetBanners());
                return 1;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _m_GetTables(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                MoreGame.PromoteManager self = (MoreGame.PromoteManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, self.GetTables());
                return 1;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _m_DoInit(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                MoreGame.PromoteManager self = (MoreGame.PromoteManager)translator.FastGetCSObj(L, 1);
                self.DoInit();
                return 0;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _m_GetEntryTexAction(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                MoreGame.PromoteManager self = (MoreGame.PromoteManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, self.GetEntryTexAction());
                return 1;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _m_GetTexAction(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                MoreGame.PromoteManager self = (MoreGame.PromoteManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, self.GetTexAction());
                return 1;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _m_GetTexture(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                MoreGame.PromoteManager self = (MoreGame.PromoteManager)translator.FastGetCSObj(L, 1);
                int paramCount = LuaAPI.lua_gettop(L);

                if (paramCount == 2 && IsStringOrNil(L, 2))
                {
                    string key = LuaAPI.lua_tostring(L, 2);
                    translator.Push(L, self.GetTexture(key));
                    return 1;
                }

                // The third argument must be a real Lua boolean. obj:GetTexture("k", 1) fails this
                // test and ends in the invalid-arguments error, not a truthy reload.
                if (paramCount == 3 && IsStringOrNil(L, 2) && LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TBOOLEAN)
                {
                    string key = LuaAPI.lua_tostring(L, 2);
                    bool isReload = LuaAPI.lua_toboolean(L, 3);
                    translator.Push(L, self.GetTexture(key, isReload));
                    return 1;
                }
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }

            return LuaAPI.luaL_error(L, "invalid arguments to MoreGame.PromoteManager.GetTexture!");
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _m_GetRandomIcon(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                MoreGame.PromoteManager self = (MoreGame.PromoteManager)translator.FastGetCSObj(L, 1);
                int paramCount = LuaAPI.lua_gettop(L);

                if (paramCount == 2 && LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TBOOLEAN)
                {
                    bool isIncludeDefault = LuaAPI.lua_toboolean(L, 2);
                    translator.Push(L, self.GetRandomIcon(isIncludeDefault));
                    return 1;
                }

                // This one-value form fills isIncludeDefault with false, so omitting the flag is
                // the same as passing false.
                if (paramCount == 1)
                {
                    translator.Push(L, self.GetRandomIcon(false));
                    return 1;
                }
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }

            return LuaAPI.luaL_error(L, "invalid arguments to MoreGame.PromoteManager.GetRandomIcon!");
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _m_OnTextureFetched(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                MoreGame.PromoteManager self = (MoreGame.PromoteManager)translator.FastGetCSObj(L, 1);
                int paramCount = LuaAPI.lua_gettop(L);

                // The texture must be assignable to Texture2D, the key string or nil, and the flag
                // a Lua boolean. A non-boolean fourth argument fails every branch because the
                // three-argument form needs a count of exactly 3.
                if (paramCount == 4 && translator.Assignable<UnityEngine.Texture2D>(L, 2) && IsStringOrNil(L, 3) &&
                    LuaAPI.lua_type(L, 4) == LuaTypes.LUA_TBOOLEAN)
                {
                    UnityEngine.Texture2D tex = (UnityEngine.Texture2D)translator.GetObject(L, 2, typeof(UnityEngine.Texture2D));
                    string key = LuaAPI.lua_tostring(L, 3);
                    bool isImmediately = LuaAPI.lua_toboolean(L, 4);
                    self.OnTextureFetched(tex, key, isImmediately);
                    return 0;
                }

                if (paramCount == 3 && translator.Assignable<UnityEngine.Texture2D>(L, 2) && IsStringOrNil(L, 3))
                {
                    UnityEngine.Texture2D tex = (UnityEngine.Texture2D)translator.GetObject(L, 2, typeof(UnityEngine.Texture2D));
                    string key = LuaAPI.lua_tostring(L, 3);
                    self.OnTextureFetched(tex, key, true);
                    return 0;
                }
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }

            return LuaAPI.luaL_error(L, "invalid arguments to MoreGame.PromoteManager.OnTextureFetched!");
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _m_PlayClickSound(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                MoreGame.PromoteManager self = (MoreGame.PromoteManager)translator.FastGetCSObj(L, 1);
                self.PlayClickSound();
                return 0;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _m_ReportAd(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                MoreGame.PromoteManager self = (MoreGame.PromoteManager)translator.FastGetCSObj(L, 1);
                // lua_tostring converts a Lua number to its string form and gives null for nil or
                // an absent slot. For example, obj:ReportAd("a", 3) passes appId "a" and
                // userVersion "3", and every later argument is null.
                string appId = LuaAPI.lua_tostring(L, 2);
                string userVersion = LuaAPI.lua_tostring(L, 3);
                string pkg = LuaAPI.lua_tostring(L, 4);
                string adId = LuaAPI.lua_tostring(L, 5);
                string adType = LuaAPI.lua_tostring(L, 6);
                string adScene = LuaAPI.lua_tostring(L, 7);
                string requestNo = LuaAPI.lua_tostring(L, 8);
                string adReqNo = LuaAPI.lua_tostring(L, 9);
                string userId = LuaAPI.lua_tostring(L, 10);
                string sessionId = LuaAPI.lua_tostring(L, 11);
                // Argument order matters. Swapping two Lua arguments silently swaps the C#
                // parameters, because every value is read as a string with no validation.
                self.ReportAd(appId, userVersion, pkg, adId, adType, adScene, requestNo, adReqNo, userId, sessionId);
                return 0;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _m_GetVideoShortLocalPath(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                MoreGame.PromoteManager self = (MoreGame.PromoteManager)translator.FastGetCSObj(L, 1);
                string key = LuaAPI.lua_tostring(L, 2);
                LuaAPI.lua_pushstring(L, self.GetVideoShortLocalPath(key));
                return 1;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _m_GetVideoFullLocalPath(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                MoreGame.PromoteManager self = (MoreGame.PromoteManager)translator.FastGetCSObj(L, 1);
                string key = LuaAPI.lua_tostring(L, 2);
                LuaAPI.lua_pushstring(L, self.GetVideoFullLocalPath(key));
                return 1;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _m_OnDestroy(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                MoreGame.PromoteManager self = (MoreGame.PromoteManager)translator.FastGetCSObj(L, 1);
                self.OnDestroy();
                return 0;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _g_get_isChinese(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                MoreGame.PromoteManager self = (MoreGame.PromoteManager)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushboolean(L, self.isChinese);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }

            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _g_get_isInterstitialReady(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                MoreGame.PromoteManager self = (MoreGame.PromoteManager)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushboolean(L, self.isInterstitialReady);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }

            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _g_get_isIntertitialVideo(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                MoreGame.PromoteManager self = (MoreGame.PromoteManager)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushboolean(L, self.isIntertitialVideo);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }

            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _g_get_currentInterstitial(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                MoreGame.PromoteManager self = (MoreGame.PromoteManager)translator.FastGetCSObj(L, 1);
                // This pushes the stored DisplayInterstitialModel reference, which the setter below
                // can replace.
                translator.Push(L, self.currentInterstitial);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }

            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _g_get_defaultIcon(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                MoreGame.PromoteManager self = (MoreGame.PromoteManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, self.defaultIcon);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }

            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _g_get_IsEntryDataReady(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                MoreGame.PromoteManager self = (MoreGame.PromoteManager)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushboolean(L, self.IsEntryDataReady);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }

            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _g_get_sessionFlag(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                MoreGame.PromoteManager self = (MoreGame.PromoteManager)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushstring(L, self.sessionFlag);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }

            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _g_get_isMoreGameEnabled(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                MoreGame.PromoteManager self = (MoreGame.PromoteManager)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushboolean(L, self.isMoreGameEnabled);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }

            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _g_get_sessionId(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                MoreGame.PromoteManager self = (MoreGame.PromoteManager)translator.FastGetCSObj(L, 1);
                LuaAPI.xlua_pushinteger(L, self.sessionId);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }

            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _g_get_channel(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                MoreGame.PromoteManager self = (MoreGame.PromoteManager)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushstring(L, self.channel);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }

            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _g_get_appId(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                MoreGame.PromoteManager self = (MoreGame.PromoteManager)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushstring(L, self.appId);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }

            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _g_get_language(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                MoreGame.PromoteManager self = (MoreGame.PromoteManager)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushstring(L, self.language);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }

            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _g_get_deviceModel(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                MoreGame.PromoteManager self = (MoreGame.PromoteManager)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushstring(L, self.deviceModel);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }

            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _g_get_udid(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                MoreGame.PromoteManager self = (MoreGame.PromoteManager)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushstring(L, self.udid);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }

            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _g_get_version(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                MoreGame.PromoteManager self = (MoreGame.PromoteManager)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushstring(L, self.version);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }

            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _g_get_appKey(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                MoreGame.PromoteManager self = (MoreGame.PromoteManager)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushstring(L, self.appKey);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }

            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _g_get_launchTime(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                MoreGame.PromoteManager self = (MoreGame.PromoteManager)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushstring(L, self.launchTime);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }

            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _g_get_isPromoteLogEnabled(RealStatePtr L)
        {
            try
            {
                LuaAPI.lua_pushboolean(L, MoreGame.PromoteManager.isPromoteLogEnabled);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }

            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _g_get_OnMoreGameEntryDataFinished(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                MoreGame.PromoteManager self = (MoreGame.PromoteManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, self.OnMoreGameEntryDataFinished);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }

            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _s_set_currentInterstitial(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                MoreGame.PromoteManager self = (MoreGame.PromoteManager)translator.FastGetCSObj(L, 1);
                // The new value is at index 2, after the instance, and is read as an
                // DisplayInterstitialModel.
                self.currentInterstitial = (MoreGame.DisplayInterstitialModel)translator.GetObject(L, 2, typeof(MoreGame.DisplayInterstitialModel));
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }

            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _s_set_isPromoteLogEnabled(RealStatePtr L)
        {
            try
            {
                // lua_toboolean follows Lua truthiness. Only nil and false give false, so
                // PromoteManager.isPromoteLogEnabled = 0 turns logging on.
                MoreGame.PromoteManager.isPromoteLogEnabled = LuaAPI.lua_toboolean(L, 1);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }

            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _s_set_OnMoreGameEntryDataFinished(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                MoreGame.PromoteManager self = (MoreGame.PromoteManager)translator.FastGetCSObj(L, 1);
                // GetDelegate converts the Lua value at index 2 into an Action<bool>. Plain
                // assignment replaces the whole delegate, so any handlers previously combined into
                // it are dropped.
                self.OnMoreGameEntryDataFinished = translator.GetDelegate<Action<bool>>(L, 2);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }

            return 0;
        }
    }
}
