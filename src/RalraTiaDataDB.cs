/*
 * Saves the m_RalratiaID string from GameDataStorage to an encrypted file and reads it back. The
 * file holds the version as a length-prefixed string, then a ushort byte count, then the ID's
 * UTF-16 bytes.
 */
using System.IO;
using System.Text;
using UnityEngine;

public class RalraTiaDataDB
{
	public	int				m_Version = 0;
	
	public GameDataStorage	m_GameDataStorage = GlobalData.GetLevelManager().m_GameDataStorage;

	public	string			m_FilePath = Application.persistentDataPath + "/" + "RalraTiaData.bin";
	
	public RalraTiaDataDB(){
	}
	
	public bool WriteData(){
		MemoryStream	tMemoryStream = new MemoryStream();
		BinaryWriter tBWriter = new BinaryWriter(tMemoryStream);
		tBWriter.Write(m_Version.ToString());
		// The byte count is two per character, so "AB" gives 4. The ID must be non-null, and the
		// count fits in the ushort only up to 65535 bytes.
		tBWriter.Write((ushort)(m_GameDataStorage.m_RalraTiaData.m_RalratiaID.Length * 2));
		byte[] pBuffer = new byte[m_GameDataStorage.m_RalraTiaData.m_RalratiaID.Length * 2];
		Encoding.Unicode.GetBytes(m_GameDataStorage.m_RalraTiaData.m_RalratiaID, 0, m_GameDataStorage.m_RalraTiaData.m_RalratiaID.Length, pBuffer, 0);
		tBWriter.Write(pBuffer, 0, pBuffer.Length);
		
		tBWriter.Flush();
		tMemoryStream.Flush();
		
		EncryptSteam.EncryptMemStream(tMemoryStream, m_FilePath, false);
		tBWriter.Close();
		tMemoryStream.Close();
		
		return true;
	}
	
	public bool ReadData(){
		if (EncryptSteam.FindEncryptFile(m_FilePath)){
			MemoryStream	tMemoryStream = EncryptSteam.Decrypt2MemStream(m_FilePath);
			tMemoryStream.Seek(0, SeekOrigin.Begin);
			BinaryReader	tBReader = new BinaryReader(tMemoryStream);
		
			int				nVersion = 0;
			
			nVersion		 = int.Parse(tBReader.ReadString());
			ushort nLength		= tBReader.ReadUInt16();
			// A zero length leaves the current ID unchanged.
			if( nLength > 0 ){
				Encoding tEncoding = Encoding.Unicode;
				m_GameDataStorage.m_RalraTiaData.m_RalratiaID	= tEncoding.GetString(tBReader.ReadBytes(nLength), 0, nLength);
			}
				
			tBReader.Close();
			tMemoryStream.Close();
			return true;
		}
		// False means no file was found.
		return false;
	}
	
	public bool DeleteData()
	{
		// Still returns true when there was no file to delete.
		if(File.Exists(m_FilePath))
			File.Delete(m_FilePath);
		return true;
	}

}
