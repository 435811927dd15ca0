/*
 * Fills one player book entry in a scroll list for the player ID passed to DisplayItem.
 * DisplayItem reads the player, card and player book tables through the level manager and chooses
 * a card ID to get a photo file name. It then loads that texture, with a default fallback, and
 * sets the tint, overlay, position label and icon, name and team logo. OnClick reports the stored
 * ID, so DisplayItem must run first.
 */
using UnityEngine;

public class PlayerBookItem : UIDragScrollView
{

    /// <summary>
    /// Player ID set by DisplayItem; it is the key for every table lookup and is passed to
    /// onClickEvent.
    /// </summary>
    private uint m_nID;

	public GameObject m_ItemFrame;
    public GameObject m_ItemPhoto;
    public GameObject m_ItemName;
    public GameObject m_ItemTeamLogo;
    public GameObject m_ItemPosition;
    public UISprite m_ItemPositionImage;
    public GameObject m_NoHaveCard;
    public UILabel m_NoHaveLabel;

    BPlayerCardTBL _playerCardTBL;
    BPlayerTBL _playerTBL;
    BCollection_PlayerBookTBL _playerBookTBL;

	public ClickDelegate clickdelegate;
    public System.Action<uint> onClickEvent = null;

    public uint GetID()
    {
        return m_nID;
    }

    public void DisplayItem(uint _input)
    {

        // The ID is stored before any lookup, so if the player lookup below fails and returns
        // early, GetID and OnClick report the new ID while the visuals keep what the previous call
        // set.
        m_nID = _input;

        _playerCardTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYERCARD_TBL) as BPlayerCardTBL;
        _playerTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TBL) as BPlayerTBL;
        _playerBookTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYERBOOK_TBL) as BCollection_PlayerBookTBL;

        BPlayerCard bronzecard = _playerCardTBL._GetCard(m_nID, PLAYERCARD_KIND.BRONZE);
        BPlayer player = null;
        PlayerBookInfomation playerbookInfomation = _playerBookTBL.GetPlayerbookInfomation(m_nID);
        BPlayerCardBaseInfo playerCardBaseInfo = new BPlayerCardBaseInfo();

        if (!_playerTBL.FindFromTBL(m_nID, out player))
        {
            Debug.LogWarning("Can't Find");
            return;
        }
        if (bronzecard == null)   // bronzecard 가 없으면 silver가 대체 card로 등장함.
        {
            // The SE table maps the player ID to a silver card ID, which initializes the base info
            // the photo name comes from.
            BCollection_PlayerBook_SE_TBL tempSE_TBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYERBOOK_SE_TBL) as BCollection_PlayerBook_SE_TBL;
            BCollection_PlayerBook_SE_Infomation nowInfomation;
            tempSE_TBL.m_SETBL.TryGetValue(m_nID, out nowInfomation);
            if (playerCardBaseInfo.initialize(nowInfomation.SilverID))
                bronzecard = playerCardBaseInfo.GetPlayerCard();
        }
        else
        {
            // With a bronze card present, the photo comes from the player book's signature card ID
            // instead.
            playerCardBaseInfo.initialize(playerbookInfomation.SignatureID);
        }

        string filename = playerCardBaseInfo.GetPhotoFileName();

        Texture2D temppto = null;
        temppto = Singlton<AssetBundleManager>.I.LoadData_Object(filename, false) as Texture2D;

        // A missing photo asset is logged and replaced by a fixed default batter texture.
        if (temppto == null)
        {
            Debug.LogWarning("Player Photo Not Exist : " + filename);
            temppto = Singlton<AssetBundleManager>.I.LoadData_Object("Texture/PlayerPhoto_Normal/card_normal_batter", false) as Texture2D;
        }

        m_ItemPhoto.GetComponent<UITexture>().mainTexture = temppto;

        // When nActive is true, the photo and any assigned frame are tinted dark gray (45/255 per
        // channel, about 18% brightness) and the overlay shows a common-table string; otherwise a
        // white tint restores full color and the overlay is hidden.
        if (playerbookInfomation.nActive == true)
        {
            m_ItemPhoto.GetComponent<UITexture>().color = new Color(45.0f / 255.0f, 45.0f / 255.0f, 45.0f / 255.0f, 1.0f);
            if (m_ItemFrame != null)
            {
                m_ItemFrame.GetComponent<UISprite>().color = new Color(45.0f / 255.0f, 45.0f / 255.0f, 45.0f / 255.0f, 1.0f);
            }
            m_NoHaveCard.SetActive(true);
            m_NoHaveLabel.text = BCommonStringTBL.GetStringG(1060444);
        }
        else
        {
            m_NoHaveCard.SetActive(false);
            m_ItemPhoto.GetComponent<UITexture>().color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
            if (m_ItemFrame != null)
            {
                m_ItemFrame.GetComponent<UISprite>().color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
            }
        }

        // Pitchers show their sub position in the label; every other player shows their main
        // position.
        if (player.m_MainPosition == BPLAYER_DEF_POSITION.eBPDP_PITCHER)
            m_ItemPosition.GetComponent<UILabel>().text = Utility.GetCardPositionCompactName((int)player.m_SubPosition);
        else
            m_ItemPosition.GetComponent<UILabel>().text = Utility.GetCardPositionCompactName((int)player.m_MainPosition);

        // The icon always follows the main position, so a pitcher gets the pitcher icon while its
        // label shows the sub position.
        m_ItemPositionImage.spriteName = getPositionSprite(player.m_MainPosition);

        m_ItemName.GetComponent<UILabel>().text = playerbookInfomation.Name;

        // A PAA player uses its own icon name unless that name is the string "0"; every other case
        // uses the team's 32x32 icon looked up by team number.
        if (player.m_bPAA == true)
        {
            if ((player.m_PAAIcon != "0"))
                m_ItemTeamLogo.GetComponent<UISprite>().spriteName = player.m_PAAIcon;
            else
                m_ItemTeamLogo.GetComponent<UISprite>().spriteName = TeamIDTBL.GetIcon((byte)player.m_TeamNo, TEAM_ICON.SIZE_32x32);
        }
        else
            m_ItemTeamLogo.GetComponent<UISprite>().spriteName = TeamIDTBL.GetIcon((byte)player.m_TeamNo, TEAM_ICON.SIZE_32x32);

        m_ItemTeamLogo.SetActive(true);
        if (m_ItemFrame != null)
            m_ItemFrame.SetActive(true);
        m_ItemPositionImage.gameObject.SetActive(true);
        
    }

    public void OnClick()
    {
        if (onClickEvent != null)
        {
            onClickEvent(m_nID);
        }
    }

    /// <summary>
    /// Pitcher and DH get their own sprites, catcher and the four infield positions share the
    /// infield sprite, the three outfield positions share the outfield sprite, and any other value
    /// gets profile_icon_catcher.
    /// </summary>
    private string getPositionSprite(BPLAYER_DEF_POSITION _position)
    {
        if (_position == BPLAYER_DEF_POSITION.eBPDP_PITCHER)
            return "profile_icon_pitcher";
        if (_position == BPLAYER_DEF_POSITION.eBPDP_DH)
            return "profile_icon_dh";
        else if (_position == BPLAYER_DEF_POSITION.eBPDP_CATCHER ||
            _position == BPLAYER_DEF_POSITION.eBPDP_1STBASE ||
            _position == BPLAYER_DEF_POSITION.eBPDP_2STBASE ||
            _position == BPLAYER_DEF_POSITION.eBPDP_3STBASE ||
            _position == BPLAYER_DEF_POSITION.eBPDP_SSMAN)
            return "profile_icon_infield";
        else if (_position == BPLAYER_DEF_POSITION.eBPDP_LFMAN ||
            _position == BPLAYER_DEF_POSITION.eBPDP_CFMAN ||
            _position == BPLAYER_DEF_POSITION.eBPDP_RFMAN)
            return "profile_icon_outfield";
        else
            return "profile_icon_catcher";
    }

}
