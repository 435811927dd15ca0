using UnityEngine;

/// <summary>
/// Marks a control point of a BSpline in the scene; the spline is built from the positions of these
/// objects, in the order they are listed.
/// </summary>
public class BSplineControlPoint : MonoBehaviour
{
}
