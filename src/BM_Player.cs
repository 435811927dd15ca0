/*
 * Fills one player card slot from a player card ID and reports whether real card data was shown.
 */
using UnityEngine;

public class BM_Player : MonoBehaviour {
	
	public UITexture Photo;
	public UISprite TeamLogo;
	public UILabel FirstName;
	public UILabel LastName;
	
	
	public bool Set(
		uint playerID
		)
	{
		
		BPlayerCardTBL tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_PLAYERCARD_TBL ) as BPlayerCardTBL;
		BPlayerCard data = null;
		bool conditon = tbl.FindFromTBL(playerID, out data);
		if(conditon)
		{
			BPlayerCardBaseInfo cardInfo = new BPlayerCardBaseInfo();
			if(cardInfo.initialize(data.m_UID))
			{
				Photo.mainTexture = Singlton<AssetBundleManager>.I.LoadData_Object(cardInfo.GetPhotoFileName()) as Texture;
				// Falls back to the basic photo when the card-specific photo does not load.
				if(Photo.mainTexture == null)
				{
					string fileName = cardInfo.GetBasicPhotoFileName();
					Photo.mainTexture = Singlton<AssetBundleManager>.I.LoadData_Object(fileName) as Texture;
				}
				// The PAA icon is used unless it is "0". Otherwise the team's 32x32 icon is used.
				if(cardInfo.GetPAA() && cardInfo.GetPAAIcon() != "0")
				{
					TeamLogo.spriteName = cardInfo.GetPAAIcon();
				}else{
					TeamLogo.spriteName = TeamIDTBL.GetIcon((byte)cardInfo.GetTeamNo(), TEAM_ICON.SIZE_32x32);
				}
				
				FirstName.text = cardInfo.GetFirstName();
				LastName.text = cardInfo.GetLastName();

			}else
				return false;
		}else{
			
				// An unknown ID still fills the slot with a placeholder photo, a placeholder logo
				// and the ID as the last name. It returns false, so BMPopup removes the slot.
				Photo.mainTexture = Singlton<AssetBundleManager>.I.LoadData_Object("Texture/PlayerPhoto_Normal/card_normal_batter") as Texture;
				TeamLogo.spriteName = "ASG16_64x64";
				FirstName.text = "data error" ;
				LastName.text =playerID.ToString();
			Debug.LogError("ERROR data error" + playerID.ToString());
			return false;
		}
		
		return true;
	}
	
	
	
}
