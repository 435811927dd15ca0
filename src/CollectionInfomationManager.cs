using UnityEngine;

using System.Collections.Generic;

/// <summary>
/// One collection set: its table row, its card slots with owned flags, and whether its reward has
/// been claimed.
/// </summary>
public class CollectionInfomation
{
    public COLLECTIONVERSION m_Version;//! 버전 체크
    public uint m_CollectionID;//! 콜렉션 ID
    public CollectionUIInfomation m_CollectionInfo;//! Normal, OnClick 이미지, 콜렉션 제목, ID
    public List<CollectionListInfo> m_CollectionListInfo;//!  CardID, 클리어 여부
    public bool _RewardClear = false;//!콜렉션 보상수령 체크

    public CollectionInfomation() { }
    /// <summary>
    /// 콜렉션 ID를 반환
    /// </summary>
    public uint GetCollectionID()
    {
        if (m_CollectionInfo != null)
        {
            return m_CollectionInfo.CollectionID;
        }

        return 0;
    }
    
    /// <summary>
    /// Normal 이미지 반환
    /// </summary>
    public string GetCollectionNormalImageString()
    {
        if( m_CollectionInfo != null )
        {
            return m_CollectionInfo.Normal_ImageString;
        }

        return null;
    }

    /// <summary>
    /// 콜렉션 제목 반환
    /// </summary>
    public uint GetCollectionText()
    {
        if (m_CollectionInfo != null)
        {
            return m_CollectionInfo.TextIndex;
        }
        return 0;
    }

    /// <summary>
    /// 콜렉션 신규 표시 여부 반환
    /// </summary>
    public bool GetActiveCollectionNewTag()
    {
        if (m_CollectionInfo != null)
        {
            return m_CollectionInfo.DisplayNewTag;
        }
        return false;
    }

    /// <summary>
    /// 콜렉션 인덱스 값 반환
    /// </summary>
    public int GetDisplayIndex()
    {
        if (m_CollectionInfo != null)
        {
            return m_CollectionInfo.DisplayIndex;
        }
        Debug.LogError("DISPLAY ERROR");

        return 99;
    }

    /// <summary>
    /// 해당 콜렉션을 클리어했는지 확인
    /// </summary>
    public bool IsComplete()
    {
        bool IsDone = false;

        // A claimed set reports false here, so callers treat it as finished through
        // IsDoneComplete, not this check.
        if (_RewardClear)
        {
            return IsDone;
        }

        // Throws if the card list was never loaded; an empty list counts as complete because 0
        // equals 0.
        int TotalCount = m_CollectionListInfo.Count;
        int Count = 0;
        for (int i = 0; i < TotalCount; i++)
        {
            if (m_CollectionListInfo[i].active)
            {
                Count++;
            }
        }
        if (Count == TotalCount)
        {
            IsDone = true;
        }

        return IsDone;
    }

    /// <summary>
    ///  ■해당 콜렉션 내의 카드 리스트 반환
    /// 반환 변수 : CollectionListInfo
    /// </summary>
    public CollectionListInfo[] GetListInfomation()
    {
        if( m_CollectionListInfo != null )
        {
            return m_CollectionListInfo.ToArray();
        }
        return null;
    }

    /// <summary>
    /// ■해당 콜렉션 내의 모든 테이블 카드 리스트 반환
    /// 반환 변수 : uint[]
    /// </summary>
    public uint[] GetCollectionCardIDList()
    {
        List<uint> result = new List<uint>();

        for (int i = 0; i < m_CollectionListInfo.Count; i++)
        {
            uint _mCardID = m_CollectionListInfo[i].CardID;
            result.Add(_mCardID);
        }
        
        return result.ToArray();
    }

    /// <summary>
    /// ■해당 콜렉션 내의 모든 유저 UID 반환
    /// 반환 변수 : uint[]
    /// </summary>
    public uint[] GetCollectionUIDList()
    {
        List<uint> result = new List<uint>();

        if(m_CollectionListInfo.Count > 0)
        {
            for (int i = 0; i < m_CollectionListInfo.Count; i++)
            {
                uint _mUID = m_CollectionListInfo[i].PlyerUID;
                result.Add(_mUID);
            }
        }
        return result.ToArray();
    }

    /// <summary>
    /// ■해당 콜렉션 내의 모든 카드 UID(아이템 포함) 반환
    /// 반환 변수 : uint[]
    /// </summary>
    public uint[] GetCollectionCardUIDList()
    {
        List<uint> result = new List<uint>();

        if (m_CollectionListInfo.Count > 0)
        {
            for (int i = 0; i < m_CollectionListInfo.Count; i++)
            {
                uint _mCardID = m_CollectionListInfo[i].CardID;
                result.Add(_mCardID);
            }
        }
        return result.ToArray();
    }

    /// <summary>
    ///  ■플레이어가 가지고 있는지 반환합니다. 
    /// </summary>
    public bool GetHaveThisCard(uint playerID)
    {
        bool isActive = false;

        if (m_CollectionListInfo.Count > 0)
        {
            for (int i = 0; i < m_CollectionListInfo.Count; i++)
            {
                // No break, so if the same player appears in several slots, the last matching slot
                // decides the result.
                if (playerID == m_CollectionListInfo[i].PlyerUID)
                {   
                    isActive = m_CollectionListInfo[i].active;
                }
            }
        }

        return isActive;
    }

    /// <summary>
    /// ■해당 Card ID에 대한 CardListInfo를 반환합니다.
    /// 해당 카드가 없다면 NULL 리턴
    /// </summary>
    public CollectionListInfo GetCollectionCardInfo(uint _Cardid)
    {
        CollectionListInfo result = new CollectionListInfo();

        for(int i = 0; i < m_CollectionListInfo.Count; i++ )
        {
            // The match is against PlyerUID, not CardID, so callers must pass a player UID despite
            // the parameter name.
            if (_Cardid == m_CollectionListInfo[i].PlyerUID)
            {
                result = m_CollectionListInfo[i];
                break;
            }
        }
        
        // When nothing matches, result stays a fresh instance whose CardID is below 100, and that
        // becomes null.
        if(result.CardID < 100)
        {
            return null;
        }

        return result;
    }

}
/// <summary>
/// 콜렉션에 대한 모든 정보를 담고 있는 스크립트
/// 콜렉션 별 카드 리스트, 콜렉션 정보의 제너릭 선언
/// 콜렉션 안의 해당 유저가 있는지도 확인해서 클리어 여부를 확인하도록 제작
/// </summary>
public class CollectionInfomationManager : Singlton<CollectionInfomationManager>
{
    s_NetManager        NETMANAGER;
    bool                _roadTabel  =   false;

    public bool         ListInit    =   false;
    public uint         CollectionCount;
    public uint         KeyMin;

    //! 콜렉션 정보 모음.
    //! KEY    : 콜렉션 ID
    //! VALUE : (콜렉션 아이디 = 콜렉션 ID, 콜렉션 이미지 이름 = keyname, 콜렉션 타이틀 = ,콜렉션 리스트 = CardCollectionInfomation), 완성도 , 버전)
    private SortedDictionary<uint, CollectionInfomation> MyInfomation = new SortedDictionary<uint, CollectionInfomation>();
    private List<uint> _newCardID = new List<uint>();

    private string _CollecterName = string.Empty;

    /// <summary>
    ///  유저가 가지고 있는 카드 리스트
    /// </summary>
    private SortedDictionary<uint, List<uint>> _AcardList = new SortedDictionary<uint, List<uint>>();
    /// <summary>
    /// 비동결  획득 가능 Card List
    /// </summary>
    public SortedDictionary<uint, List<uint>> _RcardAcquire = new SortedDictionary<uint, List<uint>>();
    /// <summary>
    /// 동결 후 획득 가능 Card List
    /// </summary>
    public SortedDictionary<uint, List<uint>> _AcardAcquire = new SortedDictionary<uint, List<uint>>();


    /// <summary>
    /// 콜렉터 이름 반환
    /// </summary>
    public string GetCollecterName()
    {
        return _CollecterName;
    }

    /// <summary>
    /// 콜렉션 인포메이션 반환
    /// </summary>
    /// <param name="collectionID"> 콜렉션 ID</param>
    public CollectionInfomation GetCollectionInfomation(uint collectionID)
    {
        CollectionInfomation result = new CollectionInfomation();

        if (MyInfomation.TryGetValue(collectionID, out result))
        {
            return result;
        }

        return null;
    }

    /// <summary>
    /// 모든 Collection Info에서 CardID를 찾아서 카드가 활성화 됐는지 비활성화 됐는지 확인
    /// </summary>
    public bool IsShow(BPlayerCardBaseInfo m_PlayerCard_BaseInfo)
    {
        bool isClear = true;
        uint cardID = 0;

        if (m_PlayerCard_BaseInfo != null)
        {
            cardID = m_PlayerCard_BaseInfo.GetUID();

            // Every set is scanned with no early exit, so a card found in several sets takes its
            // flag from the last one.
            for (uint collectionIndex = 0; collectionIndex < CollectionCount; collectionIndex++)
            {
                
                uint collectionKeyID = 0;
                collectionKeyID = collectionIndex + KeyMin;
                uint[] collectionList = MyInfomation[collectionKeyID].GetCollectionCardIDList();

                for (int i = 0; i < collectionList.Length; i++)
                {
                    if (collectionList[i] == cardID)
                    {
                        // Index i matches the slot because GetCollectionCardIDList keeps the order
                        // of m_CollectionListInfo.
                        isClear = MyInfomation[collectionKeyID].m_CollectionListInfo[i].active;
                        break;
                    }
                }
            }
        }

        return isClear;
    }

    /// <summary>
    ///  확률 획득 카드(이것을 사용해서 소팅해서 보내기)
    /// </summary>
    public void SetMyCollectionActive(uint _type, List<uint> _inputID)
    {
        //!예외 처리
        if(MyInfomation[_type] == null)
        {
            return;
        }
        if(_inputID.Count == 0 )
        {
            return;
        }

        for (int i = 0; i < MyInfomation[_type].m_CollectionListInfo.Count; i++)
        {
            for( int j = 0; j < _inputID.Count; j++)
            {
                // Each slot confirmed here also leaves the pending list so it is not sent to the
                // server again.
                if( MyInfomation[_type].m_CollectionListInfo[i].CardID == _inputID[j] )
                {
                    MyInfomation[_type].m_CollectionListInfo[i].active = true;
                    List<uint> Temp;
                    if( _RcardAcquire.TryGetValue(_type,out Temp) )
                    {
                        Temp.Remove( _inputID[j] );
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// 신규 카드 획득시 저장 - single
    /// </summary>
    public void SetNewCard(int _ID)
    {
        if(_newCardID == null)
        {
            _newCardID = new List<uint>();
        }

        _newCardID.Add((uint)_ID);

        // Until the tables are loaded the ID just waits in _newCardID, and LoadTable checks it
        // later.
        if (!_roadTabel)
        {
            return;
        }

        CheckingNewCardList();
    }

    /// <summary>
    /// 신규 카드 획득시 저장
    /// </summary>
    public void SetNewCardList(int[] _IDList, int _cre = 0)
    {
        if( _cre == 1 )
        {
            if (_RcardAcquire.Count > 0)
            {
                _RcardAcquire.Clear();
            }
        }
       
        // A one-element array is handled by SetNewCard alone, so the loop below only sees longer
        // arrays.
        if ( _IDList.Length == 1 )
        {
               SetNewCard(_IDList[0]);
               return;
        }

        if (_newCardID == null)
        {
            _newCardID = new List<uint>();
        }

        for (int i = 0; i < _IDList.Length; i++)
        {
            _newCardID.Add((uint)_IDList[i]);
        }

        if (MyInfomation.Count == 0)
        {
            return;
        }

        CheckingNewCardList();
    }

    /// <summary>
    /// 테이블에 입력되지 않은 카드가 있는지 체크 - 카드 획득시 카드 리스트에 추가
    /// </summary>
    private void CheckingNewCardList()
    {
        //! 예외처리 
        if (_newCardID == null)
        {
            return;
        }

        int _length = _newCardID.Count;
        if (_length == 0)
        {
            return;
        }

        // Sets whose reward is already claimed are skipped, so their cards never enter the pending
        // list.
        for (uint collectionIndex = 0; collectionIndex < CollectionCount; collectionIndex++)
        {
            uint collectionKeyID = 0;
            collectionKeyID = collectionIndex + KeyMin;

            if (MyInfomation[collectionKeyID]._RewardClear == false)
            {
                calList(collectionKeyID, _newCardID);
            }
        }

        // CheckCollectionList may send the acquire request, so _newCardID is emptied only after
        // that call.
        CheckCollectionList();

        if (_RcardAcquire.Count == 0)
        {
            _newCardID.Clear();
            return;
        }

        _newCardID.Clear();
    }


    /// <summary>
    /// 획득한 카드와 내 콜렉션 카드와 체크
    /// </summary>
    public void CheckCollectionList()
    {
        //! NULL 체크
        if (NETMANAGER == null)
        {
            GameObject _GO = GameObject.Find("NetManager");
            NETMANAGER = _GO.GetComponent<s_NetManager>();
        }

        //! 설정된 콜렉션 수만큼 트라이
        for (uint collectionIndex = 0; collectionIndex < CollectionCount; collectionIndex++)
        {
            // Pending cards the server list already shows as owned are removed, so only new ones
            // are sent.
            List<uint>_RacardAcquire = new List<uint>();
            List<uint> _AcardList = new List<uint>();
            uint collectionKeyID = 0;
            collectionKeyID = collectionIndex + KeyMin;

            //! 비동결후 획득 카드 리스트 & 유저 소유 카드 리스트
            if (_RcardAcquire.TryGetValue(collectionKeyID, out _RacardAcquire))
            {
                if(this._AcardList.TryGetValue(collectionKeyID, out _AcardList))
                {
                    for (int i = 0; i < _AcardList.Count; i++)
                    {
                        for (int j = 0; j < _RacardAcquire.Count; j++)
                        {
                            if (_AcardList[i] == _RacardAcquire[j])
                            {
                                // Removing inside the forward j loop moves later items down, so
                                // the item after a match is not compared on that pass.
                                _RacardAcquire.Remove(_RacardAcquire[j]);
                            }
                        }
                    }
                }
               
            }
        }

        //! 예외 처리
        for (uint collectionIndex = 0; collectionIndex < CollectionCount; collectionIndex++)
        {
            List<uint> TempekoList = new List<uint>();
            // Both lookups fetch the same list, so for i != j this only catches a card ID that
            // appears twice in one set.
            List<uint> _RcardAcquire = new List<uint>();
            uint collectionKeyID = 0;
            collectionKeyID = collectionIndex + KeyMin;

            if (this._RcardAcquire.TryGetValue(collectionKeyID, out TempekoList) )
            {
                if(this._RcardAcquire.TryGetValue(collectionKeyID, out _RcardAcquire) )
                {
                    for (int i = 0; i < TempekoList.Count; i++)
                    {
                        for (int j = 0; j < _RcardAcquire.Count; j++)
                        {
                            if (i > TempekoList.Count)
                                break;
                            if (j > _RcardAcquire.Count)
                                break;
                            if (i != j)
                            {
                                if (TempekoList[i] == _RcardAcquire[j])
                                {
                                    Debug.LogError("Collection ERROR!!!");
                                }
                            }
                        }
                    }
                }              
            }
        }


        //! 획득 카드 리스트 예외 처리
        int _count = 0;
        for (uint collectionIndex = 0; collectionIndex < CollectionCount; collectionIndex++)
        {
            List<uint> _RcardAcquire = new List<uint>();
            uint collectionKeyID = 0;
            collectionKeyID = collectionIndex + KeyMin;

            if (this._RcardAcquire.TryGetValue(collectionKeyID, out _RcardAcquire))
            {
                _count += _RcardAcquire.Count;
            }
        }
        //! 획득한 카드가 없으면 pass
        if(_count <= 0)
        {
            return;
        }

        //! 콜렉션 카드 획득 서버 동결처리
        _REQ_ACQUIRECARDLIST();

        //! 콜렉션 카드 획득 리스트 클리어 
        if (!ListInit)
        {
            this._RcardAcquire.Clear();
        }

    }
    
    /// <summary>
    /// 획득한 카드 테이블을 비교해서 확률이 내 콜렉션 카드와 겹치는지 확인 
    /// </summary>
    private void calList(uint collectionID, List<uint> _cardTempIDList)
    {
        BPlayerCardTBL _pCardTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYERCARD_TBL) as BPlayerCardTBL;

        // IsComplete counts owned slots, and IsDoneComplete covers sets already claimed, which
        // IsComplete reports as false.
        if (IsComplete(collectionID))
        {
            return;
        }
        if (IsDoneComplete(collectionID))
        {
            return;
        }

        if (_cardTempIDList.Count == 0)
        {
            return;
        }

        CollectionInfomation _probability = new CollectionInfomation();
        if (MyInfomation.TryGetValue(collectionID, out _probability))
        {
            SortedDictionary<uint, List<uint>> _cardCompareList = new SortedDictionary<uint, List<uint>>();

            if (_cardTempIDList.Count > 0)
            {
                for (int i = 0; i < _cardTempIDList.Count; i++)
                {
                    for (int j = 0; j < _probability.m_CollectionListInfo.Count; j++)
                    {
                        BPlayerCard _card = null;
                        // A card counts toward a slot when it is the same player and its kind is
                        // at least the slot's CardKind, e.g. kind 3 fills a slot asking for kind
                        // 2.
                        if (_pCardTBL.FindFromTBL(_cardTempIDList[i], out _card))
                        {
                            if (_card.m_PlayerUID == _probability.m_CollectionListInfo[j].PlyerUID)
                            {
                                if ((uint)_card.m_Kind >= _probability.m_CollectionListInfo[j].CardKind)
                                {
                                    // The table lookup repeats for every slot; an ID not in the
                                    // table is skipped without error.
                                    if (!_probability.m_CollectionListInfo[j].active)
                                        pushRAcquire(collectionID, _probability.m_CollectionListInfo[j].CardID);
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// ■ 획득 카드 리스트 생성(비동결) 검증(중복체크)
    /// </summary>
    void pushRAcquire(uint key, uint Value)
    {
        // 이름이 일치하는 놈이 반환되는 그런녀석!
        List<uint> Temp = null;

        if (_RcardAcquire.TryGetValue(key, out Temp))
        {
            // isLimit returns false for a value already pending, so the same card ID is never
            // queued twice for one set.
            if (isLimit(key, Value))
            {
                Temp.Add(Value);
            }
        }
        else
        {
            Temp = new List<uint>();
            Temp.Add(Value);
            _RcardAcquire.Add(key, Temp);
        }
    }

    /// <summary>
    /// ■ CardID 중복검사
    /// </summary>
    private bool isLimit(uint key, uint Value)
    {
        // 이름이 일치하는 놈이 반환되는 그런녀석!
        List<uint> Temp = null;

        if (_RcardAcquire.TryGetValue(key, out Temp))
        {
            for (int i = 0; i < Temp.Count; i++)
            {
                if (Temp[i] == Value)
                {
                    return false;
                }
            }
            return true;
        }
        else
        {
            return true;
        }
    }
    
    /// <summary>
    /// ■ 획득 카드 리스트 생성(동결) 서버로 받은 획득 리스트 생성
    /// </summary>
    void pushAAcquire(uint key, uint Value)
    {
        // 이름이 일치하는 놈이 반환되는 그런녀석!
        List<uint> Temp = new List<uint>();

        if (_AcardAcquire.TryGetValue(key, out Temp))
        {
            Temp.Add(Value);
        }
        else
        {
            Temp = new List<uint>();
            Temp.Add(Value);
            _AcardAcquire.Add(key, Temp);
        }
    }

    /// <summary>
    /// ■ 데이터 리스트 생성(전체) 서버로 받은 콜렉션 리스트 생성
    /// </summary>
    void pushAList(uint key, uint Value)
    {
        // 이름이 일치하는 놈이 반환되는 그런녀석!
        List<uint> Temp = null;

        if (_AcardList.TryGetValue(key, out Temp))
        {
            Temp.Add(Value);
        }
        else
        {
            Temp = new List<uint>();
            Temp.Add(Value);
            _AcardList.Add(key, Temp);
        }
    }

    /// <summary>
    ///  ■서버로 부터 콜렉션 리스트 수신 이미 동결 된 콜렉션 체크
    /// </summary>
    void settingMyCollection(int[] _comColltionIDList)
    {
        //! 동결된 이전 콜렉션 체크
        if (_comColltionIDList.Length != 0)
        {
            for (int i = 0; i < _comColltionIDList.Length; i++)
            {
                // Each ID the server reports as completed must exist in MyInfomation; otherwise
                // the indexer throws.
                for (int j = 0; j < MyInfomation[(uint)_comColltionIDList[i]].m_CollectionListInfo.Count; j++)
                {
                    MyInfomation[(uint)_comColltionIDList[i]].m_CollectionListInfo[j].active = true;
                }
                MyInfomation[(uint)_comColltionIDList[i]]._RewardClear = true;
            }
        }


        //! 유저가 가진 콜렉션 체크
        if (_AcardList.Count == 0)
        {
            return;
        }


        for (uint collectionIndex = 0; collectionIndex < CollectionCount; collectionIndex++)
        {

            uint collectionKeyID = 0;
            collectionKeyID = collectionIndex + KeyMin;

            List<uint> Temp = new List<uint>();
            
            if (_AcardList.TryGetValue(collectionKeyID, out Temp))
            {
                for (int i = 0; i < MyInfomation[collectionKeyID].m_CollectionListInfo.Count; i++)
                {
                    for (int j = 0; j < Temp.Count; j++)
                    {
                        // A slot becomes owned only when its CardID appears in the server list for
                        // the same set.
                        if (MyInfomation[collectionKeyID].m_CollectionListInfo[i].CardID == Temp[j])
                        {
                            MyInfomation[collectionKeyID].m_CollectionListInfo[i].active = true;
                        }
                    }
                }
                // A server list as long as the set's slot list clears the claimed flag, even when
                // it came from the completed IDs above.
                if (MyInfomation[collectionKeyID].m_CollectionListInfo.Count == Temp.Count)
                {
                    MyInfomation[collectionKeyID]._RewardClear = false;
                }
            }
        }   
    }

    /// <summary>
    /// 리스트 서버 응답시 유저의 카드 머리 리스트 다시 한 번 체크
    /// </summary>
    public void CheckingRoster()
    {
        // Runs only after the server list is read, since _A_CollectionList sets ListInit before it
        // calls this.
        if(!ListInit)
        {
            return;
        }

        BPlayerCardTBL _pCardTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYERCARD_TBL) as BPlayerCardTBL;
        PlayerCard[] _mMyTeamCards;
        GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetAllCard(out _mMyTeamCards);

        List<uint>_playerID = new List<uint>();

        //! NEW CARD
        List<int> _newCard1 = new List<int>();

        List<uint> _cardTempIDList = new List<uint>();
        List<int> _newCard2 = new List<int>();

        for (uint i = 0; i < CollectionCount; i++)
        {
            uint _ID = i + KeyMin;
            uint[] _mTemp = MyInfomation[_ID].GetCollectionCardIDList();

            if (MyInfomation[_ID]._RewardClear == true)
            {
                continue;
            }
           
            for (int j = 0; j < _mTemp.Length; j++)
            {
                if (MyInfomation[_ID].m_CollectionListInfo[j].active)
                {
                    continue;
                }

                BPlayerCard _cardTableData = BPlayerCardTBL.GetCard(_mTemp[j]);

                for (int m = 0; m < _mMyTeamCards.Length; m++)
                {
                    uint _Temp = _mMyTeamCards[m].GetPlayerID();

                    // A roster card fills a slot when it is the same player and its kind is at
                    // least the slot's kind.
                    if (_cardTableData.m_PlayerUID == _Temp)
                    {
                        BPlayerCard _mCardData = BPlayerCardTBL.GetCard(_mMyTeamCards[m].GetCardID());

                        // One matching roster card is enough, so the search stops at the first
                        // hit.
                        if( (int)_cardTableData.m_Kind <= (int)_mCardData.m_Kind )
                        {
                            _newCard2.Add((int)_mTemp[j]);
                            break;
                        }
                    }
                }

            }
        }

        if (_newCard2.Count > 0)
        {
            // The found card IDs go through the normal new-card path, which can send the acquire
            // request.
            SetNewCardList(_newCard2.ToArray(),0);
        }



    }

    /// <summary>
    /// 동결 후 유저의 획득한 카드 리스트와 유저가 가진 카드 및 콜렉션 리스트와 비교
    /// </summary>
    void updateList()
    {
        SortedDictionary<uint, List<uint>> _AcardDell = new SortedDictionary<uint, List<uint>>();


        //! 예외처리(획득한 리스트에 유저가 가진 카드가 남아있거나 동결한 리스트가 많을 경우 단어길히 처리 업어짐
        for (uint collectionIndex = 0; collectionIndex < CollectionCount; collectionIndex++)
        {
            List<uint> _RcardAcquire = new List<uint>();
            List<uint> _eAcardAcquire = new List<uint>();
            uint collectionKeyID = 0;
            collectionKeyID = collectionIndex + KeyMin;

            if (this._RcardAcquire.TryGetValue(collectionKeyID, out _RcardAcquire) && _AcardAcquire.TryGetValue(collectionKeyID, out _eAcardAcquire))
            {
                // Equal counts are treated as every pending card confirmed, so the set's pending
                // entry is dropped without an item check.
                if (_RcardAcquire.Count == _eAcardAcquire.Count)
                {
                    this._RcardAcquire.Remove(collectionKeyID);
                    continue;
                }
                else
                {
                    for (int i = 0; i < _RcardAcquire.Count; i++)
                    {
                        for (int j = 0; j < _eAcardAcquire.Count; j++)
                        {
                            if (_RcardAcquire[i] == _eAcardAcquire[j])
                            {
                                _RcardAcquire.Remove(_RcardAcquire[i]);
                                // Stepping back after Remove keeps the next item, which has
                                // shifted into slot i, from being skipped.
                                i--;
                                break;
                            }
                        }
                    }
                    if (_RcardAcquire.Count == 0)
                    {
                        this._RcardAcquire.Remove(collectionKeyID);
                    }
                }
                
            }
        }

        int count = 0;
        for(uint i = 0; i < CollectionCount; i++)
        {
            uint collectionKeyID = i + KeyMin;
            List<uint> _RcardAcquire = new List<uint>();
            List<uint> _eAcardAcquire = new List<uint>();
            if (this._RcardAcquire.TryGetValue(collectionKeyID, out _RcardAcquire))
            {
                if (_RcardAcquire.Count == 0)
                {
                    count += 1;
                }
            }
        }

        // When every set's pending list is empty, the whole map is cleared so the branch below
        // applies.
        if (count == CollectionCount)
        {
            this._RcardAcquire.Clear();
        }

        //! 서버로 부터 확율로 획득한 카드와 유저가 가지고 있는 카드 리스트 비교

        if (this._RcardAcquire.Count == 0)
        {
            for (uint i = 0; i < CollectionCount; i++)
            {
                uint collectionKeyID = i + KeyMin;
                List<uint> _AcardAcquire = new List<uint>();

                if (this._AcardAcquire.TryGetValue(collectionKeyID, out _AcardAcquire))
                {
                    SetMyCollectionActive(collectionKeyID, _AcardAcquire);
                }
            }

            for (uint i = 0; i < CollectionCount; i++)
            {
                uint collectionKeyID = i + KeyMin;
                List<uint> _AcardAcquire = new List<uint>();

                if (this._AcardAcquire.TryGetValue(collectionKeyID, out _AcardAcquire))
                {
                    this._AcardAcquire.Remove(collectionKeyID);
                }

                // The whole confirmed map is cleared after the first pass, so later passes find
                // nothing to remove.
                this._AcardAcquire.Clear();

            }
        }
        else
        {
            CheckCollectionList();
        }

    }

    /// <summary>
    ///  ■콜렉션 선처리 - 서버와 동기화 시 기존의 클리어 데이터들 클리어
    /// </summary>
    void InitializeforList()
    {
        // All owned and claimed flags are reset before the server list is read, so stale state
        // from an earlier sync is dropped.
        for (uint i = 0; i < CollectionCount; i++)
        {

            uint collectionKeyID = i + KeyMin;
            MyInfomation[collectionKeyID]._RewardClear = false;

            for (int j = 0; j < MyInfomation[collectionKeyID].m_CollectionListInfo.Count; j++)
            {
                MyInfomation[collectionKeyID].m_CollectionListInfo[j].active = false;
            }

            List<uint> Temp;
            if (_AcardList.Count > 0 && _AcardList.TryGetValue(collectionKeyID, out Temp) )
            {
                _AcardList[collectionKeyID].Clear();
            }
        }
    }

    public void OnReceiveServerMessage(PROTOCAL_TYPE pType)
    {
        GameUI.ActiveLoadingUI(false, string.Empty);
        switch (pType)
        {
            case PROTOCAL_TYPE.A_COLLECTION_ACQUIRE:
                _A_ReceiveCardAcquire();
                break;
        }
    }


    /// <summary>
    /// 서버 통신 함수 - 로그인 완료시 콜렉션 리스트 데이터 요청
    /// </summary>
    public void _A_CollectionList()
    {
        // Wire order: a byte count of completed set IDs as int32, then an int16 count of
        // (collection ID, card ID) int32 pairs.
        InitializeforList();

        List<int> _serverCollection = new List<int>();

        int CompleteCount = NETMANAGER.Read.ReadByte();
        if (CompleteCount > 0)
        {
            for (int i = 0; i < CompleteCount; i++)
            {
                // 완성된 콜렉션 개수 만큼 루프
                //! 먼저 변경
                int _inputCollectionID = NETMANAGER.Read.ReadInt32();
                // The claimed flag is set before settingMyCollection, which also marks every slot
                // of these sets as owned.
                MyInfomation[(uint)_inputCollectionID]._RewardClear = true;
                _serverCollection.Add(_inputCollectionID);
            }
        }

        int PageCount = NETMANAGER.Read.ReadInt16();
        if (PageCount > 0)
        {
            for (int i = 0; i < PageCount; i++)
            {
                int _inputCollectionID = NETMANAGER.Read.ReadInt32();
                int _inputCardID = NETMANAGER.Read.ReadInt32();

                pushAList((uint)_inputCollectionID, (uint)_inputCardID);
            }
        }

        // ListInit must be true before CheckingRoster, which returns early without it.
        this.ListInit = true;
        settingMyCollection(_serverCollection.ToArray());
        CheckingRoster();

        _CollecterName = GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamName;
    }

    /// <summary>
    /// 잡은 카드 동결 후 알림 받기
    /// </summary>
    private void _A_ReceiveCardAcquire()
    {
        if( _AcardAcquire == null)
        {
            _AcardAcquire = new SortedDictionary<uint, List<uint>>();
        }

        byte _result = NETMANAGER.Read.ReadByte();
        if (_result == (byte)eReceiveMessageResults.eRMR_OK)
        {
            // Reply body: a byte count, then (collection ID, card ID) int32 pairs.
            int countCardAcquire = NETMANAGER.Read.ReadByte();

            for (int i = 0; i < countCardAcquire; i++)
            {
                int _Key = NETMANAGER.Read.ReadInt32();
                int _Value = NETMANAGER.Read.ReadInt32();
                pushAAcquire((uint)_Key, (uint)_Value);
            }

            updateList();
        }
        else if( _result == (byte)eReceiveMessageResults.eRMR_FAIL )
        {
        }
    }



    /// <summary>
    /// 서버로 보내기 - 서비스팀 콜렉션 리스트 요청
    /// </summary>
    public void _REQ_COLLECTION_LIST()
    {
        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_COLLECTION_LIST);

        NETMANAGER.Write.SerializeEnd();
    }
    
    /// <summary>
    /// 서버로 보내기 - 서비스팀 카드 획득 실패 및 성공 여부 요청 (확률)
    /// </summary>
    private void _REQ_ACQUIRECARDLIST()
    {
        int countCardAcquire = 0;

        for (uint collectionIndex = 0; collectionIndex < CollectionCount; collectionIndex++)
        {            
            List<uint> _RcardAcquire = new List<uint>();

            uint collectionKeyID = 0;
            collectionKeyID = collectionIndex + KeyMin;


            if (this._RcardAcquire.TryGetValue(collectionKeyID, out _RcardAcquire))
            {
                countCardAcquire += _RcardAcquire.Count;
            }
        }

        if (countCardAcquire == 0)
        {
            return;
        }

        // The count goes out as one byte, so a total over 255 wraps while every pair is still
        // written after it.
        byte _setCountCardAcquire = (byte)countCardAcquire;

        // The loading UI shown here is hidden in OnReceiveServerMessage when any reply arrives.
        GameUI.ActiveLoadingUI(true, string.Empty);
        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_COLLECTION_ACQUIRE);
        NETMANAGER.Write.Serialize(_setCountCardAcquire);


        // The sets are walked in the same order as the counting loop, so the pairs match the count
        // sent.
        for (uint collectionIndex = 0; collectionIndex < CollectionCount; collectionIndex++)
        {
            List<uint> _RcardAcquire = new List<uint>();

            uint collectionKeyID = 0;
            collectionKeyID = collectionIndex + KeyMin;

            if (this._RcardAcquire.TryGetValue(collectionKeyID, out _RcardAcquire))
            {
                for (int i = 0; i < _RcardAcquire.Count; i++)
                {
                    NETMANAGER.Write.Serialize((int)collectionKeyID);
                    NETMANAGER.Write.Serialize((int)_RcardAcquire[i]);
                }
            }
        }
        NETMANAGER.Write.SerializeEnd();
    }

    /// <summary>
    ///  콜렉션 보상을 받았는지 확인.
    /// </summary>
    public void UpdateRewardCollection(uint _collectionID)
    {
        MyInfomation[_collectionID]._RewardClear = true;
    }

    /// <summary>
    /// 해당 유저가 있는지 반환합니다.
    /// </summary>
    public bool IsActiveCard(uint collectionID, uint playerID)
    {
        return MyInfomation[collectionID].GetHaveThisCard(playerID);
    }

    /// <summary>
    /// 해당 콜렉션의 제목 값을 반환합니다.
    /// </summary>
    public uint GetCollectionTitle(uint collectionID)
    {
        return MyInfomation[collectionID].GetCollectionText();
    }

    /// <summary>
    /// COL SET에서 콜렉션 리스트의 카드 수를 반환합니다,
    /// </summary>
    public int GetcollectionListCount(uint collectionID)
    {
        return MyInfomation[collectionID].m_CollectionListInfo.Count;
    }

    /// <summary>
    /// COL SET에서 카드ID 리스트를  반환합니다.
    /// </summary>
    public uint[] GetCardIDList(uint collectionID)
    {
        return MyInfomation[collectionID].GetCollectionCardUIDList();
    }

    /// <summary>
    /// COL SET에서 ID에 해당하는 콜렉션 세트의 완성 확인을 합니다.
    /// </summary>
    public bool IsComplete(uint collectionID)
    {
        return MyInfomation[collectionID].IsComplete();
    }

    /// <summary>
    /// COL SET에서 ID에 해당하는 콜렉션 세트의 완성 & 보상 받음확인을 합니다.
    /// </summary>
    public bool IsDoneComplete(uint collectionID)
    {
        return MyInfomation[collectionID]._RewardClear;
    }

    /// <summary>
    /// 콜렉션 테이블의 정보를 반환합니다.
    /// </summary>
    /// <returns>콜렉션 테이블</returns>
    public CollectionUIInfomation GetCollectionUIInfomation(uint collectionID)
    {
        return MyInfomation[collectionID].m_CollectionInfo;
    }

    public void LoadTable()
    {
        // Runs only once; later calls return early, so the set list is never rebuilt or added
        // twice.
        if (_roadTabel)
        {
            return;
        }

        //! Table -> Infomation List 생성
        //! MyInfomation Clear
        if (MyInfomation == null)
        {
            MyInfomation = new SortedDictionary<uint, CollectionInfomation>();
        }

        BCollectionTBL m_collecionTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COLLECTION_TBL) as BCollectionTBL;
        BCollectionListTBL m_CollecionListTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COLLECTIONLIST_TBL) as BCollectionListTBL;

        //! 콜렉션 Count
        CollectionCount = (uint)m_collecionTBL.GetCollectionCount();
        KeyMin = m_collecionTBL.GetFirstCollectionID();

        for (uint collectionIndex = 0; collectionIndex < CollectionCount; collectionIndex++)
        {
            //! set : 콜렉션 SET에 대한 ID 부여
            uint collectionKeyID = 0;
            // Collection keys are taken to be consecutive from KeyMin, so KeyMin must be set
            // before this runs.
            collectionKeyID = collectionIndex + KeyMin;

            CollectionInfomation info = new CollectionInfomation();
            info.m_CollectionID = collectionKeyID;  //!콜렉션별로 다름

            // Collection IDs above 1019 are tagged VER2016 and all others VER2015.
            if(info.m_CollectionID > 1019)
            {
                info.m_Version = COLLECTIONVERSION.VER2016;
            }
            else
            {
                info.m_Version = COLLECTIONVERSION.VER2015;
            }

            //! 콜렉션[collectionIndex   ] 에 대한 콜렉션 UI 및 텍스트 정보 입력
            //! 콜렉션[collectionKeyID   ] 에 대한 COL SET의 정보 입력
            //! 콜렉션[collectionKeyID+1 ] 에 대한 COL SET의 정보 입력
            //! 콜렉션[collectionKeyID+2 ] 에 대한 COL SET의 정보 입력
            //! 콜렉션[collectionKeyID+3 ] 에 대한 COL SET의 정보 입력

            info.m_CollectionInfo = m_collecionTBL.GetCollectionInfomation(info.m_CollectionID);
            info.m_CollectionListInfo = m_CollecionListTBL.GetCollectionListInfomation(collectionKeyID);//! 콜렉션 카드 리스트

            // Add throws on a duplicate key, which the _roadTabel guard above prevents.
            MyInfomation.Add(info.m_CollectionID, info);

        }

        // Card IDs received before the tables loaded are processed now.
        if (_newCardID != null)
        {
            CheckingNewCardList();
        }

        //! NULL 체크
        if (NETMANAGER == null)
        {
            GameObject _GO = GameObject.Find("NetManager");
            NETMANAGER = _GO.GetComponent<s_NetManager>();
        }

        // Set last, so SetNewCard only starts its checks once NETMANAGER is in place.
        _roadTabel = true;
    }
}
