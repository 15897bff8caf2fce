/*
 * On entering its state, it tells Lua that the animator's GameObject began the run animation; exit
 * is left to the base class and sends nothing.
 */
using System;
using serv;
using UnityEngine;
using LuaInterface;
using Object = UnityEngine.Object;

public class PlayerRunState:PlayerBaseState{

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        base.OnStateEnter(animator, stateInfo, layerIndex);

        if (mono != null)
        {
            LuaScriptMgr.SendEventToLua(Lua_Events.EVENT_SKILLANIMATION, mono, (int)BINGHUO.BINHUO_ANIMASTATE_RUN);
        }
    }
}
