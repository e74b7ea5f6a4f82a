// Stands in for the Unity engine, which can't be had here: its objects, components and transforms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>Clones every part's fields; references to the original's parts point at the clone's own.</summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag, layer = original.layer, activeSelf = original.activeSelf };
            copy.transform.localScale = original.transform.localScale;
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (var part in original.components)
            {
                var clone = (Component)Activator.CreateInstance(part.GetType());
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            object Remap(object value) => value == (object)original ? copy
                : value is Transform t && t.gameObject == original ? copy.transform
                : value is Component c && c.gameObject == original ? copy.components[original.components.IndexOf(c)]
                : value;
            for (int i = 0; i < copy.components.Count; i++)
                for (var type = copy.components[i].GetType(); type != typeof(Component); type = type.BaseType)
                    foreach (var field in type.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
                        field.SetValue(copy.components[i], Remap(field.GetValue(original.components[i])));
            return copy;
        }

        /// <summary>Removes the object at the end of the frame, or after t seconds; the earliest time asked for stands.</summary>
        public static void Destroy(Object obj, float t = 0)
        {
            var target = (GameObject)obj;
            target.deathTime = Math.Min(target.deathTime, Engine.time + t);
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        public bool activeSelf = true;
        public Transform transform;
        public List<Component> components = new List<Component>();
        public double deathTime = double.PositiveInfinity;

        /// <summary>A new object takes part in the current scene, unless the host makes it a template with Engine.Template.</summary>
        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Engine.objects.Add(this);
        }

        public GameObject gameObject => this;

        public void SetActive(bool value) => activeSelf = value;

        public bool CompareTag(string value) => tag == value;

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var part = new T { gameObject = this };
            components.Add(part);
            return part;
        }

        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.activeSelf && o.name == name);
    }

    public class Component : Object
    {
        public GameObject gameObject;
        internal int state; // 0 new, 1 awoken, 2 started

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        public void StartCoroutine(IEnumerator routine) => Engine.Resume(new Engine.Routine { owner = this, body = routine });
    }

    /// <summary>Position and rotation are relative to the parent; a child follows it.</summary>
    public class Transform : Component
    {
        public Transform parent;
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        /// <summary>Moves in local space: the rotation is applied, the scale is not.</summary>
        public void Translate(Vector3 translation) => position = position + rotation * translation;
    }
}
