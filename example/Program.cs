// The start: plays the engine's part. It loads scene 0 from the scene table, then reads commands, one a
// line: wait S, call Type.Method, call Type[N].Method, key Escape, show, quit.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Start();
        string line;
        while ((line = Console.ReadLine()) != null && Run(line)) { }
        Quit();
    }

    public static void Start()
    {
        Engine.sceneBuilder = Scenes.Build;
        Engine.LoadScene(0);
    }

    // Runs one command; false once the program is to end.
    public static bool Run(string line)
    {
        string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        string arg = words.Length > 1 ? words[1].Trim() : "";
        if (words.Length == 0) return true;
        if (words[0] == "wait" && double.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out double seconds))
        {
            int frames = (int)Math.Round(seconds * 30);
            for (int i = 0; i < frames && !Engine.quitRequested; i++) Engine.Frame();
        }
        else if (words[0] == "call") Call(arg);
        else if (words[0] == "key" && Enum.TryParse(arg, out KeyCode key))
        {
            Engine.keyDown = key;
            Engine.Frame();
        }
        else if (words[0] == "show") Show();
        else if (words[0] == "quit") Application.Quit();
        else Engine.Print("unknown command: " + line);
        return !Engine.quitRequested;
    }

    // Application.Quit, where the input did not already quit; then what the quit runs.
    public static void Quit()
    {
        if (!Engine.quitRequested) Application.Quit();
        Engine.Shutdown();
    }

    // Sends Method to the first, or the N-th (from 0, in creation order), live component of Type on an
    // active object, as a click does.
    static void Call(string target)
    {
        int dot = target.LastIndexOf('.');
        string typeName = dot < 0 ? target : target.Substring(0, dot);
        int index = 0;
        int bracket = typeName.IndexOf('[');
        if (bracket >= 0)
        {
            index = int.TryParse(typeName.Substring(bracket + 1).TrimEnd(']'), out int n) ? n : -1;
            typeName = typeName.Substring(0, bracket);
        }
        Type type = typeof(GM).Assembly.GetTypes().FirstOrDefault(t => t.Name == typeName);
        Component c = type == null ? null : Engine.components.Where(x => !x.destroyed && type.IsInstanceOfType(x) && x.gameObject.activeInHierarchy).ElementAtOrDefault(index);
        if (dot < 0 || c == null || !Engine.Send(c, target.Substring(dot + 1))) Engine.Print("error: nothing to call for " + target);
    }

    // A line per active object: its name, ": text" of its label, "= sprite" of its sprite; then the lines
    // of each active text list.
    static void Show()
    {
        foreach (GameObject go in Engine.objects.Where(o => o.activeInHierarchy).ToList())
        {
            string line = go.name;
            foreach (Component c in go.components)
            {
                if (c is UILabel label && !string.IsNullOrEmpty(label.text)) line += ": " + label.text.Replace("\n", "\\n");
                if (c is UISprite sprite && !string.IsNullOrEmpty(sprite.spriteName)) line += " = " + sprite.spriteName;
            }
            Engine.Print(line);
        }
        foreach (UITextList list in Engine.components.OfType<UITextList>().Where(l => l.gameObject.activeInHierarchy).ToList())
            foreach (string text in list.lines) Engine.Print(list.name + "> " + text);
    }
}
