using System;
using System.Text;

/// <summary>
/// Body of the raw (type 1) messages and the platform HTTP post. Numbers are big-endian and a string
/// is a 2-byte big-endian byte count plus UTF-8, as in SocketManager's own SendMessage overloads.
/// </summary>
public class ByteBuffer
{
    private byte[] buf;
    private int writeIndex;
    private int readIndex;

    private ByteBuffer(byte[] data, int length)
    {
        buf = data;
        writeIndex = length;
    }

    public static ByteBuffer Allocate(int capacity)
    {
        return new ByteBuffer(new byte[capacity], 0);
    }

    /// <summary>
    /// Wraps received bytes for reading; null reads as empty.
    /// </summary>
    public static ByteBuffer Allocate(byte[] bytes)
    {
        bytes = bytes ?? new byte[0];
        return new ByteBuffer(bytes, bytes.Length);
    }

    private void WriteBigEndian(byte[] bytes)
    {
        if (BitConverter.IsLittleEndian)
            Array.Reverse(bytes);
        WriteBytes(bytes);
    }

    public void WriteBytes(byte[] bytes)
    {
        if (writeIndex + bytes.Length > buf.Length)
            Array.Resize(ref buf, Math.Max(buf.Length * 2, writeIndex + bytes.Length));
        Array.Copy(bytes, 0, buf, writeIndex, bytes.Length);
        writeIndex += bytes.Length;
    }

    public void WriteByte(byte value)
    {
        WriteBytes(new byte[] { value });
    }

    public void WriteInt(int value)
    {
        WriteBigEndian(BitConverter.GetBytes(value));
    }

    public void WriteUTF8String(string value)
    {
        byte[] bytes = Encoding.UTF8.GetBytes(value);
        WriteBigEndian(BitConverter.GetBytes((short)bytes.Length));
        WriteBytes(bytes);
    }

    /// <summary>
    /// The bytes written so far.
    /// </summary>
    public byte[] ToArray()
    {
        byte[] result = new byte[writeIndex];
        Array.Copy(buf, 0, result, 0, writeIndex);
        return result;
    }

    public void ReadBytes(byte[] dst, int offset, int len)
    {
        if (readIndex + len > writeIndex)
            throw new IndexOutOfRangeException("ByteBuffer: read past the end");
        Array.Copy(buf, readIndex, dst, offset, len);
        readIndex += len;
    }

    public bool ReadBool()
    {
        byte[] b = new byte[1];
        ReadBytes(b, 0, 1);
        return b[0] != 0;
    }

    public int ReadInt()
    {
        byte[] b = new byte[4];
        ReadBytes(b, 0, 4);
        if (BitConverter.IsLittleEndian)
            Array.Reverse(b);
        return BitConverter.ToInt32(b, 0);
    }
}
