// 서버로 부터 받는 패킷에 대한 명령 처리 추상

using UnityEngine;

using System.Collections.Generic;

using System;

/// <summary>
/// Maps protocol types to parameterless handlers: subclasses register them with Add, and
/// OnReceiveServerMessage runs the one matching a received type.
/// </summary>
public abstract class NetMessage
{
    public s_NetManager NETMANAGER;

    public abstract void Init();

    Dictionary<PROTOCAL_TYPE, Action> ReceiveCall = new Dictionary<PROTOCAL_TYPE, Action>();

    protected NetMessage()
    {
    }

    /// <summary>
    /// Leaves NETMANAGER unchanged when no object named NetManager exists.
    /// </summary>
    protected void SetNetManager()
    {
        var obj = GameObject.Find("NetManager");

        if (obj)
        {
            NETMANAGER = obj.GetComponent<s_NetManager>();
        }
    }

    /// <summary>
    /// A second registration for the same type is logged and ignored, so the first handler is kept.
    /// </summary>
    protected void Add(PROTOCAL_TYPE eType, Action call)
    {
        if(ReceiveCall.ContainsKey(eType))
        {
            Debug.LogError("add message failed");
            return;
        }
        ReceiveCall.Add(eType, call);
    }

    public void OnReceiveServerMessage(PROTOCAL_TYPE pType)
    {
        Action a = null;

        // Types without a handler are ignored silently.
        if(ReceiveCall.TryGetValue(pType,out a))
        {
            a();
        }
    }
}
