// Stand-in for uLua's LuaFunction: a global Lua function that C# code can call.
using KeraLua;

namespace LuaInterface
{
    public class LuaFunction
    {
        LuaScriptMgr mgr;
        int reference;

        public LuaFunction(LuaScriptMgr mgr, int reference)
        {
            this.mgr = mgr;
            this.reference = reference;
        }

        // Throws with Lua's message when the function raises an error.
        public void Call(params object[] args)
        {
            mgr.lua.RawGetInteger(LuaRegistry.Index, reference);
            mgr.Call(args);
        }
    }
}
