/*
 * Animator state behaviour that reports a skill start to Lua on entry. On exit it zeroes the
 * Skill0, Speed and Idle integer parameters, then reports that the animation finished; both events
 * carry the skill state code.
 */
using System;
using serv;
using UnityEngine;
using LuaInterface;
using Object = UnityEngine.Object;

public class MonsterkillState : PlayerBaseState
{
    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        base.OnStateEnter(animator, stateInfo, layerIndex);
        LuaScriptMgr.SendEventToLua(Lua_Events.EVENT_SKILLANIMATION, mono, (int) BINGHUO.BINHUO_ANIMASTATE_SKILL);
    }


    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        base.OnStateExit(animator, stateInfo, layerIndex);
        // Clearing comes first so that parameter values a Lua handler sets in response to the
        // finish event are kept rather than overwritten.
        ResetSkillPar(animator);
        if (mono != null)
        {
            LuaScriptMgr.SendEventToLua(Lua_Events.EVENT_BATTLEANIMATIONFINISH, mono, (int) BINGHUO.BINHUO_ANIMASTATE_SKILL);
        }
    }


    private void ResetSkillPar(Animator animator)
    {
        if (animator == null)
        {
            Debug.LogError("animator==null");
            return;
        }

        animator.SetInteger("Skill0", 0);
        animator.SetInteger("Speed", 0);
        animator.SetInteger("Idle", 0);
    }
}
