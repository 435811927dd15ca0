using UnityEngine;

/// <summary>
/// 管理BGM   
/// 1.播放mp3 每一軌mp3   
/// 2.輪播模式: 一軌撥放完後再播另一軌 然後不斷循環
/// </summary>
public class BGMManager : MonoBehaviour {

	/// <summary>
	/// One source per track, found as children named Bgm_Track1 upward.
	/// </summary>
	[HideInInspector]
	AudioSource[] m_BgmList = new AudioSource[ (int)E_BGM_TRACK.eBGM_Max ];

	/// <summary>
	/// Indexed by track, so it needs one entry per E_BGM_TRACK value below MAX_TRACK.
	/// </summary>
	string[] m_BgmTitle = 
	{
		"Set It Off - Why Worry",
		"Set It Off - Why Worry"
	};

	// 是否循環撥放
	bool m_bTrackLoop = true;

	// bgm曲目
	bool m_bRandomTrack = true;
	
	/// <summary>
	/// Seconds before a started track is heard.
	/// </summary>
	float m_fPlayDelay = 1f;

	// bgm預設音量
	float m_fBgmVolume = 0.5f;

	// 檢查是否撥放完後再接續下一Track
	bool m_bCheckEnd = false;
	E_BGM_TRACK m_eCurrentTrack;

	// 撥放時顯示曲目名稱
	bool m_bDisplayPlayOnAwake = true;

	// Mute Audio
	bool m_bMute = false;

	void Awake()
	{		
		// Keeps the music object alive across scene loads.
		DontDestroyOnLoad (gameObject);

		// init Bgm list
		for( int i = 0 ; i < (int)E_BGM_TRACK.eBGM_Max ; i++ )
		{
			m_BgmList[i] =	(AudioSource)gameObject.transform.FindChild ("Bgm_Track"+(i+1)).GetComponent<AudioSource>();
			
			if( m_BgmList[i] == null )
			{
				Debug.LogError( "ERROR : BGMManager::Awake() not find Audio Source" );
			}
			else
			{
				// Looping stays off so the track ends and CheckPlayEnd can move on to the next.
				m_BgmList[i].loop = false;	// manager循環 不給source循環
			}
		}

		SetVolume( m_fBgmVolume );

		if( GlobalData.GetLevelManager() != null )
			SetMute( GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_BGMMute );

		// 隨機主題
		if( m_bRandomTrack )
			RandomTrack();
	}
	
	// Update is called once per frame
	void Update () {
		CheckPlayEnd();
	}

	// <<event static>>

	/**
	 *  當撥放完該曲目	-	event triggered
	 *  @override
	 *  可能是BGM1 or BGM2...
	 *  @implements
		endless loop music
	 * */
	void OnTrackEnd()
	{
		m_bCheckEnd = false;

		if( m_bTrackLoop )
			NextTrackPlay();
	}

	void OnApplicationQuit()
	{
		Destroy();
	}

	// <<static function>>
	public void Destroy()
	{
		Destroy (gameObject);
	}
	void CheckPlayEnd(){

		// Workaround!! AudioSource.OnFinishPlaying no working??
		if( m_bCheckEnd && !IsPlayBGM() )
		{
			OnTrackEnd();
		}
	}
	void ShowBgmTitle()
	{
		GameObject bgmTitle = Instantiate (Resources.Load ("UI/BgmTitle")) as GameObject;
	
		if( bgmTitle != null )
		{
			bgmTitle.transform.FindChild("BgmTitleLabel").GetComponent<UILabel>().text = GetCurrentTrackTitle();

			GameObject uiAnchor = GameObject.Find("Anchor");
			if( uiAnchor != null )
			{
				bgmTitle.transform.parent = uiAnchor.transform;
				bgmTitle.transform.localScale = Vector3.one;
			}
		}
	}
	
	/**
	 *  顯示經過隨機的主題	for BGM
	 * */
	void RandomTrack()
	{
		// Range with int arguments excludes the upper bound, so this picks a valid track below
		// MAX_TRACK.
		m_eCurrentTrack = (E_BGM_TRACK)Random.Range( (int)E_BGM_TRACK.eBGM_Track1
		                                             , (int)E_BGM_TRACK.eBGM_Max );
	}

	public void PlayBGM( E_BGM_TRACK eTrack, bool bForce = false )
	{

		// Only the upper bound is checked; a negative value would index outside the list.
		if( eTrack >= E_BGM_TRACK.eBGM_Max )
		{
			Debug.LogError("ERROR : BGMManager::PlayBGM() Invalid Track" );
			return ;
		}

		//撥放前 從GameDataStorage檢查靜音模式
		if( GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_BGMMute == true )
				return ;

		// 強制撥放 省去判斷 若Force撥放代表 有特殊需求 (switch and play on new bgm)
		if( !bForce && IsPlayBGM() )
			return ;
		
		m_eCurrentTrack = eTrack;
		// isPlaying becomes true during the delay too, so the end check does not fire before the
		// track is heard.
		m_BgmList[ (int)m_eCurrentTrack ].PlayDelayed( m_fPlayDelay );

		//執行event BGM撥放完
		m_bCheckEnd = true;
		
		if(m_bDisplayPlayOnAwake == true && m_bMute == false)
			ShowBgmTitle();
	}

	/**
	 *  撥放下一Track	當Track1撥放完後執行這function去播Track2	
	 *  看 m_bTrackLoop 再執行endless就會播多個Track 除非關掉
	 */
	public void NextTrackPlay( bool bForce = false )
	{

		// 強制撥放 省去判斷 若Force撥放代表 有特殊需求 (switch and play on new bgm)
		if( !bForce && IsPlayBGM() )
			return ;
		
		//撥放前 從GameDataStorage檢查靜音模式	
		if( GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_BGMMute == true )
				return ;
		
		StopBGM();
		// Wraps to track 1 after the last, e.g. with two tracks: 0, 1, 0, 1.
		E_BGM_TRACK eNextTrack = ( m_eCurrentTrack + 1);
		if( eNextTrack >= E_BGM_TRACK.eBGM_Max )
			eNextTrack = E_BGM_TRACK.eBGM_Track1;
		
		// Forced so the stop just done and the check above are not repeated.
		PlayBGM( eNextTrack, true );
	}

	public void StopBGM()
	{
		m_BgmList[ (int)m_eCurrentTrack ].Stop ();
		m_bCheckEnd = false;
	}

	public void PauseBGM()
	{
		m_BgmList[ (int)m_eCurrentTrack ].Pause ();
		m_bCheckEnd = false;
	}

	public bool IsPlayBGM()
	{
		return m_BgmList[ (int)m_eCurrentTrack ].isPlaying;
	}
	/**
	 * 是否track endless loop( true - endless loop, false - 曲目撥完即停 )
	 * *@return
	 */
	public bool IsTrackLoop()
	{
		return m_bTrackLoop;
	}
	/**
	 * 設定track endless loop
	 * @param
	 */
	public void SetTrackLoop( bool bLoop )
	{
		m_bTrackLoop = bLoop;
	}
	/**
	 * 設定所有bgm track	-	for global value	
	 * @param
	 */
	public void SetVolume( float fVolume )
	{
		for( int i = 0 ; i < (int)E_BGM_TRACK.eBGM_Max ; i++ )
		{
			m_BgmList[i].volume = fVolume;
		}
	}
	/**
	 * for each bgm track
	 */
	public void SetVolume( E_BGM_TRACK eTrack, float fVolume )
	{
		m_BgmList[ (int)eTrack ].volume = fVolume;
	}
	
	/**
	 *  for Mute
	 * */
	public void SetMute( bool bMute )
	{
		m_bMute = bMute;
		for( int i = 0 ; i < (int)E_BGM_TRACK.eBGM_Max ; i++ )
		{
			m_BgmList[i].mute = bMute;
		}
	}

	/**
	 * 取得 個別 bgm track audio source	
	 * @return
	 */
	public AudioSource GetBgmSource( E_BGM_TRACK eTrack )
	{
		return m_BgmList[ (int) eTrack ];
	}
	/**
	 * 目前播放的track
	 * @return
	 */
	public E_BGM_TRACK GetCurrentTrack()
	{
		return m_eCurrentTrack;
	}
	/**
	 * 取得目前playing的track名稱
	 * @return
	 */
	public string GetCurrentTrackTitle()
	{
		return m_BgmTitle[ (int)m_eCurrentTrack ];
	}
	

}
