/*
 * Shows an overlay sprite only while the parent UIButton is pressed; Awake routes the button's
 * state changes into OnSetState and hides the overlay at start.
 */
using UnityEngine;

public class UIButtonOverSprite : MonoBehaviour {

    public UISprite m_OverImage;
    private UIButton m_Button;

    void Awake()
    {
        m_Button = transform.GetComponentInParent<UIButton>();
        m_Button.OnState = OnSetState;
        m_OverImage.gameObject.SetActive(false);
    }


    public void OnSetState(UIButtonColor.State _eState)
    {
        switch (_eState)
        {
            case UIButtonColor.State.Pressed:
                m_OverImage.gameObject.SetActive(true);
                break;
            // Any state other than Pressed hides the overlay.
            default:
                m_OverImage.gameObject.SetActive(false);
                break;
        }
    }
}
