using UnityEngine;

/// <summary>
/// Lazily creates one T on first access to I; the check is not locked, so first access from two
/// threads can create two.
/// </summary>
public class Singlton<T> where T : class, new()
{
    private static T Instance;
	public Singlton(){}
    public static T I
    {
        get
        {
            if(Instance == null) {
            	Instance = new T();
            }
            return Instance;
        }
   }
}
