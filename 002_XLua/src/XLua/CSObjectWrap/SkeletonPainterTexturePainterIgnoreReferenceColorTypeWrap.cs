/*
 * Lets Lua scripts use the nested IgnoreReferenceColorType enum. __Register publishes Off,
 * IgnoreColor and IgnoreAll plus a __CastFrom function on the Lua class table. __CastFrom converts
 * a Lua integer or member-name string into that enum and pushes it through the translator's typed
 * push method. Registration has to happen on a given Lua state first, since both methods fetch the
 * same translator for that state from ObjectTranslatorPool.
 */
namespace XLua.CSObjectWrap
{
    using System;
    using XLua;
    using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;
    using RealStatePtr = System.IntPtr;

    public class SkeletonPainterTexturePainterIgnoreReferenceColorTypeWrap
	{
		private static LuaCSFunction cachedFunction;
		public SkeletonPainterTexturePainterIgnoreReferenceColorTypeWrap()
		{
		}
		public static void __Register(RealStatePtr L)
		{
			ObjectTranslatorExtensions translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
			// The object side registers nothing, so Lua sees values of this enum with no instance
			// methods or properties.
			Utils.BeginObjectRegister(typeof(SkeletonPainter.TexturePainter.IgnoreReferenceColorType), L, translator, 0, 0, 0, 0, -1);
			Utils.EndObjectRegister(typeof(SkeletonPainter.TexturePainter.IgnoreReferenceColorType), L, translator, null, null, null, null, null);
			// Four class fields: the three named values and the cast function registered below.
			Utils.BeginClassRegister(typeof(SkeletonPainter.TexturePainter.IgnoreReferenceColorType), L, null, 4, 0, 0);
			Utils.RegisterObject(L, translator, -4, "Off", SkeletonPainter.TexturePainter.IgnoreReferenceColorType.Off);
			Utils.RegisterObject(L, translator, -4, "IgnoreColor", SkeletonPainter.TexturePainter.IgnoreReferenceColorType.IgnoreColor);
			Utils.RegisterObject(L, translator, -4, "IgnoreAll", SkeletonPainter.TexturePainter.IgnoreReferenceColorType.IgnoreAll);
			Utils.RegisterFunc(L, -4, "__CastFrom", __CastFrom);
			Utils.EndClassRegister(typeof(SkeletonPainter.TexturePainter.IgnoreReferenceColorType), L, translator);
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int __CastFrom(System.IntPtr L)
		{
			ObjectTranslatorExtensions translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
			LuaTypes lua_type = XLua.LuaDLL.Lua.lua_type(L, 1);
			if (lua_type == LuaTypes.LUA_TNUMBER)
			{
				// The integer is cast unchecked, so for example 9 produces an enum value of 9
				// whether or not a member has it.
				translator.PushSkeletonPainterTexturePainterIgnoreReferenceColorType(L, (SkeletonPainter.TexturePainter.IgnoreReferenceColorType)XLua.LuaDLL.Lua.xlua_tointeger(L, 1));
			}
			else
			{
				// Booleans, tables, nil and any other type that is neither number nor string end
				// in a Lua error naming the type received.
				if (lua_type != LuaTypes.LUA_TSTRING)
				{
					return XLua.LuaDLL.Lua.luaL_error(L, "invalid lua type for SkeletonPainter.TexturePainter.IgnoreReferenceColorType! Expect number or string, got + " + lua_type);
				}
				if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "Off"))
				{
					translator.PushSkeletonPainterTexturePainterIgnoreReferenceColorType(L, SkeletonPainter.TexturePainter.IgnoreReferenceColorType.Off);
				}
				else if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "IgnoreColor"))
				{
					translator.PushSkeletonPainterTexturePainterIgnoreReferenceColorType(L, SkeletonPainter.TexturePainter.IgnoreReferenceColorType.IgnoreColor);
				}
				else
				{
					// Names are tested in the order Off, IgnoreColor, IgnoreAll, and a string
					// matching none of them raises a Lua error.
					if (!XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "IgnoreAll"))
					{
						return XLua.LuaDLL.Lua.luaL_error(L, "invalid string for SkeletonPainter.TexturePainter.IgnoreReferenceColorType!");
					}
					translator.PushSkeletonPainterTexturePainterIgnoreReferenceColorType(L, SkeletonPainter.TexturePainter.IgnoreReferenceColorType.IgnoreAll);
				}
			}
			// Returns the count of values pushed, here the single converted enum.
			return 1;
		}
	}
}
