// Stand-in for Unity's engine (UnityEngine): not the engine, only the part the game's scripts call.
// Object: null checks that see destroyed objects, Destroy, Find, and Instantiate copying serialized fields.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        private static readonly Dictionary<Type, FieldInfo[]> serializedFields = new Dictionary<Type, FieldInfo[]>();

        internal bool destroyed;

        public virtual string name { get; set; }
        public HideFlags hideFlags { get; set; }

        public static bool operator ==(Object a, Object b)
        {
            var aNull = a is null || a.destroyed;
            var bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o ? this == o : other == null && destroyed;
        public override int GetHashCode() => base.GetHashCode();

        public static void Destroy(Object obj) => Host.destroyQueue.Add(obj);
        /// <summary>
        /// Does nothing in this stub, and Host.Clear removes such objects with the rest; Unity
        /// keeps them across scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { }

        public static Object[] FindObjectsOfType(Type type) =>
            GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components).Where(type.IsInstanceOfType).ToArray();
        public static T[] FindObjectsOfType<T>() where T : Object => FindObjectsOfType(typeof(T)).Cast<T>().ToArray();
        public static Object FindObjectOfType(Type type) => FindObjectsOfType(type).FirstOrDefault();
        public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));

        /// <summary>
        /// Copies the original's GameObject with its children and their components; serialized
        /// fields that point inside the copied tree point to the copies.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            var root = original as GameObject ?? ((Component)(Object)original).gameObject;
            var map = new Dictionary<Object, Object>();
            var copy = root.CopyTree(null, map);
            foreach (var pair in map.Where(p => p.Key is Component))
            {
                foreach (var field in SerializedFields(pair.Key.GetType()))
                {
                    field.SetValue(pair.Value, Remap(field.GetValue(pair.Key), map));
                }
            }
            copy.name = root.name + "(Clone)";
            copy.transform.position = root.transform.position;
            // Awakes the copy's behaviours even when the copied root is inactive; Unity would not
            // call Awake on an inactive clone.
            copy.Wake();
            return (T)map[original];
        }

        private static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object obj)
            {
                return map.TryGetValue(obj, out var copy) ? copy : obj;
            }
            if (!(value is IList list))
            {
                // A plain class instance is passed through as is, so the original and the copy
                // share it; Unity serializes such fields by value and gives the copy its own
                // instance.
                return value;
            }
            var type = value.GetType();
            var result = type.IsArray ? Array.CreateInstance(type.GetElementType(), list.Count) : (IList)Activator.CreateInstance(type);
            for (var i = 0; i < list.Count; i++)
            {
                if (type.IsArray) result[i] = Remap(list[i], map);
                else result.Add(Remap(list[i], map));
            }
            return result;
        }

        /// <summary>
        /// The fields Unity serializes: public or [SerializeField], not [NonSerialized], static or readonly.
        /// </summary>
        internal static FieldInfo[] SerializedFields(Type type)
        {
            if (!serializedFields.TryGetValue(type, out var fields))
            {
                var list = new List<FieldInfo>();
                for (var t = type; t != null && t != typeof(object); t = t.BaseType)
                {
                    list.AddRange(t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(f => !f.IsDefined(typeof(NonSerializedAttribute)) && !f.IsInitOnly && (f.IsPublic || f.IsDefined(typeof(SerializeField)))));
                }
                serializedFields[type] = fields = list.ToArray();
            }
            return fields;
        }
    }

    public class ScriptableObject : Object
    {
        internal static readonly List<ScriptableObject> all = new List<ScriptableObject>();

        public static ScriptableObject CreateInstance(Type type)
        {
            var obj = (ScriptableObject)Activator.CreateInstance(type, true);
            all.Add(obj);
            return obj;
        }

        public static T CreateInstance<T>() where T : ScriptableObject => (T)CreateInstance(typeof(T));
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Method)]
    public class ContextMenu : Attribute
    {
        public ContextMenu(string itemName) { }
    }

    public enum HideFlags
    {
        None = 0,
        HideAndDontSave = 61
    }
}
