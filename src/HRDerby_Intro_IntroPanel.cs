/*
 * A panel whose OnEnter and OnExit only show and hide its game object.
 */
using UnityEngine;

public class HRDerby_Intro_IntroPanel : MonoBehaviour {
	
    public void Start()
    {
    }

    public void OnEnter()
    {
        gameObject.SetActive(true);
    }

    public void OnExit()
    {
        gameObject.SetActive(false);
    }
}
