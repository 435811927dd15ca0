// Stand-in for the com.mimul.crypt AES helper that GameNetworkManager uses: real AES-128 in CBC mode with PKCS7
// padding on System.Security.Cryptography. Only the key is sent in the NET_CONNECT handshake, so the IV is the
// key itself unless one is given. DecryptXOR is the light transform of the 0x19 packets: each byte is XORed with
// the key byte at its position and with the packet's sequence byte, so the same call encodes and decodes.
using System.Security.Cryptography;

namespace com.mimul.crypt
{
	public class AESCipher
	{
		private byte[] m_Key;
		private byte[] m_IV;

		// A null key makes a fresh random one; a null IV uses the key.
		public AESCipher(byte[] key, byte[] iv)
		{
			m_Key = key ?? RandomNumberGenerator.GetBytes(16);
			m_IV = iv ?? m_Key;
		}

		public byte[] GetKey()
		{
			return m_Key;
		}

		public byte[] Encrypt(byte[] data)
		{
			using (Aes aes = Aes.Create())
			{
				aes.Key = m_Key;
				return aes.EncryptCbc(data, m_IV, PaddingMode.PKCS7);
			}
		}

		public byte[] Decrypt(byte[] data)
		{
			using (Aes aes = Aes.Create())
			{
				aes.Key = m_Key;
				return aes.DecryptCbc(data, m_IV, PaddingMode.PKCS7);
			}
		}

		public byte[] DecryptXOR(byte[] data, byte sequence)
		{
			byte[] result = new byte[data.Length];
			for (int i = 0; i < data.Length; i++)
			{
				result[i] = (byte)(data[i] ^ m_Key[i % m_Key.Length] ^ sequence);
			}
			return result;
		}
	}
}
