// Game server stand-in: reads one request body the way the client's PacketWriter wrote it (little-endian values;
// Serialize(string) as a ushort byte count and UTF-16LE, SerializeA(string) as a ushort count and ASCII).
using System.IO;
using System.Text;

namespace GameServer
{
	sealed class PacketIn
	{
		readonly BinaryReader m_Reader;

		public PacketIn(byte[] body)
		{
			m_Reader = new BinaryReader(new MemoryStream(body));
		}

		public byte Byte() { return m_Reader.ReadByte(); }
		public short Short() { return m_Reader.ReadInt16(); }
		public int Int() { return m_Reader.ReadInt32(); }
		public uint UInt() { return m_Reader.ReadUInt32(); }
		public ushort UShort() { return m_Reader.ReadUInt16(); }
		public long Long() { return m_Reader.ReadInt64(); }

		public string Str()
		{
			return Encoding.Unicode.GetString(m_Reader.ReadBytes(m_Reader.ReadUInt16()));
		}

		public string StrA()
		{
			return Encoding.ASCII.GetString(m_Reader.ReadBytes(m_Reader.ReadUInt16()));
		}
	}
}
