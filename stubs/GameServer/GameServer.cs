// Stand-in for the game's socket server, the one GNetworkManager connects to with the ip and port of
// the selected server: a TCP server on 127.0.0.1. It reads each client's frames (a 2-byte big-endian
// length, then that many bytes) and answers each with a frame of the same form holding the bytes it
// received. Dispose stops it and closes every connection, so the client sees the server go away.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

public class GameServer : IDisposable
{
    private readonly TcpListener listener;
    private readonly List<TcpClient> clients = new List<TcpClient>();

    /// <summary>The port it listens on; a port of 0 given to Start picks a free one.</summary>
    public int Port { get; private set; }

    /// <summary>Frames received so far, over all connections.</summary>
    public int Received;

    public static GameServer Start(int port)
    {
        return new GameServer(port);
    }

    private GameServer(int port)
    {
        listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Port = ((IPEndPoint)listener.LocalEndpoint).Port;
        new Thread(Accept) { IsBackground = true, Name = "GameServer" }.Start();
    }

    private void Accept()
    {
        while (true)
        {
            TcpClient client;
            try { client = listener.AcceptTcpClient(); }
            catch (Exception) { return; }
            lock (clients) clients.Add(client);
            new Thread(() => Serve(client)) { IsBackground = true, Name = "GameServer client" }.Start();
        }
    }

    private void Serve(TcpClient client)
    {
        try
        {
            NetworkStream stream = client.GetStream();
            byte[] head = new byte[2];
            while (ReadFull(stream, head))
            {
                byte[] body = new byte[(head[0] << 8) | head[1]];
                if (!ReadFull(stream, body)) break;
                Interlocked.Increment(ref Received);
                byte[] frame = new byte[body.Length + 2];
                frame[0] = head[0];
                frame[1] = head[1];
                Array.Copy(body, 0, frame, 2, body.Length);
                stream.Write(frame, 0, frame.Length);
            }
        }
        catch (IOException) { }
        catch (ObjectDisposedException) { }
        finally
        {
            lock (clients) clients.Remove(client);
            client.Close();
        }
    }

    private static bool ReadFull(Stream stream, byte[] buffer)
    {
        int got = 0;
        while (got < buffer.Length)
        {
            int n = stream.Read(buffer, got, buffer.Length - got);
            if (n < 1) return false;
            got += n;
        }
        return true;
    }

    public void Dispose()
    {
        listener.Stop();
        lock (clients)
        {
            foreach (TcpClient c in clients) c.Close();
            clients.Clear();
        }
    }
}
