using UnityEngine;

/// <summary>
/// 씬에서 사용될 UI만 모아놓은 클래스
/// </summary>
public abstract class SceneUI
{
    //-------------------------------------------------
    // 생성 & 소멸
    //-------------------------------------------------

    public SceneUI()
    {
    }

    /// <summary>
    /// The garbage collector picks when this runs, so releasing UI objects and references belongs
    /// in Destroy rather than here.
    /// </summary>
    ~SceneUI()
    {
    }

    /// <summary>
    /// 이 UI에 대한 유형을 맵이 갖는 UI함수에 등록해야 한다.
    /// </summary>
    public abstract int GetClassType();

    /// <summary>
    /// 초기화
    /// </summary>
    public abstract bool Initialize(MonoBehaviourExtend manager, ClassObject obj);

    /// <summary>
    /// 소멸 됐을 때 처리
    /// </summary>
    public abstract void Destroy();

    /// <summary>
    /// UI 함수 처리 : 다른 버튼 클릭시 UI 함수를 처리해 주는 곳
    /// </summary>
    public abstract bool ProcessFunction(eGAME_UI_FUNCTION eUIFunction, GameObject go1, GameObject go2);

    /// <summary>
    /// 업데이트
    /// </summary>
    public abstract void Update(); 
};
