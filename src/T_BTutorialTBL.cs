/*
 * Three small data holders for tutorial team settings, tutorial rewards and one in-game value.
 */
using UnityEngine;

public class BTutorialTeamSet
{
    public uint m_ID;
    public int m_Value;
};

public class BTutorialReward
{
    public uint m_ID;
    public uint m_ItemID;
    public int m_Count;
};

public class BTutorialInGame
{
	public int m_Val;
};
