// Stand-in for the HTTP library that the scripts call (UnityHTTP.Request, JSON): real HTTP through
// HttpClient, one request at a time; JSON decoding hands on to System.Text.Json.
using System;
using System.Collections;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Text.Json;

namespace UnityHTTP
{
    public class Request
    {
        static readonly HttpClient client = new HttpClient(new HttpClientHandler { UseProxy = false });
        readonly string method, uri;
        readonly Hashtable data;
        public Response response;

        public Request(string method, string uri, Hashtable data = null)
        {
            this.method = method;
            this.uri = uri;
            this.data = data;
        }

        /// <summary>Performs the request and calls back with the body, whatever the status.</summary>
        public void Send(Action<Request> callback)
        {
            var message = new HttpRequestMessage(new HttpMethod(method.ToUpperInvariant()), uri);
            if (data != null)
                message.Content = new StringContent(JsonSerializer.Serialize(data), Encoding.UTF8, "application/json");
            using (var answer = client.Send(message))
                response = new Response { Text = new StreamReader(answer.Content.ReadAsStream()).ReadToEnd() };
            callback(this);
        }
    }

    public class Response
    {
        public string Text;
    }
}

public static class JSON
{
    /// <summary>Objects to Hashtable, arrays to ArrayList, whole numbers to int; success false on text that is not JSON.</summary>
    public static object JsonDecode(string json, ref bool success)
    {
        try
        {
            using (var document = JsonDocument.Parse(json))
            {
                success = true;
                return Value(document.RootElement);
            }
        }
        catch (JsonException)
        {
            success = false;
            return null;
        }
    }

    static object Value(JsonElement e)
    {
        switch (e.ValueKind)
        {
            case JsonValueKind.Object:
                var table = new Hashtable();
                foreach (var p in e.EnumerateObject())
                    table[p.Name] = Value(p.Value);
                return table;
            case JsonValueKind.Array:
                var list = new ArrayList();
                foreach (var item in e.EnumerateArray())
                    list.Add(Value(item));
                return list;
            case JsonValueKind.Number:
                return e.TryGetInt32(out var i) ? (object)i : e.GetDouble();
            case JsonValueKind.String:
                return e.GetString();
            case JsonValueKind.True:
            case JsonValueKind.False:
                return e.GetBoolean();
            default:
                return null;
        }
    }
}
