/*
 * Builds and updates the derby intro popup. SetUpPlayerCard instantiates ten small player cards
 * and parents them under the ten slot objects. It then displays the five AL participants in slots
 * 0–4 and the five NL participants in slots 5–9. SetUpOutPlayer turns on each slot's Disable
 * overlay for participants no longer in play in the current round. SetUpPlayerCard must run first,
 * because it fills the Disable array that SetUpOutPlayer uses.
 */
using UnityEngine;

public class HomeRunDerby_InGameIntroPopup : Mono_UI
{
    public GameObject[] MemberCardPos = new GameObject[10];
    public GameObject[] Disable = new GameObject[10];

    /// <summary>
    /// Cards created by SetUpPlayerCard; the card at index i sits under MemberCardPos[i].
    /// </summary>
    public System.Collections.Generic.List<GameObject> PlayerCardList = new System.Collections.Generic.List<GameObject>();

    void Awake()
    {
    }

    public override void Init()
    {
    }

    public void SetActvie(bool bActive)
    {
        this.gameObject.SetActive(bActive);


        // The start sound plays only when the popup is shown, not when it is hidden.
        if( bActive )
        {
            CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_HRDERBY_START);
        }
    }



    public bool IsActive()
    {
        return this.gameObject.activeSelf;
    }

    public void SetUpPlayerCard()
    {
        System.Collections.Generic.List<PlayerCard> ALList = Singlton<LeagueManager>.I.m_HomeRunDerbyManager.GetALParticipant();
        System.Collections.Generic.List<PlayerCard> NLList = Singlton<LeagueManager>.I.m_HomeRunDerbyManager.GetNLParticipant();

        GameObject PCard = Resources.Load("UI/MLB/TeamManagement/PlayerCard_s") as GameObject;
        for (int i = 0; i < 10; ++i)
        {
            GameObject Card = GameObject.Instantiate(PCard) as GameObject;
            Card.GetComponent<PlayerCardDisPlay_s>().Initialize();
            PlayerCardList.Add(Card);
            // Parenting the card, zeroing its local position and setting unit scale places it
            // exactly on its slot.
            PlayerCardList[i].transform.parent = MemberCardPos[i].transform;
            PlayerCardList[i].transform.localPosition = Vector3.zero;
            PlayerCardList[i].transform.localScale = Vector3.one;
            PlayerCardList[i].SetActive(true);


            // Each slot must have a child named Disable. It is cached here and starts hidden.
            Disable[i] = MemberCardPos[i].transform.FindChild("Disable").gameObject;
            Disable[i].SetActive(false);
        }



        // Both participant lists need at least five entries, since indexes 0–4 are read without a
        // check.
        for (int i = 0; i < 5; ++i)
        {
            PlayerCardList[i].GetComponent<PlayerCardDisPlay_s>().DisplayPlayerCard(ALList[i], false, false, false);
            PlayerCardList[(i + 5)].GetComponent<PlayerCardDisPlay_s>().DisplayPlayerCard(NLList[i], false, false, false);
        }
    }

    public void SetUpOutPlayer(int CurRound, System.Collections.Generic.Dictionary<int, HomeRunDerbyRecord> AL2Rnd, System.Collections.Generic.Dictionary<int, HomeRunDerbyRecord> AL3Rnd,
                                              System.Collections.Generic.Dictionary<int, HomeRunDerbyRecord> NL2Rnd, System.Collections.Generic.Dictionary<int, HomeRunDerbyRecord> NL3Rnd,
                                              int ALFinalRound, int NLFinalRound)
    {
        for (int i = 0; i < 5; ++i)
        {
            // Round 1 clears every overlay. Round 2 disables a participant found in neither the
            // round-2 nor the round-3 records. Round 3 disables anyone missing from round 3, and
            // round 4 disables all but the final-round index. Any other round value leaves the
            // overlays as they were. Example: in round 4 with ALFinalRound 2, AL slots 0, 1, 3 and
            // 4 are disabled.
            if (CurRound == 1)
            {
                Disable[i].SetActive(false);
                Disable[i + 5].SetActive(false);
            }
            else if (CurRound == 2)
            {

                if (!AL2Rnd.ContainsKey(i) && !AL3Rnd.ContainsKey(i))
                    Disable[i].SetActive(true);
                else
                    Disable[i].SetActive(false);

                if (!NL2Rnd.ContainsKey(i) && !NL3Rnd.ContainsKey(i))
                    Disable[i + 5].SetActive(true);
                else
                    Disable[i + 5].SetActive(false);

            }
            else if (CurRound == 3)
            {
                if (!AL3Rnd.ContainsKey(i))
                    Disable[i].SetActive(true);
                else
                    Disable[i].SetActive(false);

                if (!NL3Rnd.ContainsKey(i))
                    Disable[i + 5].SetActive(true);
                else
                    Disable[i + 5].SetActive(false);

            }
            else if (CurRound == 4)
            {
                if (ALFinalRound != i)
                    Disable[i].SetActive(true);
                else
                    Disable[i].SetActive(false);

                if (NLFinalRound != i)
                    Disable[i + 5].SetActive(true);
                else
                    Disable[i + 5].SetActive(false);
            }
        }
    }
}
