/// <summary>
/// Holds a product ID, receipt and signature as strings; SetBillingData fills all three, taking the
/// receipt before the signature, and Clear empties each.
/// </summary>
public class BillingData
{
    public string m_PID = string.Empty;
    public string m_Signature = string.Empty;
    public string m_Receipt = string.Empty;

    public BillingData()
    {

    }

    public void SetBillingData( string pid, string receipt, string signature)
    {
        m_PID           = pid;
        m_Signature     = signature;
        m_Receipt       = receipt;
    }

    public void Clear()
    {
        m_PID = string.Empty;
        m_Signature = string.Empty;
        m_Receipt = string.Empty;
    }
}
