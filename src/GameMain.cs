using UnityEngine;
using LuaInterface;

/// <summary>
/// The MonoBehaviour Unity starts the game with. It starts Lua, and SuperAtlas runs its downloads
/// on it.
/// </summary>
public class GameMain : MonoBehaviour
{
    public static GameMain instance;

    private LuaScriptMgr luaMgr;

    void Awake()
    {
        instance = this;
        luaMgr = new LuaScriptMgr();
        luaMgr.Start();
    }
}
