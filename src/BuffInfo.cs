/// <summary>
/// Pairs a buff value with a type code, and Init resets both to zero.
/// </summary>
public class BuffInfo
{
    public int m_value = 0;
    public int m_type = 0;

    public BuffInfo()
    {
       
    }

    public void Init()
    {
        m_value = 0;
        m_type = 0;
    }
}
