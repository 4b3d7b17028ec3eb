// Stand-in for the engine's player loop, not engine API: the driver that the start and the tests
// use to load scenes, press keys and run frames of 1/60 s of game time. It calls the scripts as the
// engine does: Awake and OnEnable when an object becomes active, Start before the first update,
// FixedUpdate every fixed step, Update every frame, OnDisable when an object is deactivated or
// destroyed, and the coroutines after the updates.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityStandardAssets.CrossPlatformInput;

namespace UnityEngine
{
    public static class Engine
    {
        class Routine
        {
            internal MonoBehaviour owner;
            internal string name;
            internal IEnumerator body;
            internal bool done;
            internal int frame;
            internal double until = -1;
        }

        const double frameTime = 1.0 / 60, slack = 1e-6;
        internal static readonly List<GameObject> scene = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        static double time, fixedTime;
        static int frame;
        static bool loading;
        internal static string pendingScene;
        internal static string activeScene = "";

        // Builds the objects of the named scene; set by the start's scene code.
        public static Action<string> buildScene;

        static IEnumerable<GameObject> Scene => scene.ToList();

        // A prefab lies outside the scene: it gets no calls and is not found, until a copy is made.
        public static GameObject Prefab(string name) => new GameObject(name, true, false);

        public static void Press(KeyCode key) => Input.next.Add(key);

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / frameTime); i > 0; i--) Frame();
        }

        public static void Frame()
        {
            Flush();
            (Input.down, Input.next) = (Input.next, new HashSet<KeyCode>());
            (CrossPlatformInputManager.down, CrossPlatformInputManager.next) = (CrossPlatformInputManager.next, new HashSet<string>());
            frame++;
            time += frameTime * Time.timeScale;
            Time.deltaTime = Time.fixedDeltaTime;
            while (fixedTime + Time.fixedDeltaTime <= time + slack)
            {
                fixedTime += Time.fixedDeltaTime;
                Send("FixedUpdate");
                foreach (Rigidbody2D body in Shown().Select(g => g.GetComponent<Rigidbody2D>()).Where(b => b != null))
                {
                    body.velocity += new Vector2(0, -9.81f * body.gravityScale * Time.fixedDeltaTime);
                    body.transform.position += (Vector3)(body.velocity * Time.fixedDeltaTime);
                }
            }
            Time.deltaTime = (float)(frameTime * Time.timeScale);
            Send("Update");
            foreach (Routine r in routines.ToList())
            {
                if (!r.done && (r.until >= 0 ? time + slack >= r.until : frame > r.frame)) Step(r);
            }
            routines.RemoveAll(r => r.done);
        }

        // A scene asked for is loaded before the next frame: the current objects are destroyed and
        // the new ones get their calls only once the whole scene is made.
        public static void Flush()
        {
            if (pendingScene == null) return;
            string name = pendingScene;
            pendingScene = null;
            foreach (GameObject go in Scene.Where(g => g.transform.parent == null)) Object.Destroy(go);
            loading = true;
            buildScene(name);
            activeScene = name;
            loading = false;
            foreach (GameObject go in Scene.Where(g => g.activeInHierarchy)) Wake(go);
        }

        // The scene's objects that are active in the hierarchy.
        public static IEnumerable<GameObject> Shown() => scene.Where(g => g.activeInHierarchy);

        internal static void Wake(GameObject go)
        {
            if (loading || !go.inScene) return;
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
            {
                if (!b.awake)
                {
                    b.awake = true;
                    Call(b, "Awake");
                }
                if (b.enabled && !b.live && go.activeInHierarchy)
                {
                    b.live = true;
                    Call(b, "OnEnable");
                }
            }
        }

        internal static void Switch(GameObject go, bool on)
        {
            if (loading || !go.inScene) return;
            if (on) Wake(go);
            else
            {
                foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().Where(b => b.live))
                {
                    b.live = false;
                    Call(b, "OnDisable");
                }
                foreach (Routine r in routines.Where(r => r.owner.gameObject == go)) r.done = true;
            }
            foreach (Transform child in go.transform.children.ToList())
            {
                if (child.gameObject.activeSelf) Switch(child.gameObject, on);
            }
        }

        static void Send(string method)
        {
            foreach (MonoBehaviour b in Behaviours().Where(b => !b.started))
            {
                if (!b.isActiveAndEnabled) continue;
                b.started = true;
                Call(b, "Start");
            }
            foreach (MonoBehaviour b in Behaviours())
            {
                if (b.isActiveAndEnabled) Call(b, method);
            }
        }

        static List<MonoBehaviour> Behaviours() => scene.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();

        // Calls a method of the script by name, private ones too, if it has one.
        internal static object Call(object target, string method, params object[] args)
        {
            MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return m?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        // Runs the named coroutine at once up to its first yield.
        internal static void Begin(MonoBehaviour owner, string name)
        {
            var r = new Routine { owner = owner, name = name, body = (IEnumerator)Call(owner, name) };
            routines.Add(r);
            Step(r);
        }

        internal static void End(MonoBehaviour owner, string name)
        {
            foreach (Routine r in routines.Where(r => r.owner == owner && r.name == name)) r.done = true;
        }

        // WaitForSeconds counts scaled game time; anything else resumes next frame.
        static void Step(Routine r)
        {
            if (!r.body.MoveNext()) r.done = true;
            r.frame = frame;
            r.until = r.body.Current is WaitForSeconds wait ? time + wait.seconds : -1;
        }
    }
}
