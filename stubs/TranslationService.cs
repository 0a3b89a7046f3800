// Stand-in for the translation web service that TranslateAPI calls: a small HTTP service on
// 127.0.0.1 that answers GET /get?q=TEXT&langpair=FROM|TO, as a server or as the proxy that
// http_proxy names, with {"responseData":{"translatedText":"…","match":1}}, non-ASCII written as
// \uXXXX. It translates word by word from a small English word list and leaves unknown words and
// the marks between words as they are.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

public class TranslationService
{
    static readonly Dictionary<string, string[]> Words = new Dictionary<string, string[]>
    {
        //                  de         fr          es          hr
        ["hello"] = new[] { "hallo", "bonjour", "hola", "bok" },
        ["good"] = new[] { "gut", "bon", "buenos", "dobro" },
        ["morning"] = new[] { "Morgen", "matin", "días", "jutro" },
        ["night"] = new[] { "Nacht", "nuit", "noche", "noć" },
        ["thank"] = new[] { "danke", "merci", "gracias", "hvala" },
        ["you"] = new[] { "du", "tu", "tú", "ti" },
        ["beautiful"] = new[] { "schön", "beau", "bonito", "lijepo" },
        ["water"] = new[] { "Wasser", "eau", "agua", "voda" },
    };
    static readonly string[] Languages = { "de", "fr", "es", "hr" };

    readonly TcpListener listener;

    public TranslationService(int port)
    {
        listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Task.Run(Serve);
    }

    public int Port => ((IPEndPoint)listener.LocalEndpoint).Port;

    public void Stop() => listener.Stop();

    public static string Translate(string text, string to)
    {
        int column = Array.IndexOf(Languages, to);
        // Only the four listed targets translate; any other target, or no langpair, returns the
        // text unchanged, and words outside the list stay as written.
        return Regex.Replace(text, @"\w+", w => column >= 0 && Words.TryGetValue(w.Value.ToLowerInvariant(), out var t) ? t[column] : w.Value);
    }

    async Task Serve()
    {
        while (true)
        {
            TcpClient client;
            try { client = await listener.AcceptTcpClientAsync(); }
            catch (ObjectDisposedException) { return; }
            catch (SocketException) { return; }
            _ = Task.Run(() => Answer(client));
        }
    }

    static void Answer(TcpClient client)
    {
        using (client)
        using (var stream = client.GetStream())
        {
            var reader = new StreamReader(stream, Encoding.ASCII);
            var target = (reader.ReadLine() ?? "").Split(' ').ElementAtOrDefault(1) ?? "";
            while (!string.IsNullOrEmpty(reader.ReadLine())) { }
            var query = target.Contains('?') ? target.Substring(target.IndexOf('?') + 1) : "";
            var args = query.Split('&').Select(p => p.Split('=', 2)).Where(p => p.Length == 2)
                .ToDictionary(p => p[0], p => Uri.UnescapeDataString(p[1].Replace('+', ' ')));
            args.TryGetValue("q", out var text);
            args.TryGetValue("langpair", out var pair);
            // Only the part after the last bar of langpair picks the column; the source language
            // is ignored.
            string body = "{\"responseData\":{\"translatedText\":\"" + Json(Translate(text ?? "", pair?.Split('|').Last())) + "\",\"match\":1}}";
            var bytes = Encoding.ASCII.GetBytes(body);
            var head = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Type: application/json\r\nContent-Length: " + bytes.Length + "\r\nConnection: close\r\n\r\n");
            stream.Write(head, 0, head.Length);
            stream.Write(bytes, 0, bytes.Length);
        }
    }

    static string Json(string s) =>
        string.Concat(s.Select(c => c > 126 || c < 32 || c == '"' || c == '\\' ? "\\u" + ((int)c).ToString("x4") : c.ToString()));
}
