/*
 * Shows the game info popup. Awake caches the children under "BG" and fills one label with the
 * formatted version, so it must run before OnEnter. OnEnter shows exactly one of four regional
 * groups based on the configured language code, writes the CS code label and activates the popup.
 * OnExit and OnClose hide it again.
 */
using UnityEngine;

internal class GameInfoPopUp : MonoBehaviour
{
	private GameObject KorGroup;

	private GameObject CHGroup;

	private GameObject JPGroup;

	private GameObject GlobalGroup;

	private UILabel CsCode;

	private UILabel Info;

	private UILabel Info2;

	private void Awake()
	{
		Transform transform = base.transform.Find("BG");
		KorGroup = transform.Find("Kor").gameObject;
		JPGroup = transform.Find("JP").gameObject;
		CHGroup = transform.Find("CHI").gameObject;
		GlobalGroup = transform.Find("Global").gameObject;
		CsCode = transform.Find("CsCode").GetComponent<UILabel>();
		Info = transform.Find("Label2").GetComponent<UILabel>();
		Info2 = transform.Find("Label").GetComponent<UILabel>();
		// The version text is built once here and is not refreshed on later OnEnter calls.
		Info.text = string.Format(BCommonStringTBL.GetStringG(1019135u), HiveManager.GetVersion());
	}

	public void OnEnter()
	{
		Info2.text = BCommonStringTBL.GetStringG(1019134u);
		// Codes 1, 3 and 2 show the Kor, JP and CHI groups; any other value, 0 included, falls to
		// the Global group.
		switch (GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_Lang)
		{
		case 1:
			KorGroup.SetActive(value: true);
			JPGroup.SetActive(value: false);
			CHGroup.SetActive(value: false);
			GlobalGroup.SetActive(value: false);
			break;
		case 3:
			KorGroup.SetActive(value: false);
			JPGroup.SetActive(value: true);
			CHGroup.SetActive(value: false);
			GlobalGroup.SetActive(value: false);
			break;
		case 2:
			KorGroup.SetActive(value: false);
			JPGroup.SetActive(value: false);
			CHGroup.SetActive(value: true);
			GlobalGroup.SetActive(value: false);
			break;
		default:
			KorGroup.SetActive(value: false);
			JPGroup.SetActive(value: false);
			CHGroup.SetActive(value: false);
			GlobalGroup.SetActive(value: true);
			break;
		}
		// The label is rebuilt from the current Hive VID on every open.
		string hiveVID = HiveManager.GetHiveVID();
		CsCode.text = "CS CODE : " + hiveVID;
		base.gameObject.SetActive(value: true);
	}

	public void OnExit()
	{
		base.gameObject.SetActive(value: false);
	}

	public void OnClose()
	{
		OnExit();
	}
}
