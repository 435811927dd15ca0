/*
 * Sequences the broadcast scene's UI tweens by layer. Every request goes through ResetPlay. If
 * nothing is playing or waiting, or the request's layer is not above the current layer, the tween
 * starts at once and joins the playing list; otherwise it waits in the delay list. Each finish
 * removes its entry and runs its callback, and once the playing list empties, all waiting entries
 * at the lowest layer start together. When both lists have drained, the scene UI is told to
 * continue and Update calls the manager's SetOn.
 */
using System;
using UnityEngine;

public class TweenListItem
{
	public UITweener tween;

	public ClickDelegate OnFinish;

	public ClickDelegate OnStart;

	/// <summary>
	/// 10 marks an empty slot and is the highest layer GetMinLayer can report.
	/// </summary>
	public int m_Layer = 10;

	public void Init()
	{
		this.tween = null;
		this.OnFinish = null;
		this.m_Layer = 10;
	}
}

public class TweenList
{
	/// <summary>
	/// Fixed capacity of 15; Insert fails when every slot is filled.
	/// </summary>
	public TweenListItem[] m_AniList = new TweenListItem[15];

	public int m_CurCount;

	public int GetMinLayer()
	{
		// Empty slots hold 10, so they never lower the result.
		int num = 10;
		for (int i = 0; i < this.m_AniList.Length; i++)
		{
			if (num > this.m_AniList[i].m_Layer)
			{
				num = this.m_AniList[i].m_Layer;
			}
		}
		return num;
	}

	public void Init()
	{
		for (int i = 0; i < this.m_AniList.Length; i++)
		{
			this.m_AniList[i] = new TweenListItem();
		}
	}

	public void clear()
	{
		for (int i = 0; i < this.m_AniList.Length; i++)
		{
			this.m_AniList[i].Init();
		}
		this.m_CurCount = 0;
	}

	public int Count()
	{
		return this.m_CurCount;
	}

	public void Delete(int Index)
	{
		this.m_AniList[Index].Init();
		this.m_CurCount--;
	}

	public bool Insert(TweenListItem Item)
	{
		return this.Insert(Item.tween, Item.OnFinish, Item.m_Layer, Item.OnStart);
	}

	public bool Insert(UITweener tween, ClickDelegate finish, int Layer, ClickDelegate start)
	{
		// A tween that is already listed is updated in place without raising the count, so
		// re-playing a running tween does not count it twice.
		int num = this.Find(tween);
		if (num != -1)
		{
			this.m_AniList[num].tween = tween;
			this.m_AniList[num].OnFinish = finish;
			this.m_AniList[num].m_Layer = Layer;
			this.m_AniList[num].OnStart = start;
			return true;
		}
		for (int i = 0; i < this.m_AniList.Length; i++)
		{
			if (this.m_AniList[i].tween == null)
			{
				this.m_AniList[i].tween = tween;
				this.m_AniList[i].OnFinish = finish;
				this.m_AniList[i].m_Layer = Layer;
				this.m_AniList[i].OnStart = start;
				this.m_CurCount++;
				return true;
			}
		}
		return false;
	}

	public int Find(UITweener tween)
	{
		for (int i = 0; i < this.m_AniList.Length; i++)
		{
			if (this.m_AniList[i].tween != null && this.m_AniList[i].tween == tween)
			{
				return i;
			}
		}
		return -1;
	}

	public void Finish(UITweener go)
	{
		for (int i = 0; i < this.m_AniList.Length; i++)
		{
			if (this.m_AniList[i].tween == go)
			{
				if (this.m_AniList[i].OnFinish != null)
				{
					ClickDelegate onFinish = this.m_AniList[i].OnFinish;
					// The entry is removed before the callback runs, so the callback can queue new
					// tweens, even the same tweener, into the freed slot.
					this.Delete(i);
					onFinish();
				}
				else
				{
					this.Delete(i);
				}
				return;
			}
		}
	}
}

public class PlayTweenManager
{
	private TweenList m_TweenList = new TweenList();

	private TweenList m_DelayTweenList = new TweenList();

	private TextBroadCastSceneManager m_Manager;

	private int m_CurLayer;

	public bool bStart;

	public void Init(TextBroadCastSceneManager manager)
	{
		this.m_Manager = manager;
		this.m_TweenList.Init();
		this.m_DelayTweenList.Init();
	}

	public void OnEnter()
	{
		this.m_TweenList.clear();
		this.m_DelayTweenList.clear();
		this.bStart = false;
	}

	public void Update()
	{
		if (this.m_TweenList.Count() == 0 && this.m_DelayTweenList.Count() == 0)
		{
			if (!this.m_Manager.m_On && !this.bStart)
			{
				this.m_Manager.SetOn();
			}
		}
		else
		{
			// Tweens whose objects were deactivated in the hierarchy get no finish event, so they
			// are finished here; the scan stops once every counted entry has been seen.
			int num = this.m_TweenList.Count();
			int num2 = 0;
			for (int i = 0; i < this.m_TweenList.m_AniList.Length; i++)
			{
				if (this.m_TweenList.m_AniList[i].tween != null)
				{
					num2++;
					if (!this.m_TweenList.m_AniList[i].tween.gameObject.activeInHierarchy)
					{
						this.OnAniFinish(this.m_TweenList.m_AniList[i].tween);
					}
				}
				if (num == num2)
				{
					break;
				}
			}
		}
	}

	public bool IsPlay()
	{
		// bStart stays true from the first ResetPlay until OnAniFinish drains both lists.
		return this.bStart || this.m_DelayTweenList.Count() + this.m_TweenList.Count() != 0;
	}

	public bool CheckDelayTweenList()
	{
		// Returns true only when nothing was waiting, which lets OnAniFinish treat the sequence as
		// done.
		if (this.m_DelayTweenList.Count() == 0)
		{
			return true;
		}
		this.m_CurLayer = this.m_DelayTweenList.GetMinLayer();
		int num = this.m_DelayTweenList.Count();
		int num2 = 0;
		for (int i = 0; i < this.m_DelayTweenList.m_AniList.Length; i++)
		{
			if (this.m_DelayTweenList.m_AniList[i].tween != null && this.m_DelayTweenList.m_AniList[i].m_Layer == this.m_CurLayer)
			{
				if (this.m_DelayTweenList.m_AniList[i].OnStart != null)
				{
					this.m_DelayTweenList.m_AniList[i].OnStart();
				}
				// ResetPlay passes its layer gate because m_CurLayer equals this item's layer. It
				// copies the item's fields before Delete clears them, so this order matters.
				// OnStart is called above because ResetPlay(Item) passes no start callback.
				this.ResetPlay(this.m_DelayTweenList.m_AniList[i]);
				this.m_DelayTweenList.Delete(i);
			}
			if (this.m_DelayTweenList.m_AniList[i].tween != null)
			{
				num2++;
			}
			if (num == num2)
			{
				break;
			}
		}
		return false;
	}

	private bool LayerCheck(int Layer)
	{
		return this.m_CurLayer >= Layer;
	}

	private void ResetPlay(TweenListItem Item)
	{
		this.ResetPlay(Item.tween, TextBroadCastSceneManager.INTERVARSPEED, Item.OnFinish, Item.m_Layer, null);
	}

	public void ResetPlayAll(GameObject go, float Speed, int Layer, ClickDelegate finish = null, ClickDelegate start = null)
	{
		UITweener[] components = go.GetComponents<UITweener>();
		if (components.Length <= 0)
		{
			Debug.LogError("ResetPlayAll mTweens.Length = 0");
			return;
		}
		for (int i = 0; i < components.Length; i++)
		{
			if (!components[i].enabled)
			{
				components[i].enabled = true;
			}
			// Each tweener on the object is listed separately with the same finish callback, so
			// that callback runs once per tweener.
			this.ResetPlay(components[i], Speed, finish, Layer, start);
		}
	}

	public void ResetPlay(UITweener Tweener, float Speed, ClickDelegate finish = null, int Layer = 0, ClickDelegate start = null)
	{
		// m_CurLayer is 0 until the first finish resets it to 10; while nothing is playing or
		// waiting, any layer may start at once.
		if (this.m_TweenList.Count() + this.m_DelayTweenList.Count() != 0 && !this.LayerCheck(Layer))
		{
			// Example: with layer 1 playing, m_CurLayer is 1, so a layer 2 request waits here,
			// while a layer 0 or 1 request plays now and sets m_CurLayer to its own layer.
			if (!this.m_DelayTweenList.Insert(Tweener, finish, Layer, start))
			{
				Debug.LogError("m_DelayTweenList Insert Failed");
			}
			return;
		}
		this.m_CurLayer = Layer;
		if (this.m_TweenList.Insert(Tweener, finish, Layer, start))
		{
			if (!Tweener.gameObject.activeSelf)
			{
				Tweener.gameObject.SetActive(true);
			}
			// Example: a DefaultDuration of 1 second at Speed 2 plays in 0.5 seconds.
			Tweener.duration = Tweener.DefaultDuration / Speed;
			Tweener.style = UITweener.Style.Once;
			Tweener.ResetToBeginning();
			Tweener.PlayForward();
			// Every played tween reports back to OnAniFinish, which drives the list bookkeeping.
			Tweener.onFinish = new UITweener.FinishedDelegate(this.OnAniFinish);
			this.m_Manager.m_On = false;
			this.bStart = true;
			if (start != null)
			{
				start();
			}
		}
		else
		{
			Debug.LogError("TweenList Insert Failed");
		}
	}

	public void ForceStop(GameObject go)
	{
		UITweener[] components = go.GetComponents<UITweener>();
		if (components.Length <= 0)
		{
			return;
		}
		for (int i = 0; i < components.Length; i++)
		{
			// Only the playing list is cleared. The tweener itself is not stopped, and the finish
			// callback of the removed entry is not run.
			int num = this.m_TweenList.Find(components[i]);
			if (num != -1)
			{
				this.m_TweenList.Delete(num);
			}
		}
	}

	public void OnAniFinish(UITweener go)
	{
		this.m_TweenList.Finish(go);
		// The delayed layer starts only after every playing tween has finished, and m_CurLayer
		// returns to 10 once nothing is left.
		if (this.m_TweenList.Count() == 0 && this.CheckDelayTweenList())
		{
			this.m_Manager.m_SceneUI.GoPlay(false);
			this.m_CurLayer = 10;
			this.bStart = false;
		}
	}
}
