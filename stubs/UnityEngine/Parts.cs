// Stands in for the Unity engine, which can't be had here: the parts, input, log, saved prefs,
// scenes, UI and networking that the game's scripts use.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class SpriteRenderer : Component
    {
        public Color color = Color.white;
    }

    public class Animator : Component
    {
        public string trigger;

        public void SetTrigger(string name) => trigger = name;
    }

    /// <summary>A blank placeholder: a clip with a name and no sound.</summary>
    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        public AudioClip lastPlayed;

        public void PlayOneShot(AudioClip clip) => lastPlayed = clip;
    }

    /// <summary>A circle of radius, scaled by the object's localScale.</summary>
    public class Collider2D : Component
    {
        public float radius = 0.5f;
        public bool isTrigger;

        internal float reach => radius * Math.Max(Math.Abs(transform.localScale.x), Math.Abs(transform.localScale.y));
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public class WaitForSeconds
    {
        public float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class SerializeField : Attribute { }

    public enum KeyCode { W, A, S, D, UpArrow, DownArrow, LeftArrow, RightArrow, Space, R }

    /// <summary>Answers from the keys the host holds in this frame.</summary>
    public static class Input
    {
        public static bool GetKey(KeyCode key) => Engine.held.Contains(key);

        public static bool GetKeyDown(KeyCode key) => Engine.down.Contains(key);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static void Quit() => Engine.quit = true;
    }

    public static class Network
    {
        public static bool isServer;
    }

    /// <summary>Kept in a small file in the working directory, so they survive a restart.</summary>
    public static class PlayerPrefs
    {
        const string path = "PlayerPrefs.txt";

        static Dictionary<string, float> Read() => File.Exists(path)
            ? File.ReadAllLines(path).Select(line => line.Split('=')).ToDictionary(pair => pair[0], pair => float.Parse(pair[1], CultureInfo.InvariantCulture))
            : new Dictionary<string, float>();

        public static float GetFloat(string key) => Read().TryGetValue(key, out float value) ? value : 0;

        public static void SetFloat(string key, float value)
        {
            var prefs = Read();
            prefs[key] = value;
            File.WriteAllLines(path, prefs.Select(pair => pair.Key + "=" + pair.Value.ToString(CultureInfo.InvariantCulture)));
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Replaces the scene at the end of the frame.</summary>
        public static void LoadScene(string sceneName) => Engine.next = sceneName;
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Image : Component
    {
        public float fillAmount;
    }

    public class Slider : Component
    {
        public float value;
    }
}

namespace UnityEngine.Networking
{
    public class NetworkBehaviour : MonoBehaviour
    {
        public virtual void OnStartLocalPlayer() { }

        public virtual bool OnSerialize(NetworkWriter writer, bool initialState) => false;

        public virtual void OnDeserialize(NetworkReader reader, bool initialState) { }
    }

    public class NetworkWriter { }

    public class NetworkReader { }
}
