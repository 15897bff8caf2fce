using UnityEngine;

namespace com.zenveren
{
    /// <summary>
    /// Reports the game's events to the Baidu ad-tracking SDK on Android's Java side.
    /// Each call goes under the same name to the Java class of the same full name.
    /// </summary>
    public class C_BaiDuSDKAgent
    {
        private static C_BaiDuSDKAgent instance;
        private AndroidJavaObject javaObject;

        public static C_BaiDuSDKAgent GetInstance()
        {
            if (instance == null)
            {
                instance = new C_BaiDuSDKAgent();
            }
            return instance;
        }

        public C_BaiDuSDKAgent()
        {
            javaObject = new AndroidJavaObject("com.zenveren.C_BaiDuSDKAgent");
        }

        public void Init()
        {
            javaObject.Call("Init");
        }

        public void SendRegister(string account)
        {
            javaObject.Call("SendRegister", account);
        }

        public void SendLogin(string account)
        {
            javaObject.Call("SendLogin", account);
        }

        public void SendCreateRole(string roleName)
        {
            javaObject.Call("SendCreateRole", roleName);
        }

        public void SendUpLevel(int level)
        {
            javaObject.Call("SendUpLevel", level);
        }

        public void SendPay(int amount)
        {
            javaObject.Call("SendPay", amount);
        }
    }
}
