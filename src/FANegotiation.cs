/// <summary>
/// One negotiation step of BFANegotiationTBL for a card grade.
/// </summary>
public class FANegotiation
{
	public int m_Grade;
	public int m_Step;
	public int m_PriceMin;
	public int m_PriceMax;
	public int m_StrGroup;
	public int m_Step2_Precent;
	public int m_Step3_Precent;
	public int m_Step4_Precent;
}
