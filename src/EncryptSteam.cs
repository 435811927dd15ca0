using System;
using System.IO;
using System.Security.Cryptography;

/// <summary>
/// The encoding of the local .bin files and of the saved table bundle: AES-256 in CBC mode with
/// PKCS7 padding under one fixed key; each file starts with its own random 16-byte IV, followed by
/// the encrypted bytes. Whatever EncryptMemStream writes, Decrypt2MemStream reads back.
/// </summary>
public static class EncryptSteam
{
	private static readonly byte[] m_Key = SHA256.HashData(System.Text.Encoding.UTF8.GetBytes("EncryptSteam.LocalFileKey"));

	/// <summary>
	/// Encrypts the whole stream, whatever its position, into nFilePath (replacing the file). Every
	/// caller passes false for the last argument, and nothing here depends on it.
	/// </summary>
	public static void EncryptMemStream(MemoryStream nMemStream, string nFilePath, bool bReserved)
	{
		File.WriteAllBytes(nFilePath, Encrypt(nMemStream.ToArray()));
	}

	public static bool FindEncryptFile(string nFilePath)
	{
		return File.Exists(nFilePath);
	}

	public static void DeleteEncryptFile(string nFilePath)
	{
		File.Delete(nFilePath);
	}

	/// <summary>
	/// Null when the file does not decrypt.
	/// </summary>
	public static MemoryStream Decrypt2MemStream(string nFilePath)
	{
		byte[] data = Decrypt2byte(File.ReadAllBytes(nFilePath));
		return data == null ? null : new MemoryStream(data);
	}

	/// <summary>
	/// Null when the bytes are not an encrypted file (too short, or wrong padding under the key).
	/// </summary>
	public static byte[] Decrypt2byte(byte[] nEncrypted)
	{
		if (nEncrypted == null || nEncrypted.Length < 16)
		{
			return null;
		}
		try
		{
			using (Aes aes = Aes.Create())
			{
				aes.Key = m_Key;
				return aes.DecryptCbc(nEncrypted.AsSpan(16), nEncrypted.AsSpan(0, 16), PaddingMode.PKCS7);
			}
		}
		catch (CryptographicException)
		{
			return null;
		}
	}

	private static byte[] Encrypt(byte[] nPlain)
	{
		using (Aes aes = Aes.Create())
		{
			aes.Key = m_Key;
			byte[] iv = RandomNumberGenerator.GetBytes(16);
			byte[] body = aes.EncryptCbc(nPlain, iv, PaddingMode.PKCS7);
			byte[] result = new byte[iv.Length + body.Length];
			iv.CopyTo(result, 0);
			body.CopyTo(result, iv.Length);
			return result;
		}
	}
}
