/*
 * Plays animations on the attached legacy Animation component and records the last requested
 * motion name and its PLAYER_MOTION_TYPE. It reports completion to the MonoBehaviourExtend on the
 * GameManager object. Start looks up that manager once. Update checks isPlaying every frame, and
 * when playback goes from playing to stopped it calls OnMotionComplete, which forwards the
 * recorded type. The play, queue and cross-fade calls only set what the next completion will
 * report.
 */
using UnityEngine;

public class MotionEvent : UnityEngine.MonoBehaviour 
{
    /// <summary>
    /// Stays null if Start can't find the object or the component, and OnMotionComplete then logs
    /// an error instead of forwarding.
    /// </summary>
    MonoBehaviourExtend m_GameManager;

    void Start() 
    {
        GameObject GameMgr = GameObject.Find("GameManager");
        if(GameMgr == null)
        {
            Debug.LogError("Motion Event Can't Find Game Manager...");
            return;
        }

        m_GameManager = (MonoBehaviourExtend)GameMgr.GetComponent<MonoBehaviourExtend>();
        if(m_GameManager == null)
        {
            Debug.LogError("Motion Event Can't GetComponent  MonoBehaviourExtend...");
        }

        return;
    }

    /// <summary>
    /// Set to true once Update sees the Animation playing, and cleared, together with one
    /// completion callback, when playback stops.
    /// </summary>
    private bool m_bLastPlay = false;

    private string m_completeMotion = string.Empty;

    private PLAYER_MOTION_TYPE m_CompleteMotionType = PLAYER_MOTION_TYPE.ePMT_NONE;

    public bool IsPlaying()
    {
        return m_bLastPlay;
    }

    public void PlayAnimation(PLAYER_MOTION_TYPE aniType, string animation, bool bCrossFade = false)
    {
        try
        {
            // A missing clip returns before the name and type are recorded, so the earlier motion
            // is still what completion reports. Exceptions inside the try block are swallowed, but
            // the name and type are still recorded.
            if (gameObject.animation.GetClip(animation) == null)
                return;

            if (bCrossFade)
            {
                gameObject.animation.CrossFade(animation, 0.25f);
            }
            else
            {
                // Without a cross-fade, every running state is stopped first, so the clip starts
                // on its own.
                gameObject.animation.Stop();
                gameObject.animation.Play(animation);
            }

        }catch { } // no assign ment animation

        m_completeMotion = animation;
        m_CompleteMotionType = aniType;

        return;
    }

    public void PlayAnimation(PLAYER_MOTION_TYPE aniType, PLAYER_MOTION2 animation, bool bCrossFade = false)
    {
		// Stops every state before either branch, so even the 0.5 second cross-fade blends in from
		// a stopped Animation.
		gameObject.animation.Stop();

        try
        {
            if (bCrossFade)
            {
                gameObject.animation.CrossFade(animation.ToString(), 0.5f);
            }
            else
            {
                gameObject.animation.Play(animation.ToString());
            }
        }
        catch { } // no assign ment animation

        m_completeMotion = animation.ToString();
        m_CompleteMotionType = aniType;
    }

    /// <summary>
    /// Leaves m_CompleteMotionType unchanged, so the next completion reports the type set by an
    /// earlier call.
    /// </summary>
    public void PlayAnimation(PLAYER_MOTION2 animation)
    {
        gameObject.animation.Stop();
        gameObject.animation.Play(animation.ToString());
        m_completeMotion = animation.ToString();
    }

    public void QueueAnimation(PLAYER_MOTION_TYPE aniType, PLAYER_MOTION2 animation)
    {
        // The clip that plays is named by MotionUtil.GetMotionName, while the recorded name is the
        // enum's ToString.
        gameObject.animation.PlayQueued(MotionUtil.GetMotionName(animation));
        m_completeMotion = animation.ToString();
        m_CompleteMotionType = aniType;
    }

    public void CrossFadeAnimation(PLAYER_MOTION_TYPE aniType, PLAYER_MOTION2 animation)
    {
        gameObject.animation.CrossFade(MotionUtil.GetMotionName(animation), 0.5f);
        m_completeMotion = animation.ToString();
        m_CompleteMotionType = aniType;
    }

    public void CrossFadeQueueAnimation(PLAYER_MOTION_TYPE aniType, PLAYER_MOTION2 animation)
    {
        gameObject.animation.CrossFadeQueued(MotionUtil.GetMotionName(animation), 0.1f);
        m_completeMotion = animation.ToString();
        m_CompleteMotionType = aniType;
    }

    public string GetLastMotion()
    {
        return m_completeMotion.ToString();
    }

    public PLAYER_MOTION_TYPE GetLastMotionType()
    {
        return m_CompleteMotionType;
    }

    /// <summary>
    /// Returns the name of the enabled state with the greatest weight. For example, enabled states
    /// at 0.3 and 0.7 give the 0.7 one. On a tie the first one found is kept, and null comes back
    /// when no state is enabled.
    /// </summary>
    public string RetriveCurrentAnimation()
    {
        string currentAnimation = null;
        float maxWeight = -1f;
        foreach (AnimationState state in gameObject.animation)
        {
            if (state.enabled && state.weight > maxWeight)
            {
                currentAnimation = state.name;
                maxWeight = state.weight;
            }
        }
        return currentAnimation;
    }

    // Update is called once per frame
    void Update()
    {
        // A completion fires once for each change from playing to stopped, not on every idle
        // frame. Playback that starts and ends between two Update calls is never seen.
        if (gameObject.animation.isPlaying)
        {
            if (m_bLastPlay == false)
            {
                m_bLastPlay = true;
            }
        }
        else
        {
            if (m_bLastPlay == true)
            {
                m_bLastPlay = false;
                OnMotionComplete();
            }
        }
    }

    void OnMotionComplete()
    {
        if (m_GameManager == null)
        {
            Debug.LogError("TestMotionEventTrigger, GameObject : " + gameObject.name + ", AnimName" + gameObject.animation.name);
            return;
        }

        m_GameManager.OnMotionComplete(gameObject, m_CompleteMotionType);
    }
}
