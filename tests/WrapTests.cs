/*
 * Drives the wrapped C# classes from Lua scripts: UtilPic's picture and prefab helpers, the SDK
 * agents and the device agent. Calls into Java are seen through AndroidJavaObject's static Calls
 * list and Answers table, so each test clears or fills them before running its Lua.
 */
using System;
using LuaInterface;
using UnityEngine;
using Xunit;

public class WrapTests : GameTest
{
    [Fact]
    public void UtilPicFromLua()
    {
        SavePicture("icons", "hero", 30, 20, 1);
        // select(2, pcall(...)) keeps only the error message that New raises for an argument it
        // does not accept.
        object[] got = Lua("return UtilPic.GetGUISpriteByAtlas('icons/hero'), UtilPic.GetGUISpriteByAtlas('icons/none'), " +
            "UtilPic.New(), select(2, pcall(UtilPic.New, 1)), UtilPic.GetClassType()");
        Sprite hero = (Sprite)got[0];
        Assert.Equal(new Rect(0, 0, 30, 20), hero.rect);
        Assert.Null(got[1]);
        Assert.IsType<WW.UtilPic>(got[2]);
        Assert.Equal("invalid arguments to method: WW.UtilPic.New", got[3]);
        Assert.Equal(typeof(WW.UtilPic), got[4]);
        // UnloadSprite frees the textures behind sprites handed out earlier, so hero's texture
        // converts to false.
        Lua("UtilPic.UnloadSprite()");
        Assert.False(hero.texture);

        GameObject parent = new GameObject("panel");
        // The call goes through a Lua function, so the GameObject crosses from C# into Lua as an
        // argument and the clone comes back through the global child.
        Lua("function Add(parent) child = UtilPic.addPerfabByAllPathName('Prefabs/Effect/blood', parent) end");
        LuaScriptMgr.Instance.GetLuaFunction("Add").Call(parent);
        GameObject child = (GameObject)Lua("return child")[0];
        Assert.Equal("blood(Clone)", child.name);
        Assert.Same(parent.transform, child.transform.parent);
    }

    [Theory]
    [InlineData("local a = C_BaiDuSDKAgent.GetInstance() a:Init() a:SendRegister('r') a:SendLogin('l') a:SendCreateRole('c') a:SendUpLevel(12.9) a:SendPay(6.99)",
        "C_BaiDuSDKAgent.Init(),C_BaiDuSDKAgent.SendRegister(r),C_BaiDuSDKAgent.SendLogin(l),C_BaiDuSDKAgent.SendCreateRole(c),C_BaiDuSDKAgent.SendUpLevel(12),C_BaiDuSDKAgent.SendPay(6)")]
    [InlineData("local a = C_GuangDianTongSDKAgent.GetInstance() a:Init() a:SendRegister('r') a:SendRegisterFinish('f') a:SendLoginFinish('l') " +
        "a:SendCreateRole('c') a:SendUpLevel(7.8) a:SendPayWay('w') a:SendPay('a', 'b', 'c', 30.5)",
        "C_GuangDianTongSDKAgent.Init(),C_GuangDianTongSDKAgent.SendRegister(r),C_GuangDianTongSDKAgent.SendRegisterFinish(f),C_GuangDianTongSDKAgent.SendLoginFinish(l)," +
        "C_GuangDianTongSDKAgent.SendCreateRole(c),C_GuangDianTongSDKAgent.SendUpLevel(7),C_GuangDianTongSDKAgent.SendPayWay(w),C_GuangDianTongSDKAgent.SendPay(a, b, c, 30)")]
    public void SdkAgentCallsFromLuaReachJava(string lua, string calls)
    {
        // Calls is static and keeps entries from earlier tests, so it is emptied first.
        AndroidJavaObject.Calls.Clear();
        Lua(lua);
        // Each call is recorded as class.method(arguments), with the class names carrying a Java
        // package prefix. Numeric arguments arrive truncated to integers: 12.9 becomes 12 and 30.5
        // becomes 30.
        Assert.Equal(calls.Replace("C_", "com.zenveren.C_"), string.Join(",", AndroidJavaObject.Calls));
    }

    [Fact]
    public void DeviceGettersReturnThePhonesAnswersToLua()
    {
        string[] getters = { "getPhoneOaid", "getPhoneImei", "getPhoneAndroidId", "getUserAgent", "getIP", "getIMSI", "getMacAddress" };
        foreach (string getter in getters)
        {
            // Answers is keyed by the full class and method name, and each getter must return its
            // own entry.
            AndroidJavaObject.Answers["com.zenveren.C_DevicesAgent." + getter] = getter + " answer";
        }
        object[] got = Lua("local d = C_DevicesAgent.GetInstance() d:Init() return d:getPhoneOaid(), d:getPhoneImei(), d:getPhoneAndroidId(), " +
            "d:getUserAgent(), d:getIP(), d:getIMSI(), d:getMacAddress()");
        Assert.Equal(Array.ConvertAll(getters, g => (object)(g + " answer")), got);
    }

    [Theory]
    [InlineData("C_BaiDuSDKAgent.GetInstance():SendPay(1, 2)", "wrong number of arguments")]
    [InlineData("C_DevicesAgent.getIP(nil)", "use a colon call")]
    public void WrapErrorsRaiseLuaErrors(string lua, string message)
    {
        // Errors raised in Lua reach C# as a plain Exception from DoString, and its message
        // carries the wrapper's text.
        Exception e = Assert.Throws<Exception>(() => Lua(lua));
        Assert.Contains(message, e.Message);
    }
}
