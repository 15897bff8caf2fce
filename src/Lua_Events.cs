/// <summary>
/// Events sent to Lua's OnEvent by LuaScriptMgr.SendEventToLua. Lua receives the number.
/// </summary>
public enum Lua_Events
{
    EVENT_SKILLANIMATION,
    EVENT_BATTLEANIMATIONFINISH,
    EVENT_ADDATTACKSOUND,
    EVENT_ADDMOVESOUND,
    EVENT_MONSTERDEAD
}
