// Stand-in for the engine: components, behaviours and the script base class, written from what the
// game's scripts call. Coroutines wait one frame on null and unscaled seconds on
// WaitForSecondsRealtime; InvokeRepeating counts scaled time.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        internal bool awoken;

        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag => gameObject.tag;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();

        internal virtual Component Clone()
        {
            var c = (Component)MemberwiseClone();
            c.awoken = false;
            return c;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal class Routine { internal IEnumerator body; internal long frame; internal double until; }
        internal class Repeat { internal string method; internal double next; internal float rate; }

        internal bool started;
        internal List<Routine> routines = new List<Routine>();
        internal List<Repeat> repeats = new List<Repeat>();

        internal bool Live => enabled && !destroyed && gameObject.activeInHierarchy;

        public void StartCoroutine(IEnumerator routine) => Step(new Routine { body = routine });

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            repeats.Add(new Repeat { method = methodName, next = World.scaledTime + time, rate = repeatRate });

        public void CancelInvoke() => repeats.Clear();

        public bool IsInvoking(string methodName) => repeats.Exists(r => r.method == methodName);

        void Step(Routine r)
        {
            if (!r.body.MoveNext()) { routines.Remove(r); return; }
            if (!routines.Contains(r)) routines.Add(r);
            r.frame = World.frame + 1;
            r.until = World.realTime + ((r.body.Current as WaitForSecondsRealtime)?.seconds ?? 0);
        }

        internal void RunRepeats()
        {
            foreach (var r in repeats.ToArray())
            {
                if (!Live || !repeats.Contains(r) || World.scaledTime < r.next - World.Epsilon) continue;
                World.Send(this, r.method);
                while (r.next <= World.scaledTime + World.Epsilon) r.next += r.rate;
            }
        }

        internal void RunRoutines()
        {
            // Live includes enabled, so disabling the behaviour pauses its coroutines here, while
            // Unity keeps them running. Deactivating the object only pauses them until it is
            // active again, where Unity stops them for good.
            foreach (var r in routines.ToArray())
                if (Live && World.frame >= r.frame && World.realTime >= r.until - World.Epsilon) Step(r);
        }

        internal override Component Clone()
        {
            var c = (MonoBehaviour)base.Clone();
            c.started = false;
            c.routines = new List<Routine>();
            c.repeats = new List<Repeat>();
            return c;
        }
    }
}
