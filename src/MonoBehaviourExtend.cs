/*
 * Declares two abstract bases. ClassObject is for plain table classes that report a class type.
 * MonoBehaviourExtend is for scene components, and a concrete subclass must implement all of its
 * members: scene-change setup, joystick press, release and change, back, exit and progress
 * buttons, object reports, motion completion and UI events.
 */
using UnityEngine;

public abstract class ClassObject
{
    /// <summary>
    /// The field separator of the table files; tables split each line on its first character.
    /// </summary>
    protected const string FIELD_SPLIT_TOK = ",";

    public abstract int GetClassType();
}



public abstract class MonoBehaviourExtend : MonoBehaviour
{
    public abstract void SceneChangeSetting();
    public abstract int GetClassType();
    public abstract void RJoystickOnPress(RJoyStick stick);
    public abstract void RJoyStickOnRelease(RJoyStick stick);
    public abstract void RJoyStickOnChange(RJoyStick stick);

    public abstract bool OnBackButton();
    public abstract bool OnExitButton();
    public abstract bool OnProgressButton();

    public abstract void OnReport(OBJECT_REPORT_TYPE reportType, GameObject go);
    public abstract void OnMotionComplete(GameObject go, PLAYER_MOTION_TYPE motion);
    /// <summary>
    /// This overload takes PLAYER_MOTION2 while the one above takes PLAYER_MOTION_TYPE, so a
    /// subclass must implement both.
    /// </summary>
    public abstract void OnMotionComplete(GameObject go, PLAYER_MOTION2 motion);

    public abstract void OnUIEvent(GameObject go, POINTER_INFO pInfo);
    public abstract void Destroy();
}
