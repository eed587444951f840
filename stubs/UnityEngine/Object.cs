// Stand-in for the Unity engine (UnityEngine): Object (equality, Instantiate, Destroy, FindObjectOfType) and GameObject.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName = "";
        public virtual string name { get { return objectName; } set { objectName = value; } }

        public static bool operator ==(Object a, Object b)
        {
            bool an = (object)a == null || a.destroyed, bn = (object)b == null || b.destroyed;
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return other == null ? destroyed : other is Object o && this == o; }
        public override int GetHashCode() { return base.GetHashCode(); }
        /// <summary>
        /// Gives the short type name, as "Cube (GameObject)", where Unity prints the full name, as
        /// "Cube (UnityEngine.GameObject)".
        /// </summary>
        public override string ToString() { return name + " (" + GetType().Name + ")"; }
        internal Object ShallowCopy() { return (Object)MemberwiseClone(); }

        public static Object Instantiate(Object original) { return Engine.Clone(original, false, Vector3.zero, Quaternion.identity); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Engine.Clone(original, true, position, rotation); }
        public static void Destroy(Object obj) { if (obj != null) Engine.destroys.Add(obj); }
        public static Object FindObjectOfType(System.Type type)
        {
            foreach (GameObject g in Engine.objects)
            {
                Component c = g.activeInHierarchy ? g.GetComponent(type) : null;
                if (c != null) return c;
            }
            return null;
        }
        public static void DontDestroyOnLoad(Object obj)
        {
            GameObject go = obj as GameObject ?? (obj is Component c ? c.go : null);
            if (go != null) go.transform.root.gameObject.keep = true;
        }
    }

    public sealed class GameObject : Object
    {
        internal bool activeFlag = true, inScene = true, keep;
        internal readonly List<Component> comps = new List<Component>();
        public Transform transform { get; private set; }

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.go = this;
            comps.Add(transform);
            Engine.objects.Add(this);
        }

        public bool active { get { return activeFlag; } set { SetActive(value); } }
        public bool activeSelf { get { return activeFlag; } }
        public void SetActive(bool value) { activeFlag = value; if (value) Engine.Wake(this); }
        internal bool ActiveLocal { get { for (Transform t = transform; t != null; t = t.parentT) if (!t.go.activeFlag) return false; return true; } }
        public bool activeInHierarchy { get { return !destroyed && transform.root.go.inScene && ActiveLocal; } }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(System.Type type)
        {
            Component c = (Component)System.Activator.CreateInstance(type, true);
            c.go = this;
            comps.Add(c);
            if (c is MonoBehaviour b && activeInHierarchy) Engine.DoAwake(b);
            return c;
        }

        public T GetComponent<T>() { foreach (Component c in comps) if (c is T t) return t; return default(T); }
        public Component GetComponent(System.Type type) { foreach (Component c in comps) if (type.IsInstanceOfType(c)) return c; return null; }
        public T GetComponentInChildren<T>() { T[] all = GetComponentsInChildren<T>(); return all.Length > 0 ? all[0] : default(T); }
        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> list = new List<T>();
            if (includeInactive || ActiveLocal) Collect(transform, includeInactive, list);
            return list.ToArray();
        }
        static void Collect<T>(Transform t, bool all, List<T> list)
        {
            foreach (Component c in t.go.comps) if (c is T x) list.Add(x);
            foreach (Transform k in t.kids) if (all || k.go.activeFlag) Collect(k, all, list);
        }

        /// <summary>
        /// With no Renderer on the object this stub adds a MeshRenderer and returns it, where
        /// Unity's renderer property gives null.
        /// </summary>
        public Renderer renderer { get { Renderer r = GetComponent<Renderer>(); return r ?? AddComponent<MeshRenderer>(); } }

        public void SendMessage(string methodName, object value = null)
        {
            bool found = false;
            foreach (Component c in comps.ToArray())
            {
                System.Reflection.MethodInfo m = Engine.FindMethod(c.GetType(), methodName, true);
                if (m == null || c.destroyed) continue;
                found = true;
                Engine.Call(c, m, m.GetParameters().Length == 1 ? new object[] { value } : null);
            }
            if (!found) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        /// <summary>
        /// Only a whole-name match counts here; Unity also reads a name containing '/' as a path
        /// down the hierarchy.
        /// </summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject g in Engine.objects) if (g.name == name && g.activeInHierarchy) return g;
            return null;
        }
    }
}
