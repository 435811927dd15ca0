/*
 * Each frame, when a target is set, turns this object to face the target's position plus the
 * offset from SetDeltaPos.
 */
using UnityEngine;

public class CameraLookAt : MonoBehaviour {

    public GameObject m_Target;
    private Vector3 m_v3Delta = Vector3.zero;

    public void SetTarget(GameObject targetObj)
    {
        m_Target = targetObj;
    }

    public void SetDeltaPos(Vector3 v3Delta)
    {
        m_v3Delta = v3Delta;
    }

    void Update()
    {
        if (m_Target != null)
        {
            Vector3 v3Pos = m_Target.transform.position;
            v3Pos += m_v3Delta;
            
            transform.LookAt(v3Pos);
        }
    }

    void OnDrawGizmos()
    {
    }
}
