// The engine's host part, as Unity's player would play it on the phone: it runs the frames, shows the screen as
// text, taps buttons and passes on the phone's pauses and native messages. Tests tick it without sleeping.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

public class Host
{
    public const float FrameTime = 1f / 60;
    private readonly bool realTime;

    public Host(bool realTime)
    {
        this.realTime = realTime;
    }

    public void Frame() => Engine.Tick(FrameTime);

    public void Wait(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds * 60); i++)
        {
            Frame();
            if (realTime)
            {
                Thread.Sleep(TimeSpan.FromSeconds(FrameTime));
            }
        }
    }

    // One command a line; false once it says to stop. Each command is followed by a frame.
    public bool Execute(string line)
    {
        string[] words = line.Trim().Split(' ', 2);
        string rest = words.Length > 1 ? words[1].Trim() : "";
        switch (words[0])
        {
            case "":
                return true;
            case "quit":
                return false;
            case "screen":
                Console.Write(Screen());
                break;
            case "tap":
                Console.WriteLine(Tap(rest));
                break;
            case "wait":
                Wait(float.Parse(rest, System.Globalization.CultureInfo.InvariantCulture));
                break;
            case "pause":
            case "resume":
                Engine.Pause(words[0] == "pause");
                break;
            case "send":
                string[] parts = rest.Split(' ', 3);
                GameObject target = GameObject.Find(parts[0]);
                if (target == null || parts.Length < 2)
                {
                    Console.WriteLine("no object " + parts[0]);
                }
                else
                {
                    target.SendMessage(parts[1], parts.Length > 2 ? parts[2] : null);
                }
                break;
            default:
                Console.WriteLine("commands: screen, tap <what>, wait <seconds>, pause, resume, send <object> <method> [arg], quit");
                break;
        }
        Frame();
        return true;
    }

    // One line per active object, indented by depth: its name, the sprite of an enabled Image, the text of a Text, the button.
    public string Screen()
    {
        return string.Concat(Engine.Roots.SelectMany(o => Lines(o, 0)).Select(l => l + "\n"));
    }

    private static IEnumerable<string> Lines(GameObject obj, int depth)
    {
        if (!obj.activeSelf)
        {
            yield break;
        }
        string line = new string(' ', depth * 2) + obj.name;
        Image image = obj.GetComponent<Image>();
        if (image != null && image.enabled && image.sprite != null)
        {
            line += " " + image.sprite.name;
        }
        Text text = obj.GetComponent<Text>();
        if (text != null)
        {
            line += " \"" + text.text.Replace("\n", " ") + "\"";
        }
        Button button = obj.GetComponent<Button>();
        if (button != null)
        {
            line += button.IsInteractable() ? " [button]" : " [button, disabled]";
        }
        yield return line;
        for (int i = 0; i < obj.transform.childCount; i++)
        {
            foreach (string child in Lines(obj.transform.GetChild(i).gameObject, depth + 1))
            {
                yield return child;
            }
        }
    }

    // Clicks the topmost active, interactable button named <what>, showing that sprite, or labelled with it.
    public string Tap(string what)
    {
        Button button = UnityEngine.Object.FindObjectsOfType<Button>().LastOrDefault(b => b.isActiveAndEnabled && b.IsInteractable() && Matches(b, what));
        if (button == null)
        {
            return "no button matches " + what;
        }
        button.onClick.Invoke();
        return "tapped " + what;
    }

    private static bool Matches(Button button, string what)
    {
        string sprite = button.image?.sprite?.name ?? "";
        return string.Equals(button.gameObject.name, what, StringComparison.OrdinalIgnoreCase)
            || string.Equals(sprite.Replace("Images/", ""), what, StringComparison.OrdinalIgnoreCase)
            || Labels(button.gameObject).Any(t => t.text.Contains(what, StringComparison.OrdinalIgnoreCase));
    }

    private static IEnumerable<Text> Labels(GameObject obj)
    {
        return Enumerable.Range(0, obj.transform.childCount).Select(i => obj.transform.GetChild(i).gameObject)
            .Where(c => c.activeSelf)
            .SelectMany(c => Labels(c).Prepend(c.GetComponent<Text>()))
            .Where(t => t != null);
    }
}
