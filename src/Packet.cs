/*
 * Builds client-to-server packets for the version check, login, turn flow, hitting, pitching and
 * team selection. Every method takes a BinaryWriter from the game network manager's PacketStart,
 * writes a 16-bit size, a 32-bit type and its body in little-endian order, flushes, then calls
 * PacketEnd, so SetNetworkManager must be called first. The size counts the bytes that follow it:
 * 4 for the type plus the body.
 */
using UnityEngine;
using System;
using System.IO;

public class Packet
{
    private GameNetworkManager m_NetManager;

    public void SetNetworkManager(GameNetworkManager networkManager)
    {
        m_NetManager = networkManager;
    }

    public void Send_REQUEST_CHECK_VERSION()
    {
        BinaryWriter writer = m_NetManager.PacketStart();
        // 13 = 4 type bytes + two 16-bit fields + five single bytes.
        writer.Write((ushort)13); // SIZE UINT16 
        // The u suffix makes this a 4-byte uint, matching the width of the type field.
        writer.Write(1000u);  // Type UINT32
        writer.Write((ushort)0); // ZERO UINT16
        writer.Write((ushort)2); // VERSION UINT16
        writer.Write((byte)1); // UINT8
        writer.Write((byte)3); // UINT8
        writer.Write((byte)5); // UINT8
        writer.Write((byte)7); // UINT8
        writer.Write((byte)9); // UINT8
        // Flush comes before PacketEnd in every method, so all written bytes reach the underlying
        // stream first.
        writer.Flush();
        m_NetManager.PacketEnd();
    }

    public void Send_REQUEST_LOGIN(string ID, string PW)
    {
        BinaryWriter writer = m_NetManager.PacketStart();
        // 44 = 4 type bytes + two fixed 20-byte fields.
        writer.Write((ushort)44);
        writer.Write(2001u);
        int pos = 0;
        // Each char is written as its low byte only and then zero-padded up to 20 bytes; pos
        // carries over from the copy loop into the padding loop.
        for (pos = 0; pos < ID.Length; ++pos)
        {
            writer.Write((byte)ID[pos]);
        }
        for (; pos < 20; ++pos)
        {
            writer.Write((byte)0);
        }
        // pos is reset for the second field, which is padded the same way.
        for (pos = 0; pos < PW.Length; ++pos)
        {
            writer.Write((byte)PW[pos]);
        }
        for (; pos < 20; ++pos)
        {
            writer.Write((byte)0);
        }

        writer.Flush();
        m_NetManager.PacketEnd();
    }

    public void Send_ANSWER_MYROLE(byte eGameRole)
    {
        BinaryWriter writer = m_NetManager.PacketStart();
        writer.Write((ushort)5);
        writer.Write(3005u);
        // A one-byte body, hence size 5.
        writer.Write(eGameRole);
        writer.Flush();
        m_NetManager.PacketEnd();
    }

    public void Send_READY()
    {
        Debug.LogWarning(" Send CMD_READY...");
        BinaryWriter writer = m_NetManager.PacketStart();
        // Size 4 means a type-only packet with no body, as in the other bodiless sends.
        writer.Write((ushort)4);
        writer.Write(3007u);
        writer.Flush();
        m_NetManager.PacketEnd();
    }

    public void Send_LOADING_COMPLETE()
    {
        Debug.LogWarning(" Send CMD_LOADING_COMPLETE...");
        BinaryWriter writer = m_NetManager.PacketStart();
        writer.Write((ushort)4);
        writer.Write(3009u);
        writer.Flush();
        m_NetManager.PacketEnd();
    }

    public void Send_TURN_RESULT(int hitMeters, byte playerCount, byte playerOutCount, byte playerHitCount, byte playerThrowCount, byte strikeCount, byte ballCount)
    {
        Debug.LogWarning(" Send CMD_TURN_RESULT...");
        BinaryWriter writer = m_NetManager.PacketStart();
        // 14 = 4 type bytes + the 4-byte int hitMeters + six single bytes.
        writer.Write((ushort)14);
        writer.Write(3016u);
        writer.Write(hitMeters);
        writer.Write(playerCount);
        writer.Write(playerOutCount);
        writer.Write(playerHitCount);
        writer.Write(playerThrowCount);
        writer.Write(strikeCount);
        writer.Write(ballCount);

        writer.Flush();
        m_NetManager.PacketEnd();
    }

    public void Send_TURN_COMPLETE()
    {
        Debug.LogWarning(" Send CMD_TURN_COMPLETE...");
        BinaryWriter writer = m_NetManager.PacketStart();
        writer.Write((ushort)4);
        writer.Write(3017u);
        writer.Flush();
        m_NetManager.PacketEnd();
    }


    public void Send_NOTHING()
    {
        Debug.LogWarning(" Send CMD_NOTHING...");
        BinaryWriter writer = m_NetManager.PacketStart();
        writer.Write((ushort)4);
        writer.Write(3015u);
        writer.Flush();
        m_NetManager.PacketEnd();
    }

    public void Send_HIT(Vector3 HitPos, float fLHValue, float fLRValue, float fHitForce)
    {
        Debug.LogWarning(" Send CMD_HIT...");
        BinaryWriter writer = m_NetManager.PacketStart();
        // 28 = 4 type bytes + six 4-byte floats: three position parts and three values.
        writer.Write((ushort)28);
        writer.Write(3013u);
        writer.Write(HitPos.x);
        writer.Write(HitPos.y);
        writer.Write(HitPos.z);
        writer.Write(fLHValue);
        writer.Write(fLRValue);
        writer.Write(fHitForce);

        writer.Flush();
        m_NetManager.PacketEnd();
    }

    public void Send_READY_GAME()
    {
        Debug.LogWarning(" Send CMD_READY_GAME...");
        BinaryWriter writer = m_NetManager.PacketStart();
        writer.Write((ushort)4);
        writer.Write(3010u);
        writer.Flush();
        m_NetManager.PacketEnd();
    }

    public void Send_SWING()
    {
        Debug.LogWarning(" Send CMD_SWING...");
        BinaryWriter writer = m_NetManager.PacketStart();
        writer.Write((ushort)4);
        writer.Write(3014u);
        writer.Flush();
        m_NetManager.PacketEnd();
    }

    public void Send_THROW_BALL(Vector3 THPos, int ballType, float ballSpeed, float throwForce, float ballQualityForce, float pitchScaleValue)
    {
        Debug.LogWarning(" Send CMD_THROW_BALL...");
        BinaryWriter writer = m_NetManager.PacketStart();
        // 32 = 4 type bytes + the x and y floats + the 4-byte int ballType + four floats; the z
        // part of THPos is not sent.
        writer.Write((ushort)32);
        writer.Write(3012u);
        writer.Write(THPos.x);
        writer.Write(THPos.y);
        
        // ballType goes out as a 4-byte int.
        writer.Write((int)ballType);
        writer.Write(ballSpeed);
        writer.Write(throwForce);
        writer.Write(ballQualityForce);
        writer.Write(pitchScaleValue);

        writer.Flush();
        m_NetManager.PacketEnd();
    }


    public void Send_REQUEST_SELECT_TEAM(byte TeamNo)
    {
        Debug.LogWarning(" Send CMD_REQUEST_SELECT_TEAM... : " + TeamNo);
        BinaryWriter writer = m_NetManager.PacketStart();
        writer.Write((ushort)5);
        writer.Write(2101u);
        // TeamNo is the single-byte body, hence size 5.
        writer.Write(TeamNo);
        writer.Flush();
        m_NetManager.PacketEnd();
    }    
}
