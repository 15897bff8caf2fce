/*
 * Animator state behaviour for player skills. Entry saves the animator's playback speed and tells
 * Lua a skill began. Exit restores that speed, zeroes the skill, stand, speed and idle integer
 * parameters, then reports the skill finished.
 */
using System;
using serv;
using UnityEngine;
using LuaInterface;
using Object = UnityEngine.Object;

public class PlayerSkillState : PlayerBaseState
{
    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        base.OnStateEnter(animator, stateInfo, layerIndex);
        if (mono != null)
        {
            // The speed is saved so exit can undo changes made during the skill: for example, 1 at
            // entry and 1.5 set later goes back to 1 at exit.
            speed = animator.speed;
            LuaScriptMgr.SendEventToLua(Lua_Events.EVENT_SKILLANIMATION, mono, (int) BINGHUO.BINHUO_ANIMASTATE_SKILL);
        }
    }


    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        base.OnStateExit(animator, stateInfo, layerIndex);
        // The reset comes before the finish event, so parameters Lua sets in reply survive.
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
        animator.speed = speed;
        animator.SetInteger("Skill1", 0);
        animator.SetInteger("Skill2", 0);
        animator.SetInteger("Skill3", 0);
        animator.SetInteger("Skill4", 0);
        animator.SetInteger("Skill5", 0);
        animator.SetInteger("Skill6", 0);
        animator.SetInteger("Stand", 0);
        animator.SetInteger("Speed", 0);
        animator.SetInteger("Idle", 0);
    }
}
