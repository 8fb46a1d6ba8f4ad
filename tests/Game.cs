// Test helper: a fresh start of the program from the scene table, with its own save folder and language,
// and its printed output. Statics are shared, so every static of the game and its stand-ins is reset first.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public sealed class Game
{
    readonly StringWriter output = new StringWriter();
    public readonly string dir;

    public Game(string lang = "en_US", string saveDir = null, int seed = 0)
    {
        ResetStatics();
        // Seed 0 keeps the current generator. Any other seed replaces it so the random draws
        // repeat.
        if (seed != 0) typeof(UnityEngine.Random).GetField("rng", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, new System.Random(seed));
        // Passing an earlier folder lets a second start read what the first saved.
        dir = saveDir ?? Directory.CreateTempSubdirectory().FullName;
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", dir);
        Environment.SetEnvironmentVariable("LANG", lang);
        // Output is captured before the start so its printing is caught too.
        Console.SetOut(output);
        Program.Start();
    }

    // Each static's first value: kept as it is when plain, made anew (empty) when an object.
    static readonly (FieldInfo field, object value)[] initial = typeof(GM).Assembly.GetTypes()
        .Where(t => !t.ContainsGenericParameters)
        .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
        .Where(f => !f.IsLiteral && !f.IsInitOnly)
        .Select(f => (f, f.GetValue(null))).ToArray();

    static void ResetStatics()
    {
        foreach ((FieldInfo field, object value) in initial)
            field.SetValue(null, value == null || value is string || value.GetType().IsValueType ? value : Activator.CreateInstance(value.GetType(), true));
    }

    // A start that has reached the room.
    public static Game Room(string lang = "en_US", string saveDir = null, int seed = 0)
    {
        Game game = new Game(lang, saveDir, seed);
        game.Run("wait 3");
        return game;
    }

    // Runs commands as typed at the start; returns what they printed.
    public string Run(params string[] commands)
    {
        // Only the text printed by these commands is returned.
        int from = output.GetStringBuilder().Length;
        foreach (string c in commands) Program.Run(c);
        return output.ToString().Substring(from);
    }

    public string Output { get { return output.ToString(); } }

    // The text `show` gives the first active object of that name.
    public string Label(string name)
    {
        // A trailing CR is trimmed so labels compare the same under either line ending. The result
        // is null when no such object is shown.
        string line = Run("show").Split('\n').Select(l => l.TrimEnd('\r')).FirstOrDefault(l => l.StartsWith(name + ": "));
        return line == null ? null : line.Substring(name.Length + 2);
    }

    public string[] Chat()
    {
        // "textList> " is 10 characters long.
        return Run("show").Split('\n').Where(l => l.StartsWith("textList> ")).Select(l => l.Substring(10).TrimEnd('\r')).ToArray();
    }

    public void Quit()
    {
        Program.Quit();
    }
}
