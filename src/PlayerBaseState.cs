/*
 * Base for the animator state behaviours: each state entry stores the animator's GameObject in
 * mono, which subclasses read after calling base.OnStateEnter to tag their Lua events.
 */
using System;
using serv;
using UnityEngine;
using LuaInterface;
using Object = UnityEngine.Object;

public class PlayerBaseState : StateMachineBehaviour
{
    protected GameObject mono;
    /// <summary>
    /// PlayerSkillState uses this to save the animator's playback speed at entry and put it back at
    /// exit.
    /// </summary>
    protected float speed;

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        base.OnStateEnter(animator, stateInfo, layerIndex);
        SetMono(animator);
    }

    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        base.OnStateExit(animator, stateInfo, layerIndex);
    }

    public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        base.OnStateUpdate(animator, stateInfo, layerIndex);
    }

    private void SetMono(Animator ani)
    {
        mono = ani.gameObject;
    }
}
