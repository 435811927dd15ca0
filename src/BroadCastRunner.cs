/*
 * Mirrors the simulation's base runners on the text broadcast board. Four RunnerState slots are
 * bound to scene markers, and each slot gets the same table of base positions, read from those
 * markers at start. SetRunnerBroadCast finds or allocates the slot for a player and queues a
 * movement or result on it; goPlay then lets every queued slot start its tween chain. OnEnter
 * clears all slots and places the runners already on base, and steal markers are played through
 * the shared tween manager.
 */
using UnityEngine;

public class BroadCastRunner
{
	private TextBroadCastSceneManager m_Manager;

	/// <summary>
	/// Slots are not tied to bases: a slot is free while its m_Player is null, and free slots are
	/// reused in index order.
	/// </summary>
	private RunnerState[] m_Runner = new RunnerState[4];

	private TweenAlpha[] m_StealBase = new TweenAlpha[2];

	public void Initialize(TextBroadCastSceneManager manager)
	{
		this.m_Manager = manager;
		this.m_Runner[0] = new RunnerState();
		this.m_Runner[1] = new RunnerState();
		this.m_Runner[2] = new RunnerState();
		this.m_Runner[3] = new RunnerState();
		this.m_Runner[0].Init("1Runner", this.m_Manager);
		this.m_Runner[1].Init("2Runner", this.m_Manager);
		this.m_Runner[2].Init("3Runner", this.m_Manager);
		this.m_Runner[3].Init("HomeRunner", this.m_Manager);
		// Positions are read only after all four Init calls have bound the markers. The order
		// home, first, second, third makes index 0 home, so a runner at base index n sits at
		// m_BasePosition[n + 1].
		this.m_Runner[0].SetPosition(this.m_Runner[3].GetPosition(), this.m_Runner[0].GetPosition(), this.m_Runner[1].GetPosition(), this.m_Runner[2].GetPosition());
		this.m_Runner[1].SetPosition(this.m_Runner[3].GetPosition(), this.m_Runner[0].GetPosition(), this.m_Runner[1].GetPosition(), this.m_Runner[2].GetPosition());
		this.m_Runner[2].SetPosition(this.m_Runner[3].GetPosition(), this.m_Runner[0].GetPosition(), this.m_Runner[1].GetPosition(), this.m_Runner[2].GetPosition());
		this.m_Runner[3].SetPosition(this.m_Runner[3].GetPosition(), this.m_Runner[0].GetPosition(), this.m_Runner[1].GetPosition(), this.m_Runner[2].GetPosition());
		this.m_StealBase[0] = GameObject.Find("1BaseSteal").GetComponent<TweenAlpha>();
		this.m_StealBase[1] = GameObject.Find("2BaseSteal").GetComponent<TweenAlpha>();
		this.m_StealBase[0].gameObject.SetActive(false);
		this.m_StealBase[1].gameObject.SetActive(false);
	}

	public void OnEnter()
	{
		this.InitRunner();
		for (int i = 0; i < 3; i++)
		{
			// The base index doubles as the distance argument, which SetBase turns into position i
			// + 1.
			if (this.m_Manager.m_SimulationManager.m_BaseRunner[i].m_Runner != null)
			{
				this.SetRunnerBroadCast(i, this.m_Manager.m_SimulationManager.m_BaseRunner[i].m_Runner, RUNNER_STATE.STARTPOSITION, 0);
			}
		}
	}

	public void InitRunner()
	{
		for (int i = 0; i < 4; i++)
		{
			this.m_Runner[i].InitRunner();
		}
	}

	private int FindRunner(AISimulationPlayer player)
	{
		for (int i = 0; i < 4; i++)
		{
			if (this.m_Runner[i].m_Player != null && this.m_Runner[i].m_Player == player)
			{
				return i;
			}
		}
		// -1 means the player has no slot yet, and SetRunnerBroadCast then allocates one.
		return -1;
	}

	private int InitRunner(AISimulationPlayer player, int distance)
	{
		for (int i = 0; i < 4; i++)
		{
			if (this.m_Runner[i].m_Player == null)
			{
				this.m_Runner[i].CreateRunner(player, distance);
				return i;
			}
		}
		// -1 when all four slots are taken.
		return -1;
	}

	private void SetSteal(int index, bool bAni)
	{
		this.m_StealBase[index].gameObject.SetActive(true);
		this.m_Manager.m_TweenManager.ResetPlayAll(this.m_StealBase[index].gameObject, TextBroadCastSceneManager.INTERVARSPEED, 0, null, null);
	}

	public void goPlay()
	{
		for (int i = 0; i < this.m_Runner.Length; i++)
		{
			// Only slots whose Play call set m_bRun move; the others ignore GoRunner.
			this.m_Runner[i].GoRunner();
		}
	}

	public void CheckRunner()
	{
		// The check only writes to the log; it changes no slot or simulation state.
		int num = -1;
		for (int i = 0; i < 3; i++)
		{
			if (this.m_Manager.m_SimulationManager.m_BaseRunner[i].m_Runner != null)
			{
				for (int j = 0; j < 4; j++)
				{
					if (this.m_Runner[j].m_Player != null)
					{
						if (this.m_Runner[j].m_Player == this.m_Manager.m_SimulationManager.m_BaseRunner[i].m_Runner)
						{
							num = j;
							break;
						}
					}
				}
				if (num == -1)
				{
					Debug.LogError("CheckRunner error");
				}
			}
		}
	}

	public void SetRunnerBroadCast(int distance, AISimulationPlayer player, RUNNER_STATE eState, int stealPos = 0)
	{
		// bStart records whether the slot was just allocated; only the RUN and POINT paths pass it
		// on.
		int num = this.FindRunner(player);
		bool bStart = false;
		if (num == -1)
		{
			num = this.InitRunner(player, distance);
			bStart = true;
			if (num == -1)
			{
				Debug.LogError("SetRunnerBroadCast Error");
				return;
			}
		}
		// For the moving states, distance is the number of bases still to advance; for
		// STARTPOSITION it is the base index. Example: RUN with distance 2 on a runner at first
		// base tweens to second, then to third, then shows the safe label.
		if (eState == RUNNER_STATE.RUN)
		{
			this.m_Runner[num].PlaySafe(distance, TWEEN_LAYER.RUNNER_APPEAR, bStart);
		}
		else if (eState == RUNNER_STATE.OUT)
		{
			this.m_Runner[num].PlayOut(TWEEN_LAYER.RUNNER_APPEAR);
		}
		else if (eState == RUNNER_STATE.STEAL_OUT)
		{
			// Steal results use their own tween layer and also show steal marker stealPos, which
			// must be 0 or 1.
			this.m_Runner[num].PlayOut(TWEEN_LAYER.STEAL_APPEAR);
			this.SetSteal(stealPos, true);
		}
		else if (eState == RUNNER_STATE.STEAL_SAFE)
		{
			this.m_Runner[num].PlaySafe(distance, TWEEN_LAYER.STEAL_APPEAR, false);
			this.SetSteal(stealPos, true);
		}
		else if (eState == RUNNER_STATE.POINT)
		{
			this.m_Runner[num].PlayPoint(distance, TWEEN_LAYER.RUNNER_APPEAR, bStart);
		}
		else if (eState == RUNNER_STATE.BASEONBALL)
		{
			this.m_Runner[num].PlayBaseOnBall(distance, TWEEN_LAYER.RUNNER_APPEAR);
		}
		else if (eState == RUNNER_STATE.STARTPOSITION)
		{
			this.m_Runner[num].SetBase(distance);
		}
		else
		{
			// Any state not listed above, such as BASEONBALL_POINT, ends here.
			this.m_Runner[num].PlayBaseOnBallPoint(distance, TWEEN_LAYER.RUNNER_APPEAR);
		}
	}
}
