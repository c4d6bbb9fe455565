// Stand-in for the game's backend server (the real one is not rebuilt): an HttpListener on
// 127.0.0.1 answering what src/backend_magic.cs sends, players kept in memory.
//   POST .../players/       body: a player (backend_magic's backend_key names). Stores or updates
//                           it and answers the stored player with its player_id.
//   GET  .../players/{id}   answers the stored player, or 404 {"success":false,"status_code":404}.
// Which stored player a POST updates: the one with its player_id; without a player_id, the one with
// the same social_platform and social_id; else a new player (with the sent player_id, or a new id).
// tokens, exp_points, powerup_head_start and powerup_time_rewind are sent as differences and are
// added; the other fields replace the stored ones, except that a POST without a player_id only
// identifies an existing player (its names are taken, its other progress is not).
// Answers list friends as the stored players matching the sent friends' social_id/social_platform.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading;

public class BackendServer
{
    static readonly string[] s_string_keys = { "social_id", "social_platform", "facebook_id", "full_name" };
    static readonly string[] s_added_keys = { "tokens", "exp_points", "powerup_head_start", "powerup_time_rewind" };
    static readonly string[] s_int_keys = { "best_height", "avatar_level", "gauge_level", "gel_restore_level",
        "gel_slowmo_level", "gel_rebound_level", "gel_sticky_level", "avatar_block_timestamp" };
    static readonly string[] s_bool_keys = { "token_doubler", "ads_disabled" };
    static readonly string[] s_array_keys = { "unlocked_blocks", "collected_block_pieces", "themes_collected" };
    static readonly string[] s_avatar_keys = { "color", "mouth", "top", "eye", "bottom" };

    readonly Dictionary<string, JsonObject> m_players = new Dictionary<string, JsonObject>();
    HttpListener m_listener;
    Thread m_thread;

    public int Port { get; private set; }
    public string Url { get { return "http://127.0.0.1:" + Port + "/"; } }

    /// <summary>Starts listening on 127.0.0.1:port; port 0 picks a free port (see Port, Url).</summary>
    public void Start(int port = 0)
    {
        if (port == 0)
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
        }
        Port = port;
        m_listener = new HttpListener();
        m_listener.Prefixes.Add(Url);
        m_listener.Start();
        m_thread = new Thread(serve) { IsBackground = true, Name = "BackendServer" };
        m_thread.Start();
    }

    public void Stop()
    {
        if (m_listener == null)
            return;
        m_listener.Close();
        m_listener = null;
    }

    void serve()
    {
        HttpListener listener = m_listener;
        while (listener.IsListening)
        {
            HttpListenerContext context;
            try { context = listener.GetContext(); }
            catch (Exception) { return; }
            try { handle(context); }
            catch (Exception e) { Console.Error.WriteLine("backend: " + e.Message); }
        }
    }

    void handle(HttpListenerContext context)
    {
        string method = context.Request.HttpMethod;
        string[] parts = context.Request.Url.AbsolutePath.Trim('/').Split('/');
        int n = parts.Length;
        int status;
        JsonNode answer;

        lock (m_players)
        {
            if (method == "POST" && parts[n - 1] == "players")
            {
                string body;
                using (StreamReader reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                    body = reader.ReadToEnd();
                JsonObject sent = null;
                try { sent = JsonNode.Parse(body) as JsonObject; }
                catch (JsonException) { }
                if (sent == null)
                {
                    status = 400;
                    answer = error(status, "the body is not a JSON object");
                }
                else
                {
                    status = 200;
                    answer = to_answer(store(sent));
                }
            }
            else if (method == "GET" && n >= 2 && parts[n - 2] == "players" && m_players.ContainsKey(parts[n - 1]))
            {
                status = 200;
                answer = to_answer(m_players[parts[n - 1]]);
            }
            else if (method == "GET" && n >= 2 && parts[n - 2] == "players")
            {
                status = 404;
                answer = error(status, "no such player");
            }
            else
            {
                status = 404;
                answer = error(status, "no such resource");
            }
        }

        byte[] bytes = Encoding.UTF8.GetBytes(answer.ToJsonString());
        context.Response.StatusCode = status;
        context.Response.ContentType = "application/json";
        context.Response.ContentLength64 = bytes.Length;
        context.Response.OutputStream.Write(bytes, 0, bytes.Length);
        context.Response.Close();
    }

    static JsonObject error(int status, string message)
    {
        return new JsonObject { ["success"] = false, ["status_code"] = status, ["error"] = message };
    }

    JsonObject store(JsonObject sent)
    {
        string id = str(sent["player_id"]);
        JsonObject player = null;
        if (id != "")
            m_players.TryGetValue(id, out player);
        else if (str(sent["social_id"]) != "")
            player = find_social(str(sent["social_id"]), str(sent["social_platform"]));
        bool identify_only = player != null && id == "";

        if (player == null)
        {
            player = new JsonObject();
            player["player_id"] = id != "" ? id : Guid.NewGuid().ToString("N");
            foreach (string k in s_string_keys) player[k] = "";
            foreach (string k in s_added_keys) player[k] = 0;
            foreach (string k in s_int_keys) player[k] = 0;
            foreach (string k in s_bool_keys) player[k] = false;
            foreach (string k in s_array_keys) player[k] = new JsonArray();
            player["achievements"] = new JsonArray();
            player["friends"] = new JsonArray();
            JsonObject avatar = new JsonObject();
            foreach (string k in s_avatar_keys) avatar[k] = -1;
            player["avatar_block"] = avatar;
            m_players[str(player["player_id"])] = player;
        }

        foreach (string k in s_string_keys)
            if (str(sent[k]) != "")
                player[k] = str(sent[k]);
        foreach (string k in s_added_keys)
            player[k] = integer(player[k]) + integer(sent[k]);
        if (identify_only)
            return player;

        foreach (string k in s_int_keys)
            if (sent[k] != null)
                player[k] = integer(sent[k]);
        foreach (string k in s_bool_keys)
            if (sent[k] is JsonValue v && v.TryGetValue(out bool b))
                player[k] = b;
        foreach (string k in s_array_keys)
            if (sent[k] is JsonArray a)
                player[k] = a.DeepClone();
        if (sent["avatar_block"] is JsonObject sent_avatar)
        {
            JsonObject avatar = new JsonObject();
            foreach (string k in s_avatar_keys)
                avatar[k] = integer(sent_avatar[k]);
            player["avatar_block"] = avatar;
        }
        if (sent["friends"] is JsonArray friends)
        {
            JsonArray refs = new JsonArray();
            foreach (JsonNode f in friends)
                if (f is JsonObject fo)
                    refs.Add(new JsonObject { ["social_id"] = str(fo["social_id"]), ["social_platform"] = str(fo["social_platform"]) });
            player["friends"] = refs;
        }
        return player;
    }

    JsonObject find_social(string social_id, string social_platform)
    {
        if (social_id == "")
            return null;
        foreach (JsonObject p in m_players.Values)
            if (str(p["social_id"]) == social_id && str(p["social_platform"]) == social_platform)
                return p;
        return null;
    }

    JsonObject to_answer(JsonObject player)
    {
        JsonObject answer = (JsonObject)player.DeepClone();
        JsonArray friends = new JsonArray();
        foreach (JsonNode r in (JsonArray)player["friends"])
        {
            JsonObject f = find_social(str(r["social_id"]), str(r["social_platform"]));
            if (f == null || ReferenceEquals(f, player))
                continue;
            friends.Add(new JsonObject
            {
                ["player_id"] = str(f["player_id"]),
                ["full_name"] = str(f["full_name"]),
                ["best_height"] = integer(f["best_height"]),
                ["collected_block_pieces"] = f["collected_block_pieces"].DeepClone(),
                ["avatar_block"] = f["avatar_block"].DeepClone(),
            });
        }
        answer["friends"] = friends;
        return answer;
    }

    static string str(JsonNode node)
    {
        return node is JsonValue v && v.TryGetValue(out string s) ? s : "";
    }

    static int integer(JsonNode node)
    {
        return node is JsonValue v && v.TryGetValue(out int i) ? i : 0;
    }
}
