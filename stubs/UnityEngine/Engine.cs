// Stands in for the Unity engine, which can't be had here: the frame loop, 2D contacts, scenes and
// held keys that the host drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Networking;

namespace UnityEngine
{
    public static class Engine
    {
        public class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public double wake;
            public long frame;
        }

        public static List<GameObject> objects = new List<GameObject>();
        public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
        public static string scene, next;
        public static bool quit;
        public static long frame;
        public static double time => frame * (double)Time.deltaTime;
        static List<Routine> routines = new List<Routine>();
        static HashSet<(GameObject, GameObject)> touching = new HashSet<(GameObject, GameObject)>();

        /// <summary>Takes a prefab out of the scene: it is only cloned, never run.</summary>
        public static GameObject Template(GameObject prefab)
        {
            objects.Remove(prefab);
            return prefab;
        }

        /// <summary>Destroys the current scene's objects and builds the named scene with its registered builder.</summary>
        public static void Load(string name)
        {
            foreach (var o in objects.ToList())
                Remove(o);
            routines.Clear();
            touching.Clear();
            scene = name;
            next = null;
            scenes[name]();
            StartNew();
        }

        /// <summary>One frame: Awake and Start for new parts, FixedUpdate, 2D contacts, Update, coroutines, destroys.</summary>
        public static void Step()
        {
            frame++;
            // Objects made during a frame get Awake and Start only here, at the start of the next
            // Step, whereas Unity calls Awake inside Instantiate itself.
            StartNew();
            Broadcast("FixedUpdate");
            Contacts();
            Broadcast("Update");
            foreach (var routine in routines.ToList())
                if (routine.frame < frame && routine.wake <= time + 1e-6)
                    Resume(routine);
            foreach (var o in objects.Where(o => o.deathTime <= time + 1e-6).ToList())
                Remove(o);
            if (next != null)
                Load(next);
        }

        public static void Resume(Routine routine)
        {
            routines.Remove(routine);
            if (!objects.Contains(routine.owner.gameObject) || !routine.body.MoveNext())
                return;
            routine.frame = frame;
            routine.wake = time + ((routine.body.Current as WaitForSeconds)?.seconds ?? 0);
            routines.Add(routine);
        }

        static void StartNew()
        {
            var fresh = objects.Where(o => o.activeSelf).SelectMany(o => o.components).Where(c => c is MonoBehaviour && c.state == 0).ToList();
            foreach (var part in fresh)
            {
                part.state = 1;
                Call(part, "Awake");
            }
            foreach (var part in fresh)
            {
                (part as NetworkBehaviour)?.OnStartLocalPlayer();
                part.state = 2;
                Call(part, "Start");
            }
        }

        static void Remove(GameObject o)
        {
            objects.Remove(o);
            Send(o, "OnDestroy");
        }

        static void Broadcast(string message)
        {
            for (int i = 0; i < objects.Count; i++)
                if (objects[i].activeSelf)
                    Send(objects[i], message);
        }

        /// <summary>Calls the message, found by name as the engine does, on every started script of the object.</summary>
        static void Send(GameObject o, string message, object argument = null)
        {
            foreach (var part in o.components.ToList())
                if (part.state == 2)
                    Call(part, message, argument);
        }

        static void Call(Component part, string message, object argument = null)
        {
            var method = part.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(part, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { argument }, null);
        }

        /// <summary>Circles that overlap: trigger enter, stay and exit when either is a trigger, else collision enter.</summary>
        static void Contacts()
        {
            var now = new HashSet<(GameObject, GameObject)>();
            var bodies = objects.Where(o => o.activeSelf).Select(o => o.GetComponent<Collider2D>()).Where(c => c != null).ToList();
            for (int i = 0; i < bodies.Count; i++)
                for (int j = i + 1; j < bodies.Count; j++)
                {
                    Collider2D colliderA = bodies[i], colliderB = bodies[j];
                    GameObject a = colliderA.gameObject, b = colliderB.gameObject;
                    bool trigger = colliderA.isTrigger || colliderB.isTrigger, was = touching.Contains((a, b));
                    Vector3 gap = a.transform.position - b.transform.position;
                    bool touches = Math.Sqrt(gap.x * gap.x + gap.y * gap.y) <= colliderA.reach + colliderB.reach;
                    if (touches)
                        now.Add((a, b));
                    // Two solid circles get only OnCollisionEnter2D here, with no stay or exit
                    // message and no pushing apart, unlike Unity's 2D physics, which sends both
                    // and separates the bodies.
                    string message = trigger ? (touches ? (was ? "OnTriggerStay2D" : "OnTriggerEnter2D") : was ? "OnTriggerExit2D" : null)
                        : touches && !was ? "OnCollisionEnter2D" : null;
                    if (message == null)
                        continue;
                    Send(a, message, trigger ? (object)colliderB : new Collision2D { gameObject = b });
                    Send(b, message, trigger ? (object)colliderA : new Collision2D { gameObject = a });
                }
            touching = now;
        }
    }
}
