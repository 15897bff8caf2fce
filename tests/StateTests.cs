/*
 * Runs the animator state behaviours and the animation-event receiver on a fresh game, and checks
 * what they report to Lua through a recording OnEvent and which animator values they leave behind.
 * Adding GameMain in the GameTest constructor must already have put the four Lua tables in place.
 */
using UnityEngine;
using Xunit;

public class StateTests : GameTest
{
    [Fact]
    public void AwakeLeavesTheFourLibrariesInLua()
    {
        Assert.Equal(new object[] { "table", "table", "table", "table" },
            Lua("return type(UtilPic), type(C_BaiDuSDKAgent), type(C_GuangDianTongSDKAgent), type(C_DevicesAgent)"));
    }

    /// <summary>
    /// Defines a global OnEvent that turns each argument into a string with tostring, joins them
    /// with spaces and appends the line to got. The expected lines show a GameObject printing as
    /// its name, as in "0 hero 2".
    /// </summary>
    const string Record = "got = {} function OnEvent(...) local s = {...} for i = 1, #s do s[i] = tostring(s[i]) end got[#got + 1] = table.concat(s, ' ') end";

    [Fact]
    public void StatesReportEnterAndExitAfterResettingTheAnimator()
    {
        Lua(Record);
        Animator animator = new GameObject("hero").AddComponent<Animator>();
        StateMachineBehaviour[] states = { new PlayerAniIdle(), new PlayerRunState(), new PlayerAniDead(), new PlayerSkillState(), new MonsterHitState(), new MonsterkillState() };
        foreach (StateMachineBehaviour state in states)
        {
            // Speed and every watched integer are set to non-default values before entering, so a
            // reset on exit shows up as 1.5 or 0 and does not pass by chance.
            animator.speed = 1.5f;
            foreach (string name in new[] { "Skill0", "Skill1", "Skill6", "Stand", "Speed", "Idle", "Hit" })
            {
                animator.SetInteger(name, 1);
            }
            state.OnStateEnter(animator, new AnimatorStateInfo(), 0);
            // Changing speed between enter and exit lets the PlayerSkillState check tell a
            // restored 1.5 from a speed left at 3.
            animator.speed = 3;
            state.OnStateExit(animator, new AnimatorStateInfo(), 0);
            if (state is PlayerSkillState)
            {
                Assert.Equal(1.5f, animator.speed);
                Assert.Equal(0, animator.GetInteger("Skill1") + animator.GetInteger("Skill6") + animator.GetInteger("Stand") + animator.GetInteger("Speed") + animator.GetInteger("Idle"));
            }
            if (state is MonsterHitState)
            {
                Assert.Equal(0, animator.GetInteger("Hit"));
            }
            if (state is MonsterkillState)
            {
                Assert.Equal(0, animator.GetInteger("Skill0") + animator.GetInteger("Speed") + animator.GetInteger("Idle"));
            }
        }
        // There are nine recorded calls for six states, so not every state reports both enter and
        // exit. The calls are in the order of the states array.
        Assert.Equal("0 hero 0,0 hero 1,0 hero 4,0 hero 2,1 hero 2,0 hero 3,1 hero 3,0 hero 2,1 hero 2",
            Lua("return table.concat(got, ',')")[0]);
    }

    [Fact]
    public void AnimationEventsReportToLuaOnceOnEventIsThere()
    {
        ReceiveAnimaEvent events = new GameObject("monster").AddComponent<ReceiveAnimaEvent>();
        // This call comes before Record defines OnEvent, so it must not throw and it leaves
        // nothing in got. Only the four later calls appear.
        events.MonsterDead();
        Lua(Record);
        events.MoveSoundFromAni();
        events.MoveSoundFromAni2();
        events.MonsterDead();
        events.DeadEvent();
        Assert.Equal("2 monster,3 monster,4 monster,4 monster", Lua("return table.concat(got, ',')")[0]);
    }
}
