/*
 * Shows the player's VIP grade by appending its number to a sprite-name prefix.
 */
using UnityEngine;

public class VipEffectPopup : Mono_UI
{
	// Linkers
	public UISprite grade;

	// Methods
	public override void Init()
	{
		 grade.spriteName = "main_vip_lv0" + GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.btVipGrade; 
	}
}
