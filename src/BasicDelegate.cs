using UnityEngine;

/// <summary>
/// Like an Action that also returns a bool.
/// </summary>
public delegate bool ActionEx<T>(T obj);              // 리턴값, 인자타입 모든 조건에 만족하는 형태
