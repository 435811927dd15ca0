/*
 * Keeps one TCP connection to the game server and moves framed packets over it, driven by Update
 * calling ReadSocket on each tick. Initialize must run before any packet is built, because it
 * creates the send streams. Callers build a packet in m_SendBuffer through PacketStart. They then
 * either send it at once with PacketEndDirect or queue it with PacketEnd, after which PacketSend
 * sends one queued packet per ReadSocket, encrypting the body and stamping size, sequence and
 * checksum into the 8-byte header. Received bytes collect in m_RecvBuffer, and ProcessCommand
 * splits them into packets, checks sequence and checksum in PacketDecrpt, and hands each body to
 * the INetworkExtend delegate. ConnectWithCallBack and ReConnectAsync reset the sequence counters
 * on success and send a NET_CONNECT packet carrying a fresh cipher key first.
 */
using System;
using System.Collections;
using System.IO;
using System.Collections.Generic;
using System.Threading;
using System.Net;
using System.Net.Sockets;
using UnityEngine;

using com.mimul.crypt;

public class GameNetworkManager
{
    private const string strUUID = "E2A1C1A1-D1B2-A1B2-A2B2-F211A2E2D1C1";
    /// <summary>
    /// 0xA000 is 40960 bytes: the size of the receive buffer and the send queue, and the largest
    /// packet size ProcessCommand accepts.
    /// </summary>
    private const int MAX_BUFFER = 0xA000;
    private const int MAX_READ_SIZE = 0x400;
    /// <summary>
    /// Sequence numbers run from 1 through 200 and then wrap back to 1, on both the send side and
    /// the receive side.
    /// </summary>
    private const int MAX_PACKET_SEQUENCE = 200;
    /// <summary>
    /// Header layout as read and written below: size (2 bytes), encryption type (1), sequence (1),
    /// checksum (2), protocol type (2); the size includes the header itself.
    /// </summary>
    private const ushort usHeaderSize = 8;

    public bool m_bConnected = false;            // 서버연결 성공여부
    private bool m_bConnectComplete = false;
    private bool m_bKicked = false;

    private byte[] m_RecvBuffer = new byte[MAX_BUFFER];

    /// <summary>
    /// Number of received bytes at the front of m_RecvBuffer that have not yet been consumed as
    /// whole packets.
    /// </summary>
    private int m_Offset;

    /// <summary>
    /// Staging area for one outgoing packet; PacketStart rewinds it, and Disconnect replaces it
    /// with a MAX_BUFFER-sized array.
    /// </summary>
    private byte[] m_SendBuffer = new byte[8192];

    private MemoryStream m_SendStream;

    /// <summary>
    /// Queue of whole packets waiting for PacketSend, kept packed from index 0; m_SendOffset is its
    /// byte length, and m_SendRingStream's position is where PacketEnd appends next.
    /// </summary>
    private byte[] m_SendRingBuffer = new byte[MAX_BUFFER];
    private MemoryStream m_SendRingStream;
    /// <summary>
    /// Scratch copy of the single packet that PacketSend is encrypting and writing.
    /// </summary>
    private byte[] m_SendTempBuffer = new byte[8192];

    private int m_SendOffset = 0;
    /// <summary>
    /// m_SendCount and m_RecvCount hold the last sequence number used in each direction;
    /// ResetCounter sets both to 0, so the first packet after a connect carries 1.
    /// </summary>
    private int m_SendCount = 0;
    private int m_RecvCount = 0;            // The Received Packet Count;

    private bool m_bConnecting = false;

    /// <summary>
    /// Set by ConnectCallback when the attempt ends, whether it succeeded or failed, so
    /// ConnectWithCallBack can stop waiting.
    /// </summary>
    private ManualResetEvent m_TimeoutObject = new ManualResetEvent( false );

    public string m_ServerAddress;
    public int m_ServerPort;

    private INetworkExtend m_Interface;

    /// <summary>
    /// Replaced with a new instance and key on every NET_CONNECT, then used both to encrypt
    /// outgoing bodies and to decrypt incoming ones.
    /// </summary>
    private AESCipher m_Cipher;

    private TcpClient m_TCPClient;
    private NetworkStream m_NetworkStream;

    private CTimeAccumulator m_KickTimeAccumulator = new CTimeAccumulator();

    private enum E_NETWORK_ADDRESS_TYPE { eNT_IPADDRESS = 0, eNT_DOMAIN = 1, };
    private E_NETWORK_ADDRESS_TYPE m_eAdressType;

    public GameNetworkManager()
    {
    }

    ~GameNetworkManager()
    {
        Disconnect();
    }

    //모바일플레이에서 보내는 에러 잡기 위해 접속 성공 여부 보낼 수 있는 함수 만듬
    public bool isConnected()
    {
        return m_bConnected;
    }

    /// <summary>
    /// Parses text of the form type,address,port; for example, 1,host,7000 gives the domain type,
    /// address host and port 7000. Both known types keep the address exactly as written. Fewer than
    /// three fields, or a non-numeric type or port, throws instead of returning false.
    /// </summary>
    public bool LoadConfig(string text)
    {
        if( text == null )
        {
            Debug.Log( "GameConfig Data Load Failed!!" );
            return false;
        }

        string[] text_line = text.Split(',');

        m_eAdressType = (E_NETWORK_ADDRESS_TYPE)(int.Parse(text_line[0]));
        m_ServerAddress = text_line[1];
        switch (m_eAdressType)
        {
            case E_NETWORK_ADDRESS_TYPE.eNT_DOMAIN:
                {
                    m_ServerAddress = m_ServerAddress;  //Domain 으로 접근
                    break;
                }
            case E_NETWORK_ADDRESS_TYPE.eNT_IPADDRESS:
                {
                    m_ServerAddress = text_line[1];
                    break;
                }
            default:
                {
                    break;
                }
        }

        m_ServerPort = int.Parse(text_line[2]);

        return true;
    }

    public void ChangeServerInfo(uint uiBinaryAddress ,string strDomain, ushort usPort)
    {
        m_ServerAddress = strDomain;
        m_ServerPort = usPort;
    }

    /** Private function */
    private void ResetCounter()
    {
        m_SendCount = 0;
        m_RecvCount = 0;
    }

    /// <summary>
    /// In the editor, or when the patch manager reports isSkipIPDown, the address comes from the
    /// ServerData text resource; otherwise the method returns true and leaves the address and port
    /// unchanged.
    /// </summary>
    public bool Initialize()
    {
        m_SendStream = new MemoryStream(m_SendBuffer);
        m_SendRingStream = new MemoryStream(m_SendRingBuffer);

        if (GlobalData.GetAssetPatchManager().isSkipIPDown() || Application.isEditor)
        {
            TextAsset ServerData = Resources.Load("ServerData") as TextAsset;

            if( ServerData == null )
            {
                Debug.Log( "GameConfig Data Load Failed!!" );
                return false;
            }

            if (LoadConfig(ServerData.text) == true)
            {
                return true;
            }
        }
        else
        {
            return true;
        }

        return false;
    }


    /// <summary>
    /// Rewinds the staging stream so that every packet starts at offset 0; the returned writer
    /// shares m_SendStream, so the bytes it writes land in m_SendBuffer.
    /// </summary>
    public BinaryWriter PacketStart()
    {
        m_SendStream.Seek(0, SeekOrigin.Begin);

        return new BinaryWriter(m_SendStream);
    }

    // Write all packets directly
    public void PacketEndDirect()
    {
        // Sends the staged bytes from 0 up to Position straight to the socket, bypassing the
        // queue, so the header must already be final, as _NETCONNECT prepares it. Nothing is sent
        // while disconnected.
        if (m_bConnected == false)
        {
            return;
        }

        m_NetworkStream.Write(m_SendBuffer, 0, (int)m_SendStream.Position);
        m_SendStream.Flush();

        m_Interface.OnSend();
    }

    // Write to Ring Buffer
    public void PacketEnd()
    {
        // Appends the staged packet at the queue's current position without touching its header;
        // PacketSend later reads the plain size from its first two bytes and the encryption type
        // from the third, so the caller must have written both.
        int packetSize = (int)m_SendStream.Position;

        m_SendRingStream.Write(m_SendBuffer, 0, packetSize);

        m_SendOffset += packetSize;

        m_SendStream.Flush();

    }

    public void SetNetDelegate( INetworkExtend Interface )
    {
        m_Interface = Interface;
    }


    /// <summary>
    /// Completion callback for ConnectWithCallBack: m_bConnected is settled before the event is set
    /// in finally, so the waiting caller sees the result. Any exception from EndConnect counts as a
    /// failed attempt.
    /// </summary>
    public void ConnectCallback( IAsyncResult ar )
    {
        try
        {
            m_bConnected = false;

            TcpClient client = (TcpClient)ar.AsyncState;

            if( client.Client != null )
            {
                client.EndConnect( ar );
                m_bConnected = true;
            }
        }
        catch
        {
            m_bConnected = false;
        }
        finally
        {
            m_TimeoutObject.Set();
        }
    }
    
    /// <summary>
    /// Completion callback for ReConnectAsync. Unlike ConnectCallback, it finishes the setup
    /// itself: it opens the stream, resets the counters and sends NET_CONNECT. On any failure it
    /// disconnects and reports OnReDisconnect.
    /// </summary>
    public void ReConnectCallBack( IAsyncResult ar )
    {
        try
        {
            m_bConnected = false;
            m_bConnecting = false;

            TcpClient client = (TcpClient)ar.AsyncState;

            if( client.Client != null )
            {
                client.EndConnect( ar );

                m_bConnected = true;

                m_NetworkStream = m_TCPClient.GetStream();
                m_TCPClient.ReceiveTimeout = 1000;
                m_TCPClient.SendTimeout = 1000;
                m_TCPClient.Client.Blocking = true;

                ResetCounter();
                _NETCONNECT();
            }
            else
            {
                Disconnect();

                m_Interface.OnReDisconnect();
            }
        }
        catch
        {
            Disconnect();

            m_Interface.OnReDisconnect();
        }
        finally
        {
            m_bConnecting = false;
        }
    }
    /// <summary>
    /// Starts a connect and returns at once; the outcome arrives only through ReConnectCallBack.
    /// DNS is resolved synchronously first, the client is created for the first address's family,
    /// and BeginConnect is given every resolved address.
    /// </summary>
    public void ReConnectAsync()
    {
        if (m_TCPClient != null && m_TCPClient.Client.Connected)
        {
            Debug.LogWarning(" TCP Client Aready Connected!!");
            return;
        }

        m_bConnecting = true;

        var hosts = Dns.GetHostAddresses(m_ServerAddress);

        var ip = new IPEndPoint(hosts[0], m_ServerPort);
        var family = ip.AddressFamily; //Dual Stack Support using Multihomed DNS
        m_TCPClient = new TcpClient(family);
        IAsyncResult ar = m_TCPClient.BeginConnect(hosts, m_ServerPort, new AsyncCallback(ReConnectCallBack), m_TCPClient);
    }

    /// <summary>
    /// Blocks for up to timeoutMSec while the connect runs. On success it sets up a blocking stream
    /// with one-second send and receive timeouts, resets the sequences and sends NET_CONNECT. It
    /// returns true even if that send throws one of the three logged exception types.
    /// </summary>
    public bool ConnectWithCallBack( int timeoutMSec )
    {
        if (m_TCPClient != null && m_TCPClient.Client.Connected)
        {
            Debug.LogWarning(" TCP Client Aready Connected!!");
            return true;
        }

        m_TimeoutObject.Reset();
        m_bConnecting = true;

        var hosts = Dns.GetHostAddresses(m_ServerAddress);

        var ip = new IPEndPoint(hosts[0], m_ServerPort);
        var family = ip.AddressFamily; //Dual Stack Support using Multihomed DNS
        m_TCPClient = new TcpClient(family);
        IAsyncResult ar = m_TCPClient.BeginConnect(hosts, m_ServerPort, new AsyncCallback(ConnectCallback), m_TCPClient);

        // On timeout the client is closed and dropped; if the attempt ended but failed, the client
        // is kept and false is returned.
        if( m_TimeoutObject.WaitOne( timeoutMSec, false ) )
        {
            if( m_bConnected == true )
            {
                m_NetworkStream = m_TCPClient.GetStream();
                m_TCPClient.ReceiveTimeout = 1000;
                m_TCPClient.SendTimeout = 1000;
                m_TCPClient.Client.Blocking = true;

                try
                {
                    ResetCounter();
                    _NETCONNECT();
                }
                catch (ArgumentNullException e)
                {
                    GlobalData.GetLevelManager().ReportLogFile(e.ToString());
                }
                catch ( FormatException e)
                {
                    GlobalData.GetLevelManager().ReportLogFile(e.ToString());
                }
                catch (OverflowException e)
                {
                    GlobalData.GetLevelManager().ReportLogFile(e.ToString());
                }

                return true;
            }
            else
            {
                return false;
            }
        }
        else
        {
            m_TCPClient.Close();
            m_TCPClient = null;

            return false;
        }
    }

    // Connect given server address.

    public bool Connect()
    {
        // start connect to server
        try
        {

            // Synchronous connect; unlike the other two paths, it neither resets the sequence
            // counters nor sends NET_CONNECT.
            m_TCPClient = new TcpClient(m_ServerAddress, m_ServerPort);
            m_NetworkStream = m_TCPClient.GetStream();
            m_TCPClient.ReceiveTimeout = 1000;
            m_TCPClient.SendTimeout = 1000;
            m_TCPClient.Client.Blocking = true;

            m_bConnected = true;
        }
        catch (Exception)
        {
            m_bConnected = false;
            return false;
        }

        return true;
    }

    //Close connection

    public void Disconnect()
    {
        // Does nothing when no client exists. The counters are reset so the next connection starts
        // at sequence 1, and the staging and receive buffers are replaced, dropping any partial
        // received packet. The send queue and m_SendOffset are left as they are.
        if( m_TCPClient != null )
        {
            m_bConnectComplete = false;
            ResetCounter();

            try
            {
                // Socket errors during shutdown are swallowed so that the state in finally is
                // always cleared.
                m_TCPClient.Client.Disconnect(false);
                m_TCPClient.Client.Close();
                m_TCPClient.Close();
            }
            catch (ObjectDisposedException) { }
            catch (SocketException) { }
            finally
            {
                m_bConnected = false;
                m_TCPClient = null;

                m_SendBuffer = null;
                m_SendStream = null;
                m_SendBuffer = new byte[MAX_BUFFER];
                m_SendStream = new MemoryStream(m_SendBuffer);

                m_RecvBuffer = null;
                m_RecvBuffer = new byte[MAX_BUFFER];
                m_Offset = 0;

                if(m_NetworkStream != null)
                {
                    m_NetworkStream.Close();
                    m_NetworkStream = null;
                }
            }
        }
    }

    //Write PacketSend
    public void PacketSend()
    {
        // Sends at most one queued packet per call, and nothing at all once m_bKicked is set.
        if (m_SendOffset > 0 && m_NetworkStream.CanWrite && !m_bKicked)
        {
            MemoryStream ms = new MemoryStream(m_SendTempBuffer);
            ms.Seek(0, SeekOrigin.Begin);

            m_SendRingStream.Seek(0, SeekOrigin.Begin);

            BinaryReader reader = new BinaryReader(m_SendRingStream);
            // Only the size and the encryption type from this header read are used; the stream is
            // then rewound so the whole packet, header included, can be copied.
            ushort packetSize = reader.ReadUInt16();
            byte packetEncrptType = reader.ReadByte();
            byte btSequence = 0;
            ushort uiChecksum = 0;
            reader.ReadByte(); // Dummy Read
            reader.ReadUInt16(); // Dummy Read
            PROTOCAL_TYPE pt = (PROTOCAL_TYPE)reader.ReadUInt16();

            // Adjust Offset
            // Original Packet Size + New Added Packet offset
            m_SendOffset -= packetSize;

            m_SendRingStream.Seek(0, SeekOrigin.Begin);

            // Write Read Packet
            byte[] original = reader.ReadBytes(packetSize);

            ms.Write(original, 0, original.Length);


            // Move the next packet to the front
            if (m_SendOffset > 0)
            {
                // The remaining queued bytes shift to the front. For example, with packets of 20
                // and 30 bytes queued, m_SendOffset goes from 50 to 30, the 30-byte packet moves
                // to index 0, and appends resume at 30.
                byte[] next = reader.ReadBytes(m_SendOffset);
                System.Buffer.BlockCopy(next, 0, m_SendRingBuffer, 0, next.Length);

                m_SendRingStream.Seek(m_SendOffset, SeekOrigin.Begin);
            }

            ushort usTargetPacketSize = 0;
            ushort btAppendPacketSize = 0;
            // Rewrites the body in m_SendTempBuffer in place and returns the final size, checksum
            // and sequence; the protocol type at offset 6 keeps its queued value.
            PacketEncrpt2(packetEncrptType, packetSize, out uiChecksum, out btAppendPacketSize, out btSequence);

            // Move the seek npointer to the go back the seek position
            BinaryWriter writer = new BinaryWriter(ms);
            writer.Seek(0, SeekOrigin.Begin);

            // Overwrites the first six header bytes with the values from PacketEncrpt2.
            writer.Write(btAppendPacketSize);
            writer.Write(packetEncrptType);
            writer.Write(btSequence);
            writer.Write(uiChecksum);

            try
            {
                // A failed write closes the connection and raises OnDisconnect; the rest of the
                // queue stays in place.
                m_NetworkStream.Write(m_SendTempBuffer, 0, btAppendPacketSize);
            }
            catch (Exception)
            {
                Debug.LogError("OnDisconnected.....");
                if (m_SendOffset == 0)
                {
                    m_SendRingStream.Seek(0, SeekOrigin.Begin);
                }
                Disconnect();
                m_bConnected = false;

                m_Interface.OnDisconnect();
                return;
            }

            // The send counter advances only after a successful write, so the next PacketEncrpt2
            // call picks the following sequence number.
            IncSendCount();

            m_Interface.OnSend();

            // An empty queue is rewound so that the next PacketEnd writes from index 0.
            if (m_SendOffset == 0)
            {
                m_SendRingStream.Flush();
                m_SendRingStream.Seek(0, SeekOrigin.Begin);
            }
        }

    }

    // Encrypt the packet body
    private void PacketEncrpt2(byte btEncriptType, long lSize, out ushort uiCheckSum, out ushort uiSize, out byte btSequence)
    {
        // Reads the body after the 8-byte header of the packet in m_SendTempBuffer, where lSize is
        // the packet's full length. Type 0x0D goes through m_Cipher.Encrypt and type 0x19 through
        // DecryptXOR keyed with the next sequence number, each written back after the header; any
        // other type is sent unchanged.
        MemoryStream ms = new MemoryStream(m_SendTempBuffer);
        BinaryReader reader = new BinaryReader(ms);

        ms.Seek(0, SeekOrigin.Begin);

        reader.ReadUInt16();
        reader.ReadUInt16();
        reader.ReadUInt16();
        reader.ReadUInt16();

        // Get packet body
        byte[] PacketBody = reader.ReadBytes((int)lSize - usHeaderSize);
        byte[] encrptedPacketBody = null;

        switch (btEncriptType)
        {
            case 0x0D:
                encrptedPacketBody = m_Cipher.Encrypt(PacketBody);
                System.Buffer.BlockCopy(encrptedPacketBody, 0, m_SendTempBuffer, usHeaderSize, encrptedPacketBody.Length);
                break;

            case 0x19:
                encrptedPacketBody = m_Cipher.DecryptXOR(PacketBody, (byte)(m_SendCount + 1));
                System.Buffer.BlockCopy(encrptedPacketBody, 0, m_SendTempBuffer, usHeaderSize, encrptedPacketBody.Length);
                break;

            default:
                encrptedPacketBody = PacketBody;
                break;

        }

        // Calculate the checksum
        uiCheckSum = 0;

        // The checksum is the byte sum of the body as sent, wrapping at 65536; for example, bytes
        // 0xFF and 0x02 give 257. PacketDecrpt checks received packets the same way.
        for (int i = 0; i < encrptedPacketBody.Length; i++)
        {
            uiCheckSum += encrptedPacketBody[i];
        }

        // The size is taken from the transformed body, because that body is what gets written.
        uiSize = (ushort)(encrptedPacketBody.Length + usHeaderSize);

        // Write the packet sequence
        if (m_SendCount >= MAX_PACKET_SEQUENCE)
        {
            // Mirrors IncSendCount: with m_SendCount at 200 the packet carries 1, the same value
            // the counter wraps to.
            btSequence = 1;
        }
        else
        {
            btSequence = (byte)(m_SendCount + 1);
        }
    }

    // Connection Continue
    public void ReadSocket()
    {
        // Runs on each Update. A closed peer is detected first; then one queued packet is sent
        // once the session is marked complete; then whatever bytes are waiting are read in after
        // any unparsed remainder.
        if (false == m_bConnected)
        {
            return;
        }

        if (IsConnected() == false)
        {
            Debug.LogWarning("OnDisconnected.....");
            Disconnect();
            m_bConnected = false;

            m_Interface.OnDisconnect();
            return;
        }

        if (m_bConnectComplete == true)
        {
            PacketSend();
        }

        if (m_NetworkStream.DataAvailable == true)
        {
            // Reads into the free space after the m_Offset pending bytes, so a partial packet from
            // an earlier call is completed in place.
            int len = m_NetworkStream.Read(m_RecvBuffer, m_Offset, (MAX_BUFFER - m_Offset));
            ProcessCommand(len);
        }
    }

    public bool IsConnected()
    {
        if (m_TCPClient == null)
        {
            return false;
        }

        // Poll with a zero timeout reports readable both when data is waiting and when the peer
        // has closed; a one-byte Peek that returns 0 tells the two apart without consuming data.
        if ((m_TCPClient.Client.Poll(0, SelectMode.SelectRead)))
        {
            try
            {
                byte[] buff = new byte[1];
                if ((m_TCPClient.Client.Receive(buff, SocketFlags.Peek) == 0))
                {
                    buff = null;
                    return false;
                }
                else
                {
                    buff = null;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
        return true;
    }

    public bool ConnectCheck(SelectMode socket)
    {
        if (m_TCPClient == null)
        {
            return false;
        }

        // Poll waits 1000 microseconds; the method returns true only when the given mode is not
        // signalled in that time.
        bool bRet = m_TCPClient.Client.Poll(1000, socket);

        if (bRet == true)
        {

            return false;
        }

        return true;
    }

    // UPdates networkManager.

    public void Update()
    {
        // Meant to be called every frame; it drives all sending and receiving.
        ReadSocket();
        m_KickTimeAccumulator.Update();
    }

    // Destroy the network

    private void OnApplicationQuit()
    {
        Disconnect();
    }

    public void ProcessCommand(int len)
    {
        // Parsing always starts from index 0, because leftover bytes are moved there after each
        // pass.
        MemoryStream ms = new MemoryStream(m_RecvBuffer);
        BinaryReader reader = new BinaryReader(ms);
        m_Offset += len;

        // For example, with nothing pending and 30 bytes read that hold a 20-byte packet plus 10
        // bytes of the next, the first packet is handled and the 10 bytes move to the front. If
        // the next size is larger than 10, the loop then stops until more data arrives.
        while (m_Offset > 0)
        {
            ushort packetSize = reader.ReadUInt16();

            if (packetSize > 700)
            {
                Debug.LogWarning("packetSize : " + packetSize);
            }

            // A size below the header length or above the buffer size cannot be framed, so
            // buffered data is dropped, an error popup is shown and the connection is closed.
            if (packetSize < usHeaderSize || packetSize > MAX_BUFFER)
            {
                Debug.LogError("Network!! Invalid packetSize:" + packetSize);

                m_Offset = 0;
                LogManager.ShowErrorLogPopup(1170137, GameScene.LogoScene, null);
                Disconnect();

                return;
            }

            if (m_Offset >= packetSize)
            {
                ushort usPacketType;
                byte[] buff = PacketDecrpt(reader, packetSize, out usPacketType);

                // A null body from a packet of exactly 8 bytes is expected, since it has no body,
                // and is still dispatched; for longer packets, null means a sequence or checksum
                // failure.
                if (buff == null && packetSize > 8)
                {
                    Debug.LogError("PacketDecrpt Failed!! packetSize:" + packetSize);

                    // 데이터 해독 실패. 오류 다이얼로그 띄우고 게임 종료
                    m_Offset = 0;
                    LogManager.ShowErrorLogPopup(1170137, GameScene.LogoScene, null);
                    Disconnect();

                    return;
                }

                // Whether to process packet
                try
                {
                    // Exceptions from the handler are logged, and parsing continues with the next
                    // packet.
                    m_Interface.OnReceivePacket((PROTOCAL_TYPE)usPacketType, buff);
                }
                catch (System.NullReferenceException e)
                {
                    Debug.LogWarning(e.ToString());
                }
                catch (System.ArgumentNullException e)
                {
                    Debug.LogWarning(e.ToString());
                }
                catch (System.Exception e)
                {
                    Debug.LogError(e.Message + " source:" + e.Source);
                }

                m_Offset -= packetSize;

                // Adjust Offset
                if (m_Offset > 0)
                {
                    // Unread bytes after this packet are copied to the front and the stream is
                    // rewound, so the next loop reads the next size at index 0.
                    byte[] next = reader.ReadBytes(m_Offset);

                    System.Buffer.BlockCopy(next, 0, m_RecvBuffer, 0, next.Length);

                    ms.Seek(0, SeekOrigin.Begin);
                    m_Offset = next.Length;
                    continue;
                }
                else
                {
                    ms.Seek(0, SeekOrigin.Begin);
                    m_Offset = 0;

                    break;
                }
            }
            else
            {
                // The incomplete packet stays at the front with its byte count kept in m_Offset,
                // waiting for ReadSocket to append the rest.
                ms.Seek(0, SeekOrigin.Begin);

                byte[] next = reader.ReadBytes(m_Offset);
                System.Buffer.BlockCopy(next, 0, m_RecvBuffer, 0, next.Length);

                m_Offset = next.Length;


                break;
            }
        }

    }

    /// <summary>
    /// Counts from 1 to 200, after which 200 becomes 1; 0 appears only after ResetCounter.
    /// </summary>
    public void IncSendCount()
    {
        if (m_SendCount < MAX_PACKET_SEQUENCE)
            m_SendCount++;
        else
            m_SendCount = 1;
    }

    /// <summary>
    /// PacketDecrpt calls this before checking each packet, so the expected sequence advances even
    /// for packets that fail.
    /// </summary>
    public void IncRecvCount()
    {
        if (m_RecvCount < MAX_PACKET_SEQUENCE)
            m_RecvCount++;
        else
            m_RecvCount = 1;
    }

    // Encrypt the packet body
    public void PacketEncrpt(byte btEncriptType, long lSize, out ushort uiCheckSum, out ushort uiSize, out byte btSequence)
    {
        // Same transformation as PacketEncrpt2 but applied to m_SendBuffer, for packets sent
        // through PacketEndDirect such as NET_CONNECT.
        MemoryStream ms = new MemoryStream(m_SendBuffer);
        BinaryReader reader = new BinaryReader(ms);

        ms.Seek(0, SeekOrigin.Begin);

        reader.ReadUInt16();
        reader.ReadUInt16();
        reader.ReadUInt16();
        reader.ReadUInt16();

        // Get packet body
        byte[] PacketBody = reader.ReadBytes((int)lSize - usHeaderSize);
        byte[] encrptedPacketBody = null;

        switch (btEncriptType)
        {
            case 0x0D:
                encrptedPacketBody = m_Cipher.Encrypt(PacketBody);
                System.Buffer.BlockCopy(encrptedPacketBody, 0, m_SendBuffer, usHeaderSize, encrptedPacketBody.Length);
                break;

            case 0x19:
                encrptedPacketBody = m_Cipher.DecryptXOR(PacketBody, (byte)(m_SendCount + 1));
                System.Buffer.BlockCopy(encrptedPacketBody, 0, m_SendBuffer, usHeaderSize, encrptedPacketBody.Length);
                break;

            default:
                encrptedPacketBody = PacketBody;
                break;

        }

        // Calculate checksum
        uiCheckSum = 0;

        for (int i = 0; i < encrptedPacketBody.Length; i++)
        {
            uiCheckSum += encrptedPacketBody[i];
        }

        uiSize =  (ushort)(encrptedPacketBody.Length + usHeaderSize);

        // Write packet sequence
        if (m_SendCount >= MAX_PACKET_SEQUENCE)
        {
            btSequence = 1;
        }
        else
        {
            btSequence = (byte)(m_SendCount + 1);
        }
    }


    // Packet Decrypt

    private byte[] PacketDecrpt(BinaryReader reader, ushort packetSize, out ushort usPacketType)
    {
        // Expects the reader to sit just past the two-byte size, so it consumes the remaining six
        // header bytes and then the body.
        IncRecvCount();

        byte btEncriptType = reader.ReadByte();
        byte btSequence = reader.ReadByte();
        ushort usPacketCheckSum = reader.ReadUInt16();
        usPacketType = reader.ReadUInt16();

        // A sequence mismatch returns null before the body is read.
        if (btSequence != m_RecvCount)
        {
            Debug.LogError("Network!! Packet sequence error!! btSequence:" + btSequence + ", m_RecvCount:" + m_RecvCount);
            return null;
        }

        // A header-only packet has no body and returns null.
        if (packetSize <= 8)
        {
            return null;
        }

        byte[] PacketBody = reader.ReadBytes(packetSize - 8);

        ushort usCheckSum = 0;
        for (int i = 0; i < PacketBody.Length; i++)
        {
            usCheckSum += (ushort)PacketBody[i];
        }

        if (usCheckSum != usPacketCheckSum)
        {
            Debug.LogError("Network!! Packet Check sum error!! usCheckSum:" + usCheckSum + ", packetCheckSum:" + usPacketCheckSum);
            return null;
        }

        byte[] decryptedPacket = null;
        switch (btEncriptType)
        {
            case 0x0D:
                decryptedPacket = m_Cipher.Decrypt(PacketBody);
                break;

            case 0x19:
                // The XOR key is the receive sequence, just as the send side keys on the outgoing
                // sequence.
                decryptedPacket = m_Cipher.DecryptXOR(PacketBody, (byte)m_RecvCount);
                break;

            default:
                decryptedPacket = PacketBody;
                break;

        }
        return decryptedPacket;
    }


    private void _NETCONNECT()
    {
        if (m_Cipher != null)
        {
            m_Cipher = null;
        }

        // A new cipher is made for each connection, and its key is placed in the NET_CONNECT body.
        m_Cipher = new AESCipher(null, null);

        // get key
        byte[] key = m_Cipher.GetKey();

        // The fixed UUID is written as the 16 bytes from Guid.ToByteArray.
        Guid uuid = new Guid(strUUID);

        BinaryWriter bnWriter = PacketStart();

        long cursor = bnWriter.BaseStream.Position; // 패킷 사이즈 저장 시작위치
        ushort pakcetSize = 0;
        // Zero placeholders for the header; once the body is known, the writer seeks back to
        // cursor and fills in size, encryption type, sequence and checksum.
        bnWriter.Write(pakcetSize);	// 패킷 사이즈
        bnWriter.Write(pakcetSize);	// keyindex
        bnWriter.Write(pakcetSize);	// sequence
        bnWriter.Write((ushort)(PROTOCAL_TYPE.NET_CONNECT));

        bnWriter.Write(uuid.ToByteArray(), 0, uuid.ToByteArray().Length);
        bnWriter.Write((byte)0x00);	// keyindex

        bnWriter.Write(key, 0, key.Length);

        // Adjust packet size & keyindex from cursor position
        long cursor2 = bnWriter.BaseStream.Position; // 패킷 사이즈 저장 끝위치

        ushort checkSum = 0;
        ushort offsetBuffSize = 0;
        byte btSequence = 0;
        // Type 0x0E matches neither transformation case, so the body stays as written; cursor2
        // equals the full packet length because the packet starts at 0.
        PacketEncrpt(0x0E, cursor2, out checkSum, out offsetBuffSize, out btSequence);

        bnWriter.Seek((int)cursor, SeekOrigin.Begin);

        bnWriter.Write(offsetBuffSize);
        bnWriter.Write((byte)(0x0E));
        bnWriter.Write(btSequence);
        bnWriter.Write(checkSum);

        // Position must equal the packet length, because PacketEndDirect sends bytes up to
        // Position.
        bnWriter.BaseStream.Position = offsetBuffSize;

         bnWriter.Flush();

        PacketEndDirect();

        // Counts the sequence 1 used here, so the first queued packet carries 2.
        IncSendCount();
    }

    public void SetConnectComplete(bool bConnectedComplete)
    {
        // PacketSend stays idle until this is set to true; Disconnect sets it back to false.
        m_bConnectComplete = bConnectedComplete;
    }

    public bool IsConnectComplete()
    {
        return m_bConnectComplete;
    }

    /// <summary>
    /// 게임 서버 주소를 가져옵니다.
    /// </summary>
    /// <returns>접속한 서버 주소</returns>
    
    public string GetServerAddress()
    {
        if( m_ServerAddress != null )
        {
            return m_ServerAddress;
        }

        return null;
    }

    //서버에서 강제 킥 시킬 때 호출 되는 함수
    public void OnUserKicked(byte btType, int nDelaySecond)
    {
        // Shows a notice, then hands DisconnectQuit and the delay to m_KickTimeAccumulator, which
        // Update advances.
        GamePopupUI.ClosePopup(true, false);
        GamePopupUI.OpenPopup_Notice(new CPopupInfo_Notice(BCommonStringTBL.GetStringG(1015104), BCommonStringTBL.GetStringG(1170160), true));

        //네트워크가 끊기고 게임을 종료하는데까지의 딜레이
        m_KickTimeAccumulator.Init((float)nDelaySecond, 0.0f, DisconnectQuit, true);
    }

    public void DisconnectQuit( GameObject go )
    {
        // Set before Disconnect so that PacketSend never sends again; nothing in this class clears
        // it.
        m_bKicked = true;

        Disconnect();
        if (null != GlobalData.g_LevelManager)
            GlobalData.g_LevelManager.OnBack(null);
    }


    /// <summary>
    /// 이어하기 설정
    /// </summary>
    public void Control_ReConfirm(SendPacketData nSendPacketData)
    {
        // Restores a saved send queue into a private copy. The stream is positioned at the saved
        // length, so new packets append after it and PacketSend resumes from index 0.
        byte[] temp = new byte[nSendPacketData.m_SendBuffer.Length];

        Array.Copy(nSendPacketData.m_SendBuffer, temp, temp.Length);

        MemoryStream ms = new MemoryStream(temp);
        ms.Seek(nSendPacketData.m_SendOffset, SeekOrigin.Begin);
        m_SendRingStream = ms;
        m_SendRingBuffer =   temp;
        m_SendOffset = nSendPacketData.m_SendOffset;
    }
}
