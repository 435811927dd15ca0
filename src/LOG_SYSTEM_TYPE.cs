using UnityEngine;

/// <summary>
/// No values are given, so eLST_LIST is 0 and eLST_STRING is 1.
/// </summary>
public enum LOG_SYSTEM_TYPE
{
    eLST_LIST,      // 리스트
    eLST_STRING,    // 문자열
}
