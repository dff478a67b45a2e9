// Stand-in for UnityEngine.Events (UnityAction, UnityEvent, UnityEvent<T0>), UnityEngine.EventSystems
// (UIBehaviour, the base of the uGUI components) and
// UnityEngine.SceneManagement (a SceneManager placeholder: the scripts only import the namespace).
// Plain: listeners are called in the order they were added; an exception in one goes on to the caller.
// One event belongs to one component: a clone made by Instantiate (which copies the field's reference)
// gets its own copy on first use, with listeners that point into the copied hierarchy moved to the clone,
// as Unity does with a prefab's serialized listeners.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public abstract class UnityEventBase
    {
        internal readonly List<Delegate> calls = new List<Delegate>();
        /// <summary>The component whose field holds this event (see UnityEngine.UI's Owned).</summary>
        internal Component owner;

        protected void AddCall(Delegate d) { if (d != null) calls.Add(d); }
        protected Delegate[] Snapshot() { return calls.ToArray(); }

        /// <summary>
        /// The event that a component's field should hold: a new one when empty, this one when it is the
        /// component's own, or a copy when the field still holds the event of the component it was cloned from.
        /// </summary>
        internal static T Owned<T>(ref T ev, Component self) where T : UnityEventBase, new()
        {
            if (ev == null) { ev = new T { owner = self }; return ev; }
            if (ev.owner is null) { ev.owner = self; return ev; }
            if (ReferenceEquals(ev.owner, self)) return ev;
            var copy = new T { owner = self };
            foreach (var d in ev.calls) copy.calls.Add(Retarget(d, ev.owner, self));
            ev = copy;
            return ev;
        }

        /// <summary>A listener on a component inside the cloned hierarchy is moved to the clone's counterpart.</summary>
        static Delegate Retarget(Delegate d, Component from, Component to)
        {
            var target = d.Target as Component;
            if ((object)target == null || target.destroyed || from.destroyed || to.destroyed) return d;
            // Walk up both sides together to the clone's root (named "<original>(Clone)").
            Transform a = from.transform, b = to.transform;
            while (true)
            {
                if (a == null || b == null) return d;
                if (b.gameObject.name == a.gameObject.name + "(Clone)") break;
                if (b.gameObject.name != a.gameObject.name || ReferenceEquals(a, b)) return d;
                a = a.parent; b = b.parent;
            }
            if (!target.transform.IsChildOf(a)) return d;
            var path = new List<int>();
            for (var t = target.transform; !ReferenceEquals(t, a); t = t.parent) path.Insert(0, IndexIn(t));
            var n = b;
            foreach (int i in path)
            {
                if (i < 0 || i >= n.childCount) return d;
                n = n.GetChild(i);
            }
            var type = target.GetType();
            var olds = target.gameObject.GetComponents(type).Where(c => c.GetType() == type).ToList();
            var news = n.gameObject.GetComponents(type).Where(c => c.GetType() == type).ToList();
            int k = olds.IndexOf(target);
            if (k < 0 || k >= news.Count) return d;
            try { return Delegate.CreateDelegate(d.GetType(), news[k], d.Method); }
            catch (ArgumentException) { return d; }
        }
        static int IndexIn(Transform t)
        {
            var p = t.parent;
            if (p == null) return -1;
            for (int i = 0; i < p.childCount; i++) if (ReferenceEquals(p.GetChild(i), t)) return i;
            return -1;
        }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) { AddCall(call); }
        public void Invoke() { foreach (UnityAction a in Snapshot()) a(); }
    }

    [Serializable]
    public abstract class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) { AddCall(call); }
        public void Invoke(T0 arg0) { foreach (UnityAction<T0> a in Snapshot()) a(arg0); }
    }
}

namespace UnityEngine.EventSystems
{
    /// <summary>Base of the uGUI components.</summary>
    public abstract class UIBehaviour : MonoBehaviour
    {
        public virtual bool IsActive() { return isActiveAndEnabled; }
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>Placeholder: the scripts only import this namespace.</summary>
    public static class SceneManager
    {
    }
}
