/*
 * Drives one runner marker on the broadcast board. A Play method records the end state and how
 * many bases to run, then sets m_bRun. GoRunner then calls UpdateRun, which tweens the marker one
 * base and, through OnAniFinish, repeats until the distance reaches 0. At that point it shows a
 * safe or out label or hides the marker, and the label's fade finish decides whether the marker
 * stays or is removed. Hide clears m_Player, which frees the slot for reuse.
 */
using UnityEngine;

public class RunnerState
{
	private GameObject m_Base;

	private UILabel m_BaseName;

	private UILabel m_BaseRunning;

	private UILabel m_BaseState;

	private UISprite m_BaseStateBG;

	public AISimulationPlayer m_Player;

	private TextBroadCastSceneManager m_Manager;

	/// <summary>
	/// Index into m_BasePosition: 0 is home and 1 to 3 are the bases. It reaches 4 once a runner
	/// passes third and arrives home.
	/// </summary>
	public int m_CurBase;

	public int m_Distance;

	private TweenPosition TweenPos;

	private TweenAlpha TweenAlpha;

	private TWEEN_LAYER m_layer;

	public bool m_bRun;

	/// <summary>
	/// Shared positions in the order home, first, second, third.
	/// </summary>
	private Vector3[] m_BasePosition = new Vector3[4];

	private RUNNER_STATE m_state = RUNNER_STATE.OUT;

	public void GoRunner()
	{
		if (this.m_bRun)
		{
			this.UpdateRun(this.m_Distance);
		}
	}

	public void Init(string name, TextBroadCastSceneManager manager)
	{
		this.m_Manager = manager;
		this.m_Base = GameObject.Find(name);
		this.m_BaseName = this.m_Base.transform.Find("BaseName").GetComponent<UILabel>();
		this.m_BaseRunning = this.m_Base.transform.Find("BaseRunning").GetComponent<UILabel>();
		this.m_BaseState = this.m_Base.transform.Find("BaseState").GetComponent<UILabel>();
		this.m_BaseStateBG = this.m_BaseState.transform.Find("BaseState_bg").GetComponent<UISprite>();
		this.TweenPos = this.m_Base.GetComponent<TweenPosition>();
		this.TweenAlpha = this.m_BaseState.GetComponent<TweenAlpha>();
	}

	public void SetPosition(Vector3 pos1, Vector3 pos2, Vector3 pos3, Vector3 pos4)
	{
		this.m_BasePosition[0] = pos1;
		this.m_BasePosition[1] = pos2;
		this.m_BasePosition[2] = pos3;
		this.m_BasePosition[3] = pos4;
	}

	public void SetBase(int nBase)
	{
		// Example: nBase 0 places the marker at index 1, first base. from and to are set to the
		// same point so that a position tween does not move it.
		this.m_Base.transform.localPosition = this.m_BasePosition[nBase + 1];
		this.m_Base.SetActive(true);
		this.m_CurBase = nBase + 1;
		this.TweenPos.from = this.m_Base.transform.localPosition;
		this.TweenPos.to = this.m_Base.transform.localPosition;
	}

	public void InitRunner()
	{
		this.Hide();
	}

	public void CreateRunner(AISimulationPlayer player, int distance)
	{
		this.m_Player = player;
		this.m_BaseName.text = player.GetPlayerCardBaseInfo().GetName();
		int num = 0;
		// Cards with a positive unique ID show the computed hitter speed; the others show the base
		// card value.
		if (player.GetPlayerCardInfo().GetUniqueID() > 0u)
		{
			num = (int)player.CommonSpeed(AIPLAYER_ROLE.eAPR_HITTER, false);
		}
		else
		{
			num = player.GetPlayerCardBaseInfo().GetCommonSpeed();
		}
		this.m_BaseRunning.text = num.ToString();
		// A new runner starts at home, and its marker becomes active when ResetPlay starts its
		// first tween.
		this.m_CurBase = 0;
	}

	public void PlayOut(TWEEN_LAYER layer)
	{
		this.m_layer = layer;
		this.TweenAlpha.ResetToBeginning();
		this.HIdeState();
		this.m_state = RUNNER_STATE.OUT;
		// An out runner still advances one base before the out label is shown.
		this.m_Distance = 1;
		this.m_bRun = true;
	}

	public void PlayPoint(int distance, TWEEN_LAYER layer, bool bStart)
	{
		this.m_layer = layer;
		this.TweenAlpha.ResetToBeginning();
		this.HIdeState();
		this.m_state = RUNNER_STATE.POINT;
		this.m_Distance = distance;
		this.m_bRun = true;
	}

	public void PlayBaseOnBall(int distance, TWEEN_LAYER layer)
	{
		this.m_layer = layer;
		this.TweenAlpha.ResetToBeginning();
		this.HIdeState();
		this.m_state = RUNNER_STATE.BASEONBALL;
		this.m_Distance = distance;
		this.m_bRun = true;
	}

	public void PlayBaseOnBallPoint(int distance, TWEEN_LAYER layer)
	{
		this.m_layer = layer;
		this.TweenAlpha.ResetToBeginning();
		this.HIdeState();
		this.m_state = RUNNER_STATE.BASEONBALL_POINT;
		this.m_Distance = distance;
		this.m_bRun = true;
	}

	public void PlaySafe(int distance, TWEEN_LAYER layer, bool bStart)
	{
		this.m_layer = layer;
		this.TweenAlpha.ResetToBeginning();
		this.HIdeState();
		this.m_state = RUNNER_STATE.RUN;
		this.m_Distance = distance;
		this.m_bRun = true;
	}

	private void UpdateSafe()
	{
		this.m_BaseState.text = BCommonStringTBL.GetStringG(1020026u);
		this.m_BaseStateBG.gameObject.SetActive(true);
		this.m_BaseState.gameObject.SetActive(true);
		this.m_Manager.m_TweenManager.ResetPlayAll(this.TweenAlpha.gameObject, TextBroadCastSceneManager.INTERVARSPEED, (int)this.m_layer, new ClickDelegate(this.OnAniAlphaFinish), null);
		// Clearing m_bRun stops a later GoRunner from replaying the label.
		this.m_bRun = false;
	}

	private void UpdateOut()
	{
		this.m_BaseState.text = BCommonStringTBL.GetStringG(1181287u);
		this.m_BaseStateBG.gameObject.SetActive(true);
		this.m_BaseState.gameObject.SetActive(true);
		this.m_Manager.m_TweenManager.ResetPlayAll(this.TweenAlpha.gameObject, TextBroadCastSceneManager.INTERVARSPEED, (int)this.m_layer, new ClickDelegate(this.OnAniAlphaFinish), null);
		this.m_bRun = false;
	}

	public void Hide()
	{
		this.m_Player = null;
		this.m_CurBase = 0;
		this.HIdeState();
		// Removing the marker's tweens from the manager keeps a hidden marker from holding up the
		// playing list.
		this.m_Manager.m_TweenManager.ForceStop(this.m_Base);
		this.m_Base.SetActive(false);
	}

	private void HIdeState()
	{
		this.m_Manager.m_TweenManager.ForceStop(this.m_BaseState.gameObject);
		this.m_BaseStateBG.gameObject.SetActive(false);
		this.m_BaseState.gameObject.SetActive(false);
	}

	private void UpdateRun(int distance)
	{
		// At distance 0 the end state is shown. RUN and POINT show the safe label, OUT shows the
		// out label, BASEONBALL_POINT hides the marker at once, and BASEONBALL leaves it where it
		// stopped.
		if (distance <= 0)
		{
			if (this.m_state == RUNNER_STATE.RUN || this.m_state == RUNNER_STATE.POINT)
			{
				this.UpdateSafe();
			}
			else if (this.m_state == RUNNER_STATE.OUT)
			{
				this.UpdateOut();
			}
			else if (this.m_state == RUNNER_STATE.BASEONBALL_POINT)
			{
				this.Hide();
			}
			return;
		}
		// A runner already home (m_CurBase 4) that is asked to run further is clamped to third.
		if (this.m_CurBase > 3)
		{
			this.m_CurBase = 3;
			Debug.LogError("UpdateRun");
		}
		this.TweenPos.from = this.m_BasePosition[this.m_CurBase];
		int num;
		if (this.m_CurBase < 3)
		{
			this.m_CurBase++;
			num = this.m_CurBase;
		}
		else
		{
			// From third the tween targets home, index 0, while m_CurBase becomes 4. Example: from
			// second with distance 2, the marker goes from 2 to 3, then from 3 to home, and then
			// the end state shows.
			this.m_CurBase++;
			num = 0;
		}
		this.TweenPos.to = this.m_BasePosition[num];
		this.TweenPos.style = UITweener.Style.None;
		this.m_Manager.m_TweenManager.ResetPlayAll(this.TweenPos.gameObject, TextBroadCastSceneManager.INTERVARSPEED, (int)this.m_layer, new ClickDelegate(this.OnAniFinish), null);
		// When the tween ends, OnAniFinish feeds this decremented value back into UpdateRun.
		this.m_Distance = distance - 1;
	}

	private void OnAniAlphaFinish()
	{
		// After the fade, a safe runner only loses its label and stays on base, while out, scored
		// and BASEONBALL_POINT runners are removed.
		if (this.m_state == RUNNER_STATE.RUN)
		{
			this.HIdeState();
		}
		else if (this.m_state == RUNNER_STATE.OUT)
		{
			this.Hide();
		}
		else if (this.m_state == RUNNER_STATE.POINT)
		{
			this.Hide();
		}
		else if (this.m_state == RUNNER_STATE.BASEONBALL_POINT)
		{
			this.Hide();
		}
	}

	private void OnAniFinish()
	{
		this.UpdateRun(this.m_Distance);
	}

	public Vector3 GetPosition()
	{
		return this.m_Base.transform.localPosition;
	}
}
