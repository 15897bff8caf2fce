/*
 * Hands out one shared agent through GetInstance, made on the first call, whose constructor opens
 * the Java object that every report goes through. The methods cover account, login, role, level
 * and payment events. Each method returns nothing and keeps no state, so a report is sent once per
 * call. Nothing here checks or orders the calls, such as Init before the reports or registering
 * before registration finishes; that is left to the callers.
 */
using UnityEngine;

namespace com.zenveren
{
    /// <summary>
    /// Reports the game's events to the GuangDianTong ad-tracking SDK on Android's Java side.
    /// Each call goes under the same name to the Java class of the same full name.
    /// </summary>
    public class C_GuangDianTongSDKAgent
    {
        private static C_GuangDianTongSDKAgent instance;
        private AndroidJavaObject javaObject;

        public static C_GuangDianTongSDKAgent GetInstance()
        {
            if (instance == null)
            {
                instance = new C_GuangDianTongSDKAgent();
            }
            return instance;
        }

        public C_GuangDianTongSDKAgent()
        {
            // Each construction opens its own Java object, so code that calls new instead of
            // GetInstance does not share the one GetInstance keeps.
            javaObject = new AndroidJavaObject("com.zenveren.C_GuangDianTongSDKAgent");
        }

        public void Init()
        {
            javaObject.Call("Init");
        }

        public void SendRegister(string account)
        {
            javaObject.Call("SendRegister", account);
        }

        public void SendRegisterFinish(string account)
        {
            javaObject.Call("SendRegisterFinish", account);
        }

        public void SendLoginFinish(string account)
        {
            javaObject.Call("SendLoginFinish", account);
        }

        public void SendCreateRole(string roleName)
        {
            javaObject.Call("SendCreateRole", roleName);
        }

        public void SendUpLevel(int level)
        {
            javaObject.Call("SendUpLevel", level);
        }

        public void SendPayWay(string payWay)
        {
            javaObject.Call("SendPayWay", payWay);
        }

        public void SendPay(string orderId, string productId, string productName, int amount)
        {
            // The four values go to Java in this order, with the amount sent as an int.
            javaObject.Call("SendPay", orderId, productId, productName, amount);
        }
    }
}
