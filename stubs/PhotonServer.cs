// Stand-in for the Photon server: a small TCP relay on 127.0.0.1 that keeps rooms and passes RPCs to a room's other players.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;

public static class PhotonServer
{
    class Client
    {
        public StreamWriter writer;
        public string version;
        public Room room;
    }

    class Room
    {
        public int max;
        public readonly List<Client> players = new List<Client>();
    }

    static readonly Dictionary<string, Room> rooms = new Dictionary<string, Room>();

    /// <summary>Starts the server in this process when the port is free; returns whether it did.</summary>
    public static bool TryHost(int port)
    {
        var listener = new TcpListener(IPAddress.Loopback, port);
        try
        {
            listener.Start();
        }
        catch (SocketException)
        {
            return false;
        }
        new Thread(() => { while (true) Serve(listener.AcceptTcpClient()); }) { IsBackground = true }.Start();
        return true;
    }

    static void Serve(TcpClient tcp)
    {
        var client = new Client { writer = new StreamWriter(tcp.GetStream()) { AutoFlush = true } };
        var reader = new StreamReader(tcp.GetStream());
        new Thread(() =>
        {
            try
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                    lock (rooms) Handle(client, line);
            }
            catch (IOException) { }
            lock (rooms) Leave(client);
        }) { IsBackground = true }.Start();
    }

    static void Handle(Client client, string line)
    {
        var words = line.Split(new[] { ' ' }, 3);
        switch (words[0])
        {
            case "connect":
                client.version = words[1];
                Tell(client, "connected");
                break;
            case "create":
            case "joinorcreate":
                string key = client.version + "/" + words[2];
                rooms.TryGetValue(key, out var room);
                if (room != null && words[0] == "create") Tell(client, "error CreateRoom failed: a room named " + words[2] + " exists");
                else if (room != null && room.players.Count >= room.max) Tell(client, "error JoinRoom failed: room " + words[2] + " is full");
                else
                {
                    // A room made with MaxPlayers 0 here admits nobody after its creator, since
                    // the full check fails at once, unlike Photon, where 0 means no limit.
                    if (room == null) rooms[key] = room = new Room { max = int.Parse(words[1]) };
                    room.players.Add(client);
                    client.room = room;
                    Tell(client, room.players.Count == 1 ? "joined master" : "joined other");
                }
                break;
            case "leave":
                Leave(client);
                break;
            case "rpc":
                foreach (var other in client.room?.players.Where(p => p != client) ?? Enumerable.Empty<Client>()) Tell(other, line);
                break;
        }
    }

    static void Leave(Client client)
    {
        var room = client.room;
        if (room == null) return;
        client.room = null;
        bool wasMaster = room.players[0] == client;
        room.players.Remove(client);
        if (room.players.Count == 0) rooms.Remove(rooms.First(r => r.Value == room).Key);
        else if (wasMaster) Tell(room.players[0], "master");
    }

    static void Tell(Client client, string line)
    {
        try
        {
            client.writer.WriteLine(line);
        }
        catch (IOException) { }
    }
}
