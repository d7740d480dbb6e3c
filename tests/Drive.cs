/*
 * Runs the game's scenes inside the test process, and also as child processes. The static
 * constructor points PlayerPrefs at a fresh temporary file and picks a port through environment
 * variables, and it does this before Scenes.Register runs. Load, Click and Wait move time forward
 * by calling Engine.Frame in fixed 1/60 s steps. Child starts a second copy of the built assembly
 * under mono and sends it commands on stdin. It merges stdout and stderr into one buffer, and Show
 * cuts the reply out of that buffer up to the "end of show" marker. The assembly attribute runs
 * tests one at a time because they share static scene state and the prefs file.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the example's scenes in this process as a player does: frames of 1/60 s and clicks.</summary>
static class Drive
{
    /// <summary>
    /// A GUID in the name keeps each run's prefs separate; DuelTests copies this file and MenuTests
    /// hands it to a Child.
    /// </summary>
    public static readonly string Prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");

    /// <summary>
    /// The static constructor runs before any member of Drive is used, so the variables exist
    /// before any scene is registered or loaded.
    /// </summary>
    static Drive()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", Prefs);
        Environment.SetEnvironmentVariable("PHOTON_PORT", FreePort().ToString());
        Scenes.Register();
    }

    public static int FreePort()
    {
        // Port 0 lets the OS choose a free loopback port, which is read and then released for the
        // caller.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    public static int Scene => SceneManager.GetActiveScene().buildIndex;

    public static void Load(int scene)
    {
        SceneManager.LoadScene(scene);
        // A few frames after loading let the new scene run before the test inspects it.
        Wait(0.05f);
    }

    public static void Wait(float seconds)
    {
        // Time moves in fixed 1/60 s steps, so Wait(1.35f) runs about 81 frames; float sums can
        // add one frame.
        for (float t = 0; t < seconds; t += 1 / 60f) Engine.Frame(1 / 60f);
    }

    public static void Click(string name)
    {
        // Any non-empty text from Host.Click fails the test and shows up as the actual value.
        Assert.Equal("", Host.Click(name));
        Wait(0.05f);
    }

    /// <summary>
    /// The result is null when the object is missing or has no T component.
    /// </summary>
    public static T Get<T>(string name) where T : class => GameObject.Find(name)?.GetComponent<T>();
}

/// <summary>The built example run as a child process, driven through stdin and read through show.</summary>
sealed class Child : IDisposable
{
    readonly Process process;
    readonly StringBuilder output = new StringBuilder();

    public Child(string scene, string prefs, int port)
    {
        // CodeBase is a URI, so it is turned into a local path and quoted; the scene name is the
        // only argument after it.
        var start = new ProcessStartInfo("mono", "\"" + new Uri(typeof(Host).Assembly.CodeBase).LocalPath + "\" " + scene)
        {
            UseShellExecute = false,
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
        };
        start.EnvironmentVariables["PLAYERPREFS_PATH"] = prefs;
        start.EnvironmentVariables["PHOTON_PORT"] = port.ToString();
        process = Process.Start(start);
        // Both handlers write into one buffer under a lock, because they run on reader threads.
        process.OutputDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
        process.ErrorDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
        process.BeginOutputReadLine();
        process.BeginErrorReadLine();
    }

    public void Send(string line) => process.StandardInput.WriteLine(line);

    /// <summary>Sends show until the screen satisfies the condition, and returns that screen.</summary>
    public string Until(Func<string, bool> condition, int seconds = 15)
    {
        // Polls every 200 ms; after the given seconds the assert fails and shows the last screen.
        var clock = Stopwatch.StartNew();
        while (true)
        {
            string screen = Show();
            if (condition(screen)) return screen;
            Assert.True(clock.Elapsed.TotalSeconds < seconds, "timed out; last screen:\n" + screen);
            Thread.Sleep(200);
        }
    }

    public string Show()
    {
        int from;
        // The length is recorded before sending, so output from earlier commands cannot match this
        // reply.
        lock (output) from = output.Length;
        Send("show");
        var clock = Stopwatch.StartNew();
        while (clock.Elapsed.TotalSeconds < 10)
        {
            lock (output)
            {
                string text = output.ToString(from, output.Length - from);
                int end = text.IndexOf("end of show");
                // Only the text before the marker is returned.
                if (end >= 0) return text.Substring(0, end);
            }
            Thread.Sleep(20);
        }
        lock (output) throw new TimeoutException("no show from the child:\n" + output);
    }

    public void Quit()
    {
        Send("quit");
        // The child gets 10 seconds to exit after quit.
        Assert.True(process.WaitForExit(10000));
    }

    public void Dispose()
    {
        // Kills the child only if it is still running, so disposing after Quit does nothing.
        if (!process.HasExited) process.Kill();
    }
}
