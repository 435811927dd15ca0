/*
 * Drives an options panel for support inquiries, account login and related links. Awake fills in
 * the first-login reward amount and sets whether the privacy-policy entry is visible. SetString
 * later fills every label from the common string table and adapts the login area to the current
 * HiveManager login type. Button handlers open a web page, copy the VID to the clipboard, or call
 * GameOptionSceneManager for login and account linking. Account linking runs in stages: a
 * promotion is shown with a callback, and that callback sends the link request three seconds
 * later.
 */
using System;
using UnityEngine;

public class GameOption_Inquiry : Mono_UI
{
  public UILabel Title;
  public UILabel InquiryLable;
  public UILabel LoginLabel;
  public UILabel HiveLabel;
  public UILabel CommunityLabel;
  public UILabel FirstLoginLabel;
  public UILabel FirstLoginValue;
  public UILabel CsCopyLabel;
  public UILabel PrivacyPolicyLabel;
  public UILabel CsLabel;
  public UILabel Desc;
  public UILabel Desc2;
  public GameObject HiveLogin;
  public GameObject FirstLogin;
  public GameObject PrivacyPolicy;

  public void Awake()
  {
    this.FirstLoginValue.text = BGameCommonTBL.GetGameCommonDataG(GAMECOMMON_DATA.eGCOM_HIVE_ACCOUNT_UPDATE_ITEM_AMOUNT).ToString();
    // Only SystemLanguage.Chinese hides the privacy-policy entry; every other language, listed or
    // default, shows it.
    switch (Application.systemLanguage)
    {
      case SystemLanguage.Spanish:
      case SystemLanguage.Thai:
      case SystemLanguage.Japanese:
      case SystemLanguage.Korean:
      case SystemLanguage.English:
        this.PrivacyPolicy.SetActive(true);
        break;
      case SystemLanguage.Chinese:
        this.PrivacyPolicy.SetActive(false);
        break;
      default:
        this.PrivacyPolicy.SetActive(true);
        break;
    }
  }

  public override void Init()
  {
  }

  public void SetString()
  {
    this.Title.text = BCommonStringTBL.GetStringG(220558U);
    this.InquiryLable.text = BCommonStringTBL.GetStringG(1002031U);
    this.HiveLabel.text = BCommonStringTBL.GetStringG(1181131U);
    this.CommunityLabel.text = BCommonStringTBL.GetStringG(1001016U);
    this.FirstLoginLabel.text = BCommonStringTBL.GetStringG(1181132U);
    this.CsCopyLabel.text = BCommonStringTBL.GetStringG(1002030U);
    this.PrivacyPolicyLabel.text = BCommonStringTBL.GetStringG(220956U);
    this.Desc.text = string.Format(BCommonStringTBL.GetStringG(1181133U), (object) HiveManager.GetVersion());
    this.Desc2.text = BCommonStringTBL.GetStringG(7000510U);
    string hiveVid = HiveManager.GetHiveVID();
    this.CsLabel.text = string.Format(BCommonStringTBL.GetStringG(1181173U), (object) hiveVid);
    // A logged-in account hides the first-login reward row, while a guest only gets a different
    // login label; any other login type leaves LoginLabel and FirstLogin as they were.
    if (HiveManager.IsLoginType(HIVELOGIN_TYPE.LOGIN))
    {
      this.LoginLabel.text = BCommonStringTBL.GetStringG(1181395U);
      this.FirstLogin.SetActive(false);
    }
    else if (HiveManager.IsLoginType(HIVELOGIN_TYPE.GUEST))
      this.LoginLabel.text = BCommonStringTBL.GetStringG(1181394U);
    // Applies the same visibility rule as Awake.
    switch (Application.systemLanguage)
    {
      case SystemLanguage.Spanish:
      case SystemLanguage.Thai:
      case SystemLanguage.Japanese:
      case SystemLanguage.Korean:
      case SystemLanguage.English:
        this.PrivacyPolicy.SetActive(true);
        break;
      case SystemLanguage.Chinese:
        this.PrivacyPolicy.SetActive(false);
        break;
      default:
        this.PrivacyPolicy.SetActive(true);
        break;
    }
  }

  public void OnCommunityButton()
  {
    string bannerUrl = bBannerTBL.GetBannerURL(BANNER_KIND.COMMUNITY);
    // If there is no URL for the community banner, the button does nothing.
    if (bannerUrl == null)
      return;
    Application.OpenURL(bannerUrl);
  }

  public void OnCsCodeCopy()
  {
    // The same VID that CsLabel shows goes to the clipboard, and then a confirmation popup opens.
    UnityToApp.SetClipboardUUID(HiveManager.GetHiveVID());
    GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(string.Empty, BCommonStringTBL.GetStringG(1019159U), false, null, null, string.Empty));
  }

  public void OnPrivacyPolicy()
  {
    if (Application.systemLanguage == SystemLanguage.Korean)
      Application.OpenURL("http://terms.withhive.com/terms/policy/view/M13");
    else if (Application.systemLanguage == SystemLanguage.Japanese)
      Application.OpenURL("http://terms.withhive.com/terms/policy/view/M15");
    else
      Application.OpenURL("http://terms.withhive.com/terms/policy/view/M14");
  }

  public void OnGameInquiry()
  {
    // Without a full login, the inquiry button starts login instead; the cast assumes the active
    // game manager is a GameOptionSceneManager.
    if (HiveManager.IsLoginType(HIVELOGIN_TYPE.LOGIN))
      HiveManager.ShowQuestion("inquiry");
    else
      (GlobalData.GetGameManager() as GameOptionSceneManager).HiveLogin();
  }

  public void OnHiveLogin() => (GlobalData.GetGameManager() as GameOptionSceneManager).HiveLogin();

  public void OnHiveHome() => HiveManager.ShowQuestion("home");

  public void OnGameAccountLink()
  {
    HiveManager.ShowPromotion(new Action(this.PromotionCall));
    GameUI.ActiveLoadingUI(true, string.Empty);
  }

  /// <summary>
  /// Invoke looks the method up by its name, so renaming SendAccountLink breaks the delayed request
  /// without any compile error.
  /// </summary>
  public void PromotionCall() => this.Invoke("SendAccountLink", 3f);

  private void SendAccountLink() => (GlobalData.GetGameManager() as GameOptionSceneManager).REQ_GAMEACCOUNT_LINK();
}
