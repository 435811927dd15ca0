/// <summary>
/// Values of BCommonCharge.m_Type (how a charge is paid for; 1 is gold bought with stars) and of
/// BCommonCharge.m_UseType (USETYPE_PAY: the charge goes through the store).
/// </summary>
public class BCOMMONCHARGE_TYPE
{
	public const byte TYPE_DEFAULT = 0;
	public const byte TYPE_GOOGLE = 2;
	public const byte TYPE_NEW_GOOGLE = 3;
	public const byte TYPE_HIVE = 4;

	public const byte USETYPE_PAY = 1;
}
