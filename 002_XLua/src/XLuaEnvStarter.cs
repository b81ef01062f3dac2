/*
 * Awake registers factories that LuaEnv uses to build extended translators and delegate bridges;
 * Start then destroys the object, while the static registrations remain.
 */
using System;
using UnityEngine;
using XLua;

public class XLuaEnvStarter : MonoBehaviour {
	private void Awake() {
		LuaEnv.CreateObjectTranslatorDelegate = (LuaEnv env, System.IntPtr ptr) => {
			return new ObjectTranslatorExtensions(env, ptr);
		};
		LuaEnv.CreateDelegateBridgeDelegate = (int reference, LuaEnv luaenv) => {
			return new DelegateBridgeExtensions(reference, luaenv);
		};
	}
	private void Start() {
		Destroy(gameObject);
	}
}
