// Stand-in for the Unity engine (UnityEngine): Component, Behaviour, MonoBehaviour and Transform.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go == null ? null : go.transform; } }
        public override string name { get { return go == null ? base.name : go.name; } set { if (go == null) base.name = value; else go.name = value; } }
        public Renderer renderer { get { return go.renderer; } }
        public T GetComponent<T>() { return go.GetComponent<T>(); }
        public Component GetComponent(System.Type type) { return go.GetComponent(type); }
        public T GetComponentInChildren<T>() { return go.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() { return go.GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return go.GetComponentsInChildren<T>(includeInactive); }
        public void SendMessage(string methodName, object value = null) { go.SendMessage(methodName, value); }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time) { Engine.AddInvoke(this, methodName, time, -1); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.AddInvoke(this, methodName, time, repeatRate); }
        public void CancelInvoke() { CancelInvoke(null); }
        public void CancelInvoke(string methodName)
        {
            foreach (Engine.Invocation i in Engine.invokes)
                if (ReferenceEquals(i.target, this) && (methodName == null || i.method == methodName)) i.dead = true;
            Engine.invokes.RemoveAll(i => i.dead);
        }
        public bool IsInvoking() { return IsInvoking(null); }
        public bool IsInvoking(string methodName)
        {
            return Engine.invokes.Exists(i => !i.dead && ReferenceEquals(i.target, this) && (methodName == null || i.method == methodName));
        }
        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
        public void StopAllCoroutines()
        {
            foreach (Coroutine c in Engine.coroutines) if (ReferenceEquals(c.owner, this)) c.done = true;
            Engine.coroutines.RemoveAll(c => c.done);
        }
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform parentT;
        internal readonly List<Transform> kids = new List<Transform>();
        internal Transform() { }

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        /// <summary>
        /// Same as localRotation here, ignoring parents' rotations, unlike Unity, where rotation is
        /// in world space.
        /// </summary>
        public Quaternion rotation { get { return localRotation; } set { localRotation = value; } }
        public Vector3 lossyScale { get { return parentT == null ? localScale : Vector3.Scale(parentT.lossyScale, localScale); } }
        public Vector3 position
        {
            // Adds the parent's position and lossy scale but never its rotation, unlike Unity;
            // e.g. a parent at (1,0,0) with scale 2 puts local (1,0,0) at (3,0,0) however the
            // parent is rotated.
            get { return parentT == null ? localPosition : parentT.position + Vector3.Scale(localPosition, parentT.lossyScale); }
            set
            {
                if (parentT == null) { localPosition = value; return; }
                Vector3 s = parentT.lossyScale, d = value - parentT.position;
                localPosition = new Vector3(s.x == 0 ? 0 : d.x / s.x, s.y == 0 ? 0 : d.y / s.y, s.z == 0 ? 0 : d.z / s.z);
            }
        }

        public Transform parent
        {
            get { return parentT; }
            set
            {
                for (Transform t = value; t != null; t = t.parentT) if (ReferenceEquals(t, this)) return;
                SetParentRaw(value);
                Engine.Wake(go);
            }
        }
        internal void SetParentRaw(Transform p)
        {
            if (parentT != null) parentT.kids.RemoveAll(k => ReferenceEquals(k, this));
            parentT = p;
            if (p != null) p.kids.Add(this);
        }
        public Transform root { get { Transform t = this; while (t.parentT != null) t = t.parentT; return t; } }
        public int childCount { get { return kids.Count; } }
        public Transform GetChild(int index) { return kids[index]; }
        public IEnumerator GetEnumerator() { return kids.ToArray().GetEnumerator(); }

        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                Transform next = null;
                foreach (Transform k in t.kids) if (k.go.name == part) { next = k; break; }
                if (next == null) return null;
                t = next;
            }
            return t;
        }
        public Transform FindChild(string path) { return Find(path); }
    }
}
