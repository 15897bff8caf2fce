/*
 * Binds another reporting agent to Lua. Register installs eleven callbacks. Scripts get an object
 * through GetInstance or New, then pass it as argument 1 to Init and the Send calls. Those calls
 * read their other arguments by position, convert each to a string or an int, and forward them.
 * Only New, GetInstance and GetClassType push a result, and Init and every Send call return 0.
 */
using System;
using LuaInterface;

/// <summary>
/// Exposes com.zenveren.C_GuangDianTongSDKAgent to Lua as "C_GuangDianTongSDKAgent". Besides the
/// events the other agent reports, it has separate register and register-finish calls, a
/// login-finish call and a pay-way call.
/// </summary>
public class com_zenveren_C_GuangDianTongSDKAgentWrap
{
	public static void Register(IntPtr L)
	{
		// Several Lua names match those of the other agent's library, but SendPay here takes four
		// values after self instead of one, so shared script code must branch on which agent it
		// holds.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetInstance", new LuaCSFunction(com_zenveren_C_GuangDianTongSDKAgentWrap.GetInstance)),
			new LuaMethod("Init", new LuaCSFunction(com_zenveren_C_GuangDianTongSDKAgentWrap.Init)),
			new LuaMethod("SendRegister", new LuaCSFunction(com_zenveren_C_GuangDianTongSDKAgentWrap.SendRegister)),
			new LuaMethod("SendRegisterFinish", new LuaCSFunction(com_zenveren_C_GuangDianTongSDKAgentWrap.SendRegisterFinish)),
			new LuaMethod("SendLoginFinish", new LuaCSFunction(com_zenveren_C_GuangDianTongSDKAgentWrap.SendLoginFinish)),
			new LuaMethod("SendCreateRole", new LuaCSFunction(com_zenveren_C_GuangDianTongSDKAgentWrap.SendCreateRole)),
			new LuaMethod("SendUpLevel", new LuaCSFunction(com_zenveren_C_GuangDianTongSDKAgentWrap.SendUpLevel)),
			new LuaMethod("SendPayWay", new LuaCSFunction(com_zenveren_C_GuangDianTongSDKAgentWrap.SendPayWay)),
			new LuaMethod("SendPay", new LuaCSFunction(com_zenveren_C_GuangDianTongSDKAgentWrap.SendPay)),
			new LuaMethod("New", new LuaCSFunction(com_zenveren_C_GuangDianTongSDKAgentWrap._Createcom_zenveren_C_GuangDianTongSDKAgent)),
			new LuaMethod("GetClassType", new LuaCSFunction(com_zenveren_C_GuangDianTongSDKAgentWrap.GetClassType))
		};
		LuaField[] fields = new LuaField[0];
		LuaScriptMgr.RegisterLib(L, "C_GuangDianTongSDKAgent", typeof(com.zenveren.C_GuangDianTongSDKAgent), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _Createcom_zenveren_C_GuangDianTongSDKAgent(IntPtr L)
	{
		// Zero arguments only, and anything else makes New raise a Lua error.
		if (LuaDLL.lua_gettop(L) == 0)
		{
			com.zenveren.C_GuangDianTongSDKAgent obj = new com.zenveren.C_GuangDianTongSDKAgent();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: com.zenveren.C_GuangDianTongSDKAgent.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, com_zenveren_C_GuangDianTongSDKAgentWrap.classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetInstance(IntPtr L)
	{
		// Called with a dot and no arguments, so a colon call fails this count.
		LuaScriptMgr.CheckArgsCount(L, 0);
		com.zenveren.C_GuangDianTongSDKAgent instance = com.zenveren.C_GuangDianTongSDKAgent.GetInstance();
		LuaScriptMgr.PushObject(L, instance);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Init(IntPtr L)
	{
		// Init takes self alone, and any other count raises a Lua error before the agent is
		// touched.
		LuaScriptMgr.CheckArgsCount(L, 1);
		com.zenveren.C_GuangDianTongSDKAgent c_GuangDianTongSDKAgent = (com.zenveren.C_GuangDianTongSDKAgent)LuaScriptMgr.GetNetObjectSelf(L, 1, "com.zenveren.C_GuangDianTongSDKAgent");
		c_GuangDianTongSDKAgent.Init();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SendRegister(IntPtr L)
	{
		// Register and register-finish have the same shape, self plus one string, so a swapped
		// call still runs and only the Lua name tells the two apart.
		LuaScriptMgr.CheckArgsCount(L, 2);
		com.zenveren.C_GuangDianTongSDKAgent c_GuangDianTongSDKAgent = (com.zenveren.C_GuangDianTongSDKAgent)LuaScriptMgr.GetNetObjectSelf(L, 1, "com.zenveren.C_GuangDianTongSDKAgent");
		string luaString = LuaScriptMgr.GetLuaString(L, 2);
		c_GuangDianTongSDKAgent.SendRegister(luaString);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SendRegisterFinish(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		com.zenveren.C_GuangDianTongSDKAgent c_GuangDianTongSDKAgent = (com.zenveren.C_GuangDianTongSDKAgent)LuaScriptMgr.GetNetObjectSelf(L, 1, "com.zenveren.C_GuangDianTongSDKAgent");
		string luaString = LuaScriptMgr.GetLuaString(L, 2);
		c_GuangDianTongSDKAgent.SendRegisterFinish(luaString);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SendLoginFinish(IntPtr L)
	{
		// The login-finish report carries one string after self, read from argument 2.
		LuaScriptMgr.CheckArgsCount(L, 2);
		com.zenveren.C_GuangDianTongSDKAgent c_GuangDianTongSDKAgent = (com.zenveren.C_GuangDianTongSDKAgent)LuaScriptMgr.GetNetObjectSelf(L, 1, "com.zenveren.C_GuangDianTongSDKAgent");
		string luaString = LuaScriptMgr.GetLuaString(L, 2);
		c_GuangDianTongSDKAgent.SendLoginFinish(luaString);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SendCreateRole(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		com.zenveren.C_GuangDianTongSDKAgent c_GuangDianTongSDKAgent = (com.zenveren.C_GuangDianTongSDKAgent)LuaScriptMgr.GetNetObjectSelf(L, 1, "com.zenveren.C_GuangDianTongSDKAgent");
		string luaString = LuaScriptMgr.GetLuaString(L, 2);
		c_GuangDianTongSDKAgent.SendCreateRole(luaString);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SendUpLevel(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		com.zenveren.C_GuangDianTongSDKAgent c_GuangDianTongSDKAgent = (com.zenveren.C_GuangDianTongSDKAgent)LuaScriptMgr.GetNetObjectSelf(L, 1, "com.zenveren.C_GuangDianTongSDKAgent");
		// The cast truncates the Lua double toward zero, so a level of 30.7 is sent as 30.
		int level = (int)LuaScriptMgr.GetNumber(L, 2);
		c_GuangDianTongSDKAgent.SendUpLevel(level);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SendPayWay(IntPtr L)
	{
		// The pay way is reported as a call of its own with one string, separate from SendPay.
		LuaScriptMgr.CheckArgsCount(L, 2);
		com.zenveren.C_GuangDianTongSDKAgent c_GuangDianTongSDKAgent = (com.zenveren.C_GuangDianTongSDKAgent)LuaScriptMgr.GetNetObjectSelf(L, 1, "com.zenveren.C_GuangDianTongSDKAgent");
		string luaString = LuaScriptMgr.GetLuaString(L, 2);
		c_GuangDianTongSDKAgent.SendPayWay(luaString);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SendPay(IntPtr L)
	{
		// A count of five is self plus four values, so a script that uses the two-argument form
		// from the other agent fails here with a Lua error.
		LuaScriptMgr.CheckArgsCount(L, 5);
		com.zenveren.C_GuangDianTongSDKAgent c_GuangDianTongSDKAgent = (com.zenveren.C_GuangDianTongSDKAgent)LuaScriptMgr.GetNetObjectSelf(L, 1, "com.zenveren.C_GuangDianTongSDKAgent");
		// Arguments 2 to 4 are read as strings and forwarded in the same order, so swapping them
		// in Lua swaps them in the agent call with no error.
		string luaString = LuaScriptMgr.GetLuaString(L, 2);
		string luaString2 = LuaScriptMgr.GetLuaString(L, 3);
		string luaString3 = LuaScriptMgr.GetLuaString(L, 4);
		// The amount is truncated toward zero, so 99.5 arrives as 99.
		int amount = (int)LuaScriptMgr.GetNumber(L, 5);
		c_GuangDianTongSDKAgent.SendPay(luaString, luaString2, luaString3, amount);
		return 0;
	}

	/// <summary>
	/// Set once, so GetClassType returns the same Type object on every call.
	/// </summary>
	private static Type classType = typeof(com.zenveren.C_GuangDianTongSDKAgent);
}
