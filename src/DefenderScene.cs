/*
 * Scene controller that, on Start, links the scene's level manager and the SM and AM prefab roots
 * into GlobalData. In Update it turns key releases into debug actions: copying inspector physics
 * tuning into PhysicsUtil, clearing all balls, or scheduling OnHit. Most input and event overrides
 * are empty, and the back, exit and progress handlers return false.
 */
using UnityEngine;

public class DefenderScene : MonoBehaviourExtend
{
    private s_LevelManager      LEVEL_MANAGER;
    private const float         m_fMass = 149 * 0.001f;

    public Transform SMprefabs;
    public Transform AMprefabs;

    public float m_LHValue   = 30.0f;
    public float m_fForce    = 160.0f;
    public float m_LRValue   = 30.0f;

    public float cfVelocity80PerTime   = 6.0f;
    public float cfVelocity0PerTime   = 0.3f;
    public float cfTimeAdjustValue   = 0.7f;
    public int cfBallImpactCount   = 3;
    public float cfAdjustForce0 = 0.55f;
    public float cfAdjustForce1 = 0.55f;
    public float cfAdjustForce2 = 0.55f;
    public float cfAdjustForce3 = 0.55f;

    public override int GetClassType() { return (int)GAMEMANAGER_TYPE.eGMT_DEFENDER_MANAGER; }

    public override void OnReport(OBJECT_REPORT_TYPE reportType, GameObject go)
    {

    }

    public override void SceneChangeSetting()
    {
    }

    public override void OnMotionComplete(GameObject go, PLAYER_MOTION2 motion)
    {

    }

    public override void OnUIEvent(GameObject go, POINTER_INFO pInfo)
    {
    }

    /// <summary>
    /// Returns true at once when a manager is already cached. Otherwise it looks up the object
    /// named LevelManager and caches its s_LevelManager component, returning true even if that
    /// component is absent. Only when no such object exists does it register this scene as
    /// GlobalData's game manager and return false.
    /// </summary>
    bool AttachingLevelManager(){
        if(LEVEL_MANAGER != null)
            return true;

        GameObject manager = GameObject.Find("LevelManager");
        if( manager)
        {
            LEVEL_MANAGER = manager.GetComponent<s_LevelManager>();
            return true;
        }

        GlobalData.SetGameManager( this);
        return false;
    }

    public override void Destroy()
    {
        // Clears the global game manager so later GlobalData lookups no longer reach this scene.
        GlobalData.SetGameManager( null);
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

    void Start () 
    {
        if( AttachingLevelManager() == false)
            Debug.Log( "Attaching Level Manager Failed!!");
        // This still runs after a failed attach, so GlobalData can receive a null level manager
        // here.
        GlobalData.SetLevelManager( LEVEL_MANAGER);

        GlobalData.SetSMPrefab( SMprefabs);
        GlobalData.SetAMPrefab( AMprefabs);
    }

    public override void OnMotionComplete(GameObject go, PLAYER_MOTION_TYPE motion)
    {
    }

    void StartTurn()
    {
        GlobalData.DestroyAllBall();
    }

    void OnHit()
    {
    }

    void Update()
	{
        if (Input.GetKeyUp(KeyCode.S) == true)
        {
            
        }

        if (Input.GetKeyUp(KeyCode.F) == true)
        {
            // Invoke finds OnHit by its name string, so renaming that method stops this
            // half-second delayed call without a compile error.
            Invoke("OnHit", 0.5f);
        }

        
        if(Input.GetKeyUp(KeyCode.Alpha1) == true){
            // Copies the inspector-tuned values into PhysicsUtil's shared fields, so they take
            // effect only when 1 is released.
            PhysicsUtil.cfVelocity80PerTime     = cfVelocity80PerTime;
            PhysicsUtil.cfVelocity0PerTime      = cfVelocity0PerTime;
            PhysicsUtil.cfTimeAdjustValue       = cfTimeAdjustValue;
            PhysicsUtil.cfBallImpactCount       = cfBallImpactCount;         
        }
        if(Input.GetKeyUp(KeyCode.Alpha5) == true){
            GlobalData.DestroyAllBall();
        }
        if(Input.GetKeyUp(KeyCode.Alpha6) == true){
            GlobalData.DestroyAllBall();
        }
        // This is the same key as the tuning block above, so releasing 1 copies the values and
        // also removes every ball in that frame.
        if(Input.GetKeyUp(KeyCode.Alpha1) == true){
            GlobalData.DestroyAllBall();
        }
    }
}
