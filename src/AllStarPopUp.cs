/*
 * Shows the All-Star result popup. OnEnter activates it and shows exactly one of the two result
 * panels, picked by the flag; the close button hides the whole popup.
 */
using UnityEngine;

internal class AllStarPopUp : MonoBehaviour {
    private GameObject ALWin;
    private GameObject NLWin;
    
    void Awake()
    {
        ALWin = transform.Find("ALWin").gameObject;
        NLWin = transform.Find("NLWin").gameObject;
        transform.Find("Close_Btn").GetComponent<UIButton>().onClickEx = OnClose;
    }

    public void OnEnter(bool bWindAL)
    {
        gameObject.SetActive(true);
        ALWin.SetActive(bWindAL);
        NLWin.SetActive(!bWindAL);
     
    }

    void OnExit()
    {
        gameObject.SetActive(false);
    }

    //button
    void OnClose(GameObject go)
    {
        OnExit();
    }

}
