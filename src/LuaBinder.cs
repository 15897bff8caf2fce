using System;

/// <summary>
/// Registers the game's Lua bindings. LuaScriptMgr.Start calls it.
/// </summary>
public static class LuaBinder
{
    public static void Bind(IntPtr L)
    {
        WW_UtilPicWrap.Register(L);
        com_zenveren_C_BaiDuSDKAgentWrap.Register(L);
        com_zenveren_C_DevicesAgentWrap.Register(L);
        com_zenveren_C_GuangDianTongSDKAgentWrap.Register(L);
    }
}
