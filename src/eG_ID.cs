/// <summary>
/// String ids of the in-game alerts; the title is the common notice title, the messages have their
/// own ids from 9000201 on.
/// </summary>
public enum eG_ID
{
	eG_ALERT_popup_title_attention = 220567,
	eG_ALERT_cannot = 9000201,
	eG_ALERT_intervene_not_enough_key = 9000202,
	eG_ALERT_BATTLEMODE_EVENT = 9000203,
	eG_ALERT_BATTLE_LIVE = 9000204,
	eG_ALERT_BATTLE_LIVE_2 = 9000205,
}
