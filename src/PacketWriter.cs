/*
 * Builds one outgoing packet in a BinaryWriter taken from GameNetworkManager. SerializeStart
 * writes a placeholder header ending in the packet type, and the Serialize overloads append the
 * body. SerializeEnd or SerializeDirectBuffer then seeks to offset 0 to fill in length, encryption
 * type, sequence and checksum before handing the buffer back. SetNetworkManager must run before
 * SerializeStart, and SetEncrpt only takes effect if called after it.
 */
using UnityEngine;
using System;
using System.IO;
using System.Text;

public class PacketWriter
{
    private GameNetworkManager  m_NetManager;

    private BinaryWriter        bw;

    private long lsizePos;
    private long lcheckSumPos;
    private long lEncrpytPos;
    private long lSequencePos;
    private byte btEncrptType;

    public PacketWriter() 
    {
    }

    public void SetNetworkManager(GameNetworkManager networkManager)
    {
        m_NetManager = networkManager;
    }

    public void SerializeStart(PROTOCAL_TYPE packetType)
    {
        // Reset on every packet, so an encryption type set for an earlier packet does not carry
        // over.
        btEncrptType = 14;

        bw = m_NetManager.PacketStart();

        byte encZero = 0;
        ushort shortZero = 0;

        // Header layout: ushort length, byte encryption type, byte sequence, ushort checksum,
        // ushort packet type, 8 bytes in all. The first four are zero placeholders that are
        // rewritten at the end.
        lsizePos = bw.BaseStream.Position;
        bw.Write(shortZero);
        lEncrpytPos = bw.BaseStream.Position;
        bw.Write(encZero);
        lSequencePos = bw.BaseStream.Position;
        bw.Write(encZero);
        lcheckSumPos = bw.BaseStream.Position;
        bw.Write(shortZero);
        bw.Write((ushort)packetType);

        if (null != GlobalData.GetLevelManager().GetNetManager() )
        {
            GlobalData.GetLevelManager().GetNetManager().SetPacketDelayCheck( packetType );
        }
    }

    public void SetEncrpt(PACKET_ENCRYPT_TYPE pETType)
    {
        btEncrptType = (byte)pETType;
    }

    public void Serialize(bool val)
    {
        bw.Write(val);
    }

    public void Serialize(byte val)
    {
        bw.Write(val);
    }

    public void Serialize(UInt16 val)
    {
        bw.Write(val);
    }

    public void Serialize(Int16 val)
    {
        bw.Write(val);
    }

    public void Serialize(float val)
    {
        bw.Write(val);
    }

    public void Serialize(UInt32 val)
    {
        bw.Write(val);
    }

    public void Serialize(Int32 val)
    {
        bw.Write(val);
    }

    public void Serialize(Int64 val)
    {
        bw.Write(val);
    }

    public void Serialize(System.Guid val)
    {
        // Writes the 16 bytes of ToByteArray with no length prefix.
        bw.Write(val.ToByteArray(), 0, val.ToByteArray().Length);
    }

    public void Serialize(string val)
    {
        // The prefix is the byte count of the UTF-16LE body, not the character count, so "abc"
        // writes 6 followed by six bytes. Above 32767 characters the ushort cast truncates the
        // prefix.
        bw.Write((ushort)(val.Length * 2));
     
        byte[] encodedBytes = new byte[val.Length * 2];
        System.Text.Encoding.Unicode.GetBytes(val, 0, val.Length, encodedBytes, 0);
        bw.Write(encodedBytes, 0, encodedBytes.Length);
    }

    public void SerializeA(string val)
    {
        // ASCII uses one byte per character, so the prefix is both the character count and the
        // byte count. Non-ASCII characters are encoded as '?'.
        bw.Write((ushort)val.Length);

        byte[] encodedBytes = new byte[val.Length];
        System.Text.Encoding.ASCII.GetBytes(val, 0, val.Length, encodedBytes, 0);
        bw.Write(encodedBytes, 0, encodedBytes.Length);
    }

    public void SerializeEnd()
    {
        //패킷 완성
        try
        {
            byte encZero = 0;
            ushort shortZero = 0;
            // The length covers header and body, so an 8-byte header plus one Int32 gives 12. Past
            // 65535 bytes the cast truncates.
            UInt16 len = (UInt16)bw.BaseStream.Position;

            // 패킷 완료 : 게임전용 버퍼에 헤더정보만 쓰면 끝!
            bw.Seek(0, SeekOrigin.Begin);
            bw.Write(len);
            bw.Write( btEncrptType );
            bw.Write(encZero);
            bw.Write(shortZero);
            bw.BaseStream.Position = (long)len;
            bw.Flush();

            m_NetManager.PacketEnd();
        }
        catch (Exception e) 
        {
            // Failures are logged and swallowed, so PacketEnd is skipped and the caller is not
            // told.
            Debug.LogError(e.Message + " source:" + e.Source);
        }
    }

    // 주의 : 아래 루틴은 굉장히 위험 함. 
    // gamenetworkmanager쪽에 스트림버퍼처리하는 쪽에 실수가 있다면 메모리 문제 유발
    public void SerializeDirectBuffer()
    {
        //패킷 완성
        try
        {
            ushort usCheckSum = 0;
            ushort usPacketLen = 0;
            byte btSequence = 0;
            long lPacketSize = bw.BaseStream.Position;  

            // 패킷 암호화
            m_NetManager.PacketEncrpt(btEncrptType, lPacketSize, out usCheckSum, out usPacketLen, out btSequence);

            // 패킷 완료 : 게임전용 버퍼에 헤더정보만 쓰면 끝!
            bw.Seek(0, SeekOrigin.Begin);        // set to packet header_buffer position
            bw.Write(usPacketLen);
            bw.Write( btEncrptType );
            bw.Write(btSequence);
            bw.Write(usCheckSum);
            // Resumes at the length PacketEncrpt reported, not at lPacketSize.
            bw.BaseStream.Position = (long)usPacketLen;
            bw.Flush();

            m_NetManager.PacketEndDirect();

            m_NetManager.IncSendCount();

        }
        catch (Exception e) 
        {
            Debug.LogError(e.Message + " source:" + e.Source);
        }
    }
};
