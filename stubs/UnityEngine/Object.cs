// Stands in for the Unity engine: Object, GameObject, Component, Behaviour and MonoBehaviour.
// A plain stand-in written from the game's scripts, not Unity itself: no renderer, no physics, no sound.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        // Destroyed at the end of the frame, as Unity does.
        public static void Destroy(Object obj)
        {
            // Only a GameObject is queued; destroying a component does nothing in this stub, while
            // Unity removes that component.
            if (obj is GameObject go && !go.destroyed && !Host.toDestroy.Contains(go)) Host.toDestroy.Add(go);
        }

        // Copies the object with its components and children; references to the original's own
        // children and components are pointed at the copied ones.
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
            GameObject copy = GameObject.Copy(original as GameObject, copies);
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (Object c in copies.Values)
            {
                if (c is MonoBehaviour m) m.Relink(copies);
            }
            return copy as T;
        }

        // Copies an asset, such as a TerrainData, so that changes to the copy leave the asset as it was.
        public static T Instantiate<T>(T original) where T : Object
        {
            // The copy is shallow in this stub: array fields such as TerrainData.treeInstances
            // stay shared with the original, so writing into them changes both, while Unity gives
            // the copy its own data.
            T copy = (T)original.MemberwiseClone();
            copy.name = original.name + "(Clone)";
            return copy;
        }

        // A destroyed object equals null, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed;
            bool bNull = (object)b == null || b.destroyed;
            if (aNull || bNull) return aNull && bNull;
            return (object)a == (object)b;
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return base.Equals(other); }
        public override int GetHashCode() { return base.GetHashCode(); }
    }

    public class GameObject : Object
    {
        internal static List<GameObject> all = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        bool self = true;

        public Transform transform;
        public string tag = "Untagged";

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            transform = Array.IndexOf(components, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform();
            transform.gameObject = this;
            this.components.Add(transform);
            foreach (Type t in components)
            {
                if (t != typeof(RectTransform)) AddComponent(t);
            }
            all.Add(this);
        }

        public bool activeSelf { get { return self; } }
        public bool active { get { return self; } }
        public bool activeInHierarchy { get { return self && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        // A destroyed object can't be used any more, as in Unity.
        public void SetActive(bool value)
        {
            if (destroyed) throw new MissingReferenceException("The object of type 'GameObject' has been destroyed but you are still trying to access it.");
            self = value;
        }

        public static GameObject Find(string name)
        {
            foreach (GameObject go in all)
            {
                if (go.name == name && go.activeInHierarchy) return go;
            }
            return null;
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
            {
                if (type.IsInstanceOfType(c)) return c;
            }
            return null;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

        // Adds the components that the type requires first, as Unity does.
        public Component AddComponent(Type type)
        {
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (GetComponent(r.requiredComponent) == null) AddComponent(r.requiredComponent);
            }
            // Awake reaches the new component only at the host's next frame in this stub, while
            // Unity calls it inside AddComponent when the object is active; Instantiate differs
            // the same way.
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        // Calls the method of that name on every script of the object; the host delivers touches this way.
        public void SendMessage(string methodName, object value)
        {
            // Scripts without such a method are skipped silently in this stub, while Unity by
            // default logs an error when no script receives the message.
            foreach (Component c in components.ToArray())
            {
                if (c is MonoBehaviour m) m.Call(methodName, value);
            }
        }

        internal static GameObject Copy(GameObject original, Dictionary<Object, Object> copies)
        {
            GameObject copy = new GameObject(original.name);
            copy.tag = original.tag;
            copy.self = original.self;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localRotation = original.transform.localRotation;
            copy.transform.localScale = original.transform.localScale;
            copies[original] = copy;
            copies[original.transform] = copy.transform;
            foreach (Component c in original.components)
            {
                if (c is Transform) continue;
                Component cc = c.Copy();
                cc.gameObject = copy;
                copy.components.Add(cc);
                copies[c] = cc;
            }
            foreach (Transform child in original.transform.children)
            {
                Copy(child.gameObject, copies).transform.SetParent(copy.transform, false);
            }
            return copy;
        }

        internal void Remove()
        {
            if (destroyed) return;
            if (transform.parent != null) transform.parent.children.Remove(transform);
            foreach (Transform child in transform.children.ToArray()) child.gameObject.Remove();
            destroyed = true;
            foreach (Component c in components) c.destroyed = true;
            all.Remove(this);
        }

        internal static void RemoveAll()
        {
            foreach (GameObject go in all.ToArray()) go.Remove();
            Host.toDestroy.Clear();
        }
    }

    public class MissingReferenceException : Exception
    {
        public MissingReferenceException(string message) : base(message) { }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

        internal Component Copy() { return (Component)MemberwiseClone(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;

        public bool isActiveAndEnabled { get { return enabled && gameObject.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        internal bool awoken;
        internal bool started;

        public static void print(object message) { Console.WriteLine(message); }

        // Unity's messages reach private methods too.
        internal void Call(string methodName, params object[] args)
        {
            string key = GetType().FullName + "." + methodName;
            MethodInfo method;
            if (!methods.TryGetValue(key, out method))
            {
                method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                methods[key] = method;
            }
            if (method == null) return;
            method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : args, null);
        }

        // A copy's fields that pointed into the original point into the copy; arrays are copied.
        internal void Relink(Dictionary<Object, Object> copies)
        {
            awoken = false;
            started = false;
            for (Type t = GetType(); t.Assembly != typeof(Object).Assembly; t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(this);
                    Object copy;
                    if (v is Object o && copies.TryGetValue(o, out copy)) f.SetValue(this, copy);
                    if (v is Array a)
                    {
                        Array array = (Array)a.Clone();
                        for (int i = 0; i < array.Length; i++)
                        {
                            if (array.GetValue(i) is Object e && copies.TryGetValue(e, out copy)) array.SetValue(copy, i);
                        }
                        f.SetValue(this, array);
                    }
                }
            }
        }
    }
}
