/*
 * Drives a two-page country picker: page 1 picks a continent through six toggles, and page 2 shows
 * that continent's panel of country toggles. The picked button's offset is combined with the
 * continent code into one final country value. Awake finds the toggles, pages and panels by scene
 * name and routes every toggle's onChecked to one of two handlers. The continent handler stores
 * m_CountryCode and then reruns the country handler, which rescans the current continent's toggles
 * to rebuild m_CountryIdx and m_FinalCountryIdx. OnEnter decides which page, texts and buttons are
 * visible. OnNextBtn either advances from page 1 to page 2 or, on page 2, hands m_FinalCountryIdx
 * to OnCountryCall and hides the whole object.
 */
using System;
using UnityEngine;

public class TeamCreate_CountrySelectGroup : MonoBehaviour
{
    /// <summary>
    /// Any inspector value in these six fields is replaced in Awake by the object found by scene
    /// name. If several are on at once, OnSelectCountry takes the first true one in the order ASIA,
    /// EU, AF, NA, SA, AUS.
    /// </summary>
    public UIToggle Btn_ASIA;
    public UIToggle Btn_EU;
    public UIToggle Btn_AF;
    public UIToggle Btn_NA;
    public UIToggle Btn_SA;
    public UIToggle Btn_AUS;

    /// <summary>
    /// Not looked up in AttachUI, so it must be assigned in the inspector. AttachUI writes to it
    /// before wiring any handler, so a missing reference stops all of the wiring that follows.
    /// </summary>
    public UILabel CountryName;

    // 상단/ 하단 텍스트 초기화 
    public UILabel Title;
    /// <summary>
    /// Title and BottomDesc are also inspector-assigned and are only written by OnEnter.
    /// </summary>
    public UILabel BottomDesc;
    public UILabel TopDesc;

    // page1 / page2
    public GameObject Page1;
    /// <summary>
    /// Both pages are replaced in Awake through GameObject.Find, which only returns active objects,
    /// so both pages must be active when Awake runs.
    /// </summary>
    public GameObject Page2;


    //Panel
    public GameObject NA_Panel;
    /// <summary>
    /// Each panel is found in Awake by its DragablePanel scene name. AttachUI, SettingCountryPanel
    /// and OnSelectCountry2 all expect children at grid/ItemN/Btn_i, and SettingCountryPanel also
    /// expects a Name label under each button.
    /// </summary>
    public GameObject SA_Panel;
    public GameObject ASIA_Panel;
    public GameObject AFREECA_Panel;
    public GameObject EUROPE_Panel;
    public GameObject OCEANIA_Panel;

    /// <summary>
    /// Assigned in the inspector. OnEnter and both selection handlers switch it on and off to gate
    /// the Next step.
    /// </summary>
    public GameObject m_NextBtn;
    /// <summary>
    /// Optional: every use checks for null, so a layout without a back button still works.
    /// </summary>
    public GameObject m_BackBtn;
    
    // 선택한 국가 코드 (대륙)
    public E_COUNTRY_CODE m_CountryCode;
    // 선택한 국가의 인덱스
    public int m_CountryIdx = -1;
    // 최종국가참조(M_CountryCode + m_CountryIdx
    public int m_FinalCountryIdx;

    // 국가선택했을때 부르는 콜링
    public Action<int> OnCountryCall;

    // 현재페이지 변수
    public int CurrentPage = 1;

    // Use this for initialization
    void Start()
    {

    }
           
	/// <summary>
	/// Running the wiring in Awake sets the references and handlers before OnEnter can be called
	/// from another scene object's Start.
	/// </summary>
	public void Awake () 
    {
        AttachUI();
	}

    /// <summary>
    /// Every lookup goes by global scene name, so the names must be unique in the loaded scene and
    /// the objects active at this point. A missing object ends in a NullReferenceException on the
    /// chained GetComponent or FindChild call, leaving later handlers unwired.
    /// </summary>
    void AttachUI()
    {
        Btn_ASIA = GameObject.Find("Btn_ASIA").GetComponent<UIToggle>();
        Btn_EU = GameObject.Find("Btn_EU").GetComponent<UIToggle>();
        Btn_AF = GameObject.Find("Btn_AF").GetComponent<UIToggle>();
        Btn_NA = GameObject.Find("Btn_NA").GetComponent<UIToggle>();
        Btn_SA = GameObject.Find("Btn_SA").GetComponent<UIToggle>();
        Btn_AUS = GameObject.Find("Btn_AUS").GetComponent<UIToggle>();

        // Clears the continent label so no name shows until a continent toggle fires.
        CountryName.text = string.Empty;
        Page1 = GameObject.Find("Page1");
        Page2 = GameObject.Find("Page2");

        // Africa is found as AF_DragablePanel and Oceania as OCE_DragablePanel. All six must still
        // be active here, since SettingCountryPanel only later turns all but one off.
        NA_Panel = GameObject.Find("NA_DragablePanel");
        SA_Panel = GameObject.Find("SA_DragablePanel");
        ASIA_Panel = GameObject.Find("ASIA_DragablePanel");
        AFREECA_Panel = GameObject.Find("AF_DragablePanel");
        EUROPE_Panel = GameObject.Find("EUROPE_DragablePanel");
        OCEANIA_Panel = GameObject.Find("OCE_DragablePanel");

        // page 1
        Btn_ASIA.onChecked = OnSelectCountry;
        // All six continent toggles share one handler, and OnSelectCountry ignores the int
        // argument. Assignment replaces whatever handler the toggle had rather than adding to it.
        Btn_EU.onChecked = OnSelectCountry;
        Btn_AF.onChecked = OnSelectCountry;
        Btn_NA.onChecked = OnSelectCountry;
        Btn_SA.onChecked = OnSelectCountry;
        Btn_AUS.onChecked = OnSelectCountry;


        // NA
        for (int i = 1; i <= 9; i++)
        {
            // Buttons are grouped eight per Item row, with row ((i-1)/8)+1: Btn_1..Btn_8 sit under
            // Item1, and Btn_9 under Item2 (8/8+1 = 2). Loop bounds here must match the counts
            // scanned in OnSelectCountry2 and labelled in SettingCountryPanel.
            NA_Panel.transform.FindChild("grid").FindChild("Item" + (((i-1) / 8) + 1)).FindChild("Btn_" + i).GetComponent<UIToggle>().onChecked = OnSelectCountry2;
        }

        // SA
        for (int i = 1; i <= 10; i++)
        {
            // Ten South America buttons: Btn_9 and Btn_10 resolve to Item2.
            SA_Panel.transform.FindChild("grid").FindChild("Item" + (((i - 1) / 8) + 1)).FindChild("Btn_" + i).GetComponent<UIToggle>().onChecked = OnSelectCountry2;
        }

        // ASIA
        for (int i = 1; i <= 17; i++)
        {
            // Seventeen Asia buttons span three rows; Btn_17 gives 16/8+1 = 3, so it lives under
            // Item3.
            ASIA_Panel.transform.FindChild("grid").FindChild("Item" + (((i - 1) / 8) + 1)).FindChild("Btn_" + i).GetComponent<UIToggle>().onChecked = OnSelectCountry2;
        }

        // EUROPE
        for (int i = 1; i <= 21; i++)
        {
            // Europe's 21 buttons: Btn_17 through Btn_21 resolve to Item3.
            EUROPE_Panel.transform.FindChild("grid").FindChild("Item" + (((i - 1) / 8) + 1)).FindChild("Btn_" + i).GetComponent<UIToggle>().onChecked = OnSelectCountry2;
        }

        // OCEANIA
        for (int i = 1; i <= 2; i++)
        {
            // With only two buttons, Oceania skips the row formula and uses Item1 directly.
            OCEANIA_Panel.transform.FindChild("grid").FindChild("Item1").FindChild("Btn_" + i).GetComponent<UIToggle>().onChecked = OnSelectCountry2;
        }

        // AFREECA
        for (int i = 1; i <= 15; i++)
        {
            // Africa's 15 buttons: Btn_9 through Btn_15 resolve to Item2.
            AFREECA_Panel.transform.FindChild("grid").FindChild("Item" + (((i - 1) / 8) + 1)).FindChild("Btn_" + i).GetComponent<UIToggle>().onChecked = OnSelectCountry2;
        }

    }

    // 페이지 들어올때 초기화
    public void OnEnter(int page)
    {
        // Activates the object first, so a page re-entered after OnExit is visible again.
        gameObject.SetActive(true);
        // OnNextBtn reads CurrentPage to choose between advancing and finishing.
        CurrentPage = page;

        // Only pages 1 and 2 are handled. Any other value still activates the object and sets
        // CurrentPage, but changes no page, text or button.
        switch (page)
        {
            case 1:
                Page1.SetActive(true);
                Page2.SetActive(false);

                BottomDesc.text = BCommonStringTBL.GetStringG(1060004);
                Title.text = BCommonStringTBL.GetStringG(1060003); // TITLE 텍스트 텍스트 표시
                // Next shows only once m_CountryCode differs from the enum's zero value. Because
                // the stored code is read, coming back from page 2 keeps Next visible for the
                // continent already chosen.
                m_NextBtn.SetActive(m_CountryCode == 0 ? false : true);

                // The first page never offers a back button.
                if (m_BackBtn != null) { m_BackBtn.SetActive(false); }

                break;
                
            case 2:
                // Page 2 leaves Title untouched, so the title set on page 1 stays.
                Page1.SetActive(false);
                Page2.SetActive(true);
                BottomDesc.text = BCommonStringTBL.GetStringG(1060005);
                // 선택한 대륙에 따라 page 2 - panel 보여주자
                SettingCountryPanel(m_CountryCode);
                // Next shows only after OnSelectCountry2 has found a checked country. Picking a
                // new continent resets m_CountryIdx to -1, so Next stays hidden until that
                // continent's panel has a checked toggle.
                m_NextBtn.SetActive(m_CountryIdx == -1 ? false : true);

                // The back button leads to OnBackBtn, which reopens page 1.
                if (m_BackBtn != null) { m_BackBtn.SetActive(true); }

                break;
        }

        
    }

    // 다음으로 버튼
    public void OnNextBtn()
    {
        // From page 1 this only moves to page 2; the continent is already stored in m_CountryCode
        // by OnSelectCountry.
        if (CurrentPage == 1)
        {
            OnEnter(2);
        }
        else
        {
            // With no subscriber the click does nothing, and the picker stays open on page 2.
            if (OnCountryCall != null)
            {
                // Passes the value last computed by OnSelectCountry2; nothing here recomputes it.
                OnCountryCall(m_FinalCountryIdx);
                // The object is hidden only after the callback returns, so the callback runs while
                // the picker is still active.
                OnExit();
            }
        }
    }

    /// <summary>
    /// Returns to page 1 without clearing m_CountryCode, m_CountryIdx or any toggle, so page 1
    /// reopens with Next shown for the stored continent.
    /// </summary>
    public void OnBackBtn()
    {
        OnEnter(1);
    }

    /// <summary>
    /// Hides the whole picker. Selection fields and toggle states are kept for the next OnEnter.
    /// </summary>
    public void OnExit()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 1페이지 ( 선택한 대륙 ) 년호 표시
    /// </summary>
    private void SetContinentName(string Name)
    {
        // Only OnSelectCountry calls this; after AttachUI nothing else clears the label, so it
        // keeps the last continent across page switches.
        CountryName.text = Name;
    }

    /// <summary>
    /// 2페이지 ( 선택한 대륙 에 알맞는 Panel 켜기 )
    /// 스트링 데이타 select 여기서 표시하기
    /// </summary>
    private void SettingCountryPanel(E_COUNTRY_CODE code)
    {
        // Each of the six continent codes switches on exactly its own panel, turns the other five
        // off, and rewrites every button's Name label from the string table. Any other code
        // touches nothing, so the panels keep their previous active state.
        switch (code)
        {
            // Labels are rewritten on every entry to page 2, so they always show what GetStringG
            // returns at that moment.
            case E_COUNTRY_CODE.eCC_NORTH_AMERICA:
                NA_Panel.SetActive(true);
                SA_Panel.SetActive(false);
                ASIA_Panel.SetActive(false);
                AFREECA_Panel.SetActive(false);
                EUROPE_Panel.SetActive(false);
                OCEANIA_Panel.SetActive(false);

                // Button order defines each country's offset in OnSelectCountry2 (North America
                // Btn_i gives offset i-1). Moving a label without changing that logic changes the
                // country reported.
                NA_Panel.transform.FindChild("grid").FindChild("Item1").FindChild("Btn_1").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060012); //미국
                NA_Panel.transform.FindChild("grid").FindChild("Item1").FindChild("Btn_2").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060013); //캐나다
                NA_Panel.transform.FindChild("grid").FindChild("Item1").FindChild("Btn_3").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060014); //멕시코
                NA_Panel.transform.FindChild("grid").FindChild("Item1").FindChild("Btn_4").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060015); //쿠바
                NA_Panel.transform.FindChild("grid").FindChild("Item1").FindChild("Btn_5").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060016); //자메이카
                NA_Panel.transform.FindChild("grid").FindChild("Item1").FindChild("Btn_6").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060027); //과테말라
                NA_Panel.transform.FindChild("grid").FindChild("Item1").FindChild("Btn_7").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060028); //아이티
                NA_Panel.transform.FindChild("grid").FindChild("Item1").FindChild("Btn_8").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060029); //도미니카
                // Btn_9 is the North America button that OnSelectCountry2 handles apart, fixing
                // m_FinalCountryIdx to 14.
                NA_Panel.transform.FindChild("grid").FindChild("Item2").FindChild("Btn_9").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060022); //도미니카 공화국
                break;
            // For South America, OnSelectCountry2 maps Btn_1..Btn_5 to offsets 0..4 and
            // Btn_6..Btn_10 to offsets 6..10.
            case E_COUNTRY_CODE.eCC_SOUTH_AMERICA:
                NA_Panel.SetActive(false);
                SA_Panel.SetActive(true);
                ASIA_Panel.SetActive(false);
                AFREECA_Panel.SetActive(false);
                EUROPE_Panel.SetActive(false);
                OCEANIA_Panel.SetActive(false);

                SA_Panel.transform.FindChild("grid").FindChild("Item1").FindChild("Btn_1").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060017); //브라질
                SA_Panel.transform.FindChild("grid").FindChild("Item1").FindChild("Btn_2").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060018); //아르헨티나
                SA_Panel.transform.FindChild("grid").FindChild("Item1").FindChild("Btn_3").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060019); //콜롬비아
                SA_Panel.transform.FindChild("grid").FindChild("Item1").FindChild("Btn_4").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060020); //페루
                SA_Panel.transform.FindChild("grid").FindChild("Item1").FindChild("Btn_5").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060021); //베네수엘라
                SA_Panel.transform.FindChild("grid").FindChild("Item1").FindChild("Btn_6").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060023); //칠레
                SA_Panel.transform.FindChild("grid").FindChild("Item1").FindChild("Btn_7").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060024); //에콰도르
                SA_Panel.transform.FindChild("grid").FindChild("Item1").FindChild("Btn_8").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060025); //우루과이
                SA_Panel.transform.FindChild("grid").FindChild("Item2").FindChild("Btn_9").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060026); //볼리비아
                SA_Panel.transform.FindChild("grid").FindChild("Item2").FindChild("Btn_10").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060030); //파라과이
                break;
            // For Asia, each Btn_i maps to offset i-1, giving 0 through 16.
            case E_COUNTRY_CODE.eCC_ASIA:
                NA_Panel.SetActive(false);
                SA_Panel.SetActive(false);
                ASIA_Panel.SetActive(true);
                AFREECA_Panel.SetActive(false);
                EUROPE_Panel.SetActive(false);
                OCEANIA_Panel.SetActive(false);

                ASIA_Panel.transform.FindChild("grid").FindChild("Item1").FindChild("Btn_1").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060032); //한국
                ASIA_Panel.transform.FindChild("grid").FindChild("Item1").FindChild("Btn_2").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060033); //일본
                ASIA_Panel.transform.FindChild("grid").FindChild("Item1").FindChild("Btn_3").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060034); //중국
                ASIA_Panel.transform.FindChild("grid").FindChild("Item1").FindChild("Btn_4").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060035); //타이완
                ASIA_Panel.transform.FindChild("grid").FindChild("Item1").FindChild("Btn_5").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060036); //몽골
                ASIA_Panel.transform.FindChild("grid").FindChild("Item1").FindChild("Btn_6").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060037); //홍콩
                ASIA_Panel.transform.FindChild("grid").FindChild("Item1").FindChild("Btn_7").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060038); //싱가포르
                ASIA_Panel.transform.FindChild("grid").FindChild("Item1").FindChild("Btn_8").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060039); //태국
                ASIA_Panel.transform.FindChild("grid").FindChild("Item2").FindChild("Btn_9").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060042); //베트남
                ASIA_Panel.transform.FindChild("grid").FindChild("Item2").FindChild("Btn_10").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060043); //필리핀
                ASIA_Panel.transform.FindChild("grid").FindChild("Item2").FindChild("Btn_11").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060044);
                ASIA_Panel.transform.FindChild("grid").FindChild("Item2").FindChild("Btn_12").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060045); //인도
                ASIA_Panel.transform.FindChild("grid").FindChild("Item2").FindChild("Btn_13").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060046);
                ASIA_Panel.transform.FindChild("grid").FindChild("Item2").FindChild("Btn_14").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060047); //러시아
                ASIA_Panel.transform.FindChild("grid").FindChild("Item2").FindChild("Btn_15").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060048); //말레이시아
                ASIA_Panel.transform.FindChild("grid").FindChild("Item2").FindChild("Btn_16").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060049); //인도네시아
                ASIA_Panel.transform.FindChild("grid").FindChild("Item3").FindChild("Btn_17").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060050); //터키
                break;
            // For Europe, Btn_1..Btn_21 map to offsets 0..20.
            case E_COUNTRY_CODE.eCC_EUROPE:
                NA_Panel.SetActive(false);
                SA_Panel.SetActive(false);
                ASIA_Panel.SetActive(false);
                AFREECA_Panel.SetActive(false);
                EUROPE_Panel.SetActive(true);
                OCEANIA_Panel.SetActive(false);

                EUROPE_Panel.transform.FindChild("grid").FindChild("Item1").FindChild("Btn_1").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060031); // 영국
                EUROPE_Panel.transform.FindChild("grid").FindChild("Item1").FindChild("Btn_2").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060051); // 프랑스
                EUROPE_Panel.transform.FindChild("grid").FindChild("Item1").FindChild("Btn_3").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060052); //독일
                EUROPE_Panel.transform.FindChild("grid").FindChild("Item1").FindChild("Btn_4").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060053); // 이탈리아
                EUROPE_Panel.transform.FindChild("grid").FindChild("Item1").FindChild("Btn_5").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060054); // 벨기에
                EUROPE_Panel.transform.FindChild("grid").FindChild("Item1").FindChild("Btn_6").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060055); //네덜란드
                EUROPE_Panel.transform.FindChild("grid").FindChild("Item1").FindChild("Btn_7").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060056); //폴란드
                EUROPE_Panel.transform.FindChild("grid").FindChild("Item1").FindChild("Btn_8").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060057); //스웨덴
                EUROPE_Panel.transform.FindChild("grid").FindChild("Item2").FindChild("Btn_9").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060058); // 체코
                EUROPE_Panel.transform.FindChild("grid").FindChild("Item2").FindChild("Btn_10").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060059); // 스위스
                EUROPE_Panel.transform.FindChild("grid").FindChild("Item2").FindChild("Btn_11").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060060); //루마니아
                EUROPE_Panel.transform.FindChild("grid").FindChild("Item2").FindChild("Btn_12").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060061); // 그리스
                EUROPE_Panel.transform.FindChild("grid").FindChild("Item2").FindChild("Btn_13").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060062); // 포르투갈
                EUROPE_Panel.transform.FindChild("grid").FindChild("Item2").FindChild("Btn_14").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060063); //오스트리아
                EUROPE_Panel.transform.FindChild("grid").FindChild("Item2").FindChild("Btn_15").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060064); //노르웨이
                EUROPE_Panel.transform.FindChild("grid").FindChild("Item2").FindChild("Btn_16").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060065); //덴마크
                EUROPE_Panel.transform.FindChild("grid").FindChild("Item3").FindChild("Btn_17").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060066); //헝가리
                EUROPE_Panel.transform.FindChild("grid").FindChild("Item3").FindChild("Btn_18").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060067); // 핀란드
                EUROPE_Panel.transform.FindChild("grid").FindChild("Item3").FindChild("Btn_19").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060068); // 불가리아
                EUROPE_Panel.transform.FindChild("grid").FindChild("Item3").FindChild("Btn_20").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060069); // 우크라이나
                EUROPE_Panel.transform.FindChild("grid").FindChild("Item3").FindChild("Btn_21").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060070); // 카자흐스탄
                break;
            // For Oceania, the two buttons map to offsets 0 and 1.
            case E_COUNTRY_CODE.eCC_OCEANIA:
                NA_Panel.SetActive(false);
                SA_Panel.SetActive(false);
                ASIA_Panel.SetActive(false);
                AFREECA_Panel.SetActive(false);
                EUROPE_Panel.SetActive(false);
                OCEANIA_Panel.SetActive(true);

                OCEANIA_Panel.transform.FindChild("grid").FindChild("Item1").FindChild("Btn_1").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060040); //호주
                OCEANIA_Panel.transform.FindChild("grid").FindChild("Item1").FindChild("Btn_2").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060041); //뉴질랜드
                break;
            // For Africa, Btn_1..Btn_15 map to offsets 0..14.
            case E_COUNTRY_CODE.eCC_AFREECA:
                NA_Panel.SetActive(false);
                SA_Panel.SetActive(false);
                ASIA_Panel.SetActive(false);
                AFREECA_Panel.SetActive(true);
                EUROPE_Panel.SetActive(false);
                OCEANIA_Panel.SetActive(false);

                AFREECA_Panel.transform.FindChild("grid").FindChild("Item1").FindChild("Btn_1").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060071); // 모로코
                AFREECA_Panel.transform.FindChild("grid").FindChild("Item1").FindChild("Btn_2").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060072); // 알제리
                AFREECA_Panel.transform.FindChild("grid").FindChild("Item1").FindChild("Btn_3").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060073); // 나이지리아
                AFREECA_Panel.transform.FindChild("grid").FindChild("Item1").FindChild("Btn_4").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060074); //이집트
                AFREECA_Panel.transform.FindChild("grid").FindChild("Item1").FindChild("Btn_5").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060075); // 수단
                AFREECA_Panel.transform.FindChild("grid").FindChild("Item1").FindChild("Btn_6").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060076); // 앙골라
                AFREECA_Panel.transform.FindChild("grid").FindChild("Item1").FindChild("Btn_7").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060077); //탄자니아
                AFREECA_Panel.transform.FindChild("grid").FindChild("Item1").FindChild("Btn_8").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060078); // 케냐
                AFREECA_Panel.transform.FindChild("grid").FindChild("Item2").FindChild("Btn_9").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060079); // 에티오피아
                AFREECA_Panel.transform.FindChild("grid").FindChild("Item2").FindChild("Btn_10").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060080); // 모잠비크
                AFREECA_Panel.transform.FindChild("grid").FindChild("Item2").FindChild("Btn_11").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060081); //코트디부아르
                AFREECA_Panel.transform.FindChild("grid").FindChild("Item2").FindChild("Btn_12").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060082); //카메룬
                AFREECA_Panel.transform.FindChild("grid").FindChild("Item2").FindChild("Btn_13").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060083); //우간다
                AFREECA_Panel.transform.FindChild("grid").FindChild("Item2").FindChild("Btn_14").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060084); // 짐바브웨
                AFREECA_Panel.transform.FindChild("grid").FindChild("Item2").FindChild("Btn_15").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060085);
                break;
        }


    }

    // 선택한 대륙명칭
    private void OnSelectCountry(int a)
    {
        // Next is switched on here regardless of which toggle changed. The checks below re-find
        // each toggle by name and read its value, rather than using the cached Btn_ fields or the
        // argument.
        m_NextBtn.SetActive(true);

        // 아시아
        if (GameObject.Find("Btn_ASIA").GetComponent<UIToggle>().value)
        {
            // The checks run in a fixed order and stop at the first toggle that is on. If none is
            // on, m_CountryCode and the shown name keep their previous values.
            m_CountryCode = E_COUNTRY_CODE.eCC_ASIA;
            SetContinentName(BCommonStringTBL.GetStringG(1060009)); //아시아
        }  // 유럽
        else if (GameObject.Find("Btn_EU").GetComponent<UIToggle>().value)
        {
            m_CountryCode = E_COUNTRY_CODE.eCC_EUROPE;
            SetContinentName(BCommonStringTBL.GetStringG(1060010)); //유럽
        }  // 아프리카
        else if (GameObject.Find("Btn_AF").GetComponent<UIToggle>().value)
        {
            m_CountryCode = E_COUNTRY_CODE.eCC_AFREECA;
            SetContinentName(BCommonStringTBL.GetStringG(1060011)); //아프리카
        }   // 북아메리카
        else if (GameObject.Find("Btn_NA").GetComponent<UIToggle>().value)
        {
            m_CountryCode = E_COUNTRY_CODE.eCC_NORTH_AMERICA;
            SetContinentName(BCommonStringTBL.GetStringG(1060007)); //북아메리카
        }   // 남아메리카
        else if (GameObject.Find("Btn_SA").GetComponent<UIToggle>().value)
        {
            m_CountryCode = E_COUNTRY_CODE.eCC_SOUTH_AMERICA;
            SetContinentName(BCommonStringTBL.GetStringG(1060008)); //남아메리카
        } // 호주
        else if (GameObject.Find("Btn_AUS").GetComponent<UIToggle>().value)
        {
            // After this chain, m_CountryCode decides which panel SettingCountryPanel shows and
            // which branch OnSelectCountry2 scans.
            m_CountryCode = E_COUNTRY_CODE.eCC_OCEANIA;
            SetContinentName(BCommonStringTBL.GetStringG(1060290)); //호주
        }

        // Called with the continent just chosen, this rebuilds the final code at once, using
        // whatever country toggles are on in that continent's panel, or leaving m_CountryIdx at -1
        // if none are.
        m_CountryIdx = -1;
        // The scan reads toggle states still set in that panel from any earlier visit, so
        // returning to a continent can restore its previous country.
        OnSelectCountry2(0);
    }


    // 선택한 국가 원시타입
    private void OnSelectCountry2(int a)
    {
        // Next is shown even if no country toggle is on yet; on page 2, OnEnter hides it again
        // while m_CountryIdx is -1.
        m_NextBtn.SetActive(true);
        // seven_town marks the one case where m_FinalCountryIdx is set to a fixed value instead of
        // the code-plus-offset sum.
        bool seven_town = false;

        // Each branch scans every button of the current continent, and each checked toggle
        // overwrites m_CountryIdx. If several are on, the highest-numbered wins; if none are on,
        // m_CountryIdx keeps its previous value.
        switch (m_CountryCode)
        {
            case E_COUNTRY_CODE.eCC_NORTH_AMERICA:
                for (int i = 1; i <= 9; i++)
                {
                    // Uses the same row formula as AttachUI, so Btn_9 is read from Item2.
                    var check = NA_Panel.transform.FindChild("grid").FindChild("Item" + (((i - 1) / 8) + 1)).FindChild("Btn_" + i);
                    if (check.GetComponent<UIToggle>().value)
                    {
                        m_CountryIdx = i - 1;
                        // Btn_9 is scanned last, so when it is on it wins and fixes
                        // m_FinalCountryIdx at 14, skipping the sum below. m_CountryIdx is still
                        // set to 8, which keeps Next visible in OnEnter.
                        if (i == 9)
                        {
                            seven_town = true;
                            m_FinalCountryIdx = 14;
                        }
                    }
                }
                break;

            case E_COUNTRY_CODE.eCC_SOUTH_AMERICA:
                // South America's ten buttons are read across Item1 and Item2.
                for (int i = 1; i <= 10; i++)
                {
                    var check = SA_Panel.transform.FindChild("grid").FindChild("Item" + (((i - 1) / 8) + 1)).FindChild("Btn_" + i);
                    if (check.GetComponent<UIToggle>().value)
                    {
                        m_CountryIdx = i - 1;
                        // Offsets skip 5: Btn_5 gives 4, Btn_6 gives 5+1 = 6, and Btn_10 gives 9+1
                        // = 10.
                        if (i >= 6)
                            m_CountryIdx++;
                    }
                }
                break;

            case E_COUNTRY_CODE.eCC_ASIA:
                // Asia uses plain offsets, so Btn_17 gives 16.
                for (int i = 1; i <= 17; i++)
                {
                    var check = ASIA_Panel.transform.FindChild("grid").FindChild("Item" + (((i - 1) / 8) + 1)).FindChild("Btn_" + i);
                    if (check.GetComponent<UIToggle>().value)
                    {
                        m_CountryIdx = i - 1;
                    }
                }
                break;

            case E_COUNTRY_CODE.eCC_EUROPE:
                for (int i = 1; i <= 21; i++)
                {
                    var check = EUROPE_Panel.transform.FindChild("grid").FindChild("Item" + (((i - 1) / 8) + 1)).FindChild("Btn_" + i);
                    if (check.GetComponent<UIToggle>().value)
                    {
                        m_CountryIdx = i - 1;
                    }
                }
                break;

            case E_COUNTRY_CODE.eCC_OCEANIA:
                // Both Oceania buttons are read from Item1, matching AttachUI.
                for (int i = 1; i <= 2; i++)
                {
                    var check = OCEANIA_Panel.transform.FindChild("grid").FindChild("Item1").FindChild("Btn_" + i);
                    if (check.GetComponent<UIToggle>().value)
                    {
                        m_CountryIdx = i - 1;
                    }
                }

                break;

            case E_COUNTRY_CODE.eCC_AFREECA:
                for (int i = 1; i <= 15; i++)
                {
                    var check = AFREECA_Panel.transform.FindChild("grid").FindChild("Item" + (((i - 1) / 8) + 1)).FindChild("Btn_" + i);
                    if (check.GetComponent<UIToggle>().value)
                    {
                        m_CountryIdx = i - 1;
                    }
                }

                break;

            // For any other continent code no scan runs, and m_CountryIdx keeps the value it had.
            default:
                break;
        }

        // Only North America Btn_9 sets seven_town; every other result comes from the sum.
        if (seven_town == false)
        {
            // Adding an int to the enum shifts its underlying number by the offset, so Asia with
            // Btn_3 checked gives (int)eCC_ASIA + 2. With no country checked, m_CountryIdx is -1
            // and the result is the continent's number minus one.
            m_FinalCountryIdx = (int)(m_CountryCode + m_CountryIdx);
        }

        // Casting back to E_COUNTRY_CODE logs the member name when the value matches one,
        // otherwise the bare number.
        Debug.Log((E_COUNTRY_CODE)m_FinalCountryIdx);
    }
}
