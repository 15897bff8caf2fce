// Plays Unity's part: starts GameMain, runs the Lua file, drives the animator states and the
// animation events as Unity's animator and clips do, then the atlas "icons".
// Arguments: main.lua [download folder [url_1 url_2 names to fill...]]
using System;
using System.IO;
using LuaInterface;
using UnityEngine;
using UnityEngine.UI;

// The stand-in phone's answers to the device agent.
foreach (string getter in new[] { "getPhoneOaid", "getPhoneImei", "getPhoneAndroidId", "getUserAgent", "getIP", "getIMSI", "getMacAddress" })
{
    // Keys must be the Java class name, a dot and the method, as AndroidJavaObject.Call<T> looks
    // them up; without them every C_DevicesAgent getter returns null.
    AndroidJavaObject.Answers["com.zenveren.C_DevicesAgent." + getter] = "phone's " + getter;
}
if (args.Length > 1)
{
    // This is set before GameMain and the Lua file run, so every picture lookup from then on uses
    // this folder; otherwise it stays "download".
    AssetFileManager.downloadPath = args[1];
}

// AddComponent runs GameMain's Awake at once, which makes LuaScriptMgr.Instance and binds the
// wraps; DoFile needs both.
new GameObject("GameMain").AddComponent<GameMain>();
LuaScriptMgr.Instance.DoFile(args[0]);

GameObject hero = new GameObject("hero");
Animator animator = hero.AddComponent<Animator>();
StateMachineBehaviour[] states = { new PlayerAniIdle(), new PlayerRunState(), new PlayerAniDead(), new PlayerSkillState(), new MonsterHitState(), new MonsterkillState() };
foreach (StateMachineBehaviour state in states)
{
    Console.WriteLine("enter and exit " + state.GetType().Name);
    // Each state starts from the same parameters and from speed 1, and the speed is 2 between
    // enter and exit, so the printed line shows what that state changed.
    animator.SetInteger("Skill1", 1);
    animator.SetInteger("Hit", 1);
    animator.SetInteger("Skill0", 1);
    state.OnStateEnter(animator, new AnimatorStateInfo(), 0);
    animator.speed = 2;
    state.OnStateExit(animator, new AnimatorStateInfo(), 0);
    Console.WriteLine(string.Format("speed {0}, Skill1 {1}, Hit {2}, Skill0 {3}", animator.speed,
        animator.GetInteger("Skill1"), animator.GetInteger("Hit"), animator.GetInteger("Skill0")));
    animator.speed = 1;
}

ReceiveAnimaEvent events = hero.AddComponent<ReceiveAnimaEvent>();
events.MoveSoundFromAni();
events.MoveSoundFromAni2();
events.MonsterDead();
events.DeadEvent();

SuperAtlas atlas = SuperAtlas.CreateAtlas("icons", 1024, 512);
string folder = Path.Combine(AssetFileManager.downloadPath, "atlas", "icons");
// A missing folder lists no icons instead of throwing, and the sort gives a fixed order, which
// GetFiles does not promise.
string[] files = Directory.Exists(folder) ? Directory.GetFiles(folder, "*.png") : new string[0];
Array.Sort(files);
foreach (string file in files)
{
    Print(Path.GetFileNameWithoutExtension(file), atlas.GetSprite(Path.GetFileNameWithoutExtension(file)));
}
// Both urls come before any name; with exactly four arguments the urls are set but nothing is
// filled.
if (args.Length > 3)
{
    SuperAtlas.url_1 = args[2];
    SuperAtlas.url_2 = args[3];
    Image image = new GameObject("image").AddComponent<Image>();
    for (int i = 4; i < args.Length; i++)
    {
        // GetLuaFunction gives null where the Lua file defines no global function OnPicture.
        atlas.FillSprite(image, args[i], "png", LuaScriptMgr.Instance.GetLuaFunction("OnPicture"));
        Print(args[i] + " on the image", image.sprite);
    }
}

static void Print(string name, Sprite sprite)
{
    // A null or destroyed sprite tests false, and a texture that keeps the default empty name
    // prints as single.
    Console.WriteLine(name + ": " + (sprite ? (sprite.texture.name == "" ? "single" : sprite.texture.name) + " " + sprite.rect : "no sprite"));
}
