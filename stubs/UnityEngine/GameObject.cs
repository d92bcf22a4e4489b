// Stand-in for Unity's engine: GameObject.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        /// <summary>
        /// Any string can be set as a tag here; Unity throws for a tag not defined in its Tag
        /// Manager.
        /// </summary>
        public string tag = "Untagged";
        public int layer;

        public GameObject(string name)
        {
            this.name = name;
            Attach(new Transform());
            Engine.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public bool activeSelf => active;
        internal bool live => !destroyed && active && (transform.parent is null || transform.parent.gameObject.live);

        public void SetActive(bool value)
        {
            active = value;
            Engine.Wake(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            // Unity's serializer gives a component's serialized arrays as empty, never null.
            foreach (FieldInfo field in Serialized(typeof(T)).Where(f => f.FieldType.IsArray && f.GetValue(component) == null))
                field.SetValue(component, Array.CreateInstance(field.FieldType.GetElementType(), 0));
            Attach(component);
            Engine.Wake(this);
            return component;
        }

        internal void Attach(Component component)
        {
            component.gameObject = this;
            if (component is Transform transform && components.Count > 0)
            {
                transform.Take(this.transform);
                components[0] = transform;
            }
            else components.Add(component);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.live && o.name == name);

        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();

        /// <summary>
        /// Any tag string is searched here, while Unity throws for an undefined tag.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.Where(o => o.live && o.tag == tag).ToArray();

        public void SendMessage(string methodName, object value = null)
        {
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray()) Engine.Call(behaviour, methodName, value);
        }
    }
}
