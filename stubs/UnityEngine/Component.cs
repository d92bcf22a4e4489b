// Stand-in for Unity's engine: Component, Behaviour and MonoBehaviour.
using System.Collections;

namespace UnityEngine
{
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        /// <summary>
        /// Returns nothing here, unlike Unity, whose StartCoroutine gives a Coroutine that
        /// StopCoroutine can take.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) => Engine.Run(this, routine);

        public void StartCoroutine(string methodName, object value) => StartCoroutine((IEnumerator)Engine.Call(this, methodName, value));

        public void Invoke(string methodName, float time) => StartCoroutine(After(time, methodName));

        IEnumerator After(float time, string methodName)
        {
            yield return new WaitForSeconds(time);
            Engine.Call(this, methodName, null);
        }
    }
}
