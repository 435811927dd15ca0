// Game server stand-in: writes one answer body field by field, in the encodings the client's PacketReader reads.
using System.IO;
using System.Text;

namespace GameServer
{
	sealed class PacketOut
	{
		readonly MemoryStream m_Stream = new MemoryStream();
		readonly BinaryWriter m_Writer;

		public PacketOut()
		{
			m_Writer = new BinaryWriter(m_Stream);
		}

		public PacketOut Bool(bool v) { m_Writer.Write(v); return this; }
		public PacketOut Byte(byte v) { m_Writer.Write(v); return this; }
		public PacketOut Short(short v) { m_Writer.Write(v); return this; }
		public PacketOut UShort(ushort v) { m_Writer.Write(v); return this; }
		public PacketOut Int(int v) { m_Writer.Write(v); return this; }
		public PacketOut Long(long v) { m_Writer.Write(v); return this; }
		public PacketOut UInt(uint v) { m_Writer.Write(v); return this; }
		public PacketOut Float(float v) { m_Writer.Write(v); return this; }
		public PacketOut Double(double v) { m_Writer.Write(v); return this; }

		public PacketOut Str(string v)
		{
			byte[] bytes = Encoding.Unicode.GetBytes(v);
			m_Writer.Write((ushort)bytes.Length);
			m_Writer.Write(bytes);
			return this;
		}

		public PacketOut StrA(string v)
		{
			m_Writer.Write((ushort)v.Length);
			m_Writer.Write(Encoding.ASCII.GetBytes(v));
			return this;
		}

		public PacketOut Bytes(PacketOut v)
		{
			m_Writer.Write(v.ToArray());
			return this;
		}

		public byte[] ToArray()
		{
			m_Writer.Flush();
			return m_Stream.ToArray();
		}
	}
}
