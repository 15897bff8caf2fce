/*
 * Lets Lua scripts get the device agent, run its Init and read seven string values from it.
 * Register installs the callbacks under their Lua names. Scripts get an object through GetInstance
 * or New and pass it as argument 1 to Init and to each getter. A getter checks the argument count,
 * fetches self, calls the agent method and pushes the returned string.
 */
using System;
using LuaInterface;

/// <summary>
/// Exposes com.zenveren.C_DevicesAgent to Lua as "C_DevicesAgent". Every getter is an instance
/// method taking only self, so each one checks for exactly one argument and pushes back exactly one
/// string.
/// </summary>
public class com_zenveren_C_DevicesAgentWrap
{
	public static void Register(IntPtr L)
	{
		// These strings are the names Lua sees, so renaming one here breaks every script that uses
		// the old name, while the C# callback names can change freely.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetInstance", new LuaCSFunction(com_zenveren_C_DevicesAgentWrap.GetInstance)),
			new LuaMethod("Init", new LuaCSFunction(com_zenveren_C_DevicesAgentWrap.Init)),
			new LuaMethod("getPhoneOaid", new LuaCSFunction(com_zenveren_C_DevicesAgentWrap.getPhoneOaid)),
			new LuaMethod("getPhoneImei", new LuaCSFunction(com_zenveren_C_DevicesAgentWrap.getPhoneImei)),
			new LuaMethod("getPhoneAndroidId", new LuaCSFunction(com_zenveren_C_DevicesAgentWrap.getPhoneAndroidId)),
			new LuaMethod("getUserAgent", new LuaCSFunction(com_zenveren_C_DevicesAgentWrap.getUserAgent)),
			new LuaMethod("getIP", new LuaCSFunction(com_zenveren_C_DevicesAgentWrap.getIP)),
			new LuaMethod("getIMSI", new LuaCSFunction(com_zenveren_C_DevicesAgentWrap.getIMSI)),
			new LuaMethod("getMacAddress", new LuaCSFunction(com_zenveren_C_DevicesAgentWrap.getMacAddress)),
			new LuaMethod("New", new LuaCSFunction(com_zenveren_C_DevicesAgentWrap._Createcom_zenveren_C_DevicesAgent)),
			new LuaMethod("GetClassType", new LuaCSFunction(com_zenveren_C_DevicesAgentWrap.GetClassType))
		};
		// No fields are registered, so device values are reachable only through the getter calls.
		LuaField[] fields = new LuaField[0];
		LuaScriptMgr.RegisterLib(L, "C_DevicesAgent", typeof(com.zenveren.C_DevicesAgent), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _Createcom_zenveren_C_DevicesAgent(IntPtr L)
	{
		// Only zero arguments are accepted, and any argument makes New raise a Lua error rather
		// than be ignored.
		if (LuaDLL.lua_gettop(L) == 0)
		{
			com.zenveren.C_DevicesAgent obj = new com.zenveren.C_DevicesAgent();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: com.zenveren.C_DevicesAgent.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, com_zenveren_C_DevicesAgentWrap.classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetInstance(IntPtr L)
	{
		// GetInstance is called with a dot and no arguments, and a colon call that adds a table
		// fails this check.
		LuaScriptMgr.CheckArgsCount(L, 0);
		com.zenveren.C_DevicesAgent instance = com.zenveren.C_DevicesAgent.GetInstance();
		LuaScriptMgr.PushObject(L, instance);
		// Returns 1 because exactly one value, the agent object, was pushed.
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Init(IntPtr L)
	{
		// Init takes only self, so any count other than 1 raises a Lua error before agent code
		// runs.
		LuaScriptMgr.CheckArgsCount(L, 1);
		com.zenveren.C_DevicesAgent c_DevicesAgent = (com.zenveren.C_DevicesAgent)LuaScriptMgr.GetNetObjectSelf(L, 1, "com.zenveren.C_DevicesAgent");
		c_DevicesAgent.Init();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int getPhoneOaid(IntPtr L)
	{
		// Nothing here checks that Init has run before a getter, so any required order is left to
		// the agent itself.
		LuaScriptMgr.CheckArgsCount(L, 1);
		// If argument 1 is not this agent type, the lookup by type name rejects it before the
		// getter runs.
		com.zenveren.C_DevicesAgent c_DevicesAgent = (com.zenveren.C_DevicesAgent)LuaScriptMgr.GetNetObjectSelf(L, 1, "com.zenveren.C_DevicesAgent");
		string s = c_DevicesAgent.getPhoneOaid();
		LuaScriptMgr.Push(L, s);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int getPhoneImei(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		com.zenveren.C_DevicesAgent c_DevicesAgent = (com.zenveren.C_DevicesAgent)LuaScriptMgr.GetNetObjectSelf(L, 1, "com.zenveren.C_DevicesAgent");
		string s = c_DevicesAgent.getPhoneImei();
		LuaScriptMgr.Push(L, s);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int getPhoneAndroidId(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		com.zenveren.C_DevicesAgent c_DevicesAgent = (com.zenveren.C_DevicesAgent)LuaScriptMgr.GetNetObjectSelf(L, 1, "com.zenveren.C_DevicesAgent");
		string s = c_DevicesAgent.getPhoneAndroidId();
		LuaScriptMgr.Push(L, s);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int getUserAgent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		com.zenveren.C_DevicesAgent c_DevicesAgent = (com.zenveren.C_DevicesAgent)LuaScriptMgr.GetNetObjectSelf(L, 1, "com.zenveren.C_DevicesAgent");
		string s = c_DevicesAgent.getUserAgent();
		LuaScriptMgr.Push(L, s);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int getIP(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		com.zenveren.C_DevicesAgent c_DevicesAgent = (com.zenveren.C_DevicesAgent)LuaScriptMgr.GetNetObjectSelf(L, 1, "com.zenveren.C_DevicesAgent");
		string s = c_DevicesAgent.getIP();
		LuaScriptMgr.Push(L, s);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int getIMSI(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		com.zenveren.C_DevicesAgent c_DevicesAgent = (com.zenveren.C_DevicesAgent)LuaScriptMgr.GetNetObjectSelf(L, 1, "com.zenveren.C_DevicesAgent");
		string s = c_DevicesAgent.getIMSI();
		LuaScriptMgr.Push(L, s);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int getMacAddress(IntPtr L)
	{
		// The MAC address getter follows the same count, self and push path as the six getters
		// above it.
		LuaScriptMgr.CheckArgsCount(L, 1);
		com.zenveren.C_DevicesAgent c_DevicesAgent = (com.zenveren.C_DevicesAgent)LuaScriptMgr.GetNetObjectSelf(L, 1, "com.zenveren.C_DevicesAgent");
		string s = c_DevicesAgent.getMacAddress();
		LuaScriptMgr.Push(L, s);
		return 1;
	}

	/// <summary>
	/// Set once and pushed unchanged by GetClassType.
	/// </summary>
	private static Type classType = typeof(com.zenveren.C_DevicesAgent);
}
