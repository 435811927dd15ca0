/*
 * Shows one bracket entry's photo, last name and own-team mark for a player card, and can dim the
 * entry to 30% when that player is eliminated.
 */
using UnityEngine;

public class HRDerby_MatchList_Player : MonoBehaviour {

	private bool m_bInit = false;

	public UITexture photo;
	public UILabel name;
	public UISprite myTeam;

	void Start () {

		if (m_bInit) return;

		photo = gameObject.transform.FindChild ("PhotoPanel").FindChild ("Photo").GetComponent<UITexture> ();
		name = gameObject.transform.FindChild ("Name").GetComponent<UILabel> ();
		myTeam = gameObject.transform.FindChild ("myteam").GetComponent<UISprite> ();

		m_bInit = true;
	}

	public void SetPlayerEliminated() {
		photo.alpha = 0.3f;
		name.alpha = 0.3f;
	}

	public void OnEnter(PlayerCard card) {

		// OnEnter can arrive from another panel's Start before this object's own Start has run, so
		// any pending child lookups are done here first.
		if (!m_bInit) 	
			Start ();

		BPlayerCardBaseInfo playerCardInfo = new BPlayerCardBaseInfo ();
		playerCardInfo.initialize (card.GetCardID ());

		string photoFileNmae = playerCardInfo.GetPhotoFileName ();

		Texture2D photoTex = Singlton<AssetBundleManager>.I.LoadData_Object (photoFileNmae, true) as Texture2D;

		// If the card's photo cannot be loaded, the card's basic photo is loaded in its place.
		if (photoTex == null) {
			Debug.LogWarning("Player Photo Not Exist : " + playerCardInfo.GetPhotoFileName());			
			string basicPhotoFileName = playerCardInfo.GetBasicPhotoFileName ();
			photoTex = Singlton<AssetBundleManager>.I.LoadData_Object (basicPhotoFileName, false) as Texture2D;
		}

		photo.mainTexture = photoTex;
		
		name.text = playerCardInfo.GetLastName ();

		// The own-team mark shows only for cards with a nonzero unique ID.
		myTeam.gameObject.SetActive (card.GetUniqueID() != 0);
	}
}
