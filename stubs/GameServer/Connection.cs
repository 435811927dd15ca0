// Game server stand-in: one client connection in the client's own framing (GameNetworkManager). Every packet has
// an 8-byte little-endian header: ushort size (header included), byte encryption (0x0E none, 0x0D AES, 0x19 XOR
// keyed by the sequence count), byte sequence (1..200, then 1 again, counted per direction and checked strictly),
// ushort checksum (16-bit sum of the body bytes as sent), ushort protocol. The client opens with NET_CONNECT
// (its UUID, a key index and a fresh AES key); answers go out unencrypted.
using System;
using System.IO;
using System.Net.Sockets;
using System.Security.Cryptography;
using com.mimul.crypt;

namespace GameServer
{
	sealed class Connection
	{
		const int HeaderSize = 8;
		const int MaxPacket = 0xA000;
		const byte EncNone = 0x0E;
		const byte EncAes = 0x0D;
		const byte EncXor = 0x19;
		const byte MaxSequence = 200;
		static readonly Guid s_ClientUuid = new Guid("E2A1C1A1-D1B2-A1B2-A2B2-F211A2E2D1C1");
		static uint s_LastConIndex;

		readonly TcpClient m_Client;
		readonly NetworkStream m_Stream;
		AESCipher m_Cipher;
		byte m_RecvSequence;
		byte m_SendSequence;

		public readonly uint ConIndex;
		public readonly int Port;
		public Account Account;

		public Connection(TcpClient client, int port)
		{
			m_Client = client;
			m_Stream = client.GetStream();
			Port = port;
			ConIndex = ++s_LastConIndex;
		}

		public void Run()
		{
			try
			{
				byte[] header = new byte[HeaderSize];
				while (ReadFull(header))
				{
					int size = BitConverter.ToUInt16(header, 0);
					byte encryption = header[2];
					byte sequence = header[3];
					ushort checksum = BitConverter.ToUInt16(header, 4);
					Protocol type = (Protocol)BitConverter.ToUInt16(header, 6);
					byte[] body = new byte[Math.Max(0, size - HeaderSize)];
					if (size < HeaderSize || size > MaxPacket || !ReadFull(body))
					{
						Console.WriteLine("[{0}] bad packet size {1}", ConIndex, size);
						return;
					}
					// The client keys XOR by its count before the turn back to 1: the sequence, but 201 for the 1 after 200.
					byte xorKey = (byte)(m_RecvSequence + 1);
					m_RecvSequence = Next(m_RecvSequence);
					if (sequence != m_RecvSequence || checksum != Sum(body))
					{
						Console.WriteLine("[{0}] {1}: sequence {2} (expected {3}) or checksum wrong", ConIndex, type, sequence, m_RecvSequence);
						return;
					}
					if (body.Length > 0 && encryption != EncNone)
					{
						if (m_Cipher == null)
						{
							Console.WriteLine("[{0}] {1}: encrypted before NET_CONNECT", ConIndex, type);
							return;
						}
						body = encryption == EncAes ? m_Cipher.Decrypt(body)
							: encryption == EncXor ? m_Cipher.DecryptXOR(body, xorKey) : body;
					}
					if (type == Protocol.NET_CONNECT)
					{
						NetConnect(body);
					}
					else
					{
						Handlers.Handle(this, type, new PacketIn(body));
					}
				}
			}
			catch (Exception e) when (e is IOException || e is SocketException || e is CryptographicException)
			{
				Console.WriteLine("[{0}] dropped: {1}", ConIndex, e.Message);
			}
			finally
			{
				m_Client.Close();
				// The account is no longer online here (unless it logged in on another connection since).
				if (Account != null)
				{
					System.Threading.Interlocked.CompareExchange(ref Account.Online, null, this);
				}
				Console.WriteLine("[{0}] closed", ConIndex);
			}
		}

		// The client's _NETCONNECT: a 16-byte UUID, the key index, then the AES key it will use from now on.
		void NetConnect(byte[] body)
		{
			bool knownClient = body.Length > 17 && new Guid(body.AsSpan(0, 16)) == s_ClientUuid;
			if (knownClient)
			{
				m_Cipher = new AESCipher(body.AsSpan(17).ToArray(), null);
			}
			Console.WriteLine("[{0}] NET_CONNECT, client {1}", ConIndex, knownClient ? "known" : "unknown");
			// Read by s_NetManager.onNetConnectResult: connection index, then whether the client is valid.
			Send(Protocol.NETCONNECT_RESULT, new PacketOut().UInt(ConIndex).Bool(knownClient));
		}

		public void Send(Protocol type, PacketOut body = null)
		{
			byte[] data = body == null ? new byte[0] : body.ToArray();
			m_SendSequence = Next(m_SendSequence);
			byte[] packet = new byte[HeaderSize + data.Length];
			BitConverter.TryWriteBytes(packet.AsSpan(0), (ushort)packet.Length);
			packet[2] = EncNone;
			packet[3] = m_SendSequence;
			BitConverter.TryWriteBytes(packet.AsSpan(4), Sum(data));
			BitConverter.TryWriteBytes(packet.AsSpan(6), (ushort)type);
			data.CopyTo(packet, HeaderSize);
			m_Stream.Write(packet, 0, packet.Length);
		}

		bool ReadFull(byte[] buffer)
		{
			int read = 0;
			while (read < buffer.Length)
			{
				int n = m_Stream.Read(buffer, read, buffer.Length - read);
				if (n == 0)
				{
					return false;
				}
				read += n;
			}
			return true;
		}

		static byte Next(byte sequence)
		{
			return sequence < MaxSequence ? (byte)(sequence + 1) : (byte)1;
		}

		static ushort Sum(byte[] body)
		{
			ushort sum = 0;
			foreach (byte b in body)
			{
				sum += b;
			}
			return sum;
		}
	}
}
