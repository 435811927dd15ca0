/*
 * Scroll-list entry for one free-agent card. Awake spawns a large player card under itself and
 * finds the scene manager and the MainPanel UI. The click handlers act only while FAManager
 * reports a live session, either forwarding the click to the card or running the bid flow for this
 * entry's index.
 */
using UnityEngine;
using ICSharpCode.SharpZipLib.Zip;

public class FACardListItem : UIDragScrollView //List의 특성을 상속받는다, 이 ListItem은 UnityUI DragScrollView에 등록되어 있다.
{
    private FASceneManager m_Manager;
    public PlayerCardDisplay m_Card;
    private FASceneUI m_FASceneUI;
    private UIImageButton BidButton;


	// Use this for initialization
	void Awake () 
    {
        // The cast throws if the registered game manager is not an FASceneManager, so this item
        // works only in that scene.
        m_Manager = (FASceneManager)GlobalData.GetGameManager();

        GameObject newObject = NGUITools.AddChild(this.gameObject, Resources.Load("UI/MLB/TeamManagement/PlayerCard_L") as GameObject);
        m_Card = newObject.GetComponent<PlayerCardDisplay>();
        m_Card.SetActive(true);
        m_Card.SetCol(false);

        m_FASceneUI = (FASceneUI)GameObject.Find("MainPanel").GetComponent<FASceneUI>();

        Start();
	}

    void OnClick()
    {
        if (Singlton<FAManager>.I.m_FALive)
        {
            m_Card.OnClick();
        }        
    }

    //입찰버튼
    public void OnClickBidButton(GameObject nBidButton)
    {
        if (Singlton<FAManager>.I.m_FALive)
        {
            Singlton<FAManager>.I.m_CalcFresh = true;

            // A failed slot opens the fail-return popup. Otherwise a missing stance opens the
            // stance popup without selecting this card, and only when a stance is set is the card
            // selected and the bid preparation request sent.
            if (Singlton<FAManager>.I.m_BidState[m_Index] == eFABID_STATE.eFB_FAIL)
            {
                Singlton<FAManager>.I.m_SeletcCard = m_Index;
                m_FASceneUI.BidFailReturnPopUp();
            }
            else
            {

                if (Singlton<FAManager>.I.m_FAStance == false)
                {
                    m_FASceneUI.OnStancePopUp();
                }
                else
                {
                    Singlton<FAManager>.I.m_SeletcCard = m_Index;
                    m_Manager._REQ_FA_BID_PREP(true);
                }
            }
        }
    }
}
