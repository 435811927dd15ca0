/*
 * Holds the saved form of a sent request plus two static helpers: one returns the first non-empty
 * physical address string of a network interface, one copies bytes into a marshalled structure.
 */
using System;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;

public class SendPacketData
{
    public System.IO.MemoryStream m_SendStream;
    public byte[]                 m_SendBuffer;
    public int                    m_SendOffset;
    public PROTOCAL_TYPE          m_ProtocolType;
    /// <summary>
    /// Each saved request gets its own timer instance.
    /// </summary>
    public CTimeAccumulator       m_Timer = new CTimeAccumulator();
}

public class NetworkUtil
{
    public static string GetMacAddress()
    {
        NetworkInterface[] nics = NetworkInterface.GetAllNetworkInterfaces();

        foreach (NetworkInterface nic in nics)
        {
            PhysicalAddress address = nic.GetPhysicalAddress();
            if (address.ToString() != string.Empty)
            {
                return address.ToString();
            }
        }

        // Returned when no interface reports an address.
        return "error mac address";
    }

    public static void BytesToStructure(byte[] bValue, ref object obj, Type t)
    {
        int iSize = Marshal.SizeOf(t);

        // bValue must hold at least Marshal.SizeOf(t) bytes; only that many are read, from its
        // start.
        IntPtr iPtr = Marshal.AllocHGlobal(iSize);
        Marshal.Copy(bValue, 0, iPtr, iSize);
        obj = Marshal.PtrToStructure(iPtr, t);
        Marshal.FreeHGlobal(iPtr);
    }
}
