/*
 * Owns one TCP connection to a game server and relays its events to Lua through CallMethod.
 * Connect starts an asynchronous connect whose callback begins the first read. OnRead runs on the
 * socket thread and only records a byte count or a disconnect reason. Update, on the main thread,
 * then splits the bytes into messages framed by a two-byte big-endian length and hands each one to
 * Lua. Outgoing data is written asynchronously, either raw by SendMessage or length-prefixed by
 * SendPacket. Instance, memStream and reader are set in Start, so they are null until Unity has
 * started this component.
 */
using System;
using System.IO;
using System.Net.Sockets;
using UnityEngine;

//网络管理器
public class GNetworkManager : MonoBehaviour
{
    /// <summary>
    /// Size of byteBuffer and of each BeginRead; one read returns at most this many bytes, and
    /// longer messages are rebuilt across reads in memStream.
    /// </summary>
    const int MAX_READ = 8192;
    static GNetworkManager _instance = null;

    public bool noDelay;
    public int connectTimeout;
    public int sendTimeout;
    public int recvTimeout;

    TcpClient client = null;
    NetworkStream outStream = null;
    /// <summary>
    /// Collects received bytes between frames so a message split across reads is kept until its
    /// whole body has arrived; reader reads from this stream.
    /// </summary>
    MemoryStream memStream;
    BinaryReader reader;
    /// <summary>
    /// Written by OnRead on the socket thread and cleared by Update; a value above zero means
    /// byteBuffer holds that many unparsed bytes.
    /// </summary>
    int dataLen = 0;
    /// <summary>
    /// Disconnect reason passed from the socket thread to Update; non-null means the connection is
    /// closed and Lua told on the next frame.
    /// </summary>
    string disMsg = null;

    byte[] byteBuffer = new byte[MAX_READ];

    public static GNetworkManager Instance
    {
        get
        {
            return _instance;
        }
    }

    /// <summary>
    /// 连接服务器
    /// </summary>
    public void Connect(string host, int port)
    {
        client = null;
        client = new TcpClient();
        client.SendTimeout = sendTimeout;
        client.ReceiveTimeout = recvTimeout;
        client.NoDelay = noDelay;

        try
        {
            // OnConnect receives this client as its state, so it can tell whether a later Connect
            // call has replaced it.
            client.BeginConnect(host, port, new AsyncCallback(OnConnect), client);
        }
        catch (Exception e)
        {
            // Failures thrown before the connect starts drop the client and are reported to Lua as
            // OnException.
            Close(); ConnCallback(e);
        }
    }

    /// <summary>
    /// 连接上服务器
    /// </summary>
    void OnConnect(IAsyncResult asr)
    {
        TcpClient tc = (TcpClient)asr.AsyncState;
        
        // A failed connect reports its exception only if this client is still the current one; a
        // client replaced by a newer Connect call is ignored.
        try { tc.EndConnect(asr); }
        catch (Exception e) {
            if (tc == client) ConnCallback(e);
        }
        
        // Reading starts only here, so nothing is received before the connect succeeds; the Lua
        // OnConnect notice follows the first BeginRead.
        if (tc == client && client.Connected)
        {
            outStream = client.GetStream();
            client.GetStream().BeginRead(byteBuffer, 0, MAX_READ, new AsyncCallback(OnRead), null);

            ConnCallback(null);
        }
    }

    /// <summary>
    /// 关闭服务器
    /// </summary>
    public void Close()
    {
        if (client != null)
        {
            // The client is closed only while still connected, but the reference is dropped either
            // way, so IsConnected and both send methods treat it as gone.
            if (client.Connected)
            {
                client.Close();
            }
            
            client = null;
        }
    }

    /// <summary>
    /// 写数据
    /// </summary>
    /// <param name="buffer"></param>
    public void SendMessage(ByteBuffer buffer)
    {
        byte[] bytes = buffer.ToBytes();
        MemoryStream ms = null;

        using (ms = new MemoryStream())
        {
            ms.Position = 0;                       
            BinaryWriter writer = new BinaryWriter(ms);            
            writer.Write(bytes);
            writer.Flush();

            // When not connected the bytes are dropped with no Lua callback; SendCallback runs
            // only when BeginWrite itself throws.
            if (client != null && client.Connected)
            {                
                byte[] payload = ms.ToArray();
                try
                {
                    outStream.BeginWrite(payload, 0, payload.Length, new AsyncCallback(OnWrite), null);
                }
                catch (Exception ex)
                {
                    SendCallback(ex, bytes);
                }
            }
        }

        // The ByteBuffer is closed whether or not anything was sent.
        buffer.Close();
    }

    /// <summary>
    /// 发送Lua定制消息
    /// </summary>
    /// <param name="buffer"></param>
    public void SendPacket(LuaStringBuffer buffer)
    {
        byte[] bytes = buffer.buffer;
        MemoryStream ms = null;

        using (ms = new MemoryStream())
        {
            ms.Position = 0;
            BinaryWriter writer = new BinaryWriter(ms);
            // The body length is cast to ushort, so a body longer than 65535 bytes wraps in the
            // prefix; a 300-byte body gets the prefix 0x01 0x2C.
            ushort msglen = (ushort) bytes.Length;
            writer.Write(GetSizeBytes(msglen));            
            writer.Write(bytes);
            writer.Flush();

            if (client != null && client.Connected)
            {
                byte[] payload = ms.ToArray();
                try
                {
                    outStream.BeginWrite(payload, 0, payload.Length, new AsyncCallback(OnWrite), null);
                }
                catch (Exception ex)
                {
                    SendCallback(ex, bytes);
                }
            }
        }
    }

    byte[] GetSizeBytes(ushort nSize)
    {
        // BitConverter uses machine order; reversing on little-endian hosts gives big-endian, so
        // 300 goes from {0x2C,0x01} to {0x01,0x2C}.
        byte[] sizebytes = BitConverter.GetBytes(nSize);
        if (BitConverter.IsLittleEndian)
        {
            Array.Reverse(sizebytes);
        }
        return sizebytes;
    }

    ushort GetSize(byte[] headData)
    {
        // Reverses the array in place; ProcessData passes a fresh two-byte array from ReadBytes,
        // so no buffered data is altered.
        if (BitConverter.IsLittleEndian)
        {
            Array.Reverse(headData);
        }
        return BitConverter.ToUInt16(headData, 0);
    }

    void OnWrite(IAsyncResult r)
    {
        try
        {
            // Errors finishing a write are ignored and produce no Lua callback.
            outStream.EndWrite(r);
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// OnRead only records a count, or why the connection ended, on the socket thread, while
    /// parsing, closing and Lua callbacks happen here on the main thread. The next read starts only
    /// after the buffer is consumed, so byteBuffer is never refilled while it is being parsed.
    /// </summary>
    void Update()
    {
        if (dataLen > 0)
        {
            ProcessData(byteBuffer, dataLen);
            System.Array.Clear(byteBuffer, 0, byteBuffer.Length);
            dataLen = 0;
            // After the first read, only this line starts another one, so if Update stops running
            // no further data is received.
            client.GetStream().BeginRead(byteBuffer, 0, MAX_READ, new AsyncCallback(OnRead), null);
        }
        if (disMsg != null)
        {
            Close();   //关掉客户端链接
            DisConnCallback(disMsg);
            disMsg = null;
        }
    }

    void OnRead(IAsyncResult asr)
    {
        int bytesRead = 0;
        try
        {
            // A count below 1 means the server closed the stream; any exception, including one
            // from a client already set to null by Close, is treated as a forced disconnect.
            lock (client.GetStream())
            {         //读取字节流到缓冲区
                bytesRead = client.GetStream().EndRead(asr);
                if (bytesRead < 1)
                {
                    OnDisconnected(DisType.Disconnect, "bytesRead < 1");
                    return;
                }
                dataLen = bytesRead;
            }
        }
        catch (Exception ex)
        {
            //强制断开
            OnDisconnected(DisType.Exception, ex.Message);
        }
    }

    void ProcessData(byte[] bytes, int length)
    {
        // New bytes are appended after the leftovers from the previous call, then reading restarts
        // at the front.
        memStream.Seek(0, SeekOrigin.End);
        memStream.Write(bytes, 0, length);
        //Reset to position 0 for reading
        memStream.Seek(0, SeekOrigin.Begin);
        //Is there enough for a header?
        while (RemainingBytes() > 2)
        {
            // A header is read only while more than two bytes remain; exactly two bytes, even the
            // header of an empty body, stay buffered.
            ushort msglen = GetSize(reader.ReadBytes(2));
            //Is there enough data for the message?
            if (RemainingBytes() >= msglen)
            {
                // Each complete body goes to Lua as a separate RecvCallback, in arrival order.
                RecvCallback(null, reader.ReadBytes((int)msglen));
            }
            else
            {
                // Example: bytes 00 05 followed by only 3 body bytes give msglen 5 with 3
                // remaining, so the header is rewound and all 5 bytes wait for the next read.
                memStream.Position = memStream.Position - 2;
                break;
            }
        }
        //Create a new stream with any leftover bytes
        byte[] leftover = reader.ReadBytes((int)this.RemainingBytes());
        // The stream is truncated and refilled with only the unread tail, so between calls it
        // holds just the unconsumed bytes.
        memStream.SetLength(0);         //Clear
        memStream.Write(leftover, 0, leftover.Length);
    }

    void OnDisconnected(DisType dis, string msg)
    {
        disMsg = msg;   // Update closes the client and tells Lua
    }

    long RemainingBytes()
    {
        return memStream.Length - memStream.Position;
    }

    public bool IsConnected
    {
        get { return client != null ?  client.Connected : false; }
    }

    /// <summary>
    /// Calls Lua OnConnect with an empty string on success, or OnException with the message on
    /// failure; when called from OnConnect it runs on the socket callback thread.
    /// </summary>
    void ConnCallback(Exception e)
    {        
        if (e == null)
        {            
            CallMethod("OnConnect", string.Empty);            
        }
        else
        {            
            CallMethod("OnException", e.Message);            
        }        
    }

    void DisConnCallback(string msg)
    {                
        CallMethod("OnDisconnect", msg);       
    }

    /// <summary>
    /// Wraps the data in a LuaStringBuffer and gives Lua either an empty string or the error
    /// message as the second argument.
    /// </summary>
    void SendCallback(Exception e, byte[] data)
    {
        LuaStringBuffer buffer = null;
        if (data != null)
        {
            buffer = new LuaStringBuffer(data);
        }

        if (e == null)
        {            
            CallMethod("SendCallback", buffer, string.Empty);    
        }
        else
        {            
            CallMethod("SendCallback", buffer, e.Message);
        }
    }    

    /// <summary>
    /// Built the same way as SendCallback; ProcessData always passes a null exception, so Lua
    /// receives an empty error string.
    /// </summary>
    void RecvCallback(Exception e, byte[] data)
    {
        LuaStringBuffer buffer = null;
        if (data != null)
        {
            buffer = new LuaStringBuffer(data);
        }

        if (e == null)
        {            
            CallMethod("RecvCallback", buffer, string.Empty);
        }
        else
        {
            CallMethod("RecvCallback", buffer, e.Message);
        }        
    }
    void Start()
    {
        // Instance is assigned in Start, after Awake calls have run, so it is null until then.
        _instance = this;
        memStream = new MemoryStream();
        reader = new BinaryReader(memStream);
    }

    /// <summary>
    /// 通知卸载
    /// </summary>
    public void Unload()
    {
        CallMethod("Unload");
    }

    /// <summary>
    /// 执行Lua方法
    /// </summary>
    public object[] CallMethod(string func, params object[] args)
    {
        // Every Lua notification in this class passes through here, calling func under the name
        // "Network".
        return Util.CallMethod("Network", func, args);
    }
    
    void OnEnable()
    {
        StopAllCoroutines();
    }

    void OnApplicationQuit()
    {
        Close();
    }

    void OnDestroy()
    {
        _instance = null;
        Close();
        reader.Close();
        memStream.Close();
    }
}
