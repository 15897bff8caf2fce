// Stand-in for uLua's LuaDLL and its callback types: only the calls the wraps make, on KeraLua's Lua.
using System;
using KeraLua;

namespace LuaInterface
{
    public delegate int LuaCSFunction(IntPtr luaState);

    // Marks the static methods that native Lua calls back; it only matters to AOT builds.
    [AttributeUsage(AttributeTargets.Method)]
    public class MonoPInvokeCallbackAttribute : Attribute
    {
        public MonoPInvokeCallbackAttribute(Type type)
        {
        }
    }

    public static class LuaDLL
    {
        public static int lua_gettop(IntPtr luaState)
        {
            return Lua.FromIntPtr(luaState).GetTop();
        }

        // Does not return: LuaScriptMgr turns the exception into a Lua error with this message.
        public static void luaL_error(IntPtr luaState, string message)
        {
            throw new Exception(message);
        }
    }
}
