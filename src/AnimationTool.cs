/*
 * Drives an in-scene tool for previewing a player model's animation clips and editing per-bone
 * scales. Start creates the main player, either batter or pitcher, and a second pitcher-role
 * player for it to face, then collects the clip names and plays the first clip. OnGUI buttons step
 * through the clips and toggle loop, auto-advance, cross-fade and speed, and every change goes
 * through PlayCurrentAnimation. The bone-scale side shares m_BoneScaleList: ApplyScale or
 * LoadScaleData fills it, SaveScaleData writes it to a text file, and LateUpdate re-applies its
 * scales every frame while scale update is on.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class AnimationTool : MonoBehaviourExtend
{
	string currAniName;
	int animationCount;
	/// <summary>
	/// Index into animationList; PrevAnimation and NextAnimation clamp it to 0..animationCount-1
	/// rather than wrapping around.
	/// </summary>
	int currAnimNo;
	string LoopButtonString;
	bool bLoop;
	bool bAniCircleMode;
	string CircleButtonString;
	bool bInterpolate;
	bool bScaleUpdate;
	/// <summary>
	/// Copied onto every AnimationState by ApplyAnimSpeed; SPD- and SPD+ move it in 0.1 steps, kept
	/// between 0.01 and 1.2.
	/// </summary>
	float fAnimSpeed = 1.0f;

	List<string> animationList;
	
	CPlayer			m_Player;
	CPlayer			m_CatcherPlayer;
	public bool 	m_bAttacker;
	GameObject		m_HDBall;
	
	public string	m_FileName			= string.Empty;
	public int 		m_TeamNo 			= 1;
	public int		m_PlayerID 			= 13000001;

	public PLAYER_MOTION2		m_CurrMotion 	= PLAYER_MOTION2.NoMotion;
	public string				m_strCurrMotion	= string.Empty;
	
	Vector3 hitPos = Vector3.zero;
	
	/// <summary>
	/// Maps bone name to recorded transform data; keys must be unique, since Dictionary.Add throws
	/// on a repeated name.
	/// </summary>
	Dictionary<string,ScaleData>	m_BoneScaleList;
	
	public override void Destroy(){
		GlobalData.SetGameManager(null);
	}

	public override void SceneChangeSetting(){
		
		
	}
	
	public override int GetClassType(){
		
		return (int)GAMEMANAGER_TYPE.eGMT_ANIMATION_TOOL;
	}
	
	public override void RJoystickOnPress(RJoyStick stick)
	{

	}
	
	public override void RJoyStickOnRelease(RJoyStick stick)
	{

	}
	
	public override void RJoyStickOnChange(RJoyStick stick)
	{

	}

	public override void OnReport(OBJECT_REPORT_TYPE reportType, GameObject go)
	{

	}

	public override void OnUIEvent(GameObject go, POINTER_INFO pInfo)
	{

	}

	public override bool OnBackButton()
	{
		return false;
	}

	public override bool OnExitButton()
	{
		return false;
	}

	public override bool OnProgressButton()
	{

		return false;
	}
	
	void ApplyAnimSpeed()
	{	
		// Sets the speed on every clip state, not just the playing one, so a later Play or
		// CrossFade of any clip uses the same speed.
		foreach(AnimationState name in m_Player.GetGameObject().animation)
		{
			name.speed = fAnimSpeed;
		}		
	}
	
	void Start ()
	{
		GameObject gm = GameObject.Find("LevelManager");
		m_BoneScaleList = new Dictionary<string, ScaleData>();
		
		animationList = new List<string>();
		
		// The level manager is registered and its data loaded before any player is created below.
		GlobalData.SetLevelManager(GameObject.Find("LevelManager").GetComponent<s_LevelManager>() );
		GlobalData.GetLevelManager().LoadData();
		
		if (m_bAttacker == true)
		{
			m_Player = GameRule.CreatePlayer( (uint)m_TeamNo, (uint)m_PlayerID, GAME_ROLE.eGR_BATTER);
		}
		else
		{
			m_Player = GameRule.CreatePlayer( (uint)m_TeamNo, (uint)m_PlayerID, GAME_ROLE.eGR_PITCHER);
		}		
		
		// The second player is also created in the pitcher role and placed at z -1.8; the main
		// player is placed at z 18.44 and turned to face it.
		m_CatcherPlayer = GameRule.CreatePlayer( (uint)m_TeamNo, (uint)m_PlayerID, GAME_ROLE.eGR_PITCHER);
		m_CatcherPlayer.SetPosition(new Vector3(0.0f, 0.0f, -1.8f));
		m_Player.SetPosition(new Vector3(0.0f, 0.0f, 18.44f));
		m_Player.LookAt(m_CatcherPlayer.GetGameObject().transform.position);
		
		// Bone scale data starts inactive, matching bScaleUpdate's default of false;
		// EnableScaleUpdate toggles both together.
		m_Player.GetBipedLinker().DeActiveScaleData();
		
		animationCount = m_Player.GetGameObject().animation.GetClipCount();

		// Clip names are taken in the animation component's enumeration order, which fixes the
		// numbering shown in the on-screen label.
		foreach( AnimationState state in m_Player.GetGameObject().animation )
		{
			animationList.Add( state.name );
		}
		
		bLoop = false;
		LoopButtonString = "ONCE";
		
		bAniCircleMode	= false;
		CircleButtonString = "CIRCLE ONCE";
		
		
		m_HDBall = GameObject.Find("HDBall");
		
		currAnimNo = 0;
		PlayCurrentAnimation();
		ApplyAnimSpeed();
		
		
		GlobalData.g_LODObject	= GameObject.Find("MainCamera");
	}
	
	void Update ()
	{
		// In circle mode, a clip whose state has become disabled (finished under a Once wrap)
		// makes the tool step to the next clip. With loop on the state stays enabled, so no
		// advance happens. On the last clip NextAnimation stays put and replays it.
		if(bAniCircleMode == true)
		{
			AnimationState anim = m_Player.GetGameObject().animation[currAniName];
			
			if( !anim.enabled )
			{
				NextAnimation();
			}
		}

		// Runs every frame so the gizmo line follows the current hit point.
		Picking();
	}
	
	void  PrevAnimation()
	{
		currAnimNo--;
		
		if(currAnimNo < 0)
		{
			currAnimNo = 0;
		}
		
		PlayCurrentAnimation();		
	}
	
	void  NextAnimation()
	{
		currAnimNo++;
		
		if(currAnimNo > animationCount - 1)
		{
			currAnimNo = animationCount - 1;
		}
		
		PlayCurrentAnimation();		
	}

	void  LoopMode()
	{
		// Wrap mode is set on the whole Animation component; PlayCurrentAnimation calls this
		// before each play, so a bLoop toggle takes effect on the next clip played.
		if(bLoop == true)
		{
			m_Player.GetGameObject().animation.wrapMode = WrapMode.Loop;			
		}
		else
		{
			m_Player.GetGameObject().animation.wrapMode = WrapMode.Once;			
		}
	}
	
	void  PlayCurrentAnimation()
	{
		ApplyAnimSpeed();
		
		LoopMode();
		// Speed and wrap mode are applied before the clip starts, so the new clip starts with the
		// current settings.
		currAniName = animationList[ currAnimNo ];
		
		// With interpolation off the clip starts immediately; with it on, CrossFade blends from
		// the current pose over 0.1 seconds.
		if (bInterpolate == false)
		{
			m_Player.GetGameObject().animation.Play(currAniName);
		}
		else
		{
			m_Player.GetGameObject().animation.CrossFade(currAniName,0.1f);			
		}
	}

	void  LoopAnimation()
	{
		// Only the flag and the button label change here; the wrap mode changes at the next
		// PlayCurrentAnimation.
		bLoop = !bLoop;
		if(bLoop == true)
		{
			LoopButtonString = "LOOP";			
		}
		else
		{
			LoopButtonString = "ONCE";			
		}
	}

	void  CircleAnimation()
	{
		bAniCircleMode = !bAniCircleMode;
	
		if(bAniCircleMode == true)
		{
			CircleButtonString = "CIRCLE LOOP";			
		}
		else
		{
			CircleButtonString = "CIRCLE ONCE";			
		}		
		
		// Restarts the current clip so the new mode begins from its start.
		PlayCurrentAnimation();
	}

	void InterpolateAnimation()
	{
		
		// Takes effect only at the next PlayCurrentAnimation call.
		bInterpolate = !bInterpolate;
		
	}


	void EnableScaleUpdate()
	{
		
		bScaleUpdate = !bScaleUpdate;
		if (bScaleUpdate == true)
		{
			m_Player.GetBipedLinker().ActiveScaleData();
		}
		else
		{
			m_Player.GetBipedLinker().DeActiveScaleData();
		}		
	}

	void AdjustSubAnimation()
	{
		fAnimSpeed -= 0.1f;
		
		// Any value below zero becomes 0.01; because 0.1 steps carry float error, the value near
		// zero may be a tiny number instead of exactly 0.
		if (fAnimSpeed < 0.0f)
		{
			fAnimSpeed = 0.01f;
		}		
		
		PlayCurrentAnimation();		
	}

	void AdjustPlusAnimation()
	{
		fAnimSpeed += 0.1f;
		
		// Example: 1.0 becomes 1.1, then 1.2, and further presses stay at 1.2.
		if (fAnimSpeed > 1.2f)
		{
			fAnimSpeed = 1.2f;
		}				
		
		PlayCurrentAnimation();		
	}

	//! 모션 이벤트
	public void MotionEvent()
	{
		
	}
	

	/// <summary>
	/// Called for each child by IterateChildren; records the bone's local scale, local position and
	/// parent under the bone's name. A bone without a parent is logged and stored without one, and
	/// AttachObject then skips it.
	/// </summary>
	public void ChildSaveScaleHandler( GameObject child )
	{
		string boneName			= child.name;
		ScaleData	data		= new ScaleData();
		data.SetGameObject( child );
		data.SetLocalScale( child.transform.localScale );
		data.SetLocalPosition( child.transform.localPosition );
		
		if (child.transform.parent != null)
		{
			data.SetParent( child.transform.parent.gameObject );
		}
		else
		{
			Debug.LogError(" Parent == null ");
		}
		m_BoneScaleList.Add(boneName, data );
	}
	
	public void ApplyScale()
	{
		// Cleared first so that repeating ApplyScale does not hit duplicate keys in
		// ChildSaveScaleHandler.
		m_BoneScaleList.Clear();
		GameObjectUtil.IterateChildren( m_Player.GetGameObject(), ChildSaveScaleHandler, true );
	}


	public void DettachObject()
	{
		// Removes the children of every recorded bone, flattening the hierarchy; AttachObject
		// restores the parents that ApplyScale recorded.
		foreach(KeyValuePair<string, ScaleData> pair in m_BoneScaleList)
		{
			pair.Value.GetGameObject().transform.DetachChildren();
		}		
	}

	public void AttachObject() 
	{
		foreach(KeyValuePair<string, ScaleData> pair in m_BoneScaleList)
		{
			// Entries with no stored parent are left in place; LoadScaleData never sets a parent
			// on its entries.
			if (pair.Value.GetParent() == null)
			{
				continue;
			}
			pair.Value.GetGameObject().transform.parent = pair.Value.GetParent().transform;
		}		
	}

	public void ChildAttachComponentHandler( GameObject child )
	{
		// Adds ScaleDataED only where it is missing, so repeated presses do not stack components;
		// the name check only logs.
		if (null == child.GetComponent<ScaleDataED>())
		{
			if (child.name == "PlayerCommon")
			{
				Debug.LogError("Attached......................");
			}
			
			child.AddComponent("ScaleDataED");
		}
	}
	
	public void AttachScaleDataComponent() 
	{
		GameObjectUtil.IterateChildren( m_Player.GetGameObject(), ChildAttachComponentHandler, true);
	}
	
	void  SaveScaleData()
	{
		//! 파일오픈
		string m_filePath		= "./Assets/Resources/" + m_FileName + ".txt";		
		// Writes m_FileName.txt under Assets/Resources so that LoadScaleData can read it back with
		// Resources.Load under the same name.
		FileInfo t 				= new FileInfo(m_filePath); 	
		StreamWriter stWriter 	= t.CreateText();
		
		
		Dictionary<string, ScaleData>	saveList	= new Dictionary<string, ScaleData>();
		saveList.Clear();
		
		Vector3 defaultScale	= new Vector3(1.0f, 1.0f, 1.0f);
		
		foreach(KeyValuePair<string, ScaleData> pair in m_BoneScaleList)
		{
			Vector3 tmpScale			= pair.Value.GetLocalScale();
			// Leaves out bones whose scale equals (1,1,1) under Vector3 equality, and names
			// containing "Nub", so the file holds only changed bones.
			if (tmpScale == defaultScale)
			{
				continue;
			}

			if( pair.Value.GetGameObject().name.Contains("Nub") )
			{
				continue;
			}
			
			// Keyed by GameObject name, so two recorded bones with the same name would throw here.
			saveList.Add(pair.Value.GetGameObject().name, pair.Value);
		}
		
		// The first line is the entry count, and each following line is "name, px, py, pz, sx, sy,
		// sz"; LoadScaleData reads exactly that count of lines.
		stWriter.WriteLine(saveList.Count);
		
		string savedata = string.Empty;
		foreach(KeyValuePair<string, ScaleData> pair in saveList)
		{
			Vector3 p		= pair.Value.GetLocalPosition();
			Vector3	s		= pair.Value.GetLocalScale();
			
			savedata	= pair.Value.GetGameObject().name + ", " + p.x + ", " + p.y + ", " + p.z + ", " + s.x + ", " + s.y + ", " + s.z;
			
			stWriter.WriteLine( savedata );
		}
		
		stWriter.Close();
		saveList.Clear();
		saveList		= null;
	}

	void  LoadScaleData()
	{
		//! 파일 읽어서 load~
		TextAsset t 			= Resources.Load(m_FileName) as TextAsset;
		
		MemoryStream mem		= new MemoryStream(t.bytes);
		StreamReader reader 	= new StreamReader( mem );

		m_BoneScaleList.Clear();
		
		BipedLinker biped		= m_Player.GetBipedLinker();
		
		string line				= reader.ReadLine();
		// Rebuilds m_BoneScaleList from the file, reading the header count and then that many bone
		// lines; each bone is located through FindBiped by name.
		int count				= int.Parse(line);
		
		ScaleData	scaleData	= null;
		
		string[] separator 		= null;
		
		GameObject	scalebone	= null;
		
		Vector3	position		= Vector3.zero;
		Vector3 scale			= Vector3.zero;
		
		for (int i=0; i<count; ++i)
		{
			line				= reader.ReadLine();
			
			Debug.Log("i : " + i + ", " + line);
			
			// Splitting on ',' keeps the space written after each comma. float.Parse accepts
			// leading whitespace, and field 0 has none because the name comes first.
			separator 			= line.Split(',');
			
			scalebone			= biped.FindBiped(separator[0]);
			
			position.x			= float.Parse(separator[1]);						
			position.y			= float.Parse(separator[2]);						
			position.z			= float.Parse(separator[3]);						

			scale.x				= float.Parse(separator[4]);						
			scale.y				= float.Parse(separator[5]);						
			scale.z				= float.Parse(separator[6]);	
			
			
			scaleData			= new ScaleData();
			scaleData.SetGameObject(scalebone);
			scaleData.SetLocalPosition(position);
			// No parent is recorded for loaded entries, and LateUpdate skips any entry whose
			// object is null.
			scaleData.SetLocalScale(scale);
			
			
			m_BoneScaleList.Add(separator[0], scaleData);
			
		}
		reader.Close();
	}

	public override void OnMotionComplete(GameObject go, PLAYER_MOTION2 motion)
	{
	}
	
	public override void OnMotionComplete(GameObject go, PLAYER_MOTION_TYPE motion)
	{
		// Chains the throw-ready motion into the throw-wait motion when it completes; other motion
		// types do nothing.
		switch(motion)
		{
		case PLAYER_MOTION_TYPE.ePMT_D_BASECATCH_THROW_READY2:
			m_Player.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_WAIT);
			break;
		}
	}

	void LateUpdate()
	{
		// LateUpdate runs after animation has posed the bones for the frame, so these stored
		// scales override whatever the clips wrote.
		if (bScaleUpdate == true)
		{
			foreach(KeyValuePair<string,  ScaleData>	pair in m_BoneScaleList)
			{
			
				if (pair.Value.GetGameObject() != null)
				{
					pair.Value.GetGameObject().transform.localScale = pair.Value.GetLocalScale();
				}
							
			}
		}
	}
	
	public void OnEditorChangePositionValue(ScaleDataED scaleED)
	{
		scaleED.gameObject.transform.localPosition 	= scaleED.GetLocalPosition();		
	}
	
	public void OnEditorChangeScaleValue(ScaleDataED scaleED)
	{
		Debug.Log(" OnEditorChangeScaleValue  : " + scaleED.gameObject.name)	;
		
		scaleED.gameObject.transform.localScale	= scaleED.GetLocalScale();
		
		Vector3 scale			= scaleED.GetLocalScale();
		
		// Gives flagged children the reciprocal scale, cancelling the parent's scale. Example:
		// setting the parent to (2, 1, 0.5) gives those children (0.5, 1, 2), so their world size
		// stays the same.
		scale.x					= 1.0f/scale.x;
		scale.y					= 1.0f/scale.y;
		scale.z					= 1.0f/scale.z;

		ScaleDataED childScaleED		= null;
				
		for (int i=0; i<scaleED.gameObject.transform.childCount; ++i)
		{
			// The result is used without a null check, so every direct child needs a ScaleDataED;
			// AttachScaleDataComponent adds one to each child.
			childScaleED	= scaleED.gameObject.transform.GetChild(i).gameObject.GetComponent<ScaleDataED>();
			
			if (true == childScaleED.GetScaleChange())
			{
				childScaleED.SetLocalScale(scale);
				childScaleED.gameObject.transform.localScale		= scale;		
			}
		}	
	}
	
	void Picking()
	{
		RaycastHit hit;
	    // Fixed ray from (0,1,0) along +z, up to 300 units; with no hit, hitPos goes back to the
	    // origin. OnDrawGizmos draws from the ray start to hitPos.
	    Ray ray = new Ray( new Vector3(0.0f, 1.0f, 0.0f), new Vector3(0.0f, 0.0f, 1.0f));

	    if (Physics.Raycast(ray, out hit, 300)) 
		{
			hitPos = hit.point;
	    }
		else
		{
			hitPos = Vector3.zero;
		}
	}

	void PlayHDAnmation()
	{
		m_HDBall.animation.Play("ball throw animation");
	}
	
	void OnCatcherPlay()
	{
		m_CatcherPlayer.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_C_THROW_1);
		Invoke("PlayHDAnmation", 0.83f);
	}
	
	void  OnPlay()
	{
		// Starts a timed sequence: the main player's return motion now, the catcher's throw one
		// second later, and the ball animation 0.83 seconds after that. Invoke finds methods by
		// name string, so renaming OnCatcherPlay or PlayHDAnmation breaks the chain without a
		// compile error.
		m_Player.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_P_RETURN);
		Invoke("OnCatcherPlay", 1.0f);
	}
	
	void OnGUI()
	{		
		if( GUI.Button( new Rect( 10, 10, 50, 30), "PREV" ) ) {
		
			PrevAnimation();			
		}
		
		if( GUI.Button( new Rect( 80, 10, 50, 30), "NEXT" ) ) {
		
			NextAnimation();			
		}
			
		if( GUI.Button( new Rect( 150, 10, 50, 30), LoopButtonString ) ) {
			
			LoopAnimation();
		}
					
		if( GUI.Button( new Rect( 220, 10, 50, 30), "SPD-" ) ) {
			AdjustSubAnimation();
		}
		
		if( GUI.Button( new Rect( 290, 10, 50, 30), "SPD+" ) ) {
			AdjustPlusAnimation();				
		}
		
		if( GUI.Button( new Rect( 360, 10, 100, 30), CircleButtonString ) ) {
			CircleAnimation();
		}			
		
		if ( GUI.Button( new Rect( 480, 10, 80, 30), "Interpolate" ) ) {
			InterpolateAnimation();
		}	

		if ( GUI.Button( new Rect( 600, 10, 80, 30), "Play2" ) ) {
		
			// Plays the clip named in m_strCurrMotion directly, so the speed, wrap and cross-fade
			// settings are not applied first.
			m_Player.GetGameObject().animation.Play( m_strCurrMotion );		
		}


		// The label shows the current state ("SCL Update" while scales are being re-applied), and
		// pressing it switches to the other state.
		if (bScaleUpdate == true)
		{		
			if( GUI.Button( new Rect( 10, 50, 100, 30), "SCL Update" ) )
			{
				EnableScaleUpdate();							
			}
		}
		else
		{
			if( GUI.Button( new Rect( 10, 50, 100, 30), "SCL Stop" ) )
			{
				EnableScaleUpdate();							
			}			
		}
		
		if ( GUI.Button( new Rect( 120, 50, 100, 30), "AttachScale" ) ) 
		{
			AttachScaleDataComponent();
		}
		
		if ( GUI.Button( new Rect( 240, 50, 100, 30), "ApplyScale" ) )
		{
			ApplyScale();			
		}
		
		if( GUI.Button( new Rect( 360, 50, 100, 30), "SaveScale" ) )
		{
			SaveScaleData();
		}
		
		if( GUI.Button( new Rect( 480, 50, 100, 30), "LoadScale" ) )
		{
			LoadScaleData();			
		}
		
		if ( GUI.Button( new Rect( 600, 50, 100, 30), "TPose" ) ) 
		{
			MotionUtil.PlayAnimation( m_Player.GetGameObject() , "T_pose");
		}	

		if ( GUI.Button( new Rect( 600, 200, 100, 30), "Play" ) ) {
			OnPlay();
		}

		GUI.Label( new Rect( 10, 90, 400, 30), "에니번호 :" + currAnimNo.ToString() + ", 이름 :" + currAniName.ToString());
		GUI.Label( new Rect( 10, 120, 400, 30), "에니속도 :" + fAnimSpeed.ToString() + ", 모션보간 : " + bInterpolate.ToString());

		
		// Keys 2 and 3 detach and then reattach the hierarchy of the recorded bones.
		if (Input.GetKeyUp(KeyCode.Alpha2))
		{
			DettachObject();
		}

		if (Input.GetKeyUp(KeyCode.Alpha3))
		{
			AttachObject();
		}
	}
	
	void OnDrawGizmos()
	{
		Gizmos.DrawLine( new Vector3(0f, 1f, 0f), hitPos );
	}
};
