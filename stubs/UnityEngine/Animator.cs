// Stand-in for Unity's animator: the state behaviour callbacks and the parameters the states set.
using System.Collections.Generic;

namespace UnityEngine
{
    public class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }

        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }

        public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }
    }

    // The states only hand it on.
    public struct AnimatorStateInfo
    {
    }

    public class Animator : Behaviour
    {
        public float speed = 1;
        private Dictionary<string, int> integers = new Dictionary<string, int>();

        /// <summary>
        /// Any name is stored here, while Unity's animator sets only parameters its controller
        /// defines and warns for others.
        /// </summary>
        public void SetInteger(string name, int value)
        {
            integers[name] = value;
        }

        public int GetInteger(string name)
        {
            int value;
            integers.TryGetValue(name, out value);
            return value;
        }
    }
}
