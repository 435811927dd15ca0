using UnityEngine;

/// <summary>
/// Slimmer variant with no owner passed to Initialize and no int state accessors. Cleanup is
/// Release rather than Destroy, and OnEnter takes no previous scene.
/// </summary>
public abstract class SceneState3
{
    //-------------------------------------------------
    // 생성 & 소멸
    //-------------------------------------------------

    public SceneState3()
    {
    }

    ~SceneState3()
    {
    }

    /// <summary>
    /// 이 State의 유형에 대한 정보 반환
    /// </summary>
    public abstract int GetClassType();

    /// <summary>
    /// 초기화
    /// </summary>
    public abstract bool Initialize();

    /// <summary>
    /// 소멸 됐을 때 처리
    /// </summary>
    public abstract void Release();

    /// <summary>
    /// 업데이트
    /// </summary>
    public abstract void Update(); 

    //-------------------------------------------------
    // 상태 처리
    //-------------------------------------------------
    public abstract void OnEnter();
    public abstract void OnExit();
};
