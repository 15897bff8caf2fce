// Stand-in for Unity's AndroidJavaObject. No Java VM and no phone are here: each call is written
// with Debug.Log and kept in Calls; Call<T> answers what the host set in Answers for
// "<class>.<method>", else default(T).
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        public static List<string> Calls = new List<string>();
        public static Dictionary<string, object> Answers = new Dictionary<string, object>();
        private string className;

        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
        }

        public void Call(string methodName, params object[] args)
        {
            string call = className + "." + methodName + "(" + string.Join(", ", args) + ")";
            Debug.Log(call);
            Calls.Add(call);
        }

        public T Call<T>(string methodName, params object[] args)
        {
            Call(methodName, args);
            object answer;
            return Answers.TryGetValue(className + "." + methodName, out answer) ? (T)answer : default(T);
        }
    }
}
