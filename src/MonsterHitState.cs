/*
 * Animator state behaviour for a hit state. On entry it tells Lua that the hit animation began. On
 * exit it clears the "Hit" integer parameter and then reports to Lua that the hit finished, for
 * the same GameObject.
 */
using System;
using serv;
using UnityEngine;
using LuaInterface;
using Object = UnityEngine.Object;

public class MonsterHitState : PlayerBaseState
{
    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        base.OnStateEnter(animator, stateInfo, layerIndex);
        LuaScriptMgr.SendEventToLua(Lua_Events.EVENT_SKILLANIMATION, mono, (int)BINGHUO.BINHUO_ANIMASTATE_HIT);
    }

    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        base.OnStateExit(animator, stateInfo, layerIndex);
        // The reset runs before the finish event, so a new "Hit" value set by a Lua handler in
        // reply is not wiped out afterwards.
        ResetSkillPar(animator);
        if (mono != null)
        {
            LuaScriptMgr.SendEventToLua(Lua_Events.EVENT_BATTLEANIMATIONFINISH, mono, (int)BINGHUO.BINHUO_ANIMASTATE_HIT);
        }
    }


    private void ResetSkillPar(Animator animator)
    {
        if (animator == null)
        {
            Debug.LogError("animator==null");
            return;
        }

        animator.SetInteger("Hit", 0);
    }
}
