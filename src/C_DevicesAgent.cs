/*
 * Hands out one shared agent through GetInstance, made on the first call, whose constructor opens
 * the Java object that every later call goes through. Init and the seven getters keep no state of
 * their own. Each getter returns exactly the string the Java method gives, with nothing cached, so
 * every call crosses to Java again. Nothing here makes Init run before the getters; that order is
 * left to the callers.
 */
using UnityEngine;

namespace com.zenveren
{
    /// <summary>
    /// Reads the phone's identifiers from Android's Java side.
    /// Each call goes under the same name to the Java class of the same full name.
    /// </summary>
    public class C_DevicesAgent
    {
        private static C_DevicesAgent instance;
        private AndroidJavaObject javaObject;

        public static C_DevicesAgent GetInstance()
        {
            if (instance == null)
            {
                instance = new C_DevicesAgent();
            }
            return instance;
        }

        /// <summary>
        /// Each construction opens its own Java object, so code that calls new instead of
        /// GetInstance does not share the one GetInstance keeps.
        /// </summary>
        public C_DevicesAgent()
        {
            javaObject = new AndroidJavaObject("com.zenveren.C_DevicesAgent");
        }

        public void Init()
        {
            javaObject.Call("Init");
        }

        public string getPhoneOaid()
        {
            return javaObject.Call<string>("getPhoneOaid");
        }

        public string getPhoneImei()
        {
            return javaObject.Call<string>("getPhoneImei");
        }

        public string getPhoneAndroidId()
        {
            return javaObject.Call<string>("getPhoneAndroidId");
        }

        public string getUserAgent()
        {
            return javaObject.Call<string>("getUserAgent");
        }

        public string getIP()
        {
            return javaObject.Call<string>("getIP");
        }

        public string getIMSI()
        {
            return javaObject.Call<string>("getIMSI");
        }

        public string getMacAddress()
        {
            return javaObject.Call<string>("getMacAddress");
        }
    }
}
