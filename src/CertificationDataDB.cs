/*
 * Stores the certification key and login name from the shared GameDataStorage in an encrypted file
 * under Application.persistentDataPath and loads them back. WriteData builds the record in memory:
 * version string, the Guid's 16 bytes, a ushort byte count, then the name as UTF-16 bytes.
 * EncryptSteam then writes it to m_FilePath. ReadData decrypts that file and reads the fields in
 * the same order.
 */
using UnityEngine;
using System;

public class CertificationDataDB
{
	public int m_Version;
	public GameDataStorage m_GameDataStorage = GlobalData.GetLevelManager().m_GameDataStorage;

	//==================================================================================
	public string m_FilePath = Application.persistentDataPath + "/CeritificationData.bin";

	//==================================================================================
	public bool WriteData()
	{
		System.IO.MemoryStream  nMemstream = new System.IO.MemoryStream();
		System.IO.BinaryWriter  nWriter = new System.IO.BinaryWriter(nMemstream);

		//------------------------------------------------------------
		nWriter.Write(m_Version.ToString());
		// Guid.ToByteArray always returns 16 bytes, matching ReadBytes(16) in ReadData.
		nWriter.Write(m_GameDataStorage.m_CertificationData.m_CeritificationKey.ToByteArray(), 0, m_GameDataStorage.m_CertificationData.m_CeritificationKey.ToByteArray().Length);

		// Encoding.Unicode uses two bytes per UTF-16 code unit, so "abc" gives 6; the cast keeps
		// only 16 bits, so names longer than 32767 characters do not round-trip.
		nWriter.Write((ushort)(m_GameDataStorage.m_CertificationData.m_LoginName.Length * 2));

		byte[] nData = new byte[m_GameDataStorage.m_CertificationData.m_LoginName.Length * 2];
		System.Text.Encoding.Unicode.GetBytes(m_GameDataStorage.m_CertificationData.m_LoginName, 0, m_GameDataStorage.m_CertificationData.m_LoginName.Length, nData, 0);
		nWriter.Write(nData, 0, nData.Length);


		//------------------------------------------------------------
		nWriter.Flush();
		nMemstream.Flush();

		EncryptSteam.EncryptMemStream(nMemstream, m_FilePath, false);
		
		nWriter.Close();
		nMemstream.Close();

		return true;
	}

	//==================================================================================
	public bool ReadData()
	{
		if(EncryptSteam.FindEncryptFile(m_FilePath))
		{
			System.IO.MemoryStream nMemstream = EncryptSteam.Decrypt2MemStream(m_FilePath);
			nMemstream.Seek(0, System.IO.SeekOrigin.Begin);
			System.IO.BinaryReader nReader = new System.IO.BinaryReader(nMemstream);

			//------------------------------------------------------------
			int nVersion = int.Parse(nReader.ReadString());

			m_GameDataStorage.m_CertificationData.m_CeritificationKey = new Guid(nReader.ReadBytes(16));

			ushort nLength = nReader.ReadUInt16();

			// A zero count leaves m_LoginName as it was.
			if(nLength > 0)
			{
				System.Text.Encoding nEncode = System.Text.Encoding.Unicode;
				m_GameDataStorage.m_CertificationData.m_LoginName = nEncode.GetString(nReader.ReadBytes((int)nLength), 0, (int)nLength);
			}

			nReader.Close();
			nMemstream.Close();
			
			return true;
		}

		return false;
	}

	public bool DeleteData()
	{
		// Data is reset even when no file exists; the return value reports only whether a file was
		// found and deleted.
		m_GameDataStorage.m_CertificationData.Reset();

		if(EncryptSteam.FindEncryptFile(m_FilePath))
		{
			EncryptSteam.DeleteEncryptFile(m_FilePath);

			return true;
		}
		
		return false;
	}
}
