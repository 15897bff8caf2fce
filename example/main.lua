-- Plays the game's Lua scripts: OnEvent prints what C# sends, and the bound libraries are called.
local events = { "SKILLANIMATION", "BATTLEANIMATIONFINISH", "ADDATTACKSOUND", "ADDMOVESOUND", "MONSTERDEAD" }

function OnEvent(event, go, state)
    print("OnEvent", events[event + 1], go, state)
    if events[event + 1] == "MONSTERDEAD" then
        print("child", UtilPic.addPerfabByAllPathName("Prefabs/Effect/blood", go))
    end
end

-- The callback handed to SuperAtlas.FillSprite.
function OnPicture(file, message, sprite)
    print("OnPicture", file, message, sprite ~= nil)
end

print("UtilPic", UtilPic.GetClassType(), UtilPic.New(), pcall(UtilPic.New, 1))
print("icons/hero", UtilPic.GetGUISpriteByAtlas("icons/hero") ~= nil)
print("icons/missing", UtilPic.GetGUISpriteByAtlas("icons/missing"))
UtilPic.UnloadSprite()

local baidu = C_BaiDuSDKAgent.GetInstance()
baidu:Init()
baidu:SendRegister("player1")
baidu:SendLogin("player1")
baidu:SendCreateRole("hero")
baidu:SendUpLevel(12.9)
baidu:SendPay(6.99)

local gdt = C_GuangDianTongSDKAgent.GetInstance()
gdt:Init()
gdt:SendRegister("player1")
gdt:SendRegisterFinish("player1")
gdt:SendLoginFinish("player1")
gdt:SendCreateRole("hero")
gdt:SendUpLevel(7.8)
gdt:SendPayWay("wechat")
gdt:SendPay("order1", "gem60", "60 gems", 30.5)

local device = C_DevicesAgent.GetInstance()
device:Init()
for _, getter in ipairs({ "getPhoneOaid", "getPhoneImei", "getPhoneAndroidId", "getUserAgent", "getIP", "getIMSI", "getMacAddress" }) do
    print(getter, device[getter](device))
end
