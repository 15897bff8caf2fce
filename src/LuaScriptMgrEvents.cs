using KeraLua;

namespace LuaInterface
{
    /// <summary>
    /// The game's own addition to the manager: events for Lua's global function OnEvent.
    /// </summary>
    public partial class LuaScriptMgr
    {
        /// <summary>
        /// Calls OnEvent(event number, args...). Nothing is sent where Lua defines no OnEvent.
        /// </summary>
        public static void SendEventToLua(Lua_Events ev, params object[] args)
        {
            Lua l = Instance.lua;
            if (l.GetGlobal("OnEvent") != LuaType.Function)
            {
                l.Pop(1);
                return;
            }
            object[] all = new object[args.Length + 1];
            all[0] = (int)ev;
            args.CopyTo(all, 1);
            Instance.Call(all);
        }
    }
}
