/*
 * Each public method sends one Lua event tagged with this GameObject: MoveSoundFromAni sends the
 * attack-sound event, MoveSoundFromAni2 the move-sound event, and both MonsterDead and DeadEvent
 * the monster-dead event.
 */
using UnityEngine;
using LuaInterface;

public class ReceiveAnimaEvent : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	
	public void MoveSoundFromAni()
	{
        LuaScriptMgr.SendEventToLua(Lua_Events.EVENT_ADDATTACKSOUND, gameObject);
	}
	public void MoveSoundFromAni2()
	{
        LuaScriptMgr.SendEventToLua(Lua_Events.EVENT_ADDMOVESOUND, gameObject);
	}

	public void MonsterDead()
	{
		LuaScriptMgr.SendEventToLua(Lua_Events.EVENT_MONSTERDEAD, gameObject);
	}

    public void DeadEvent()
    {
	    LuaScriptMgr.SendEventToLua(Lua_Events.EVENT_MONSTERDEAD, gameObject);

    }
 }
