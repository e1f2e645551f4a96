// Stand-in for the game's platform (sign-in) server, which Urls.Logic_Server posts to: a small
// HTTP server on 127.0.0.1 (a free port, see Url). A post to platform/LoginAction with a uid (the
// SDK path) or a username (the register screen) signs that account in: it gets an account id (given
// in order of first sign-in and kept while the server runs) and a fresh login key, and the answer
// holds the server list of the data file (servers, myservers, lastserverid, resourcePath, read at
// each sign-in) with accountId, loginkey, the caller's ip and the server time. A post without an
// account gets {"error": ...}; other paths get 404.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using MiniJSON;
using UnityEngine;

public class PlatformServer : IDisposable
{
    public const string LoginPath = "platform/LoginAction";

    private readonly HttpListener listener = new HttpListener();
    private readonly Dictionary<string, int> accounts = new Dictionary<string, int>();
    private readonly string dataFile;

    /// <summary>The server's base address, e.g. "http://127.0.0.1:40123/".</summary>
    public string Url { get; private set; }

    /// <summary>Starts on a free port; the data file defaults to StreamingAssets/PlatformServer/servers.json.</summary>
    public static PlatformServer Start(string dataFile = null)
    {
        return new PlatformServer(dataFile ?? Path.Combine(Application.streamingAssetsPath, "PlatformServer", "servers.json"));
    }

    private PlatformServer(string dataFile)
    {
        this.dataFile = dataFile;
        Url = "http://127.0.0.1:" + FreePort() + "/";
        listener.Prefixes.Add(Url);
        listener.Start();
        new Thread(Serve) { IsBackground = true, Name = "PlatformServer" }.Start();
    }

    /// <summary>A port on 127.0.0.1 that nothing listens on now.</summary>
    public static int FreePort()
    {
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return port;
    }

    private void Serve()
    {
        while (listener.IsListening)
        {
            HttpListenerContext context;
            try { context = listener.GetContext(); }
            catch (Exception) { return; }
            try { Answer(context); }
            catch (Exception e) { Console.WriteLine("PlatformServer: " + e.Message); }
            finally { context.Response.Close(); }
        }
    }

    private void Answer(HttpListenerContext context)
    {
        if (context.Request.Url.AbsolutePath.Trim('/') != LoginPath)
        {
            context.Response.StatusCode = 404;
            return;
        }
        string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
        Dictionary<string, string> form = new Dictionary<string, string>();
        foreach (string pair in body.Split('&'))
        {
            int eq = pair.IndexOf('=');
            if (eq > 0) form[Uri.UnescapeDataString(pair.Substring(0, eq))] = Uri.UnescapeDataString(pair.Substring(eq + 1));
        }

        string account;
        if (!form.TryGetValue("uid", out account) && !form.TryGetValue("username", out account)) account = null;
        Dictionary<string, object> reply = new Dictionary<string, object>();
        if (string.IsNullOrEmpty(account))
        {
            reply["error"] = "no account";
        }
        else
        {
            foreach (KeyValuePair<string, object> field in (Dictionary<string, object>)Json.Deserialize(File.ReadAllText(dataFile)))
            {
                reply[field.Key] = field.Value;
            }
            lock (accounts)
            {
                if (!accounts.ContainsKey(account)) accounts[account] = accounts.Count + 1;
                reply["accountId"] = accounts[account];
            }
            reply["loginkey"] = Guid.NewGuid().ToString("N");
            reply["ip"] = context.Request.RemoteEndPoint.Address.ToString();
            reply["servertime"] = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        }
        byte[] bytes = Encoding.UTF8.GetBytes(Json.Serialize(reply));
        context.Response.ContentType = "application/json";
        context.Response.OutputStream.Write(bytes, 0, bytes.Length);
    }

    public void Dispose()
    {
        listener.Close();
    }
}
