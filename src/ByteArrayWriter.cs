/*
 * Builds a byte array by appending values to a growing list. Ints and shorts go in big-endian
 * order and floats in host order. Strings go as a 16-bit length followed by their UTF-8 bytes.
 * Call WriteLength last, just before Finish, to prefix the total.
 */
using System.Collections.Generic;
using System.Net;
using System.Text;

public class ByteArrayWriter
{
    private List<byte> data = new List<byte>();

    public void WriteInt(int v)
    {
        v = IPAddress.HostToNetworkOrder(v);
        WriteBytes(System.BitConverter.GetBytes(v));
    }

    public void WriteByte(byte v)
    {
        data.Add(v);
    }

    public void WriteShort(short v)
    {
        v = IPAddress.HostToNetworkOrder(v);
        WriteBytes(System.BitConverter.GetBytes(v));
    }

    public void WriteFloat(float v)
    {
        WriteBytes(System.BitConverter.GetBytes(v));
    }

    public void WriteUTF(string v)
    {
        byte[] bytes = Encoding.UTF8.GetBytes(v);
        // The byte count is cast to short, so the string should encode to at most 32767 bytes.
        WriteShort((short)bytes.Length);
        WriteBytes(bytes);
    }

    public void WriteBytes(byte[] v)
    {
        data.AddRange(v);
    }

    /// <summary>
    /// Prepends the current byte count as a 4-byte big-endian int that does not count itself: after
    /// 10 body bytes the array starts 00 00 00 0A and has 14 bytes. Calling it twice prepends two
    /// prefixes.
    /// </summary>
    public void WriteLength()
    {
        byte[] trueData = System.BitConverter.GetBytes(IPAddress.HostToNetworkOrder(data.Count));
        for (int i = 0; i < trueData.Length; ++i)
        {
            data.Insert(i, trueData[i]);
        }
    }

    public byte[] Finish()
    {
        return data.ToArray();
    }
}
