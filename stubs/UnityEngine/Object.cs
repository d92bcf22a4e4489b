// Stand-in for Unity's engine: the base of every engine object, with Instantiate, Destroy and FindObjectOfType.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        // A destroyed object counts as null, as in Unity.
        public static bool operator ==(Object a, Object b) => a is null || a.destroyed ? b is null || b.destroyed : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => o != null;
        public override bool Equals(object other) => ReferenceEquals(this, other);
        public override int GetHashCode() => base.GetHashCode();

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var twins = new Dictionary<Object, Object>();
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            GameObject copy = Copy(source, null, twins);
            foreach (KeyValuePair<Object, Object> pair in twins.Where(pair => pair.Key is Component))
                CopyFields(pair.Key, pair.Value, twins);
            copy.name = source.name + "(Clone)";
            // The clone is always made active here, whereas Unity keeps the original's active
            // state, so an inactive prefab gives an inactive clone there.
            copy.active = true;
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Engine.Wake(copy);
            return (T)twins[original];
        }

        public static void Destroy(Object obj, float t = 0) => Engine.destroys.Add((obj, Time.time + t));

        public static T FindObjectOfType<T>() where T : Object => Engine.Live<T>().FirstOrDefault();

        static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> twins)
        {
            var copy = new GameObject(source.name) { tag = source.tag, layer = source.layer, active = source.active };
            copy.transform.SetParent(parent);
            twins[source] = copy;
            foreach (Component component in source.components)
            {
                Component twin = component.GetType() == typeof(Transform) ? copy.transform : (Component)Activator.CreateInstance(component.GetType(), true);
                if (twin != copy.transform) copy.Attach(twin);
                twins[component] = twin;
            }
            foreach (Transform child in source.transform.children) Copy(child.gameObject, copy.transform, twins);
            return copy;
        }

        // Copies what Unity serializes (public and [SerializeField] fields); references into the copied hierarchy go to the copies.
        static void CopyFields(Object from, Object to, Dictionary<Object, Object> twins)
        {
            foreach (FieldInfo field in Serialized(from.GetType())) field.SetValue(to, Twin(field.GetValue(from), twins));
        }

        internal static IEnumerable<FieldInfo> Serialized(Type type)
        {
            for (; type != typeof(Object); type = type.BaseType)
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if ((field.IsPublic || field.IsDefined(typeof(SerializeField))) && !field.IsInitOnly) yield return field;
        }

        static object Twin(object value, Dictionary<Object, Object> twins)
        {
            if (value is Object[] list)
            {
                var copy = (Object[])list.Clone();
                for (int i = 0; i < copy.Length; i++) copy[i] = (Object)Twin(list[i], twins);
                return copy;
            }
            // Any other reference, such as a list or an array of non-Object values, is shared with
            // the original here; Unity's clone gets its own serialized copy.
            return value is Object o && twins.TryGetValue(o, out Object twin) ? twin : value;
        }
    }
}
