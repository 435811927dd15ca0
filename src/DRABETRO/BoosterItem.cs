using DRABETRO;

// 훈련 인밴토리 부스터 아이템
namespace DRABETRO
{
    /// <summary>
    /// A training-inventory booster item and the quantity and percent to use with it.
    /// </summary>
    public class BoosterItem
    {
        public InvenData m_InvenData;
        public int m_UseCount;          // 사용할 수량
        /// <summary>
        /// Percent applied when training points are calculated.
        /// </summary>
        public int m_Percent;           // 훈련포인트 계산시 사용할 퍼센트
    }
}
