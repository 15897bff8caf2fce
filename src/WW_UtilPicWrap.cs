/*
 * Binds the static helpers of WW.UtilPic into a Lua library named "UtilPic". Register builds a
 * table that maps names to callbacks and passes it to LuaScriptMgr.RegisterLib. Each callback
 * reads its arguments from the Lua stack by position, calls the static method and pushes any
 * result back. Register must run on the Lua state before scripts use these names.
 */
using System;
using LuaInterface;

public class WW_UtilPicWrap
{
	public static void Register(IntPtr L)
	{
		// Each entry pairs the name Lua scripts call with its callback, and only these five names
		// are reachable from Lua.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetGUISpriteByAtlas", new LuaCSFunction(WW_UtilPicWrap.GetGUISpriteByAtlas)),
			new LuaMethod("UnloadSprite", new LuaCSFunction(WW_UtilPicWrap.UnloadSprite)),
			new LuaMethod("addPerfabByAllPathName", new LuaCSFunction(WW_UtilPicWrap.addPerfabByAllPathName)),
			new LuaMethod("New", new LuaCSFunction(WW_UtilPicWrap._CreateWW_UtilPic)),
			new LuaMethod("GetClassType", new LuaCSFunction(WW_UtilPicWrap.GetClassType))
		};
		// Empty, so the library exposes no fields or properties.
		LuaField[] fields = new LuaField[0];
		LuaScriptMgr.RegisterLib(L, "UtilPic", typeof(WW.UtilPic), regs, fields, typeof(object));
	}

	/// <summary>
	/// Each callback returns the number of values it left on the Lua stack for the caller.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateWW_UtilPic(IntPtr L)
	{
		// Only a zero-argument call builds an object; UtilPic.New(x) with any argument raises a
		// Lua error instead.
		if (LuaDLL.lua_gettop(L) == 0)
		{
			WW.UtilPic obj = new WW.UtilPic();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: WW.UtilPic.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, WW_UtilPicWrap.classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetGUISpriteByAtlas(IntPtr L)
	{
		// A call with any argument count other than one raises a Lua error before the string is
		// read.
		LuaScriptMgr.CheckArgsCount(L, 1);
		string luaString = LuaScriptMgr.GetLuaString(L, 1);
		UnityEngine.Sprite sprite = WW.UtilPic.GetGUISpriteByAtlas(luaString);
		LuaScriptMgr.Push(L, sprite);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int UnloadSprite(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		WW.UtilPic.UnloadSprite();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int addPerfabByAllPathName(IntPtr L)
	{
		// Argument 1 is read as a string and argument 2 must be a Unity GameObject, which is
		// passed on as the parent.
		LuaScriptMgr.CheckArgsCount(L, 2);
		string luaString = LuaScriptMgr.GetLuaString(L, 1);
		UnityEngine.GameObject pfParentGo = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
		UnityEngine.GameObject gameObject = WW.UtilPic.addPerfabByAllPathName(luaString, pfParentGo);
		LuaScriptMgr.Push(L, gameObject);
		return 1;
	}

	private static Type classType = typeof(WW.UtilPic);
}
