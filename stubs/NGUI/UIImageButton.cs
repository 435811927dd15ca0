// Stand-in for NGUI's UIImageButton: a button that swaps sprites; the game only holds a reference to one.
using UnityEngine;

public class UIImageButton : MonoBehaviour
{
}
