/*
 * Exposes static WJUtils methods to Lua as callbacks of the partial WJUtilsWrap class. Each
 * callback reads its arguments from the Lua stack starting at index 1, converts them to C# values,
 * calls the matching WJUtils method, pushes any return and out values back, and returns how many
 * values it pushed. Methods with optional parameters pick a branch by argument count and Lua
 * types, fill omitted parameters with fixed defaults, and raise a Lua error naming the method when
 * no branch fits. Any exception thrown while converting or calling is reported to Lua as an error
 * whose message starts with "c# exception:". The callbacks share no state except the
 * ObjectTranslator that some of them look up for the current Lua state.
 */
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using System;
using XLua;
using System.Collections.Generic;


namespace XLua.CSObjectWrap
{
    using Utils = XLua.Utils;
    public partial class WJUtilsWrap 
    {
        /// <summary>
        /// The MonoPInvokeCallback attribute lets native Lua code call this static method through a
        /// lua_CSFunction pointer on ahead-of-time compiled platforms, and every callback below
        /// carries it. This callback reads nothing from the stack, so any values the Lua caller
        /// passes are ignored.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_HasIDFA_xlua_st_(RealStatePtr L)
        {
            try {
                
                
                    bool gen_ret = WJUtils.HasIDFA(  );
                    LuaAPI.lua_pushboolean(L, gen_ret);
                    // The returned count tells Lua how many results sit on top of the stack; here
                    // it is the single boolean just pushed.
                    return 1;
                
            } catch(System.Exception gen_e) {
                // luaL_error raises a Lua error and does not come back normally; the return only
                // satisfies the C# signature. Concatenating the exception uses its ToString, so
                // the Lua message carries the exception type, message and stack trace.
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_RegisterNotification_xlua_st_(RealStatePtr L)
        {
            try {
                
                
                // Nothing is pushed, so Lua receives no value it could test for success.
                WJUtils.RegisterNotification(  );
                
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_ClearAllLocalNotifications_xlua_st_(RealStatePtr L)
        {
            try {
                
                
                // Takes no arguments and returns no results; a failure is only visible to Lua as a
                // raised error.
                WJUtils.ClearAllLocalNotifications(  );
                
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_AddCommonLocalNotifications_xlua_st_(RealStatePtr L)
        {
            try {
                
                    // Unlike the overloaded wrappers below, these three positions are not
                    // type-checked, so a caller passing too few or wrongly typed values reaches
                    // WJUtils with whatever lua_tostring yields for those slots.
                    string _title = LuaAPI.lua_tostring(L, 1);
                    string _message = LuaAPI.lua_tostring(L, 2);
                    string _customkey = LuaAPI.lua_tostring(L, 3);
                    
                    WJUtils.AddCommonLocalNotifications( _title, _message, _customkey );
                    
                    
                    
                    return 0;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_AddLocalNotification_xlua_st_(RealStatePtr L)
        {
            try {
			    // gen_top is the number of arguments the Lua caller passed. The branches below
			    // match exactly 4, 3 or 2, and any other count skips all of them and reaches the
			    // invalid-arguments error after the try block.
			    int gen_top = LuaAPI.lua_gettop(L);
            
            
            // Full form: title as string or nil, delay as number, changeBalance as a real boolean
            // (a truthy number or string does not match), and sound names as string or nil.
            if (gen_top == 4&& (LuaAPI.lua_isnil(L, 1) || LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TSTRING)&& LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER&& LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TBOOLEAN&& (LuaAPI.lua_isnil(L, 4) || LuaAPI.lua_type(L, 4) == LuaTypes.LUA_TSTRING)) 
            {
                string _title = LuaAPI.lua_tostring(L, 1);
                // lua_tonumber yields a double that is narrowed to float, so a delay such as 0.1
                // arrives as about 0.100000001 and very large values lose precision.
                float _delay = (float)LuaAPI.lua_tonumber(L, 2);
                bool _changeBalance = LuaAPI.lua_toboolean(L, 3);
                string _soundNames = LuaAPI.lua_tostring(L, 4);
                
                WJUtils.AddLocalNotification( _title, _delay, _changeBalance, _soundNames );
                
                
                
                return 0;
            }
            // The three-argument form leaves out the sound and supplies "notifi.mp3" in its place.
            if (gen_top == 3&& (LuaAPI.lua_isnil(L, 1) || LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TSTRING)&& LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER&& LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TBOOLEAN) 
            {
                string _title = LuaAPI.lua_tostring(L, 1);
                float _delay = (float)LuaAPI.lua_tonumber(L, 2);
                bool _changeBalance = LuaAPI.lua_toboolean(L, 3);
                
                WJUtils.AddLocalNotification( _title, _delay, _changeBalance, "notifi.mp3" );
                
                
                
                return 0;
            }
            // The two-argument form also defaults changeBalance to false. Example:
            // AddLocalNotification("Hi", 60) from Lua runs WJUtils.AddLocalNotification("Hi", 60f,
            // false, "notifi.mp3").
            if (gen_top == 2&& (LuaAPI.lua_isnil(L, 1) || LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TSTRING)&& LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER) 
            {
                string _title = LuaAPI.lua_tostring(L, 1);
                float _delay = (float)LuaAPI.lua_tonumber(L, 2);
                
                WJUtils.AddLocalNotification( _title, _delay, false, "notifi.mp3" );
                
                
                
                return 0;
            }
            } catch(System.Exception gen_e) {
                // Catches failures from argument conversion and from WJUtils itself in every
                // branch above.
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached only when no branch matched, for example a single argument, or a string in
            // the delay position, so bad calls surface as a Lua error rather than a C# exception.
            return LuaAPI.luaL_error(L, "invalid arguments to WJUtils.AddLocalNotification!");
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_ReadDictObjectByKeys_xlua_st_(RealStatePtr L)
        {
            try {
                // The translator bound to this Lua state handles conversions that plain stack
                // reads cannot, such as arbitrary objects and variable argument lists.
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                    // Any Lua value is accepted as the first argument because it is requested as
                    // object; what shape it must have is decided by WJUtils.ReadDictObjectByKeys.
                    object o = translator.GetObject(L, 1, typeof(object));
                    // GetParams gathers every argument from index 2 to the top of the stack into
                    // the key array. Example: ReadDictObjectByKeys(d, "a", "b") passes the keys
                    // {"a", "b"}.
                    string[] keys = translator.GetParams<string>(L, 2);
                    
                        object gen_ret = WJUtils.ReadDictObjectByKeys( o, keys );
                        // The static result type is object, so PushAny picks the Lua
                        // representation from the runtime type of the value returned.
                        translator.PushAny(L, gen_ret);
                        
                    
                    
                    
                    return 1;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_ReadDictStringByKeys_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                    // Same argument handling as ReadDictObjectByKeys: the first argument as object
                    // and all later arguments as the key path.
                    object o = translator.GetObject(L, 1, typeof(object));
                    string[] keys = translator.GetParams<string>(L, 2);
                    
                        string gen_ret = WJUtils.ReadDictStringByKeys( o, keys );
                        // The string result goes back as a Lua string instead of through PushAny.
                        LuaAPI.lua_pushstring(L, gen_ret);
                        
                    
                    
                    
                    return 1;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_ReadDictFloatByKeys_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                    // Same argument handling as the other ReadDict wrappers.
                    object o = translator.GetObject(L, 1, typeof(object));
                    string[] keys = translator.GetParams<string>(L, 2);
                    
                        float gen_ret = WJUtils.ReadDictFloatByKeys( o, keys );
                        // The float result is widened to a Lua number.
                        LuaAPI.lua_pushnumber(L, gen_ret);
                        
                    
                    
                    
                    return 1;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_ReadDictIntByKeys_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                    // Same argument handling as the other ReadDict wrappers.
                    object o = translator.GetObject(L, 1, typeof(object));
                    string[] keys = translator.GetParams<string>(L, 2);
                    
                        int gen_ret = WJUtils.ReadDictIntByKeys( o, keys );
                        // xlua_pushinteger pushes the int as a Lua integer rather than a
                        // floating-point number.
                        LuaAPI.xlua_pushinteger(L, gen_ret);
                        
                    
                    
                    
                    return 1;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_GameCenterLogin_xlua_st_(RealStatePtr L)
        {
            try {
                
                
                // No arguments and no results; Lua cannot tell from this call alone whether the
                // login succeeded.
                WJUtils.GameCenterLogin(  );
                
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_GameCenterShowLeaderBoard_xlua_st_(RealStatePtr L)
        {
            try {
                
                
                // No arguments and no results.
                WJUtils.GameCenterShowLeaderBoard(  );
                
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_GameCenterShowAchievement_xlua_st_(RealStatePtr L)
        {
            try {
                
                
                // No arguments and no results.
                WJUtils.GameCenterShowAchievement(  );
                
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_GameCenterSubmitScore_xlua_st_(RealStatePtr L)
        {
            try {
                
                    // The score is read as a 64-bit value, so scores beyond the 32-bit range can
                    // be passed; no type check is made, so a non-number argument is not rejected
                    // here.
                    long _score = LuaAPI.lua_toint64(L, 1);
                    string _leaderboardID = LuaAPI.lua_tostring(L, 2);
                    
                    WJUtils.GameCenterSubmitScore( _score, _leaderboardID );
                    
                    
                    
                    return 0;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_GameCenterSubmitAchievement_xlua_st_(RealStatePtr L)
        {
            try {
                
                    // The percentage is narrowed to float and not range-checked here, so negative
                    // values or values above any expected maximum are passed on unchanged.
                    float _percentComplete = (float)LuaAPI.lua_tonumber(L, 1);
                    string _achievementID = LuaAPI.lua_tostring(L, 2);
                    
                    WJUtils.GameCenterSubmitAchievement( _percentComplete, _achievementID );
                    
                    
                    
                    return 0;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_IsGetFreeUnlocked_xlua_st_(RealStatePtr L)
        {
            try {
                
                    // The tag is read without a type check and handed straight to
                    // WJUtils.IsGetFreeUnlocked.
                    string tag = LuaAPI.lua_tostring(L, 1);
                    
                        bool gen_ret = WJUtils.IsGetFreeUnlocked( tag );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                        
                    
                    
                    
                    return 1;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_SetGetFreeUnlocked_xlua_st_(RealStatePtr L)
        {
            try {
                
                    string tag = LuaAPI.lua_tostring(L, 1);
                    // lua_toboolean follows Lua truthiness: only nil and false give false, so 0 or
                    // "" as the second argument count as true, and an omitted argument gives
                    // false.
                    bool isUnlocked = LuaAPI.lua_toboolean(L, 2);
                    
                    WJUtils.SetGetFreeUnlocked( tag, isUnlocked );
                    
                    
                    
                    return 0;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_ClearGetFreeUnlocked_xlua_st_(RealStatePtr L)
        {
            try {
                
                
                // No arguments and no results.
                WJUtils.ClearGetFreeUnlocked(  );
                
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_IsGetFreeRewardVideoReady_xlua_st_(RealStatePtr L)
        {
            try {
			    // Branch choice depends on the argument count; counts other than 0, 1 or 2 fall
			    // through to the invalid-arguments error.
			    int gen_top = LuaAPI.lua_gettop(L);
            
            
            // The two-argument form needs a real boolean first and a string or nil unlock key
            // second.
            if (gen_top == 2&& LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TBOOLEAN&& (LuaAPI.lua_isnil(L, 2) || LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING)) 
            {
                bool showingCheck = LuaAPI.lua_toboolean(L, 1);
                string unlockKey = LuaAPI.lua_tostring(L, 2);
                
                    bool gen_ret = WJUtils.IsGetFreeRewardVideoReady( showingCheck, unlockKey );
                    LuaAPI.lua_pushboolean(L, gen_ret);
                    
                
                
                
                return 1;
            }
            if (gen_top == 1&& LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TBOOLEAN) 
            {
                bool showingCheck = LuaAPI.lua_toboolean(L, 1);
                
                    // With only the boolean given, the unlock key defaults to string.Empty.
                    bool gen_ret = WJUtils.IsGetFreeRewardVideoReady( showingCheck, string.Empty );
                    LuaAPI.lua_pushboolean(L, gen_ret);
                    
                
                
                
                return 1;
            }
            // With no arguments, showingCheck defaults to true and the key to string.Empty, so
            // IsGetFreeRewardVideoReady() calls WJUtils.IsGetFreeRewardVideoReady(true,
            // string.Empty).
            if (gen_top == 0) 
            {
                
                    bool gen_ret = WJUtils.IsGetFreeRewardVideoReady( true, string.Empty );
                    LuaAPI.lua_pushboolean(L, gen_ret);
                    
                
                
                
                return 1;
            }
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached when a branch's count matches but the types do not, e.g. a number as the
            // only argument, or when more than two arguments are passed.
            return LuaAPI.luaL_error(L, "invalid arguments to WJUtils.IsGetFreeRewardVideoReady!");
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_PlayGetFreeRewardVideo_xlua_st_(RealStatePtr L)
        {
            try {
			    int gen_top = LuaAPI.lua_gettop(L);
            
            
            // Here the unlock key comes first as string or nil, and the boolean second.
            if (gen_top == 2&& (LuaAPI.lua_isnil(L, 1) || LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TSTRING)&& LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TBOOLEAN) 
            {
                string unlockKey = LuaAPI.lua_tostring(L, 1);
                bool updateView = LuaAPI.lua_toboolean(L, 2);
                
                WJUtils.PlayGetFreeRewardVideo( unlockKey, updateView );
                
                
                
                return 0;
            }
            if (gen_top == 1&& (LuaAPI.lua_isnil(L, 1) || LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TSTRING)) 
            {
                string unlockKey = LuaAPI.lua_tostring(L, 1);
                
                // When updateView is omitted it defaults to true.
                WJUtils.PlayGetFreeRewardVideo( unlockKey, true );
                
                
                
                return 0;
            }
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached for zero arguments, more than two, or wrongly typed values, e.g. a boolean
            // as the first argument.
            return LuaAPI.luaL_error(L, "invalid arguments to WJUtils.PlayGetFreeRewardVideo!");
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_GetLastRewardVideoLockKey_xlua_st_(RealStatePtr L)
        {
            try {
                
                
                    // The returned key is pushed as a Lua string.
                    string gen_ret = WJUtils.GetLastRewardVideoLockKey(  );
                    LuaAPI.lua_pushstring(L, gen_ret);
                    
                
                
                
                return 1;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_SetUseReplacementInterstitial_xlua_st_(RealStatePtr L)
        {
            try {
                
                    // The flag uses Lua truthiness, so any value other than nil or false turns it
                    // on, and calling with no argument turns it off.
                    bool on = LuaAPI.lua_toboolean(L, 1);
                    
                    WJUtils.SetUseReplacementInterstitial( on );
                    
                    
                    
                    return 0;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_QueryAllFilePaths_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                    // The path is read from index 1 and isIgnoreLib from index 2 by Lua
                    // truthiness; neither is type-checked.
                    string path = LuaAPI.lua_tostring(L, 1);
                    bool isIgnoreLib = LuaAPI.lua_toboolean(L, 2);
                    // Every argument from index 3 on becomes an extension. Example:
                    // QueryAllFilePaths("dir", true, ".png", ".jpg") passes {".png", ".jpg"}.
                    string[] extensions = translator.GetParams<string>(L, 3);
                    
                        System.Collections.Generic.List<string> gen_ret = WJUtils.QueryAllFilePaths( path, isIgnoreLib, extensions );
                        // The list goes back through translator.Push as a single result rather
                        // than being unpacked into separate Lua values here.
                        translator.Push(L, gen_ret);
                        
                    
                    
                    
                    return 1;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_CheckAvailableSpace_xlua_st_(RealStatePtr L)
        {
            try {
                
                
                    // The int result is pushed as a Lua integer.
                    int gen_ret = WJUtils.CheckAvailableSpace(  );
                    LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                
                
                
                return 1;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_ClosestPointOnLine_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                    // The query point and the two line points are read from positions 1 to 3
                    // through the translator, which converts Lua-side vectors to Vector2.
                    UnityEngine.Vector2 p; translator.Get(L, 1, out p);
                    UnityEngine.Vector2 p0; translator.Get(L, 2, out p0);
                    UnityEngine.Vector2 p1; translator.Get(L, 3, out p1);
                    // c and t are out parameters filled by WJUtils.ClosestPointOnLine; they become
                    // extra Lua results after the boolean return value.
                    UnityEngine.Vector2 c;
                    float t;
                    
                        bool gen_ret = WJUtils.ClosestPointOnLine( p, p0, p1, out c, out t );
                        // The push order fixes Lua's result order, so a caller writes local ok, c,
                        // t = WJUtils.ClosestPointOnLine(p, p0, p1).
                        LuaAPI.lua_pushboolean(L, gen_ret);
                            translator.PushUnityEngineVector2(L, c);
                        LuaAPI.lua_pushnumber(L, t);
                        
                    
                    
                    
                    // Three results: the boolean, the Vector2 c, and the number t.
                    return 3;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_IsPointInPoly_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                    UnityEngine.Vector2 pt; translator.Get(L, 1, out pt);
                    // The explicit cast means a non-null value of another type from GetObject
                    // throws, and the catch block turns that into a Lua error.
                    UnityEngine.Vector2[] polygon = (UnityEngine.Vector2[])translator.GetObject(L, 2, typeof(UnityEngine.Vector2[]));
                    
                        bool gen_ret = WJUtils.IsPointInPoly( pt, polygon );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                        
                    
                    
                    
                    return 1;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_IsPointOnLine_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                    UnityEngine.Vector2 p; translator.Get(L, 1, out p);
                    UnityEngine.Vector2 vS; translator.Get(L, 2, out vS);
                    UnityEngine.Vector2 vE; translator.Get(L, 3, out vE);
                    
                        // The result is a float, not a boolean, and is pushed as a Lua number.
                        float gen_ret = WJUtils.IsPointOnLine( p, vS, vE );
                        LuaAPI.lua_pushnumber(L, gen_ret);
                        
                    
                    
                    
                    return 1;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_CalcLineIntersection_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                    UnityEngine.Vector2 p1; translator.Get(L, 1, out p1);
                    UnityEngine.Vector2 p2; translator.Get(L, 2, out p2);
                    UnityEngine.Vector2 p3; translator.Get(L, 3, out p3);
                    UnityEngine.Vector2 p4; translator.Get(L, 4, out p4);
                    
                        // Four points are read from positions 1 to 4 and the single Vector2 result
                        // is pushed back.
                        UnityEngine.Vector2 gen_ret = WJUtils.CalcLineIntersection( p1, p2, p3, p4 );
                            translator.PushUnityEngineVector2(L, gen_ret);
                        
                    
                    
                    
                    return 1;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_OptimizePolygon_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    // The count and Assignable checks below select a branch before anything is
			    // converted.
			    int gen_top = LuaAPI.lua_gettop(L);
            
            
            // Assignable confirms the first argument can convert to Vector2[] before it is read,
            // and the tolerance must be a Lua number.
            if (gen_top == 2&& translator.Assignable<UnityEngine.Vector2[]>(L, 1)&& LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER) 
            {
                UnityEngine.Vector2[] coords = (UnityEngine.Vector2[])translator.GetObject(L, 1, typeof(UnityEngine.Vector2[]));
                UnityEngine.Vector2[] poly;
                float tolerance = (float)LuaAPI.lua_tonumber(L, 2);
                
                // The optimized polygon arrives through the out parameter poly, and only that
                // array is returned to Lua; coords is not pushed back.
                WJUtils.OptimizePolygon( coords, out poly, tolerance );
                        translator.Push(L, poly);
                        
                
                
                
                return 1;
            }
            if (gen_top == 1&& translator.Assignable<UnityEngine.Vector2[]>(L, 1)) 
            {
                UnityEngine.Vector2[] coords = (UnityEngine.Vector2[])translator.GetObject(L, 1, typeof(UnityEngine.Vector2[]));
                UnityEngine.Vector2[] poly;
                
                // With the tolerance omitted it defaults to 1f.
                WJUtils.OptimizePolygon( coords, out poly, 1f );
                        translator.Push(L, poly);
                        
                
                
                
                return 1;
            }
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached when the first argument cannot convert to Vector2[], the tolerance is not a
            // number, or the count is not 1 or 2.
            return LuaAPI.luaL_error(L, "invalid arguments to WJUtils.OptimizePolygon!");
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_CalcIncludedAngle_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    int gen_top = LuaAPI.lua_gettop(L);
            
            
            // The Vector3 check runs first, so when both arguments can be taken as Vector3 the
            // Vector3 overload of CalcIncludedAngle is used; the Vector2 branch runs only when
            // they cannot.
            if (gen_top == 2&& translator.Assignable<UnityEngine.Vector3>(L, 1)&& translator.Assignable<UnityEngine.Vector3>(L, 2)) 
            {
                UnityEngine.Vector3 fromVector3; translator.Get(L, 1, out fromVector3);
                UnityEngine.Vector3 toVector3; translator.Get(L, 2, out toVector3);
                    
                    float gen_ret = WJUtils.CalcIncludedAngle( fromVector3, toVector3 );
                    LuaAPI.lua_pushnumber(L, gen_ret);
                    
                
                
                
                return 1;
            }
            // Also needs exactly two arguments, both assignable to Vector2.
            if (gen_top == 2&& translator.Assignable<UnityEngine.Vector2>(L, 1)&& translator.Assignable<UnityEngine.Vector2>(L, 2)) 
            {
                UnityEngine.Vector2 fromVector2; translator.Get(L, 1, out fromVector2);
                UnityEngine.Vector2 toVector2; translator.Get(L, 2, out toVector2);
                    
                    float gen_ret = WJUtils.CalcIncludedAngle( fromVector2, toVector2 );
                    LuaAPI.lua_pushnumber(L, gen_ret);
                    
                
                
                
                return 1;
            }
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached for any count other than two or when neither vector type fits both
            // arguments.
            return LuaAPI.luaL_error(L, "invalid arguments to WJUtils.CalcIncludedAngle!");
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_CalcGamaObjectBoundsInWorld_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                    // The cast throws for a value of another non-null type, which the catch block
                    // reports as a Lua error.
                    UnityEngine.GameObject targetGO = (UnityEngine.GameObject)translator.GetObject(L, 1, typeof(UnityEngine.GameObject));
                    
                        UnityEngine.Bounds gen_ret = WJUtils.CalcGamaObjectBoundsInWorld( targetGO );
                            // The Bounds result is pushed through the translator's dedicated
                            // Bounds method.
                            translator.PushUnityEngineBounds(L, gen_ret);
                        
                    
                    
                    
                    return 1;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_Clamp_xlua_st_(RealStatePtr L)
        {
            try {
			    // Only five or four numeric arguments match; anything else reaches the
			    // invalid-arguments error.
			    int gen_top = LuaAPI.lua_gettop(L);
            
            
            // All five arguments must be Lua numbers; each is narrowed from double to float.
            if (gen_top == 5&& LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER&& LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER&& LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TNUMBER&& LuaAPI.lua_type(L, 4) == LuaTypes.LUA_TNUMBER&& LuaAPI.lua_type(L, 5) == LuaTypes.LUA_TNUMBER) 
            {
                float val = (float)LuaAPI.lua_tonumber(L, 1);
                float rangeThresh0 = (float)LuaAPI.lua_tonumber(L, 2);
                float rangeThresh1 = (float)LuaAPI.lua_tonumber(L, 3);
                float orConstant0 = (float)LuaAPI.lua_tonumber(L, 4);
                float orConstant1 = (float)LuaAPI.lua_tonumber(L, 5);
                
                    float gen_ret = WJUtils.Clamp( val, rangeThresh0, rangeThresh1, orConstant0, orConstant1 );
                    LuaAPI.lua_pushnumber(L, gen_ret);
                    
                
                
                
                return 1;
            }
            // The four-argument form supplies 2f as the fifth value. Example: Clamp(5, 0, 10, 1)
            // calls WJUtils.Clamp(5f, 0f, 10f, 1f, 2f).
            if (gen_top == 4&& LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER&& LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER&& LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TNUMBER&& LuaAPI.lua_type(L, 4) == LuaTypes.LUA_TNUMBER) 
            {
                float val = (float)LuaAPI.lua_tonumber(L, 1);
                float rangeThresh0 = (float)LuaAPI.lua_tonumber(L, 2);
                float rangeThresh1 = (float)LuaAPI.lua_tonumber(L, 3);
                float orConstant = (float)LuaAPI.lua_tonumber(L, 4);
                
                    float gen_ret = WJUtils.Clamp( val, rangeThresh0, rangeThresh1, orConstant, 2f );
                    LuaAPI.lua_pushnumber(L, gen_ret);
                    
                
                
                
                return 1;
            }
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached when the count is not 4 or 5 or any argument is not a number.
            return LuaAPI.luaL_error(L, "invalid arguments to WJUtils.Clamp!");
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_HighPerformanceSin_xlua_st_(RealStatePtr L)
        {
            try {
                
                    // No type check: lua_tonumber gives 0 for a value that cannot convert, so
                    // HighPerformanceSin with a non-numeric argument computes on 0.
                    float f = (float)LuaAPI.lua_tonumber(L, 1);
                    
                        float gen_ret = WJUtils.HighPerformanceSin( f );
                        LuaAPI.lua_pushnumber(L, gen_ret);
                        
                    
                    
                    
                    return 1;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_HighPerformanceCos_xlua_st_(RealStatePtr L)
        {
            try {
                
                    // Same conversion as HighPerformanceSin: a non-numeric argument becomes 0, and
                    // the float result is pushed as a Lua number.
                    float f = (float)LuaAPI.lua_tonumber(L, 1);
                    
                        float gen_ret = WJUtils.HighPerformanceCos( f );
                        LuaAPI.lua_pushnumber(L, gen_ret);
                        
                    
                    
                    
                    return 1;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_Sqrt_xlua_st_(RealStatePtr L)
        {
            try {
                
                    // The argument is read without a type check and narrowed to float before being
                    // passed to WJUtils.Sqrt.
                    float f = (float)LuaAPI.lua_tonumber(L, 1);
                    
                        float gen_ret = WJUtils.Sqrt( f );
                        LuaAPI.lua_pushnumber(L, gen_ret);
                        
                    
                    
                    
                    return 1;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
		
		
		
    }
}
