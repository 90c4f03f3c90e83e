/*
 * Reads values in sequence from a byte array, using index as a shared cursor that each Read call
 * advances by the number of bytes it consumed. SetData replaces the buffer and rewinds the cursor
 * to 0. Ints and shorts are read as big-endian and floats in host order, which matches
 * ByteArrayWriter.
 */
using System;
using System.Net;
using System.Text;

public class ByteArrayReader
{
    public int index = 0;
    private byte[] data;

    public void SetData(byte[] data)
    {
        this.data = data;
        index = 0;
    }

    public int ReadInt()
    {
        // On a little-endian host HostToNetworkOrder swaps the bytes, and that swap undoes itself,
        // so here it turns the big-endian wire value into host order.
        int v = System.BitConverter.ToInt32(data, index);
        index += 4;
        return IPAddress.HostToNetworkOrder(v);
    }

    public byte ReadByte()
    {
        var v = data[index];
        ++index;
        return v;
    }

    public short ReadShort()
    {
        short v = System.BitConverter.ToInt16(data, index);
        index += 2;
        return IPAddress.HostToNetworkOrder(v);
    }

    public float ReadFloat()
    {
        float v = System.BitConverter.ToSingle(data, index);
        index += 4;
        return v;
    }

    public string ReadUTF()
    {
        // The length prefix is a signed 16-bit count of bytes, not of characters.
        short len = ReadShort();
        return Encoding.UTF8.GetString(ReadBytes(len));
    }

    public byte[] ReadBytes(int num)
    {
        byte[] v = new byte[num];
        Array.Copy(data, index, v, 0, num);
        index += num;
        return v;
    }
}
