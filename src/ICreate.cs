/*
 * Instantiates a prefab from Resources as a child of a parent through NGUITools.AddChild and
 * returns the new object's component of type T.
 */
using UnityEngine;

public class ICreate
{
    public static T Create<T> ( string parent , string resName) where T : MonoBehaviour
    {
        // GameObject.Find looks the parent up by name and finds only active objects.
        GameObject parentObj = GameObject.Find(parent);
        GameObject resObj = Resources.Load(resName) as GameObject;
        GameObject Obj = NGUITools.AddChild(parentObj, resObj);

        // GetComponent returns null when the prefab has no T.
        return Obj.GetComponent<T>();
    }
    
    public static T Create<T>(GameObject parent, string resName) where T : MonoBehaviour
    {
        GameObject resObj = Resources.Load(resName) as GameObject;
        GameObject Obj = NGUITools.AddChild(parent, resObj);

        return Obj.GetComponent<T>();
    }
}
