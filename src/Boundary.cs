using UnityEngine;



/// <summary>
/// Simple class that represents Camera boundaries
/// </summary>
public class Boundary
{
	// mins
	public Vector2 min = Vector2.zero;
	// maxs
	public Vector2 max = Vector2.zero;
}
