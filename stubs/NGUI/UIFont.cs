// Stand-in for NGUI's UIFont: a font asset a label refers to; it holds nothing here.
using UnityEngine;

public class UIFont : MonoBehaviour
{
}
