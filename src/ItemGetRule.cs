/*
 * Rule record: a UID, a name and fixed item/count slots; the nested GetItem class adds a
 * probability field.
 */
using UnityEngine;

public class ItemGetRule
{
    public uint UID;
    public string RuleName;
    /// <summary>
    /// Holds E_FIX_MAX (6) slots, all null until assigned; the constructor creates no GetFixItem
    /// objects.
    /// </summary>
    public GetFixItem[] m_FixItem = new GetFixItem[(int)E_ITEM_GET.E_FIX_MAX];

    public enum E_ITEM_GET
    {
        E_MAX_PROBABILITY = 10,
        E_FIX_MAX = 6,
        E_MAX_RATIO = 10000,
    }

    public class GetItem
    {
        public uint ItemUID;
        public int Problbility;
        public int num;
    }

    public class GetFixItem
    {
        public uint m_ItemUID;
        public int m_Count;
    }
}
