/*
 * Step enumerations for the home run derby: basic AI and user round steps, info panel kinds, and
 * in-game steps including rematch.
 */
using UnityEngine;

public enum HRDerby_Basic_Step
{
	NONE = 0,
	AI_ROUND_START,
	AI_ROUND_SIMUL_END,
	USER_PLAY_WAIT,
	USER_PLAY,
	USER_VS_AI_REMATCH,
	END,
}

public enum HRDerby_InfoUIType
{
	Intro = 0,
	Intro_Final,
	Result,
	RematchPopup,
}

public enum HRDerby_Ingame_Step
{
	None = 0,
	Introduce,
	UserPlayReady,
	RematchUserPlayReady,
	UserPlay,
	FinalIntroduce,
	AIPlay,
	Result,
	RematchPopup,
	RematchUserPlay,
	END,
}
