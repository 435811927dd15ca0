/// <summary>
/// String ids of the item shop texts (own ids from 9000301 on).
/// </summary>
public enum ProductCommon_Ment_ProductRepresentative
{
	eME_ITEM_SHORTAGE = 9000301,
}
