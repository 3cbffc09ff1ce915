// Stand-in for the game's web API (.../v1/): players, the result table and the raffle link, kept in memory and
// served on a free loopback port. Not the game's server.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.Json;
using System.Threading;

public class WebApi : IDisposable
{
    class Player
    {
        public int id, x2 = 1000, x3 = 5000, points;
        public string username, password;
    }

    readonly HttpListener listener = new HttpListener();
    readonly List<Player> players = new List<Player>();
    readonly string raffleLink;

    /// <summary>The API's root: http://127.0.0.1:PORT/v1/</summary>
    public readonly string Url;

    public WebApi(string raffleLink)
    {
        this.raffleLink = raffleLink;
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        Url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/v1/";
        probe.Stop();
        listener.Prefixes.Add(Url);
        listener.Start();
        new Thread(Serve) { IsBackground = true }.Start();
    }

    public void Dispose() => listener.Close();

    void Serve()
    {
        while (true)
        {
            HttpListenerContext context;
            try { context = listener.GetContext(); }
            catch (Exception e) when (e is HttpListenerException || e is ObjectDisposedException) { return; }
            var body = new StreamReader(context.Request.InputStream).ReadToEnd();
            var fields = body.Length > 0 ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(body) : new Dictionary<string, JsonElement>();
            var (status, answer) = Answer(context.Request.HttpMethod, context.Request.Url.AbsolutePath.Substring("/v1/".Length), fields);
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/json";
            context.Response.OutputStream.Write(JsonSerializer.SerializeToUtf8Bytes(answer));
            context.Response.Close();
        }
    }

    (int, object) Answer(string method, string path, Dictionary<string, JsonElement> fields)
    {
        string Text(string key) => fields.TryGetValue(key, out var v) ? v.ToString() : "";

        if (method == "POST" && path == "player/registration")
        {
            var error = new Dictionary<string, string[]>();
            foreach (var key in new[] { "username", "password" })
                if (Text(key) == "")
                    error[key] = new[] { "This field may not be blank." };
            if (error.Count == 0 && players.Any(p => p.username == Text("username")))
                error["username"] = new[] { "A player with that username already exists." };
            if (error.Count > 0)
                return (400, new { error });
            var player = new Player { id = players.Count + 1, username = Text("username"), password = Text("password") };
            players.Add(player);
            return (201, Shown(player));
        }
        if (method == "POST" && path == "player/authorization")
        {
            var player = players.Find(p => p.username == Text("username") && p.password == Text("password"));
            return player == null ? (400, new { error = "Wrong username or password." }) : (200, Shown(player));
        }
        if (method == "GET" && path == "result_table")
            return (200, new { result_table = players.OrderByDescending(p => p.points).Take(10).Select(p => new { p.username, p.points }) });
        if (method == "GET" && path == "raffle/")
            return (200, new { url_organizer = raffleLink });
        if (method == "PATCH" && path.StartsWith("player/"))
        {
            var player = players.Find(p => path == "player/" + p.id);
            if (player == null)
                return (404, new { error = "Player not found." });
            player.points = fields["count"].GetInt32();
            player.x2 = fields["x2"].GetInt32();
            player.x3 = fields["x3"].GetInt32();
            return (200, Shown(player));
        }
        return (404, new { error = "Not found." });
    }

    static object Shown(Player p) => new { p.id, p.username, p.x2, p.x3, p.points };
}
