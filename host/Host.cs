// The host's part of the engine: builds the scenes, reads typed lines of keys and button presses,
// runs the frames and prints what the scene shows.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    public static void Main(string[] args)
    {
        Network.isServer = true;
        Scenes.Register();
        Engine.Load(args.Length > 0 ? args[0] : "MenuScene");
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
            Console.Write(Line(line));
    }

    /// <summary>"[N] word...": keys are held for N frames, pressed in the first; other words are buttons, pressed once before.</summary>
    public static string Line(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries).ToList();
        int frames = 1;
        if (words.Count > 0 && int.TryParse(words[0], out int count))
        {
            frames = count;
            words.RemoveAt(0);
        }
        var keys = new List<KeyCode>();
        foreach (var word in words)
            if (!char.IsDigit(word[0]) && Enum.TryParse(word, true, out KeyCode key))
                keys.Add(key);
            else
                Press(word);
        Engine.held.UnionWith(keys);
        Engine.down.UnionWith(keys);
        for (int i = 0; i < frames && !Engine.quit; i++)
        {
            Engine.Step();
            Engine.down.Clear();
        }
        Engine.held.ExceptWith(keys);
        return Show();
    }

    /// <summary>Calls the public method of that name on a script of the scene, as a Button's OnClick would.</summary>
    static void Press(string button)
    {
        var click = Engine.objects.SelectMany(o => o.components).OfType<MonoBehaviour>()
            .Select(script => (script, method: script.GetType().GetMethod(button, Type.EmptyTypes)))
            .FirstOrDefault(found => found.method != null);
        if (click.method == null)
            Console.WriteLine("no key or button: " + button);
        else
            click.method.Invoke(click.script, null);
    }

    static string Show()
    {
        var text = new StringBuilder(Engine.scene + "\n");
        foreach (var o in Engine.objects.Where(o => o.activeSelf))
        {
            text.Append("  " + o.name + " " + o.transform.position);
            foreach (var part in o.components)
                text.Append(part switch
                {
                    Text t => " text \"" + t.text + "\"",
                    Slider s => " slider " + s.value,
                    Image i => " fill " + i.fillAmount,
                    SpriteRenderer r when !r.color.Equals(Color.white) => " colour " + r.color,
                    Animator a when a.trigger != null => " " + a.trigger,
                    AudioSource a when a.lastPlayed != null => " plays " + a.lastPlayed.name,
                    _ => ""
                });
            text.AppendLine(o.layer != 0 ? " layer " + o.layer : "");
        }
        return text.ToString();
    }
}
