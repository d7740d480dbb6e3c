// Stand-in for Photon PUN's client: PhotonNetwork, PhotonView and the types the scripts use, talking to PhotonServer.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;

[AttributeUsage(AttributeTargets.Method)]
public class PunRPC : Attribute { }

public enum PhotonTargets { All, Others }

public class RoomOptions
{
    public byte MaxPlayers;
}

public class TypedLobby
{
    public static readonly TypedLobby Default = new TypedLobby();
}

public class PhotonStream { }

public class PhotonMessageInfo { }

public class PhotonPlayer
{
    public bool IsMasterClient => PhotonNetwork.isMasterClient;
}

public class PhotonView : UnityEngine.MonoBehaviour
{
    public static PhotonView Get(Component component) => component.GetComponent<PhotonView>();

    public void RPC(string methodName, PhotonTargets target, params object[] parameters)
    {
        if (PhotonNetwork.inRoom)
            PhotonNetwork.Send("rpc " + name + " " + methodName + string.Concat(parameters.Select(p => " " + (p is bool ? "b" : "i") + ":" + p)));
        if (target == PhotonTargets.All) Run(gameObject, methodName, parameters);
    }

    /// <summary>Runs every [PunRPC] method of that name on the object's behaviours.</summary>
    internal static void Run(GameObject target, string methodName, object[] parameters)
    {
        var found = target.components.OfType<UnityEngine.MonoBehaviour>()
            .Select(b => (b, m: b.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)))
            .Where(f => f.m != null).ToList();
        if (found.Count == 0) Console.Error.WriteLine("PhotonView with ID " + target.name + " has no method \"" + methodName + "\".");
        foreach (var (b, m) in found)
        {
            if (!m.IsDefined(typeof(PunRPC), false))
            {
                Console.Error.WriteLine("PhotonView with ID " + target.name + " has no method \"" + methodName + "\" marked with the [PunRPC] attribute.");
                continue;
            }
            Engine.Invoke(b, m, parameters);
        }
    }
}

public static class PhotonNetwork
{
    public static readonly PhotonPlayer player = new PhotonPlayer();
    public static bool isMasterClient { get; private set; }
    internal static bool inRoom;

    /// <summary>The server's port: the environment variable PHOTON_PORT, else 5055.</summary>
    public static int Port => int.Parse(Environment.GetEnvironmentVariable("PHOTON_PORT") ?? "5055");

    static StreamWriter writer;
    static readonly ConcurrentQueue<string> inbox = new ConcurrentQueue<string>();

    public static bool ConnectUsingSettings(string gameVersion)
    {
        if (writer != null) return false;
        PhotonServer.TryHost(Port);
        var tcp = new TcpClient();
        try
        {
            tcp.Connect("127.0.0.1", Port);
        }
        catch (SocketException e)
        {
            Console.Error.WriteLine("Connect failed: " + e.Message);
            return false;
        }
        writer = new StreamWriter(tcp.GetStream()) { AutoFlush = true };
        var reader = new StreamReader(tcp.GetStream());
        new Thread(() =>
        {
            try
            {
                string line;
                while ((line = reader.ReadLine()) != null) inbox.Enqueue(line);
            }
            catch (IOException) { }
        }) { IsBackground = true }.Start();
        var handler = new GameObject("PhotonMono");
        handler.AddComponent<PhotonHandler>();
        UnityEngine.Object.DontDestroyOnLoad(handler);
        Send("connect " + gameVersion);
        return true;
    }

    /// <summary>
    /// This stub only reports whether it is connected and sends nothing, where PUN joins the lobby.
    /// </summary>
    public static bool JoinLobby(TypedLobby typedLobby) => writer != null;

    public static bool CreateRoom(string roomName, RoomOptions roomOptions, TypedLobby typedLobby) => Join("create", roomName, roomOptions);

    public static bool JoinOrCreateRoom(string roomName, RoomOptions roomOptions, TypedLobby typedLobby) => Join("joinorcreate", roomName, roomOptions);

    static bool Join(string how, string roomName, RoomOptions roomOptions)
    {
        if (writer == null || inRoom)
        {
            Console.Error.WriteLine(how + " room failed: not connected, or already in a room");
            return false;
        }
        Send(how + " " + roomOptions.MaxPlayers + " " + roomName);
        return true;
    }

    public static void LoadLevel(string levelName) => SceneManager.LoadScene(levelName);

    public static bool LeaveRoom(bool becomeInactive)
    {
        if (!inRoom) return false;
        inRoom = false;
        isMasterClient = false;
        Send("leave");
        return true;
    }

    internal static void Send(string line) => writer.WriteLine(line);

    /// <summary>Handles what the server sent, once per frame on the main thread.</summary>
    class PhotonHandler : UnityEngine.MonoBehaviour
    {
        void Update()
        {
            while (inbox.TryDequeue(out var line))
            {
                var words = line.Split(' ');
                if (words[0] == "connected") SendToScene("OnConnectedToMaster");
                else if (words[0] == "error") Console.Error.WriteLine(line.Substring(6));
                else if (words[0] == "master") isMasterClient = true;
                else if (words[0] == "joined")
                {
                    inRoom = true;
                    isMasterClient = words[1] == "master";
                    SendToScene("OnJoinedRoom");
                }
                else if (words[0] == "rpc" && inRoom)
                {
                    var target = Engine.Objects.FirstOrDefault(o => o.name == words[1] && o.GetComponent<PhotonView>() != null);
                    var args = words.Skip(3).Select(w => w[0] == 'b' ? (object)bool.Parse(w.Substring(2)) : int.Parse(w.Substring(2))).ToArray();
                    if (target == null) Console.Error.WriteLine("Received RPC \"" + words[2] + "\" for a PhotonView that does not exist: " + words[1]);
                    else PhotonView.Run(target, words[2], args);
                }
            }
        }

        static void SendToScene(string message)
        {
            foreach (var b in Engine.Live()) Engine.Call(b, message);
        }
    }
}
