using UnityEngine;

public enum BANNER_TYPE
{
    /// <summary>
    /// ALL is 0, the default, and applies to both platforms.
    /// </summary>
    ALL = 0,
    ANDROID,
    IOS,
}

public enum BANNER_KIND
{
    MAIN = 0,       // 메인 
    COMMUNITY,      // 커뮤니티 
    FREESTAR,       // 프리스타 Initial
}

public enum BANNER_LINK_TYPE
{
    /// <summary>
    /// Values follow declaration order from 0.
    /// </summary>
    eLINK_TYPE_DIRECT_URL,      // 직접 주소 HTTP~
    eLINK_TYPE_GAME_SCENE,      // 게임 내 씬
    eLINK_TYPE_COMBINATION_URL, // 조합된 주소
    eLINK_TYPE_MONTH_POPUP,
    eLINK_TYPE_STARPAGAGE_POPUP,
}
