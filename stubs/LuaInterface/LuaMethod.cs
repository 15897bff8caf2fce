// Stand-ins for uLua's LuaMethod and LuaField, the entries a wrap hands to LuaScriptMgr.RegisterLib.
namespace LuaInterface
{
    public class LuaMethod
    {
        public string name;
        public LuaCSFunction func;

        public LuaMethod(string name, LuaCSFunction func)
        {
            this.name = name;
            this.func = func;
        }
    }

    // The wraps here expose no fields and hand only empty arrays of it.
    public class LuaField
    {
    }
}
