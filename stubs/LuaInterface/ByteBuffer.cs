// Stand-in for the uLua framework's ByteBuffer: a stream of big-endian values (the packet layout
// of the game's socket messages) that Lua builds or reads and GNetworkManager sends as ToBytes().
using System;
using System.IO;
using System.Text;

public class ByteBuffer
{
    MemoryStream stream;
    BinaryWriter writer;
    BinaryReader reader;

    public ByteBuffer()
    {
        stream = new MemoryStream();
        writer = new BinaryWriter(stream);
    }

    public ByteBuffer(byte[] data)
    {
        stream = new MemoryStream(data ?? new byte[0]);
        reader = new BinaryReader(stream);
    }

    public void Close()
    {
        if (writer != null) writer.Close();
        if (reader != null) reader.Close();
        writer = null;
        reader = null;
    }

    public void WriteByte(byte v)
    {
        writer.Write(v);
    }

    public void WriteShort(short v)
    {
        WriteBig(BitConverter.GetBytes(v));
    }

    public void WriteInt(int v)
    {
        WriteBig(BitConverter.GetBytes(v));
    }

    public void WriteFloat(float v)
    {
        WriteBig(BitConverter.GetBytes(v));
    }

    /// <summary>
    /// A UTF-8 string after its byte length as a short.
    /// </summary>
    public void WriteString(string v)
    {
        byte[] bytes = Encoding.UTF8.GetBytes(v ?? string.Empty);
        WriteShort((short)bytes.Length);
        writer.Write(bytes);
    }

    /// <summary>
    /// Bytes after their length as an int.
    /// </summary>
    public void WriteBytes(byte[] v)
    {
        WriteInt(v.Length);
        writer.Write(v);
    }

    public void WriteBuffer(LuaStringBuffer strBuffer)
    {
        WriteBytes(strBuffer.buffer);
    }

    public byte ReadByte()
    {
        return reader.ReadByte();
    }

    public short ReadShort()
    {
        return BitConverter.ToInt16(ReadBig(2), 0);
    }

    public int ReadInt()
    {
        return BitConverter.ToInt32(ReadBig(4), 0);
    }

    public float ReadFloat()
    {
        return BitConverter.ToSingle(ReadBig(4), 0);
    }

    public string ReadString()
    {
        int len = ReadShort();
        return Encoding.UTF8.GetString(reader.ReadBytes(len));
    }

    public byte[] ReadBytes()
    {
        int len = ReadInt();
        return reader.ReadBytes(len);
    }

    public LuaStringBuffer ReadBuffer()
    {
        return new LuaStringBuffer(ReadBytes());
    }

    public byte[] ToBytes()
    {
        if (writer != null) writer.Flush();
        return stream.ToArray();
    }

    void WriteBig(byte[] bytes)
    {
        if (BitConverter.IsLittleEndian) Array.Reverse(bytes);
        writer.Write(bytes);
    }

    byte[] ReadBig(int n)
    {
        byte[] bytes = reader.ReadBytes(n);
        if (BitConverter.IsLittleEndian) Array.Reverse(bytes);
        return bytes;
    }
}
