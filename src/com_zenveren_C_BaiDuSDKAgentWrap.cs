/*
 * Exposes the agent's instance access, its constructor and its reporting calls to Lua. Register
 * installs each callback under its Lua name. Scripts obtain an object through GetInstance or New,
 * then pass it to Init and the Send calls. Each of those reads its one remaining argument by
 * position, converts it to a string or an int, and forwards it. Init and every Send callback push
 * nothing and return 0, so they give Lua no return value.
 */
using System;
using LuaInterface;

/// <summary>
/// Exposes com.zenveren.C_BaiDuSDKAgent to Lua as "C_BaiDuSDKAgent". Instance methods count the
/// object itself as argument 1, so scripts call them with colon syntax on the object returned by
/// GetInstance.
/// </summary>
public class com_zenveren_C_BaiDuSDKAgentWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetInstance", new LuaCSFunction(com_zenveren_C_BaiDuSDKAgentWrap.GetInstance)),
			new LuaMethod("Init", new LuaCSFunction(com_zenveren_C_BaiDuSDKAgentWrap.Init)),
			new LuaMethod("SendRegister", new LuaCSFunction(com_zenveren_C_BaiDuSDKAgentWrap.SendRegister)),
			new LuaMethod("SendLogin", new LuaCSFunction(com_zenveren_C_BaiDuSDKAgentWrap.SendLogin)),
			new LuaMethod("SendCreateRole", new LuaCSFunction(com_zenveren_C_BaiDuSDKAgentWrap.SendCreateRole)),
			new LuaMethod("SendUpLevel", new LuaCSFunction(com_zenveren_C_BaiDuSDKAgentWrap.SendUpLevel)),
			new LuaMethod("SendPay", new LuaCSFunction(com_zenveren_C_BaiDuSDKAgentWrap.SendPay)),
			new LuaMethod("New", new LuaCSFunction(com_zenveren_C_BaiDuSDKAgentWrap._Createcom_zenveren_C_BaiDuSDKAgent)),
			new LuaMethod("GetClassType", new LuaCSFunction(com_zenveren_C_BaiDuSDKAgentWrap.GetClassType))
		};
		LuaField[] fields = new LuaField[0];
		// The name given here is the global that scripts use, and it differs from the full .NET
		// type name used in the error texts and self lookups below.
		LuaScriptMgr.RegisterLib(L, "C_BaiDuSDKAgent", typeof(com.zenveren.C_BaiDuSDKAgent), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _Createcom_zenveren_C_BaiDuSDKAgent(IntPtr L)
	{
		// New takes no arguments, and passing any makes luaL_error report the failure to the
		// script.
		if (LuaDLL.lua_gettop(L) == 0)
		{
			com.zenveren.C_BaiDuSDKAgent obj = new com.zenveren.C_BaiDuSDKAgent();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: com.zenveren.C_BaiDuSDKAgent.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, com_zenveren_C_BaiDuSDKAgentWrap.classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetInstance(IntPtr L)
	{
		// A call that passes any argument, such as a colon call that adds the library table, fails
		// this count check.
		LuaScriptMgr.CheckArgsCount(L, 0);
		com.zenveren.C_BaiDuSDKAgent instance = com.zenveren.C_BaiDuSDKAgent.GetInstance();
		// PushObject wraps the returned .NET object, so later calls can hand it back as argument
		// 1.
		LuaScriptMgr.PushObject(L, instance);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Init(IntPtr L)
	{
		// The count of 1 is self alone, so calling Init with a dot and no object fails here.
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The type name lets GetNetObjectSelf check that argument 1 is this agent before the cast.
		com.zenveren.C_BaiDuSDKAgent c_BaiDuSDKAgent = (com.zenveren.C_BaiDuSDKAgent)LuaScriptMgr.GetNetObjectSelf(L, 1, "com.zenveren.C_BaiDuSDKAgent");
		c_BaiDuSDKAgent.Init();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SendRegister(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		com.zenveren.C_BaiDuSDKAgent c_BaiDuSDKAgent = (com.zenveren.C_BaiDuSDKAgent)LuaScriptMgr.GetNetObjectSelf(L, 1, "com.zenveren.C_BaiDuSDKAgent");
		string luaString = LuaScriptMgr.GetLuaString(L, 2);
		c_BaiDuSDKAgent.SendRegister(luaString);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SendLogin(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		com.zenveren.C_BaiDuSDKAgent c_BaiDuSDKAgent = (com.zenveren.C_BaiDuSDKAgent)LuaScriptMgr.GetNetObjectSelf(L, 1, "com.zenveren.C_BaiDuSDKAgent");
		string luaString = LuaScriptMgr.GetLuaString(L, 2);
		c_BaiDuSDKAgent.SendLogin(luaString);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SendCreateRole(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		com.zenveren.C_BaiDuSDKAgent c_BaiDuSDKAgent = (com.zenveren.C_BaiDuSDKAgent)LuaScriptMgr.GetNetObjectSelf(L, 1, "com.zenveren.C_BaiDuSDKAgent");
		string luaString = LuaScriptMgr.GetLuaString(L, 2);
		c_BaiDuSDKAgent.SendCreateRole(luaString);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SendUpLevel(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		com.zenveren.C_BaiDuSDKAgent c_BaiDuSDKAgent = (com.zenveren.C_BaiDuSDKAgent)LuaScriptMgr.GetNetObjectSelf(L, 1, "com.zenveren.C_BaiDuSDKAgent");
		// Lua numbers arrive as doubles and the cast truncates toward zero, so a level of 12.9
		// reaches SendUpLevel as 12 and -3.5 as -3.
		int level = (int)LuaScriptMgr.GetNumber(L, 2);
		c_BaiDuSDKAgent.SendUpLevel(level);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SendPay(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		com.zenveren.C_BaiDuSDKAgent c_BaiDuSDKAgent = (com.zenveren.C_BaiDuSDKAgent)LuaScriptMgr.GetNetObjectSelf(L, 1, "com.zenveren.C_BaiDuSDKAgent");
		// The same truncation applies here: an amount of 6.99 is passed as 6, so any fraction is
		// lost.
		int amount = (int)LuaScriptMgr.GetNumber(L, 2);
		c_BaiDuSDKAgent.SendPay(amount);
		return 0;
	}

	/// <summary>
	/// Set once, so GetClassType pushes the same Type object on every call.
	/// </summary>
	private static Type classType = typeof(com.zenveren.C_BaiDuSDKAgent);
}
