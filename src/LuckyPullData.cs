/// <summary>
/// Plain data holder; m_PlayerCardUID starts as five zeroed entries.
/// </summary>
public class LuckyPullData
{
    public uint m_UID;

    public uint[] m_PlayerCardUID = new uint[5];

    public uint SelectCardUID;

    public int m_FixCount;

    public double m_RemainTime;
}
