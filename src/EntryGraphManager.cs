/*
 * Draws a line graph of the overall ratings of the equipped pitchers or batters, with one point,
 * value label, bar and connecting segment for each slot. SetData stores the mode (pitcher, or
 * batter with or without DH), and ReF redraws using the stored mode. Both clear the widgets, then
 * read the equipped cards from the tutorial manager while a tutorial is active, or from the level
 * manager otherwise, and collect each card's overall into OverRallValue. They then call
 * CalYPosition_N_Color, Setstrig and makeGraph in that order, because each step reads the point
 * positions set by the step before. OverRallValue and OverRall_Y are the shared state, filled slot
 * by slot in the same order.
 */
using System.Collections.Generic;
using UnityEngine;

public class EntryGraphManager : MonoBehaviour
{
	public GameObject PitcherGroup;

	public GameObject BatterGroup;

	public GameObject PointGroup;

	/// <summary>
	/// Set after the first full draw. Setstrig writes the slot names only while this is false.
	/// </summary>
	private bool Init;

	private bool IsPitcher;

	private bool WithDH;

	public UILabel m_Position;

	public UILabel[] PitcherLabelList = new UILabel[11];

	public UILabel[] BatteLabelList = new UILabel[9];

	public UISprite[] PointList = new UISprite[11];

	public UISprite[] LineList = new UISprite[11];

	public UISprite[] LineList2 = new UISprite[11];

	public UILabel[] OverRallLabelList = new UILabel[11];

	/// <summary>
	/// Holds the overall for each slot, in the order the card manager returns the equipped cards.
	/// </summary>
	private List<uint> OverRallValue = new List<uint>();

	/// <summary>
	/// Holds the Y position for each slot, computed from OverRallValue. Values are appended, so the
	/// list must be cleared before each redraw.
	/// </summary>
	private List<float> OverRall_Y = new List<float>();

	/// <summary>
	/// Hides every slot widget and empties both lists. The redraw methods rely on this because
	/// CalYPosition_N_Color appends to OverRall_Y rather than overwriting it.
	/// </summary>
	public void deleteData()
	{
		if (OverRallValue.Count > 0)
		{
			OverRallValue.Clear();
		}
		if (OverRall_Y.Count > 0)
		{
			OverRall_Y.Clear();
		}
		for (int i = 0; i < PointList.Length; i++)
		{
			PointList[i].gameObject.SetActive(false);
			LineList[i].gameObject.SetActive(false);
			LineList2[i].gameObject.SetActive(false);
			PitcherLabelList[i].gameObject.SetActive(false);
			OverRallLabelList[i].gameObject.SetActive(false);
		}
		for (int j = 0; j < BatteLabelList.Length; j++)
		{
			BatteLabelList[j].gameObject.SetActive(false);
		}
	}

	public void SetData(bool pitcher = false, bool DH = false)
	{
		IsPitcher = pitcher;
		deleteData();
		// Stored so that ReF can fetch the same batter list again.
		WithDH = DH;
		if (IsPitcher)
		{
			BatterGroup.SetActive(false);
			PitcherGroup.SetActive(true);
			PlayerCard[] EquipPitcherCardList = null;
			if (Singlton<TutoManager>.I.GetActive())
			{
				Singlton<TutoManager>.I.m_MyTeamPlayerCardManager.GetEquipPitcherCardList(out EquipPitcherCardList);
			}
			else
			{
				GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetEquipPitcherCardList(out EquipPitcherCardList);
			}
			for (int j = 0; j < EquipPitcherCardList.Length; j++)
			{
				// Pitchers read their overall with false, and batters further down read it with
				// true.
				int overall = EquipPitcherCardList[j].GetOverall(false);
				OverRallValue.Add((uint)overall);
			}
			for (int k = 0; k < PitcherLabelList.Length; k++)
			{
				PitcherLabelList[k].gameObject.SetActive(true);
				PointList[k].gameObject.SetActive(true);
				LineList2[k].gameObject.SetActive(true);
				LineList[k].gameObject.SetActive(true);
				OverRallLabelList[k].gameObject.SetActive(true);
			}
			m_Position.text = BCommonStringTBL.GetStringG(220111u);
		}
		else
		{
			BatterGroup.SetActive(true);
			PitcherGroup.SetActive(false);
			PlayerCard[] EquipBatterCardList = null;
			// With DH the batter list is requested as BATTER_TYPE.DH, otherwise as NONEDH.
			if (WithDH)
			{
				if (Singlton<TutoManager>.I.GetActive())
				{
					Singlton<TutoManager>.I.m_MyTeamPlayerCardManager.GetEquipBatterCardList(out EquipBatterCardList, BATTER_TYPE.DH);
				}
				else
				{
					GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetEquipBatterCardList(out EquipBatterCardList, BATTER_TYPE.DH);
				}
			}
			else if (Singlton<TutoManager>.I.GetActive())
			{
				Singlton<TutoManager>.I.m_MyTeamPlayerCardManager.GetEquipBatterCardList(out EquipBatterCardList, BATTER_TYPE.NONEDH);
			}
			else
			{
				GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetEquipBatterCardList(out EquipBatterCardList, BATTER_TYPE.NONEDH);
			}
			if (OverRallValue.Count > 0)
			{
				OverRallValue.Clear();
			}
			for (int l = 0; l < EquipBatterCardList.Length; l++)
			{
				int overall2 = EquipBatterCardList[l].GetOverall(true);
				OverRallValue.Add((uint)overall2);
			}
			for (int m = 0; m < BatteLabelList.Length; m++)
			{
				BatteLabelList[m].gameObject.SetActive(true);
				PointList[m].gameObject.SetActive(true);
				LineList[m].gameObject.SetActive(true);
				LineList2[m].gameObject.SetActive(true);
				OverRallLabelList[m].gameObject.SetActive(true);
			}
			m_Position.text = BCommonStringTBL.GetStringG(7000157u).ToUpper();
		}
		// Order matters: points are positioned first, labels are placed relative to them, and the
		// bars and segments are sized from them.
		CalYPosition_N_Color();
		Setstrig();
		makeGraph();
		Init = true;
		// makeGraph sizes the vertical bars, but they are hidden here, so only the points, labels
		// and connecting segments stay visible.
		for (int i = 0; i < LineList.Length; i++)
		{
			LineList[i].gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Same redraw as SetData, but it reuses the stored IsPitcher and WithDH and leaves the
	/// position title unchanged.
	/// </summary>
	public void ReF()
	{
		deleteData();
		if (IsPitcher)
		{
			BatterGroup.SetActive(false);
			PitcherGroup.SetActive(true);
			PlayerCard[] EquipPitcherCardList = null;
			if (Singlton<TutoManager>.I.GetActive())
			{
				Singlton<TutoManager>.I.m_MyTeamPlayerCardManager.GetEquipPitcherCardList(out EquipPitcherCardList);
			}
			else
			{
				GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetEquipPitcherCardList(out EquipPitcherCardList);
			}
			for (int j = 0; j < EquipPitcherCardList.Length; j++)
			{
				int overall = EquipPitcherCardList[j].GetOverall(false);
				OverRallValue.Add((uint)overall);
			}
			for (int k = 0; k < PitcherLabelList.Length; k++)
			{
				PitcherLabelList[k].gameObject.SetActive(true);
				PointList[k].gameObject.SetActive(true);
				LineList2[k].gameObject.SetActive(true);
				LineList[k].gameObject.SetActive(true);
				OverRallLabelList[k].gameObject.SetActive(true);
			}
		}
		else
		{
			BatterGroup.SetActive(true);
			PitcherGroup.SetActive(false);
			PlayerCard[] EquipBatterCardList = null;
			if (WithDH)
			{
				if (Singlton<TutoManager>.I.GetActive())
				{
					Singlton<TutoManager>.I.m_MyTeamPlayerCardManager.GetEquipBatterCardList(out EquipBatterCardList, BATTER_TYPE.DH);
				}
				else
				{
					GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetEquipBatterCardList(out EquipBatterCardList, BATTER_TYPE.DH);
				}
			}
			else if (Singlton<TutoManager>.I.GetActive())
			{
				Singlton<TutoManager>.I.m_MyTeamPlayerCardManager.GetEquipBatterCardList(out EquipBatterCardList, BATTER_TYPE.NONEDH);
			}
			else
			{
				GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetEquipBatterCardList(out EquipBatterCardList, BATTER_TYPE.NONEDH);
			}
			if (OverRallValue.Count > 0)
			{
				OverRallValue.Clear();
			}
			for (int l = 0; l < EquipBatterCardList.Length; l++)
			{
				int overall2 = EquipBatterCardList[l].GetOverall(true);
				OverRallValue.Add((uint)overall2);
			}
			for (int m = 0; m < BatteLabelList.Length; m++)
			{
				BatteLabelList[m].gameObject.SetActive(true);
				PointList[m].gameObject.SetActive(true);
				LineList[m].gameObject.SetActive(true);
				LineList2[m].gameObject.SetActive(true);
				OverRallLabelList[m].gameObject.SetActive(true);
			}
		}
		CalYPosition_N_Color();
		Setstrig();
		makeGraph();
		Init = true;
		for (int i = 0; i < LineList.Length; i++)
		{
			LineList[i].gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Maps each overall onto one of four vertical bands, each with its own base Y and color. The
	/// rating above the band's floor is scaled so that 30 units span the band, and only that offset
	/// is rounded, so the fractional base is kept.
	/// </summary>
	private void CalYPosition_N_Color()
	{
		float num = 0f;
		float num2 = 30f;
		for (int i = 0; i < PointList.Length; i++)
		{
			Color color;
			// Each band test passes before its subtraction runs, so the unsigned subtraction never
			// wraps. Example: 85 gives -4.77 + round(30 / 25 * 10) = -4.77 + 12 = 7.23.
			if (OverRallValue[i] > 74)
			{
				num = -4.77f;
				float num3 = 25f;
				float num4 = num2 / num3;
				float num5 = OverRallValue[i] - 75;
				num += (float)Mathf.RoundToInt(num4 * num5);
				color = new Color(144f / 255f, 4f / 255f, 4f / 255f, 1f);
			}
			else if (OverRallValue[i] > 64)
			{
				// Example: 70 gives -44.8 + round(30 / 9 * 5) = -44.8 + round(16.67) = -27.8.
				num = -44.8f;
				float num6 = 9f;
				float num7 = num2 / num6;
				float num8 = OverRallValue[i] - 65;
				num += (float)Mathf.RoundToInt(num7 * num8);
				color = new Color(113f / 255f, 158f / 255f, 9f / 255f, 1f);
			}
			else if (OverRallValue[i] > 54)
			{
				// Example: 60 gives -83.45 + round(30 / 9 * 5) = -83.45 + 17 = -66.45.
				num = -83.45f;
				float num9 = 9f;
				float num10 = num2 / num9;
				float num11 = OverRallValue[i] - 55;
				num += (float)Mathf.RoundToInt(num10 * num11);
				color = new Color(4f / 255f, 79f / 255f, 211f / 255f, 1f);
			}
			else
			{
				// Below 55 the whole value is scaled from zero. Example: 54 gives -123.33 +
				// round(30 / 54 * 54) = -93.33.
				num = -123.33f;
				float num12 = 54f;
				float num13 = num2 / num12;
				float num14 = OverRallValue[i];
				num += (float)Mathf.RoundToInt(num13 * num14);
				color = new Color(100f / 255f, 100f / 255f, 100f / 255f, 1f);
			}
			// Each point and its bar share the band color. The connecting segments keep their own
			// color.
			OverRall_Y.Add(num);
			PointList[i].color = color;
			LineList[i].color = color;
		}
		setPointPosition();
	}

	/// <summary>
	/// Each point takes the X of its slot label and the Y from OverRall_Y, so the graph's
	/// horizontal layout comes from where the labels sit in the scene.
	/// </summary>
	private void setPointPosition()
	{
		if (IsPitcher)
		{
			for (int i = 0; i < PitcherLabelList.Length; i++)
			{
				float x = PitcherLabelList[i].transform.localPosition.x;
				float y = OverRall_Y[i];
				Vector3 localPosition = new Vector3(x, y, 0f);
				PointList[i].transform.localPosition = localPosition;
			}
			return;
		}
		for (int j = 0; j < BatteLabelList.Length; j++)
		{
			float x2 = BatteLabelList[j].transform.localPosition.x;
			float y2 = OverRall_Y[j];
			Vector3 localPosition2 = new Vector3(x2, y2, 0f);
			PointList[j].transform.localPosition = localPosition2;
		}
	}

	private void Setstrig()
	{
		if (IsPitcher)
		{
			for (int i = 0; i < PitcherLabelList.Length; i++)
			{
				OverRallLabelList[i].text = OverRallValue[i].ToString();
				// Each value label sits 14 units above its point, so the points must already be
				// positioned.
				Vector3 vector = new Vector3(PointList[i].transform.localPosition.x, PointList[i].transform.localPosition.y + 14f);
				OverRallLabelList[i].transform.localPosition = vector;
			}
		}
		else
		{
			for (int j = 0; j < BatteLabelList.Length; j++)
			{
				OverRallLabelList[j].text = OverRallValue[j].ToString();
				Vector3 vector2 = new Vector3(PointList[j].transform.localPosition.x, PointList[j].transform.localPosition.y + 14f);
				OverRallLabelList[j].transform.localPosition = vector2;
			}
		}
		// Slot names never change, so they are written only on the first draw.
		if (Init)
		{
			return;
		}
		// Fixed role names for the eleven pitcher slots. The batter slots are numbered 1 to 9
		// below.
		PitcherLabelList[0].text = "1SP";
		PitcherLabelList[1].text = "2SP";
		PitcherLabelList[2].text = "3SP";
		PitcherLabelList[3].text = "4SP";
		PitcherLabelList[4].text = "5SP";
		PitcherLabelList[5].text = "RP";
		PitcherLabelList[6].text = "RP";
		PitcherLabelList[7].text = "RP";
		PitcherLabelList[8].text = "LR";
		PitcherLabelList[9].text = "SU";
		PitcherLabelList[10].text = "CP";
		for (int k = 0; k < BatteLabelList.Length; k++)
		{
			int num = k + 1;
			BatteLabelList[k].text = num.ToString();
		}
	}

	/// <summary>
	/// For each slot, sizes a vertical bar from a fixed baseline up to the point, and a segment
	/// from the point to the next one.
	/// </summary>
	private void makeGraph()
	{
		if (IsPitcher)
		{
			for (int i = 0; i < PitcherLabelList.Length; i++)
			{
				float x = PitcherLabelList[i].transform.localPosition.x;
				// The bar's current Y is read before it is moved to -130.6 below, so the first
				// draw uses its scene position. Height example: a bar at -130.6 and a point at
				// -27.8 give (130.6 - 27.8) * 0.125 = 12.85.
				float num = LineList[i].transform.localPosition.y;
				if (num < 0f)
				{
					num *= -1f;
				}
				float num2 = PointList[i].transform.localPosition.y;
				num2 *= -1f;
				float y = (num - num2) * 0.125f;
				LineList[i].transform.localPosition = new Vector3(x, -130.6f);
				LineList[i].transform.localScale = new Vector3(2.3f, y);
				if (i + 1 < PitcherLabelList.Length)
				{
					LineList2[i].transform.localPosition = new Vector3(PointList[i].transform.localPosition.x, PointList[i].transform.localPosition.y);
					// The segment starts at point i, and its length is the distance to the next
					// point scaled by 0.225.
					float y2 = Vector3.Distance(PointList[i].transform.localPosition, PointList[i + 1].transform.localPosition) * 0.225f;
					LineList2[i].transform.localScale = new Vector3(0.5f, y2);
					Vector3 vector = PointList[i].transform.localPosition - PointList[i + 1].transform.localPosition;
					// 57.29578 converts radians to degrees. Atan2 takes x before y, so the angle
					// is measured from the vertical axis. Using 180 minus that angle turns the
					// segment's y axis from point i toward point i+1.
					float num3 = Mathf.Atan2(vector.x, vector.y) * 57.29578f;
					LineList2[i].transform.localRotation = Quaternion.Euler(new Vector3(0f, 0f, 0f - num3 + 180f));
				}
				else
				{
					// The last slot has no next point, so its segment is hidden.
					LineList2[i].gameObject.SetActive(false);
				}
			}
		}
		else
		{
			for (int j = 0; j < BatteLabelList.Length; j++)
			{
				float x2 = BatteLabelList[j].transform.localPosition.x;
				float num4 = LineList[j].transform.localPosition.y;
				if (num4 < 0f)
				{
					num4 *= -1f;
				}
				float num5 = PointList[j].transform.localPosition.y;
				num5 *= -1f;
				// Same bar sizing as the pitcher branch, applied over the nine batter slots.
				float y4 = (num4 - num5) * 0.125f;
				LineList[j].transform.localPosition = new Vector3(x2, -130.6f);
				LineList[j].transform.localScale = new Vector3(2.3f, y4);
				if (j + 1 < BatteLabelList.Length)
				{
					LineList2[j].transform.localPosition = new Vector3(PointList[j].transform.localPosition.x, PointList[j].transform.localPosition.y);
					// Same segment length and rotation as for pitchers. Each batter segment runs
					// to the following batter's point.
					float y5 = Vector3.Distance(PointList[j].transform.localPosition, PointList[j + 1].transform.localPosition) * 0.225f;
					LineList2[j].transform.localScale = new Vector3(0.5f, y5);
					Vector3 vector2 = PointList[j].transform.localPosition - PointList[j + 1].transform.localPosition;
					float num6 = Mathf.Atan2(vector2.x, vector2.y) * 57.29578f;
					LineList2[j].transform.localRotation = Quaternion.Euler(new Vector3(0f, 0f, 0f - num6 + 180f));
				}
				else
				{
					LineList2[j].gameObject.SetActive(false);
				}
			}
		}
	}
}
