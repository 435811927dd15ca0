using UnityEngine;
/// <summary>
/// 폴리고 정보
/// </summary>
public enum BALLTRAIL_TYPE
{

    /// <summary>
    /// 좌우 안타 땅볼 대포 안타
    /// </summary>
    C_GROUND = 0,
    /// <summary>
    /// 좌우 안타 뜬 볼 대포 안타
    /// </summary>
    C_FLY,
    /// <summary>
    /// 좌우 홈런
    /// </summary>
    C_HOMERUN,
    /// <summary>
    /// 좌우 삼진 땅볼 대포 안타
    /// </summary>
    L_GROUND,
    /// <summary>
    /// 좌우 삼진 뜬 볼 대포 안타
    /// </summary>
    L_FLY,
    /// <summary>
    /// 좌우 삼진 홈런
    /// </summary>
    L_HOMERUN,
    /// <summary>
    /// 우 안타 땅볼 대포 안타
    /// </summary>
    R_GROUND,
    /// <summary>
    /// 우 안타 뜬 볼 대포 안타
    /// </summary>
    R_FLY,
    /// <summary>
    /// 우 홈런
    /// </summary>
    R_HOMERUN,
    /// <summary>
    /// 우 강습
    /// </summary>
    R_ASSUALT,
    /// <summary>
    /// 우중간 강습
    /// </summary>
    RC_ASSUALT,
    /// <summary>
    /// 좌중간 강습
    /// </summary>
    LC_ASSUALT,
    /// <summary>
    /// 좌 강습
    /// </summary>
    L_ASSUALT,

}
