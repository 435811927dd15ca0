using System;
using System.IO;
using System.Text;

/// <summary>
/// Reads the body of one received packet, the mirror of PacketWriter: s_NetManager calls
/// DeSerializeStart with the decrypted body, the handler reads the fields in the order the server
/// wrote them, then DeSerializeEnd. Values are little-endian as BinaryWriter writes them.
/// </summary>
public class PacketReader
{
    private BinaryReader br;

    public PacketReader()
    {
    }

    /// <summary>
    /// A header-only packet arrives with a null body and reads as empty.
    /// </summary>
    public void DeSerializeStart(byte[] packet)
    {
        br = new BinaryReader(new MemoryStream(packet ?? new byte[0]));
    }

    public void DeSerializeEnd()
    {
        br.Close();
    }

    public bool ReadBoolean()
    {
        return br.ReadBoolean();
    }

    public byte ReadByte()
    {
        return br.ReadByte();
    }

    public UInt16 ReadUInt16()
    {
        return br.ReadUInt16();
    }

    public Int16 ReadInt16()
    {
        return br.ReadInt16();
    }

    public float ReadFloat()
    {
        return br.ReadSingle();
    }

    public double ReadDouble()
    {
        return br.ReadDouble();
    }

    public UInt32 ReadUInt32()
    {
        return br.ReadUInt32();
    }

    public Int32 ReadInt32()
    {
        return br.ReadInt32();
    }

    public Int64 ReadInt64()
    {
        return br.ReadInt64();
    }

    public string ReadString()
    {
        // The length prefix counts bytes of UTF-16 little-endian text, as PacketWriter.Serialize
        // writes it.
        ushort len = br.ReadUInt16();
        return Encoding.Unicode.GetString(br.ReadBytes(len));
    }

    public string ReadStringA()
    {
        ushort len = br.ReadUInt16();
        return Encoding.ASCII.GetString(br.ReadBytes(len));
    }
};
