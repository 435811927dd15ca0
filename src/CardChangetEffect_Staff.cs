/*
 * Shows the before and after of a staff card stat change. Awake builds three large staff card
 * displays under the base, before and after anchors and registers actionveButton as the result
 * animation's callback, so ResultGroup stays hidden until that animation reports. SetCard must
 * follow Awake: it fills all three displays with the same card, flips the before and after
 * displays with ToggleTrun, and gives only the before display the pre-change stats. OnclickOK just
 * hides the object.
 */
using UnityEngine;

/// <summary>
/// /// 카드합성 연출 스텝 관리 클래스
/// </summary>
public class CardChangetEffect_Staff : MonoBehaviour
{
    [HideInInspector]
    public StaffCardDisplay m_Card;
	[HideInInspector]
	public StaffCardDisplay m_BeforeStatCard;
	[HideInInspector]
	public StaffCardDisplay m_AfterStatCard;        

    public GameObject BasePosition;
	public GameObject BeforePosition;
	public GameObject AfterPostion;
    public GameObject AnimationResult;
    public GameObject ResultGroup;

    public UIButton m_OkButton;
    public UILabel m_label;

    //카드 정보
    private StaffCard CardInfo;
	
	private int[] BeforeAddStat;
	
    public static CardChangetEffect_Staff CreateThis(string resName)
	{ 
		return ICreate.Create<CardChangetEffect_Staff>("Anchor", resName); 
	}
    /// <summary>
    /// 초기
    /// </summary>
	public void Awake()
	{
        ResultGroup.gameObject.SetActive(false);
        m_Card = ICreate.Create<StaffCardDisplay>(BasePosition, "UI/MLB/TeamManagement/StaffCard_L");
        m_BeforeStatCard = ICreate.Create<StaffCardDisplay>(BeforePosition, "UI/MLB/TeamManagement/StaffCard_L");
        m_AfterStatCard = ICreate.Create<StaffCardDisplay>(AfterPostion, "UI/MLB/TeamManagement/StaffCard_L");        
		AnimationResult.GetComponent<AnimationCallBack>().m_callback = actionveButton;
    }
	
	/// <summary>
    /// 카드 설정
    /// </summary>
    /// <param name="nInputCard">N input card.</param>
    /// <param name="InputBeforeAddStat"></param>
    public void SetCard(StaffCard nInputCard, int[] InputBeforeAddStat)
    {
        // A null card is logged and the method returns before any state changes, so the displays
        // keep whatever card they showed last.
        if (nInputCard == null)
        {
            Debug.LogError("ERRRO ");
            return;
        }
        
        // The caller's array is kept by reference and passed to SetBackStat for the before display
        // only.
        BeforeAddStat = InputBeforeAddStat;
        gameObject.SetActive(true);
        CardInfo = nInputCard;
        m_Card.SettingStaffCard(CardInfo);
        m_Card.gameObject.SetActive(true);

		m_BeforeStatCard.SettingStaffCard(CardInfo);
		m_BeforeStatCard.gameObject.SetActive(true);
		m_BeforeStatCard.ToggleTrun();
        // The before display gets a delegate that only logs.
        m_BeforeStatCard.SetDelegate(ActionDoNothing);
        m_BeforeStatCard.SetBackStat(BeforeAddStat);

		m_AfterStatCard.SettingStaffCard(CardInfo);
		m_AfterStatCard.gameObject.SetActive(true);
		m_AfterStatCard.ToggleTrun();
    }

		
	
    /// <summary>
    /// 확인버튼
    /// </summary>
    public void OnclickOK()
    {
        gameObject.SetActive(false);
		
    }

    private void ActionDoNothing()
    {
        Debug.LogError("ActionDoNothing");
    }

    private void actionveButton()
    {
        ResultGroup.gameObject.SetActive(true);
    }
}
