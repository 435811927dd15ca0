using UnityEngine;

/// <summary>
/// Same lifecycle as SceneState, but Initialize receives a ClassObject instead of a
/// MonoBehaviourExtend owner.
/// </summary>
public abstract class SceneState2
{
    //-------------------------------------------------
    // 생성 & 소멸
    //-------------------------------------------------

    public SceneState2()
    {
    }

    ~SceneState2()
    {
    }

    /// <summary>
    /// 초기화
    /// </summary>
    public abstract bool Initialize(ClassObject obj);

    /// <summary>
    /// 소멸 됐을 때 처리
    /// </summary>
    public abstract void Destroy();

    /// <summary>
    /// 업데이트
    /// </summary>
    public abstract void Update(); 

    /// <summary>
    /// 현재 상태 설정: 바뀐 상태를 매니저가 참조하는 변수에 저장시킨다.
    /// </summary>
    public abstract void SetSceneState(int state);

    /// <summary>
    /// 현재 상태 획득: SceneState의 상태 중 하나
    /// </summary>
    public abstract int GetSceneState();

    /// <summary>
    /// 클래스 객체 획득
    /// </summary>
    public abstract ClassObject GetClassObject(int classObject);

    //-------------------------------------------------
    // 상태 처리
    //-------------------------------------------------
    public abstract void OnEnter(int lastScene);
    /// <summary>
    /// OnEnter gets the previous scene's number and OnExit gets nothing, so a state must keep
    /// whatever it needs for leaving.
    /// </summary>
    public abstract void OnExit();
};
