// The host's part that Unity's player plays: runs the frames, takes commands typed on the console and prints the screen.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    static void Main(string[] args)
    {
        Scenes.Register();
        // With no argument scene 0 (Menu) loads. A number is used as the build index. Any other
        // word is looked up by scene name, so an argument of Game gives index 1, the order in
        // which Scenes.Register adds the scenes.
        int scene = args.Length == 0 ? 0 : int.TryParse(args[0], out var n) ? n : Engine.Scenes.FindIndex(s => s.Key == args[0]);
        SceneManager.LoadScene(scene);
        // LoadScene only queues the scene. This first zero-length frame builds it and runs Awake,
        // and the second runs Start and the first Update, so the screen is ready before any
        // command is read.
        Engine.Frame(0);
        Engine.Frame(0);
        var lines = new BlockingCollection<string>();
        // Console lines are read on a background thread into the queue. At end of input
        // CompleteAdding lets the loop below stop once every queued line has been taken.
        new Thread(() => { string l; while ((l = Console.ReadLine()) != null) lines.Add(l); lines.CompleteAdding(); }) { IsBackground = true }.Start();
        var clock = Stopwatch.StartNew();
        double last = 0, waitUntil = 0;
        bool quit = false;
        while (!quit && !lines.IsCompleted)
        {
            double now = clock.Elapsed.TotalSeconds;
            // Each frame advances by the real seconds since the previous one, so WaitForSeconds in
            // coroutines follows the wall clock.
            Engine.Frame((float)(now - last));
            last = now;
            // Commands run only once a wait is over. After "wait 2" at now = 5, waitUntil is 7 and
            // the inner loop stops, while frames keep running until the clock passes 7.
            while (!quit && now >= waitUntil && lines.TryTake(out var line))
            {
                if (line.StartsWith("wait ")) waitUntil = now + double.Parse(line.Substring(5));
                else if (line.Trim() == "quit") quit = true;
                else Run(line);
            }
            Thread.Sleep(16);
        }
        PlayerPrefs.Save();
    }

    /// <summary>Carries out one command: click NAME, type NAME TEXT, slide NAME VALUE or show.</summary>
    public static void Run(string line)
    {
        // The line splits into at most three parts, so type keeps spaces in its text. Click
        // rejoins everything after the verb, so "click A B C" looks for the name "A B C".
        var words = line.Trim().Split(new[] { ' ' }, 3);
        if (words[0] == "show") Show(Console.Out);
        else if (words[0] == "click" && words.Length > 1) Console.Write(Click(string.Join(" ", words.Skip(1))));
        else if (words[0] == "type" && words.Length > 1) Widget<InputField>(words[1], f => f.text = words.Length > 2 ? words[2] : "");
        else if (words[0] == "slide" && words.Length > 2) Widget<Slider>(words[1], s => s.value = float.Parse(words[2]));
        else if (words[0] != "") Console.WriteLine("commands: click NAME, type NAME TEXT, slide NAME VALUE, show, wait SECONDS, quit");
    }

    /// <summary>Invokes the click of the active object NAME; returns the answer for a name that is not on the screen.</summary>
    public static string Click(string name)
    {
        var button = GameObject.Find(name)?.GetComponent<Button>();
        if (button == null) return name + " is not on the screen\n";
        try
        {
            // A listener that throws is logged once through Engine.Log, and the command loop goes
            // on.
            button.onClick.Invoke();
        }
        catch (Exception e)
        {
            Engine.Log(e, "click " + name);
        }
        return "";
    }

    static void Widget<T>(string name, Action<T> set) where T : class
    {
        var widget = GameObject.Find(name)?.GetComponent<T>();
        if (widget == null) Console.WriteLine(name + " is not on the screen");
        else set(widget);
    }

    /// <summary>Prints the scene and each active object with what it shows.</summary>
    public static void Show(TextWriter o)
    {
        var scene = SceneManager.GetActiveScene();
        o.WriteLine("scene " + scene.buildIndex + " " + scene.name + ", brightness " + Screen.brightness + ", timeScale " + Time.timeScale);
        foreach (var g in Engine.Objects.Where(g => g.activeInHierarchy))
        {
            string s = "  " + g.name;
            var image = g.GetComponent<Image>();
            // The colour is printed only when it differs from opaque white, the Image default.
            if (image != null) s += ": image " + (image.sprite ? image.sprite.name : "none") + (image.enabled ? "" : " (off)") + (image.color.Equals(new Color(1, 1, 1, 1)) ? "" : " " + image.color);
            var slider = g.GetComponent<Slider>();
            if (slider != null) s += ": slider " + slider.value;
            // Text from a TextMeshProUGUI wins over an InputField's on the same object. Newlines
            // are escaped so each object stays on one output line.
            var text = g.GetComponent<TextMeshProUGUI>()?.text ?? g.GetComponent<InputField>()?.text;
            if (text != null) s += ": text \"" + text.Replace("\n", "\\n") + "\"";
            var animator = g.GetComponent<Animator>();
            if (animator?.state != null) s += ": animator " + animator.state;
            o.WriteLine(s);
        }
        o.WriteLine("end of show");
    }
}
