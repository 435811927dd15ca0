	/// <summary>
	/// For one staff card kind, an effect count plus gold and star costs.
	/// </summary>
	public class StaffEffectReTry
	{
        public STAFFCARD_KIND   m_Kind;
		public uint				mTotalEffectCount;
		public uint             mTryGoldCost;
		public uint				mTryStarCost;
	}
