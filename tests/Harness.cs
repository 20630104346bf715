using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts a level as the player does, on fresh saved values, and taps through it with the player's
// own commands.
static class Game
{
    public static readonly int Today = (int)(DateTime.Now.Ticks / TimeSpan.TicksPerDay);

    // Now, in whole seconds as the game's scripts count them.
    public static int Now { get { return (int)(DateTime.Now.Ticks / TimeSpan.TicksPerSecond); } }

    // setup runs after the saved values are fresh and before the level loads. No daily reward is
    // due unless setup says so.
    public static void Start(int level, Action setup = null, string prefsFile = null)
    {
        foreach (GameObject root in Engine.Roots()) UnityEngine.Object.Destroy(root);
        PlayerPrefs.Open(prefsFile);
        if (prefsFile == null) PlayerPrefs.SetInt("OldDay", Today);
        foreach (Type type in new[] { typeof(MainInfro), typeof(MainUi), typeof(GameStatic), typeof(RenWuSc), typeof(Player_Sc), typeof(MainButton), typeof(AudioControl) })
        {
            foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (!field.IsLiteral) field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
            }
            // Runs the static initializers again, as a new start of the program would.
            if (type.TypeInitializer != null) unsafe { ((delegate*<void>)type.TypeInitializer.MethodHandle.GetFunctionPointer())(); }
        }
        typeof(UM_InAppPurchaseManager).GetField("OnPurchaseFlowFinishedAction", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
        Time.timeScale = 1;
        Engine.quit = false;
        if (setup != null) setup();
        Scenes.Setup();
        Engine.Load(level);
    }

    // Runs the player's commands and returns what they printed.
    public static string Run(params string[] commands)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            foreach (string command in commands) Program.Command(command);
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    public static GameObject Find(string name) { return GameObject.Find(name); }
    public static string Text(string name) { return Find(name).GetComponent<UILabel>().text; }
    public static UISprite Sprite(string name) { return Find(name).GetComponentInChildren<UISprite>(); }
    public static float X(string name) { return Find(name).transform.localPosition.x; }
    public static float Y(string name) { return Find(name).transform.localPosition.y; }
    public static int Pref(string key) { return PlayerPrefs.GetInt(key, -1); }
}
