// The start: does the Unity player's part and no more. It loads level 0 and reads commands, one a
// line: click NAME, escape, wait SECONDS, load N, show, quit.
using System;
using System.Globalization;
using System.Text;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        // Opened before anything touches MainInfro, whose fields read their starting values from
        // PlayerPrefs on first use.
        PlayerPrefs.Open("playerprefs.txt");
        // Must come before Load, which builds the level through the BuildScene that Setup sets.
        Scenes.Setup();
        Engine.Load(0);
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            // A failing command prints its error, and the loop goes on to the next line.
            try
            {
                if (!Command(line)) break;
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + e);
            }
        }
    }

    // Carries out one command; false for quit.
    public static bool Command(string line)
    {
        // This gives at most two parts, so a name after click keeps its spaces, as in "Main
        // Camera".
        string[] words = line.Trim().Split(new[] { ' ' }, 2);
        string arg = words.Length > 1 ? words[1].Trim() : "";
        switch (words[0])
        {
            case "click":
                GameObject target = GameObject.Find(arg);
                Collider collider = target ? target.GetComponent<Collider>() : null;
                // An object with no Collider still takes the tap; only a disabled one refuses it.
                if (!target) Console.WriteLine("no active object named " + arg);
                else if (collider && !collider.enabled) Console.WriteLine(arg + " takes no taps now");
                else
                {
                    target.SendMessage("OnClick");
                    Engine.Frame();
                }
                break;
            case "escape":
                Engine.Frame(KeyCode.Escape);
                break;
            case "wait":
                double seconds = double.Parse(arg, CultureInfo.InvariantCulture);
                // Counts whole frames of 0.05 s: wait 1 runs 20, and wait 0.02 runs none. It stops
                // early on quit.
                for (int i = 0; i < Math.Round(seconds / Engine.FrameTime) && !Engine.quit; i++) Engine.Frame();
                break;
            case "load":
                Application.LoadLevel(int.Parse(arg));
                Engine.Frame();
                break;
            case "show":
                Console.Write(Screen());
                break;
            case "quit":
                return false;
            case "":
                break;
            default:
                Console.WriteLine("commands: click NAME, escape, wait SECONDS, load N, show, quit");
                break;
        }
        return true;
    }

    // The screen as text: the active objects within 1000 units of the centre, under their parents.
    public static string Screen()
    {
        StringBuilder text = new StringBuilder();
        foreach (GameObject root in Engine.Roots()) Show(root.transform, 0, text);
        return text.ToString();
    }

    static void Show(Transform t, int depth, StringBuilder text)
    {
        // An inactive or far object hides its whole subtree, even children that sit back near the
        // centre.
        if (!t.gameObject.activeSelf || t.position.magnitude > 1000) return;
        text.Append(' ', depth * 2).Append(t.name);
        UILabel label = t.GetComponent<UILabel>();
        UISprite sprite = t.GetComponent<UISprite>();
        AudioSource audio = t.GetComponent<AudioSource>();
        if (label) text.Append(" \"" + label.text + "\"");
        if (sprite) text.Append(" [" + sprite.spriteName + ", " + sprite.color + "]");
        if (audio && audio.isPlaying) text.Append(" (playing)");
        if (t.rotation.eulerAngles.magnitude > 0) text.Append(" rotation " + t.rotation.eulerAngles);
        text.AppendLine();
        for (int i = 0; i < t.childCount; i++) Show(t.GetChild(i), depth + 1, text);
    }
}
