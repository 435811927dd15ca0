using UnityEngine;

/// <summary>
/// Home run derby result screen: the round the user's batter reached and the user's total home
/// runs. Next goes on to the All-Star game.
/// </summary>
public class HRDerby_ResultSceneUI : MonoBehaviour
{
	public GameObject m_Round1;
	public GameObject m_Round2;
	public GameObject m_Round3;
	public GameObject m_Champion;
	public UILabel m_HomerunCount;
	public UIButton m_NextBtn;

	/// <summary>
	/// nResult is an HRDerby_Result: only the matching finish is shown.
	/// </summary>
	public void Initialize(int nResult)
	{
		m_Round1.SetActive(nResult == (int)HRDerby_Result.Round1);
		m_Round2.SetActive(nResult == (int)HRDerby_Result.Round2);
		m_Round3.SetActive(nResult == (int)HRDerby_Result.Round3);
		m_Champion.SetActive(nResult == (int)HRDerby_Result.Champion);

		m_HomerunCount.text = string.Format(BCommonStringTBL.GetStringG(7001635), Singlton<HRDerbyManager>.I.m_UserTotalHomerunCount);

		m_NextBtn.onClickEx = OnNextBtn;
	}

	private void OnNextBtn(GameObject go)
	{
		((HRDerby_ResultSceneManager)GlobalData.GetGameManager()).OnNextBtn();
	}
}
