/*
 * Shows an overlay sprite while the parent UIButton is pressed, and in one game situation makes
 * that overlay latch like a toggle. Awake routes the button's state changes into OnSetState and
 * starts with the overlay hidden. When the scene manager is in batter play and the hit scene's
 * state is 5, each press flips _Click, and any other state shows the overlay only while _Click is
 * set. In every other situation the overlay just follows the press. Exit clears the latch and
 * hides the overlay.
 */
using UnityEngine;

public class SomeTimeToggle : MonoBehaviour {

    public UISprite m_OverImage;
    private UIButton m_Button;
    private bool _Click;

    void Awake()
    {
        m_Button = transform.GetComponentInParent<UIButton>();
        // Assignment replaces whatever OnState callback the button held before, so only this
        // component reacts to its states.
        m_Button.OnState = OnSetState;
        m_OverImage.gameObject.SetActive(false);
    }


    public void OnSetState(UIButtonColor.State _eState)
    {
        HDLSceneManager manager = (HDLSceneManager)GlobalData.GetGameManager();

        // Example in this mode: the first press sets _Click true and release keeps the overlay
        // shown; the second press sets it false, shows the overlay while held, then hides it on
        // release.
        if (manager.m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER && manager.m_HDLHitScene.m_SceneState.GetSceneState() == 5)
        {
            switch (_eState)
            {
                case UIButtonColor.State.Pressed:

                    if (!_Click)
                    {
                        _Click = true;
                    }
                    else
                    {
                        _Click = false;
                    }

                    m_OverImage.gameObject.SetActive(true);
                    break;
                default:

                    if (!_Click)
                    {
                        m_OverImage.gameObject.SetActive(false);
                    }
                    else
                    {
                        m_OverImage.gameObject.SetActive(true);
                    }

                    break;
            }
        }
        else
        {
            switch (_eState)
            {
                case UIButtonColor.State.Pressed:
                    m_OverImage.gameObject.SetActive(true);
                    break;
                default:
                    m_OverImage.gameObject.SetActive(false);
                    break;
            }
        }
    }

    public void Exit()
    {
        // Clearing the latch makes the next toggle-mode press start from the off state.
        _Click = false;
        m_OverImage.gameObject.SetActive(false);
    }
}
