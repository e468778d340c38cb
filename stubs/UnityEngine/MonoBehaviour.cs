// Stand-in of the Unity engine (not Unity itself): components, behaviours and their coroutines
// and delayed calls, which the Engine class runs frame by frame.
using System.Collections;

namespace UnityEngine
{
    public class Component
    {
        public GameObject gameObject;

        internal bool awoken;
        internal bool started;

        public T GetComponent<T>() where T : class
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time)
        {
            Engine.AddInvoke(this, methodName, time);
        }

        public void StartCoroutine(IEnumerator routine)
        {
            Engine.AddCoroutine(this, routine);
        }

        public void StopAllCoroutines()
        {
            Engine.StopCoroutines(this);
        }
    }

    public class WaitForSeconds
    {
        public readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
