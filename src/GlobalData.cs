/// <summary>
/// Holds game-wide state in static fields and accessors: the current level and game managers, the
/// baseball GameObjects in play, the ball and player caches, background music and assorted settings
/// flags. Pooled balls follow one pattern. A Make method takes an object from g_BallCacheManager
/// and names it, a Set method records it in the matching static field, and the matching Destroy
/// method hands it back to the pool by its BALL_CACHE_TYPE and nulls the field.
/// CreateBallCacheManager must run before any Make or Destroy method that uses the pool.
/// SetLevelManager must run before BGM_NextTrackPlay. The patch downloader, player cache and BGM
/// manager are created lazily on first request and then reused.
/// </summary>
public class GlobalData
{
	/// <summary>
	/// Written and read through SetLevelManager and GetLevelManager and reset to null by Clear.
	/// BGM_NextTrackPlay and PhysicsUtil.CalcThrowAngle dereference it without a null check.
	/// </summary>
	static public s_LevelManager g_LevelManager = null;

	static public byte btAccountLinkType = 0;

	static public MonoBehaviourExtend g_currGameManager = null;
	/// <summary>
	/// Filled lazily by GetAssetPatchManager; once it is set, it is returned without another scene
	/// search.
	/// </summary>
	static public AssetPatchDownloader g_AssetPatchManager = null;

	// Ball manager
	static public BallCacheManager g_BallCacheManager = null;

	// PlayerCacheManager
	static private UnityEngine.GameObject m_PlayerCacheManager = null;

	// BGM
	static private BGMManager m_BGMManager = null;


	static public UnityEngine.Transform		g_SMPrefabs = null;


	// Throw ball objs..
	static public UnityEngine.Transform		g_AMPrefabs = null;
	// Prefabs
	static public UnityEngine.Transform		g_THPrefabs = null;

	// First Hit
	static public UnityEngine.GameObject	g_SMHitBall = null;
	// Throw The Gloved Ball
	static public UnityEngine.GameObject	g_AttachBall = null;
	// First Throw Ball.. Then, Gloved ball
	static public UnityEngine.GameObject	g_ThrowBall = null;
	static public UnityEngine.GameObject	g_PitcherThrowBall = null;	// 투수가 처음 올려진 공
	// Target Camera
	static public UnityEngine.GameObject	g_LODObject = null;
	/// <summary>
	/// SetLODObject fills these from the camera's pose at the moment of that call, and nothing in
	/// this class recomputes them afterwards.
	/// </summary>
	static public UnityEngine.Plane[]		g_LODObjectPlanes = null;

	// Physics Scirpts..
	static public BallPhysics3				g_SMBallPhysic = null;
	/// <summary>
	/// The player holding g_AttachBall. SetAttachBall sets it together with the ball and
	/// DestroyAttachBall clears it with the ball. It is null when the ball was put in a hand
	/// through the BipedLinker overload.
	/// </summary>
	static public AIPlayer					g_AttachPlayer = null;

	/// <summary>
	/// Reads the flag written by SetMyHomeGround; the flag is also a public field and can be
	/// written directly.
	/// </summary>
	static public bool IsMyHomeGround()
	{
		return g_bMyHomeGround;
	}

	static public bool		g_bUseShadow = true;
	static public UnityEngine.Vector3 g_ShadowAdjustPos = new UnityEngine.Vector3(0.2f, 4.7f, 0.5f);
	static public bool		g_PreLoading = false;

	static public bool			g_bTestMode = true; // false 가 정상
	static public int		g_eGameMode = 1;
	static public bool		g_bMyHomeGround = false;

	//컴퓨터정보
	static public byte		g_OtherTeamUID = 0;	//art의 알파값이 없다면, 이값으로 알파값을 대체한다.
	static public byte		g_MyTeamUID = 13; //art의 알파값이 없다면, 이값으로 알파값을 대체한다.
	static public uint		g_PlayGround = 0;

	static public bool		g_bTeamCreate = false;	// false -> GetTeamColor에서 art의 알파채널 + 코드에서 세팅한 UID값을 이용한다

	static public int m_DataVersion = 4;	

	static public float		g_UserControlWaitTime = 2.5f;
	static public float		g_TurnEndTime = 1.0f;

	static public uint		g_HomeRotation = 0;
	static public uint		g_AwayRotation = 0;
	static public string	g_groundFileName;

	static public string	g_VersionName = "0.0.0";
	static public bool		g_SKTV = false;

	static public bool		g_bCheckPlayInningCount = false;
	static public float		g_SeasonBuffValue = 0.0f;	

	static public bool		g_bFirstPurchaseEventPopupOpen = false;

	// Big Data 싱가 지역 ios의 경우 22(메모리 기준) 이하일 경우  true.
	public  static bool		g_b_iOS_OverMemory = false;

	public static float		g_RunnerLeadDefault = 3.5f;

	/// <summary>
	/// Drops references to the scene's ball objects, prefab transforms and level manager without
	/// returning any ball to the cache. g_PitcherThrowBall, g_LODObject, the game manager and the
	/// ball cache manager are left as they are.
	/// </summary>
	public static void Clear()
	{
		g_SMPrefabs = null;
		g_AMPrefabs = null;
		g_THPrefabs = null;
		g_SMHitBall = null;

		g_AttachBall = null;
		g_ThrowBall = null;

		g_SMBallPhysic = null;
		g_AttachPlayer = null;

		g_LevelManager = null;
	}

	// home ground
	static public void SetMyHomeGround(bool bHome)
	{
		g_bMyHomeGround = bHome;
	}
	// Level manager
	static public void SetLevelManager(s_LevelManager levelManager)
	{
		g_LevelManager = levelManager;
	}
	static public s_LevelManager GetLevelManager()
	{
		return g_LevelManager;
	}

	// GameManager
	static public void SetGameManager(MonoBehaviourExtend gameManager)
	{
		// The old manager reference is dropped before the collection and the unload. A manager no
		// longer referenced anywhere else, and its unused assets, can then be freed before the new
		// one is stored.
		g_currGameManager = null;

		System.GC.Collect();
		UnityEngine.Resources.UnloadUnusedAssets();
		
		g_currGameManager = gameManager;
	}

	static public MonoBehaviourExtend GetGameManager()
	{
		return g_currGameManager;
	}


	// Prefabs

	// Prefab 이아닌 Instance화 된 Transform이 들어감.
	static public void SetSMPrefab(UnityEngine.Transform SMPrefab)
	{
		g_SMPrefabs = SMPrefab;
	}

	static public void SetLODObject(UnityEngine.GameObject lodCamera)
	{
		g_LODObjectPlanes = null;
		// CalculateFrustumPlanes returns the six planes of the camera component's view volume. A
		// null lodCamera throws here before g_LODObject is changed.
		g_LODObjectPlanes = UnityEngine.GeometryUtility.CalculateFrustumPlanes(lodCamera.camera);

		g_LODObject = lodCamera;
	}

	// Asset patch downloader
	static public AssetPatchDownloader GetAssetPatchManager()
	{
		// Looks for a scene object named PatchManager, creates one with the downloader component
		// if none exists, and caches the component.
		if(g_AssetPatchManager == null)
		{
			UnityEngine.GameObject obj = UnityEngine.GameObject.Find("PatchManager");

			if(obj == null)
			{
				obj = new UnityEngine.GameObject("PatchManager");
				obj.AddComponent(typeof(AssetPatchDownloader));
			}

			// If a found PatchManager object has no AssetPatchDownloader, this yields null, the
			// cache stays empty and the next call searches again.
			g_AssetPatchManager = obj.GetComponent<AssetPatchDownloader>();
		}

		return g_AssetPatchManager;
	}

	/// <summary>
	/// Takes a hit ball from the pool, so CreateBallCacheManager must have run. The ball is not
	/// registered here; MakeSMBall registers it through SetHitBall.
	/// </summary>
	static public UnityEngine.Transform MakeSMPrefab()
	{
		UnityEngine.GameObject obj = g_BallCacheManager.GetBallFromCache(BALL_CACHE_TYPE.eBCT_HIT_BALL);
		obj.name = "BALL_HT";


		return obj.transform;
	}
	static public UnityEngine.Transform MakeThrowBall()
	{
		UnityEngine.GameObject obj = g_BallCacheManager.GetBallFromCache(BALL_CACHE_TYPE.eBCT_THROW_BALL);
		obj.name = "BALL_TH";


		return obj.transform;
	}

	// Followed Ball
	static public void SetAMPrefab(UnityEngine.Transform AMPrefab)
	{
		g_AMPrefabs = AMPrefab;
	}

	static public UnityEngine.Transform MakeAMPrefab()
	{
		UnityEngine.GameObject obj = g_BallCacheManager.GetBallFromCache(BALL_CACHE_TYPE.eBCT_ATTACH_BALL);
		obj.name = "BALL_AT"; 

		return obj.transform;
	}

	// Super Hit Ball.
	static public UnityEngine.GameObject MakeSMBall(UnityEngine.Vector3 Pos, float LHValue, float LRValue, float hitForce, MonoBehaviourExtend rObj)
	{
		// Builds a batted ball from the pool at Pos, registers it as the current hit ball,
		// configures its physics and launches it. LRValue is used both as the LR degree and as the
		// yaw of the ball's rotation.
		UnityEngine.Transform goT = MakeSMPrefab();
		goT.position = Pos;

		GlobalData.SetHitBall(goT.gameObject);

		BallPhysics3 physics = goT.gameObject.GetComponent<BallPhysics3>();

		physics.SetLRDegree(LRValue);
		physics.SetRotation(UnityEngine.Quaternion.Euler(0.0f, LRValue, 0.0f));

		physics.SetMass(PhysicsUtil.cfBallMass);
		physics.SetLHDegree(LHValue);
		physics.SetStartPos(Pos);

		physics.SetReportObject(rObj);

		bool checkLH = false;

		// When AddForce returns false, the loop raises the LH angle by one degree and retries. For
		// example, a call with LHValue 10 that is rejected at 10 and 11 launches at 12. The loop
		// ends only once AddForce returns true.
		do
		{
			checkLH = physics.AddForce(hitForce);
			if (checkLH == false)
			{
				// 일단 1도씩 올려가며 시도함..
				LHValue = LHValue + 1.0f;
				physics.SetLHDegree(LHValue);
			}
			
		}while(checkLH != true);

		return goT.gameObject;
	}


	static public UnityEngine.GameObject MakeSMBall_HomeRunDerby(UnityEngine.Object ballObj, UnityEngine.Vector3 Pos, float LHValue, float LRValue, float hitForce, MonoBehaviourExtend rObj)
	{
		// Instantiates a fresh copy of ballObj instead of taking one from the pool and never calls
		// SetHitBall, so the caller owns the object and DestroyHitBall will not return it. A
		// ballObj that is not a GameObject makes hrObj null.
		UnityEngine.GameObject hrObj = UnityEngine.Object.Instantiate(ballObj, UnityEngine.Vector3.zero, UnityEngine.Quaternion.identity) as UnityEngine.GameObject;
		UnityEngine.Transform Obj_My_Transform = hrObj.transform;

		Obj_My_Transform.position = Pos;

		BallPhysics3 physics = Obj_My_Transform.gameObject.GetComponent<BallPhysics3>();
		
		physics.SetLRDegree(LRValue);
		physics.SetRotation(UnityEngine.Quaternion.Euler(0.0f, LRValue, 0.0f));

		physics.SetMass(PhysicsUtil.cfBallMass);
		physics.SetLHDegree(LHValue);
		physics.SetStartPos(Pos);

		physics.SetReportObject(rObj);

		bool checkLH = false;

		// Same one-degree retry as in MakeSMBall.
		do
		{
			checkLH = physics.AddForce(hitForce);
			if (checkLH == false)
			{
				// 일단 1도씩 올려가며 시도함..
				LHValue = LHValue + 1.0f;
				physics.SetLHDegree(LHValue);
			}
			
		}while(checkLH != true);
		return hrObj;
	}


	// 결과화면에서 날라가는 공.
	static public UnityEngine.GameObject MakeSMBall_HomeRunDerbyResult(UnityEngine.Object ballObj, UnityEngine.Vector3 Pos, float LHValue, float LRValue, float hitForce, MonoBehaviourExtend rObj)
	{
		
		// 결과화면의 경우.... 캐싱 부분을 직접 때려서 만들어줌...

		UnityEngine.GameObject hrObj = UnityEngine.Object.Instantiate(ballObj, UnityEngine.Vector3.zero, UnityEngine.Quaternion.identity) as UnityEngine.GameObject;
		// Same setup and one-degree launch retry as MakeSMBall_HomeRunDerby, returning an unpooled
		// object that DestroyAllBall does not track.
		UnityEngine.Transform Obj_My_Transform = hrObj.transform;
		Obj_My_Transform.position = Pos;

		BallPhysics3 physics = Obj_My_Transform.gameObject.GetComponent<BallPhysics3>();
	
		physics.SetLRDegree(LRValue);
		physics.SetRotation(UnityEngine.Quaternion.Euler(0.0f, LRValue, 0.0f));

		physics.SetMass(PhysicsUtil.cfBallMass);
		physics.SetLHDegree(LHValue);
		physics.SetStartPos(Pos);

		physics.SetReportObject(rObj);

		bool checkLH = false;
		
		do
		{
			checkLH = physics.AddForce(hitForce);
			if (checkLH == false)
			{
				// 일단 1도씩 올려가며 시도함..
				LHValue = LHValue + 1.0f;
				physics.SetLHDegree(LHValue);
			}
			
		}while(checkLH != true);

		return hrObj;
	}




	// Pitcher Throw
	static public void SetTHPrefab(UnityEngine.Transform THPrefab)
	{
		g_THPrefabs = THPrefab;
	}

	static public UnityEngine.Transform MakeTHPrefab()
	{
		// The pitcher's ball comes from the pool but is not stored in g_PitcherThrowBall here.
		// Callers pass it to SetPitcherThrowBall so that DestroyPitcherThrowBall can return it.
		UnityEngine.GameObject obj = g_BallCacheManager.GetBallFromCache(BALL_CACHE_TYPE.eBCT_PITCHER_THROWBALL);
		obj.name = "BALL_PTH";	// 투수가 처음 올려진 공

		return obj.transform;
	}



	// Hit Ball
	static public void SetHitBall(UnityEngine.GameObject SMHitBall)
	{
		// Passing null clears g_SMHitBall but leaves g_SMBallPhysic at its previous value, so
		// GetBallPhysic still returns the old component.
		g_SMHitBall	= SMHitBall;

		if(g_SMHitBall != null)
		{
			g_SMBallPhysic = g_SMHitBall.GetComponent<BallPhysics3>();
		}
	}

	static public BallPhysics3 GetBallPhysic()
	{
		return g_SMBallPhysic;
	}

	/// <summary>
	/// Returns the hit ball to the pool and clears both it and its cached physics. Only the ball is
	/// null-checked, so the cache manager must still exist while a hit ball is registered.
	/// </summary>
	static public void DestroyHitBall()
	{
		if(g_SMHitBall != null)
		{
			g_BallCacheManager.DestroyBall(BALL_CACHE_TYPE.eBCT_HIT_BALL, g_SMHitBall);
			g_SMHitBall = null;
			g_SMBallPhysic = null;
		}
	}

	/// 사용중인 모든 공들을 삭제합니다.
	static public void DestroyAllBall()
	{
		// Each call below does nothing when its ball field is already null.
		DestroyHitBall();
		DestroyPitcherThrowBall();
		DestroyAttachBall();
		DestroyThrowBall2();
	}

	//-----------------------------------------//
	static public void DestroyPitcherThrowBall()
	{
		// Also checks the cache manager, so this one does nothing after DestroyBallCacheManager
		// has run.
		if(g_PitcherThrowBall != null && g_BallCacheManager != null)
		{
			g_BallCacheManager.DestroyBall(BALL_CACHE_TYPE.eBCT_PITCHER_THROWBALL, g_PitcherThrowBall);
			g_PitcherThrowBall = null;
		}
	}
	//-----------------------------------------//
	static public void DestroyThrowBall2()
	{
		if(g_ThrowBall != null)
		{
			g_BallCacheManager.DestroyBall(BALL_CACHE_TYPE.eBCT_THROW_BALL, g_ThrowBall);
			g_ThrowBall = null;
		}
	}
	//-----------------------------------------//
	static public void DestroyAttachBall()
	{
		if(g_AttachBall != null)
		{
			g_BallCacheManager.DestroyBall(BALL_CACHE_TYPE.eBCT_ATTACH_BALL, g_AttachBall);
			g_AttachBall = null;
			g_AttachPlayer = null;
		}
	}
	//-----------------------------------------//
	static public UnityEngine.GameObject GetSMHitBall()
	{
		return g_SMHitBall;
	}


	// Follow Ball
	static public void SetAttachBall(AIPlayer player, UnityEngine.GameObject AttachBall)
	{
		// Overwrites both fields without returning any earlier ball to the pool; the
		// SetAttachBall2 methods call DestroyAllBall first for that.
		g_AttachBall = AttachBall;
		g_AttachPlayer = player;
	}
	/// <summary>
	/// Every tracked ball is returned first, then a fresh pooled ball is snapped to the glove bone
	/// chosen by MotionUtil.GetGloveDummy(bLeft).
	/// </summary>
	static public void SetAttachBall2Glove(AIPlayer player, bool bLeft)
	{
		// 기존의 글로브 공 은 자동적으로 삭제(clone-AM)
		DestroyAllBall();

		UnityEngine.Transform goT = GlobalData.MakeAMPrefab();
		UnityEngine.GameObject goTDummy    = player.GetBipedLinker().FindBiped(MotionUtil.GetGloveDummy(bLeft));
		goT.position = goTDummy.transform.position;
		goT.rotation = goTDummy.transform.rotation;
		// Parenting after copying position and rotation keeps the ball on the bone and makes it
		// follow the bone's animation from then on.
		goT.parent = goTDummy.transform;
		
		GlobalData.SetAttachBall(player, goT.gameObject);		
	}

	/// <summary>
	/// Same as the glove version but uses the pitcher hand bone. The AIPlayer is not stored,
	/// because the overload below registers a null player.
	/// </summary>
	static public void SetAttachBall2Hand(AIPlayer player, bool bLeft)
	{
		DestroyAllBall();

		UnityEngine.Transform goT = GlobalData.MakeAMPrefab();

		SetAttachBall2Hand(goT, player.GetBipedLinker(), bLeft);
	}

	static public void SetAttachBall2Hand(UnityEngine.Transform ballClone, BipedLinker player, bool bLeft)
	{
		UnityEngine.GameObject goTDummy    = player.FindBiped(MotionUtil.GetPitcherHDummy(bLeft));
		ballClone.position  = goTDummy.transform.position;
		ballClone.rotation  = goTDummy.transform.rotation;
		ballClone.parent    = goTDummy.transform;
		// Assigning a parent keeps the world scale by changing localScale, so resetting it here
		// gives the ball the bone's scale instead.
		ballClone.localScale = UnityEngine.Vector3.one;
		
		GlobalData.SetAttachBall(null, ballClone.gameObject);
	}

	static public AIPlayer GetAttachedPlayer()
	{
		return g_AttachPlayer;
	}

	static public UnityEngine.GameObject GetAttachBall()
	{
		return g_AttachBall;
	}

	// Pitcher Ball
	static public void SetPitcherThrowBall(UnityEngine.GameObject ThrowBall)
	{
		g_PitcherThrowBall = ThrowBall;
	}

	static public UnityEngine.GameObject GetPitcherThrowBall()
	{
		return g_PitcherThrowBall;
	}

	// Throw Ball
	static public void SetThrowBall2(UnityEngine.GameObject ThrowBall)
	{
		g_ThrowBall = ThrowBall;
	}

	static public UnityEngine.GameObject GetThrowBall2()
	{
		return g_ThrowBall;
	}

	#region 볼 캐시메니저
	/// <summary>
	/// A second call keeps the existing manager and skips Initialize.
	/// </summary>
	static public void CreateBallCacheManager()
	{
		if(g_BallCacheManager != null)
			return;

		g_BallCacheManager = new BallCacheManager();
		g_BallCacheManager.Initialize();
	}
	/// <summary>
	/// Calls Destroy only on an existing manager and always leaves the field null, so
	/// CreateBallCacheManager builds a new one next time.
	/// </summary>
	static public void DestroyBallCacheManager()
	{
		if(g_BallCacheManager != null)
		{
			g_BallCacheManager.Destroy();
		}
		
		g_BallCacheManager = null;
	}
	#endregion

	#region 플레이어 캐시메니저
	/// <summary>
	/// Same find-or-create scheme as GetAssetPatchManager, but it caches the GameObject. Unity's
	/// null comparison treats a destroyed object as null, so the next call searches or creates
	/// again.
	/// </summary>
	static public UnityEngine.GameObject GetPlayerCacheManagerObj()
	{
		if(m_PlayerCacheManager == null)
		{
			m_PlayerCacheManager = UnityEngine.GameObject.Find("PlayerCacheManager");

			if(m_PlayerCacheManager == null)
			{
				m_PlayerCacheManager = new UnityEngine.GameObject("PlayerCacheManager");
				m_PlayerCacheManager.AddComponent(typeof(PlayerCacheManager));
			}
		}

		return m_PlayerCacheManager;
	}

	/// <summary>
	/// Fetches the component on every call rather than caching it.
	/// </summary>
	static public PlayerCacheManager GetPlayerCacheManager()
	{
		return GetPlayerCacheManagerObj().GetComponent<PlayerCacheManager>();
	}
	#endregion

	/// <summary>
	/// Needs the level manager set, since the mute flag is read through it before anything else;
	/// while muted, the BGM source is never instantiated.
	/// </summary>
	static public void	BGM_NextTrackPlay()
	{
		// 음소거 체크에 참이라면 할 필요가 없으므로 
		// 리턴.
		if(GetLevelManager().m_GameDataStorage.m_GameConfigData.m_BGMMute == true)
			return;

		if(m_BGMManager == null)
		{
			// The first unmuted call instantiates the BgmSoundSource prefab from Resources and
			// keeps its BGMManager for later calls.
			UnityEngine.GameObject ObjBGMManager = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("UI/BgmSoundSource")) as UnityEngine.GameObject;
			m_BGMManager = ObjBGMManager.GetComponent<BGMManager>();
		}
		m_BGMManager.NextTrackPlay();
	}

	/// <summary>
	/// This and BGM_Stop do nothing until BGM_NextTrackPlay has created the manager.
	/// </summary>
	static public void	BGM_SetMute(bool bMute)
	{
		if(m_BGMManager == null)
			return;

		m_BGMManager.SetMute(bMute);
	}

	static public void	BGM_Stop()
	{
		if(m_BGMManager == null)
			return;

		m_BGMManager.StopBGM();
	}

	public static string	g_strXigncodeCookie = string.Empty;

	public static USER_ACCTENDANCE_TYPE g_AccountAttendanceType = USER_ACCTENDANCE_TYPE.eUAT_NORMAL;

	//상품비교를 위한 임시 데이터 보관유지
	public static BillingData g_BillingData = new BillingData();

	public static int nAltUniform = 0;

	// 스타팩을 처음 클릭했을 때 Fail이면 TRUE로 설정하여 성공됐을 때 다시 Request함
	public static bool m_StarPackageFirstFail = false;

	public const int	g_ciMaxFindElement = 20;
}
