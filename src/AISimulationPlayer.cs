/*
 * Wraps one player card for the AI game simulation, turning its base, item, staff, condition and
 * stamina values into clamped 40–100 ratings and keeping that game's record counts.
 * SetPlayerCardInfo must run before any rating method, because those read the base info it
 * creates. Most ratings go through a raw method that clamps once, then a public wrapper that may
 * add the season buff and clamps again. The catch checks combine the ratings with
 * m_DefensePosition and values read from the level manager's simulation data. CalcPitcherStrength
 * and the Add methods change the wrapped card's stamina and today's record.
 */
using UnityEngine;
using System.Collections.Generic;

public class AISimulationPlayer
{
    private PlayerCard m_PlayerCard = new PlayerCard();
    /// <summary>
    /// Null until SetPlayerCardInfo accepts a card, and Init does not clear it, so rating methods
    /// called before any card is set would dereference null.
    /// </summary>
    private BPlayerCardBaseInfo m_pCardBaseInfo;
    public List<LeagueMissionData> datalist = new List<LeagueMissionData>();
    
    public int m_HoldConditionOutCount;

    public BPLAYER_RP_SLOT m_ReliefSlot = BPLAYER_RP_SLOT.eBRPS_START;

    /// <summary>
    /// Center point for IsCatch, IsBoundCatch and the gizmo sphere, so it must be set to the
    /// fielder's spot before those run.
    /// </summary>
    public Vector3 m_DefensePosition = new Vector3(0f, 0f, 0f);

    #region Methods

    /// <summary>
    /// Resets the card and the per-game fields, but leaves m_pCardBaseInfo and datalist as they
    /// were.
    /// </summary>
    public void Init()
    {
        this.m_PlayerCard.Init();
        this.m_ReliefSlot = BPLAYER_RP_SLOT.eBRPS_START;
        this.m_HoldConditionOutCount = 0;
        this.m_DefensePosition = new Vector3(0f, 0f, 0f);

    }



    public void SetPlayerCardInfo(PlayerCard playerCard, bool bStarting)
    {
        // A null card or a card ID of zero or below is ignored, leaving whatever card and base
        // info were set before.
        if (playerCard != null)
        {
            if (playerCard.GetCardID() > 0)
            {
                //---------------------------------------------------------------------
                this.m_PlayerCard.SetCardInfo(playerCard);
                this.m_PlayerCard.SetLinkRecord(playerCard);

                // Today's games count is set rather than added to: 1 for a starter, 0 for anyone
                // else.
                int nValue = (bStarting) ? 1 : 0;
                this.m_PlayerCard.SetTodayRecordValue(PLAYERCARD_RECORD.GAMES, nValue, false);
                //---------------------------------------------------------------------
                this.m_pCardBaseInfo = new BPlayerCardBaseInfo();
                this.m_pCardBaseInfo.initialize(playerCard.GetCardID());
                //---------------------------------------------------------------------
                // 스태미너 설정
                if (GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_LEAGUE)
                {
                    this.m_PlayerCard.SetMaxLeagueStamina(this.m_pCardBaseInfo.GetCommonStrength());
                }
                else
                {
                    this.m_PlayerCard.SetMaxStamina(this.m_pCardBaseInfo.GetCommonStrength());

                    if (GlobalData.g_bTestMode)
                    {
                        this.m_PlayerCard.SetFullStamina();
                    }
                }
                //---------------------------------------------------------------------
            }
        }
    }

    public PlayerCard GetPlayerCardInfo()
    {
        return this.m_PlayerCard;
    }

    public BPlayerCardBaseInfo GetPlayerCardBaseInfo()
    {
        return this.m_pCardBaseInfo;
    }

    /// <summary>
    /// Plain mean of the position rating and the throw rating; with both in 40–100, the result
    /// stays in 40–100.
    /// </summary>
    public float GetSBThrowStat()
    {
        return (this.GetPositionStat() + this.CommonThrow()) / 2.0f;
    }

    public float GetCatchRange()
    {
        // Defence counts fully, while position and throw count half each. Example: defence 80,
        // position 60 and throw 70 give (80 + 30 + 35) / 2 = 72.5.
        float origStatusVal = (this.CommonDefence() + this.GetPositionStat() / 2.0f + this.CommonThrow() / 2.0f) / 2.0f;

        float statusMin = 0f;
        float statusMax = 0f;
        // The result is used as the Lerp factor below, and Mathf.Lerp clamps that factor to 0..1.
        float stat = Utility.Rate(40f, 100f, origStatusVal);

        float range = 0f;

        // Defense positions 7, 8 and 9 read the outfielder settings; every other position, the
        // pitcher's included, reads the infielder ones.
        if ((this.m_PlayerCard.GetCurrGameDefensePosition() == 7) ||
            (this.m_PlayerCard.GetCurrGameDefensePosition() == 8) ||
            (this.m_PlayerCard.GetCurrGameDefensePosition() == 9))	// 외야
        {
            statusMin = GlobalData.GetLevelManager().m_AISimulationData.GetData(AI_SIMULATION_DATA.eASD_OUTFIELDER_RANGE_MIN);
            statusMax = GlobalData.GetLevelManager().m_AISimulationData.GetData(AI_SIMULATION_DATA.eASD_OUTFIELDER_RANGE_MAX);
            range = UnityEngine.Mathf.Lerp(statusMin, statusMax, stat);
            // The range also grows linearly with the raw value, on top of the interpolated base
            // range.
            range += origStatusVal * GlobalData.GetLevelManager().m_AISimulationData.GetData(AI_SIMULATION_DATA.eASD_OUTFIELDER_STAT_PER_RANGE);
        }
        else
        {
            statusMin = GlobalData.GetLevelManager().m_AISimulationData.GetData(AI_SIMULATION_DATA.eASD_INFIELDER_RANGE_MIN);
            statusMax = GlobalData.GetLevelManager().m_AISimulationData.GetData(AI_SIMULATION_DATA.eASD_INFIELDER_RANGE_MAX);
            range = UnityEngine.Mathf.Lerp(statusMin, statusMax, stat);
            range += origStatusVal * GlobalData.GetLevelManager().m_AISimulationData.GetData(AI_SIMULATION_DATA.eASD_INFIELDER_STAT_PER_RANGE);
        }

        return range;
    }

    /** 아웃존 안에있는지 여부 */
    public bool IsCatch(Vector3 pos)
    {
        float catchRange = this.GetCatchRange();
        // The check uses a strict less-than, so a ball exactly at the catch range counts as not
        // caught.
        if (Vector3.Distance(this.m_DefensePosition, pos) < catchRange)
        {
            return true;
        }

        return false;
    }

    public bool IsBoundCatch(Vector3 pos)
    {
        float catchRange = this.GetCatchRange();
        // The extra reach is a percentage of the catch range, and that percentage always comes
        // from the outfielder setting, whatever the position. Example: range 10 and a setting of
        // 20 give 2 extra, so the limit is 12.
        float plusRange = (catchRange * GlobalData.GetLevelManager().m_AISimulationData.GetData(AI_SIMULATION_DATA.eASD_OUTFIELDER_STAT_PER_RANGE)) / 100.0f;

        if (Vector3.Distance(this.m_DefensePosition, pos) < (catchRange + plusRange))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Applies the season buff to the already clamped raw control and clamps again. Example: a raw
    /// 38 becomes 40, then 45 with a buff of 5; a raw 120 becomes 100, and 105 is cut back to 100.
    /// </summary>
    public float PitcherControl(bool bSeasonBuff = true)
    {
        float origControl = this.PitcherOrigControl();

        return LimitStat(origControl, bSeasonBuff);
    }

    public float PitcherOrigControl()
    {
        // The uniform bonus lookup is told whether the card has a nonzero unique ID; the same test
        // appears in every item-stat lookup below.
        int itemStat = (int)GameRule.GetUniformItemStat(this.m_PlayerCard.GetTeamID(), ItemStat.E_STAT_CATEGORY.E_BALL_CONTROL, (this.m_PlayerCard.GetUniqueID() == 0 ? false : true));
        int staffStat = (int)GameRule.GetStaffBuff(this.m_PlayerCard.GetTeamID(), this.m_pCardBaseInfo.GetTeamNo(), PLAYERCARD_ADD_STAT.P_CONTROL);
        float control = GameRule.CalcStat((int)this.m_pCardBaseInfo.GetPitcherControl(), this.m_PlayerCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.P_CONTROL), (int)staffStat, (int)itemStat, m_PlayerCard.GetGameCondition());

        // The pitcher's rating for his current pitcher slot is a percentage scale. Example:
        // control 80 with a slot rating of 90 gives 72.
        float positionScale = this.m_pCardBaseInfo.GetPitcherPositionStat(this.m_PlayerCard.GetPitcherSlot()) / 100.0f;
        float retCon = control * positionScale;

        // Clamped without the buff, so raw values can be compared across modes; the public wrapper
        // adds the buff.
        return LimitStat(retCon);
    }
    /// <summary>
    /// 구속
    /// </summary>
    /// <returns></returns>
    public float PitcherSpeed(bool bSeasonBuff = true)
    {
        float origSpeed = this.PitcherOrigSpeed();

        return LimitStat(origSpeed, bSeasonBuff);
    }

    public float PitcherOrigSpeed()
    {
        int itemStat = (int)GameRule.GetUniformItemStat(this.m_PlayerCard.GetTeamID(), ItemStat.E_STAT_CATEGORY.E_BALL_SPEED, (this.m_PlayerCard.GetUniqueID() == 0 ? false : true));
        int staffStat = (int)GameRule.GetStaffBuff(this.m_PlayerCard.GetTeamID(), this.m_pCardBaseInfo.GetTeamNo(), PLAYERCARD_ADD_STAT.P_SPEED);
        float speed = GameRule.CalcStat((int)this.m_pCardBaseInfo.GetPitcherSpeed(), this.m_PlayerCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.P_SPEED), (int)staffStat, (int)itemStat, m_PlayerCard.GetGameCondition());

        float positionScale = this.m_pCardBaseInfo.GetPitcherPositionStat(this.m_PlayerCard.GetPitcherSlot()) / 100.0f;
        float retSpeed = speed * positionScale;

        return LimitStat(retSpeed);
    }
    /// <summary>
    /// 정신력
    /// </summary>
    /// <returns></returns>
    public float PitcherSpirits(bool bSeasonBuff = true)
    {
        int staffStat = (int)GameRule.GetStaffBuff(this.m_PlayerCard.GetTeamID(), this.m_pCardBaseInfo.GetTeamNo(), PLAYERCARD_ADD_STAT.C_SPIRITS);
        int itemStat = (int)GameRule.GetUniformItemStat(this.m_PlayerCard.GetTeamID(), ItemStat.E_STAT_CATEGORY.E_SPIRIT, (this.m_PlayerCard.GetUniqueID() == 0 ? false : true));
        float spirits = GameRule.CalcStat(this.m_pCardBaseInfo.GetCommonSpirits(), this.m_PlayerCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.C_SPIRITS), (int)staffStat, (int)itemStat, m_PlayerCard.GetGameCondition());

        float positionScale = this.m_pCardBaseInfo.GetPitcherPositionStat(this.m_PlayerCard.GetPitcherSlot()) / 100.0f;
        float retSpirits = spirits * positionScale;

        return LimitStat(retSpirits, bSeasonBuff);
    }
    /// <summary>
    /// 변화구B(가장 좋은거)
    /// </summary>
    /// <returns></returns>
    public float PitcherBallPower()
    {
        // Only the base value and game condition are used here; no added status, staff or item
        // bonus. The season buff is always on.
        float retStat = GameRule.CalcStat(this.m_pCardBaseInfo.GetPitcherBallPower(), 0, 0, 0, m_PlayerCard.GetGameCondition());
        
        float positionScale = this.m_pCardBaseInfo.GetPitcherPositionStat(this.m_PlayerCard.GetPitcherSlot()) / 100.0f;
        float retCon = retStat * positionScale;

        return LimitStat(retCon, true);
    }

    public float PitcherPitchValue(BPLAYER_PITCH pitch)
    {
        // The per-pitch value comes from the card rather than the base info, and it is scaled by
        // the slot rating like the other pitcher ratings.
        float statusVal = GameRule.CalcStat(this.m_PlayerCard.GetPitcherPitchValue(pitch), 0, 0, 0, m_PlayerCard.GetGameCondition());

        float positionScale = this.m_pCardBaseInfo.GetPitcherPositionStat(this.m_PlayerCard.GetPitcherSlot()) / 100.0f;
        float retCon = statusVal * positionScale;

        return LimitStat(retCon, true);
    }
    /// <summary>
    /// 우타컨
    /// </summary>
    /// <returns></returns>
    public float BatterContactR(bool bSeasonBuff = true)
    {
        float contact = this.BatterOrigContactR();

        return LimitStat(contact, bSeasonBuff);
    }
    
    public float BatterOrigContactR()
    {
        // Contact items stack: the bonus for right-hand contact and the general contact bonus are
        // added together before CalcStat.
        int itemStat = (int)GameRule.GetUniformItemStat(this.m_PlayerCard.GetTeamID(), ItemStat.E_STAT_CATEGORY.E_R_CONTACT, (this.m_PlayerCard.GetUniqueID() == 0 ? false : true));
        itemStat += (int)GameRule.GetUniformItemStat(this.m_PlayerCard.GetTeamID(), ItemStat.E_STAT_CATEGORY.E_CONTACT, (this.m_PlayerCard.GetUniqueID() == 0 ? false : true));
        
        int staffStat = (int)GameRule.GetStaffBuff(this.m_PlayerCard.GetTeamID(), this.m_pCardBaseInfo.GetTeamNo(), PLAYERCARD_ADD_STAT.B_RCONTACT);
        float contact = GameRule.CalcStat(m_pCardBaseInfo.GetBatterContactR(), m_PlayerCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.B_RCONTACT), (int)staffStat, (int)itemStat, m_PlayerCard.GetGameCondition());

        // In league mode, batter ratings are scaled by the card's current stamina rate, so tired
        // batters lose contact and power.
        if (GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_LEAGUE)
        {
            contact = GameRule.CalcBatterStaminaStat(contact, this.m_PlayerCard.GetCurrentStaminaRate());
        }

        return LimitStat(contact);
    }

    public float BatterPower(bool bSeasonBuff = true)
    {
        float power = this.BatterOrigPower();

        return LimitStat(power, bSeasonBuff);
    }

    public float BatterOrigPower()
    {
        int itemStat = (int)GameRule.GetUniformItemStat(this.m_PlayerCard.GetTeamID(), ItemStat.E_STAT_CATEGORY.E_POWER, (this.m_PlayerCard.GetUniqueID() == 0 ? false : true));
        int staffStat = (int)GameRule.GetStaffBuff(this.m_PlayerCard.GetTeamID(), this.m_pCardBaseInfo.GetTeamNo(), PLAYERCARD_ADD_STAT.B_POWER);
        float power = GameRule.CalcStat(m_pCardBaseInfo.GetBatterPower(), m_PlayerCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.B_POWER), (int)staffStat, (int)itemStat, m_PlayerCard.GetGameCondition());

        if (GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_LEAGUE)
        {
            power = GameRule.CalcBatterStaminaStat(power, this.m_PlayerCard.GetCurrentStaminaRate());
        }

        return LimitStat(power);
    }
    /// <summary>
    /// 좌타컨
    /// </summary>
    /// <returns></returns>
    public float BatterContactL(bool bSeasonBuff = true)
    {
        float contact = this.BatterOrigContactL();

        return LimitStat(contact, bSeasonBuff); 
    }

    public float BatterOrigContactL()
    {
        int itemStat = (int)GameRule.GetUniformItemStat(this.m_PlayerCard.GetTeamID(), ItemStat.E_STAT_CATEGORY.E_L_CONTACT, (this.m_PlayerCard.GetUniqueID() == 0 ? false : true));
        itemStat += (int)GameRule.GetUniformItemStat(this.m_PlayerCard.GetTeamID(), ItemStat.E_STAT_CATEGORY.E_CONTACT, (this.m_PlayerCard.GetUniqueID() == 0 ? false : true));

        int staffStat = (int)GameRule.GetStaffBuff(this.m_PlayerCard.GetTeamID(), this.m_pCardBaseInfo.GetTeamNo(), PLAYERCARD_ADD_STAT.B_LCONTACT);
        float contact = GameRule.CalcStat(m_pCardBaseInfo.GetBatterContactL(), m_PlayerCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.B_LCONTACT), (int)staffStat, (int)itemStat, m_PlayerCard.GetGameCondition());

        if (GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_LEAGUE)
        {
            contact = GameRule.CalcBatterStaminaStat(contact, this.m_PlayerCard.GetCurrentStaminaRate());
        }

        return LimitStat(contact);
    }

    public float CommonSpeed(AIPLAYER_ROLE role, bool bSeasonBuff = true)
    {
        float speed = CommonOrigSpeed(role);

        return LimitStat(speed, bSeasonBuff);
    }

    public float CommonOrigSpeed(AIPLAYER_ROLE role)
    {
        int itemStat = (int)GameRule.GetUniformItemStat(this.m_PlayerCard.GetTeamID(), ItemStat.E_STAT_CATEGORY.E_SPEED, (this.m_PlayerCard.GetUniqueID() == 0 ? false : true));
        int staffStat = (int)GameRule.GetStaffBuff(this.m_PlayerCard.GetTeamID(), this.m_pCardBaseInfo.GetTeamNo(), PLAYERCARD_ADD_STAT.C_SPEED);
        float speed = GameRule.CalcStat(m_pCardBaseInfo.GetCommonStatus(BPLAYER_STATCOMMON.eBPS_SPEED), m_PlayerCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.C_SPEED), (int)staffStat, (int)itemStat, m_PlayerCard.GetGameCondition());

        // Stamina scaling here applies only to non-pitchers in league mode; pitchers keep their
        // full speed.
        if ((false == this.m_pCardBaseInfo.IsPitcher()) && (GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_LEAGUE))
        {
            speed = GameRule.CalcBatterStaminaStat(speed, this.m_PlayerCard.GetCurrentStaminaRate());
        }

        return LimitStat(speed);
    }

    public float CommonThrow()
    {
        int staffStat = (int)GameRule.GetStaffBuff(this.m_PlayerCard.GetTeamID(), this.m_pCardBaseInfo.GetTeamNo(), PLAYERCARD_ADD_STAT.C_THROW);
        // Throw takes no uniform item bonus; the item argument is fixed at zero.
        float throwPower = GameRule.CalcStat(m_pCardBaseInfo.GetCommonThrow(), m_PlayerCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.C_THROW), (int)staffStat, 0, m_PlayerCard.GetGameCondition());

        if ((false == this.m_pCardBaseInfo.IsPitcher()) && (GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_LEAGUE))
        {
            throwPower = GameRule.CalcBatterStaminaStat(throwPower, this.m_PlayerCard.GetCurrentStaminaRate());
        }
        float retThrow = throwPower;
        return LimitStat(retThrow, true);
    }

    public float CommonDefence()
    {
        // Defence uses the card's total defense with only game condition applied, and the season
        // buff is always added.
        float throwPower = GameRule.CalcStat(m_PlayerCard.GetTotalDefense(), 0, 0, 0, m_PlayerCard.GetGameCondition());

        if ((false == this.m_pCardBaseInfo.IsPitcher()) && (GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_LEAGUE))
        {
            throwPower = GameRule.CalcBatterStaminaStat(throwPower, this.m_PlayerCard.GetCurrentStaminaRate());
        }
        float retDef = throwPower;
        return LimitStat(retDef, true);
    }

    /// <summary>
    /// Every rating ends here. The season buff is added only when asked for, in league mode, and
    /// only for cards whose unique ID is 0. The result is then clamped to 40–100. Example: 97 plus
    /// a buff of 5 gives 102, returned as 100.
    /// </summary>
    private float LimitStat(float inStat, bool bSeasonBuff = false)
    {
        if (bSeasonBuff && GetPlayerCardInfo().GetUniqueID() == 0 && GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_LEAGUE)
        {
            inStat += GlobalData.g_SeasonBuffValue;
        }

        if (inStat > 100f)
        {
            return 100f;
        }
        else if (inStat < 40f)
        {
            return 40f;
        }

        return inStat;
    }

    /// <summary>
    /// Reads the base spirits alone, with no condition, staff, item or buff, so CalcPitcherStrength
    /// gets a stable 40–100 value.
    /// </summary>
    public float CommonSpirits()
    {
        float spirits = this.m_pCardBaseInfo.GetCommonSpirits();
        float retVal = spirits;
        return LimitStat(retVal);
    }

    /// <summary>
    /// 탈삼진 유도확률.
    /// </summary>
    /// <returns></returns>
    public float GetStrikeOutStat()
    {
        // Speed and control are each clamped to 40–100 first, so their mean also stays in that
        // range.
        return (PitcherSpeed() + PitcherControl()) / 2.0f;
    }

    /// <summary>
    /// 볼넷 유도확률
    /// </summary>
    /// <returns></returns>
    public float GetBaseOnBallsStat()
    {
        return PitcherControl();
    }

    /// <summary>
    /// Mean of the best breaking-ball rating and control.
    /// </summary>
    public float GetPitcherLength()
    {
        return (PitcherBallPower() + PitcherControl()) / 2.0f;
    }

    /// <summary>
    /// 타자 안타 확률.
    /// </summary>
    /// <param name="leftPitcher"></param>
    /// <returns></returns>
    public float GetBatterContact(bool leftPitcher)
    {
        // A true flag returns the right-hand contact rating, and false returns the left-hand one.
        if (leftPitcher)
        {
            return BatterContactR();
        }

        return BatterContactL();
    }
    /// <summary>
    /// 멀리 칠 확률. 누적홈런 = Contact * Length
    /// </summary>
    /// <param name="leftPitcher"></param>
    /// <returns></returns>
    public float GetBatterLength(bool leftPitcher)
    {
        if (leftPitcher)
        {
            // Half of the base split stat, without condition, bonuses or LimitStat, so it is not
            // bound to the 40–100 range.
            return this.m_pCardBaseInfo.GetBatterStatLP() / 2.0f;
        }

        return this.m_pCardBaseInfo.GetBatterStatRP() / 2.0f;
    }

    /// <summary>
    /// 주루중일때(세이프/ 아웃).
    /// </summary>
    /// <returns></returns>
    public float GetBaseRunningStat()
    {
        // Running speed for the first-runner role, times a revision factor from the simulation
        // data; the product is not clamped again.
        return CommonSpeed(AIPLAYER_ROLE.eAPR_1ST_RUNNER) * (float)GlobalData.GetLevelManager().m_AISimulationData.GetData(AI_SIMULATION_DATA.eASD_SB_RUN_REVISION);
    }

   

    public float GetPositionStat()
    {
        // Reads the batter position rating for the position the card is filling in the current
        // game.
        return m_PlayerCard.GetBatterPositionStat((BPLAYER_DEF_POSITION)m_PlayerCard.GetCurrGameDefensePosition());
    }

    



    public void CalcPitcherStrength(PITCHER_ADJ_STRENGTH adjStrength, int pitchCount)
    {
        float stamina = 0f;

        if (adjStrength == PITCHER_ADJ_STRENGTH.ePAS_THROW)
        {
            // Spirits is clamped to 40–100, so this maps it to 0..1. Example: spirits 70 gives
            // 0.5, the midpoint of the two table values.
            float sprits = (this.CommonSpirits() - 40f) / 60f;
            float maxStamina = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_SPRITS_THROW_100);
            float minStamina = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_SPRITS_THROW_40);
            float retStamina = UnityEngine.Mathf.Lerp(minStamina, maxStamina, sprits);
            // A normal throw costs its per-pitch amount times pitchCount. Hits, home runs and
            // winning shots cost one amount per call.
            stamina = retStamina * (float)pitchCount;
        }
        else if (adjStrength == PITCHER_ADJ_STRENGTH.ePAS_HIT)
        {
            float sprits = (this.CommonSpirits() - 40f) / 60f;
            float maxStamina = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_SPRITS_HIT_100);
            float minStamina = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_SPRITS_HIT_40);
            float retStamina = UnityEngine.Mathf.Lerp(minStamina, maxStamina, sprits);
            stamina = retStamina;
        }
        else if (adjStrength == PITCHER_ADJ_STRENGTH.ePAS_HOMERUN)
        {
            float sprits = (this.CommonSpirits() - 40f) / 60f;
            float maxStamina = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_SPRITS_HOMERUN_100);
            float minStamina = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_SPRITS_HOMERUN_40);
            float retStamina = UnityEngine.Mathf.Lerp(minStamina, maxStamina, sprits);
            stamina = retStamina;
        }
        else if (adjStrength == PITCHER_ADJ_STRENGTH.ePAS_RUNNER_HOLD)
        {
            // Holding a runner costs a fixed amount that does not depend on spirits.
            stamina = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_CHECK_STRENGTHMINUS);
        }
        else if (adjStrength == PITCHER_ADJ_STRENGTH.ePAS_WINNINGSHOT_THROW)
        {
            float sprits = (this.CommonSpirits() - 40f) / 60f;
            float maxStamina = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_SPRITS_WINNINGSHOT_100);
            float minStamina = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_SPRITS_WINNINGSHOT_40);
            float retStamina = UnityEngine.Mathf.Lerp(minStamina, maxStamina, sprits);
            stamina = retStamina;
        }


        // Any other adjStrength leaves stamina at 0, so the decrement below still runs but removes
        // nothing.
        if (GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_LEAGUE)
        {
            this.m_PlayerCard.DecLeagueStamina(stamina);
        }
        else
        {
            this.m_PlayerCard.DecStamina(stamina);
        }
    }

    /// <summary>
    /// Strikeouts, walks, hit-by-pitches and 1B to HR each also add an at-bat through AddBatterBat.
    /// Runs, RBIs, steals, sacrifices and grand slams do not.
    /// </summary>
    public void AddBatterSO()
    {
        this.AddBatterBat();
        this.m_PlayerCard.AddTodayRecord(PLAYERCARD_RECORD.STRIKEOUTS, 1);
    }

    public void AddPitcherSO()
    {
        this.m_PlayerCard.AddTodayRecord(PLAYERCARD_RECORD.P_STRIKEOUTS, 1);
    }

    public void AddBatterBat()
    {
        this.m_PlayerCard.AddTodayRecord(PLAYERCARD_RECORD.BATS, 1);
    }

    public void AddPitcherOut()
    {
        this.m_PlayerCard.AddTodayRecord(PLAYERCARD_RECORD.OUTS, 1);
    }

    public void AddBatterBB()
    {
        this.AddBatterBat();
        this.m_PlayerCard.AddTodayRecord(PLAYERCARD_RECORD.BALLS, 1);
    }

    public void AddBaterHBP()
    {
        this.AddBatterBat();
        this.m_PlayerCard.AddTodayRecord(PLAYERCARD_RECORD.HITBYPITCH, 1);
    }

    public void AddPitcherBB()
    {
        this.m_PlayerCard.AddTodayRecord(PLAYERCARD_RECORD.P_BALLS, 1);
    }

    public void AddPitcherHBP()
    {
        this.m_PlayerCard.AddTodayRecord(PLAYERCARD_RECORD.P_HITBYPITCH, 1);
    }



    public void AddBatter1B()
    {
        this.AddBatterBat();
        this.m_PlayerCard.AddTodayRecord(PLAYERCARD_RECORD.HIT1, 1);
    }

    public void AddBatter2B()
    {
        this.AddBatterBat();
        this.m_PlayerCard.AddTodayRecord(PLAYERCARD_RECORD.HIT2, 1);
    }

    public void AddBatter3B()
    {
        this.AddBatterBat();
        this.m_PlayerCard.AddTodayRecord(PLAYERCARD_RECORD.HIT3, 1);
    }

    public void AddBatterHR()
    {
        this.AddBatterBat();
        this.m_PlayerCard.AddTodayRecord(PLAYERCARD_RECORD.HOMERUN, 1);
    }

    public void AddBatterGS()
    {
        this.m_PlayerCard.AddTodayRecord(PLAYERCARD_RECORD.GRANDSLAM, 1);
    }

    public void AddPitcherHit()
    {
        this.m_PlayerCard.AddTodayRecord(PLAYERCARD_RECORD.P_HITS, 1);
    }

    /// <summary>
    /// A home run allowed also counts as a hit allowed, so don't call AddPitcherHit as well or the
    /// hit is counted twice.
    /// </summary>
    public void AddPitcherHR()
    {
        this.AddPitcherHit();
        this.m_PlayerCard.AddTodayRecord(PLAYERCARD_RECORD.P_HOMERUN, 1);
    }

    public void AddBatterR()
    {
        this.m_PlayerCard.AddTodayRecord(PLAYERCARD_RECORD.RUNS, 1);
    }

    public void AddPitcherR()
    {
        this.m_PlayerCard.AddTodayRecord(PLAYERCARD_RECORD.P_RUNS, 1);
    }

    public void AddBatterTrySB()
    {
        this.m_PlayerCard.AddTodayRecord(PLAYERCARD_RECORD.STEAL_TRY, 1);
    }

    public void AddRunningOut()
    {
        this.m_PlayerCard.AddTodayRecord(PLAYERCARD_RECORD.RUNNING_OUT, 1);
    }

    public void AddBatterSB()
    {
        this.m_PlayerCard.AddTodayRecord(PLAYERCARD_RECORD.STEAL_SUCCESS, 1);
    }

    public void AddBatterRBI()
    {
        this.m_PlayerCard.AddTodayRecord(PLAYERCARD_RECORD.RBI, 1);
    }

    public void AddBatterSFly()
    {
        this.m_PlayerCard.AddTodayRecord(PLAYERCARD_RECORD.SACRIFICE_FLY, 1);
    }

    public void AddBatterSBunt()
    {
        this.m_PlayerCard.AddTodayRecord(PLAYERCARD_RECORD.SACRIFICE_HIT, 1);
    }

    public void AddBatterDoublePlay(AISimulationPlayer pitcher)
    {
        this.m_PlayerCard.AddTodayRecord(PLAYERCARD_RECORD.DOUBLE_PLAY, 1);
    }

    public void AddPitchingCount()
    {
        this.m_PlayerCard.AddTodayRecord(PLAYERCARD_RECORD.PITCHCOUNT, 1);
    }

    public void AddPitchingBS()
    {
        this.m_PlayerCard.AddTodayRecord(PLAYERCARD_RECORD.BLOWN, 1);
    }

    public void AddPitchingOpponentCount()
    {
        this.m_PlayerCard.AddTodayRecord(PLAYERCARD_RECORD.OPPONENT_AB, 1);
    }

    /// <summary>
    /// Shows the catch zone as a red sphere sized by the current catch range. Gizmos draw only
    /// during a gizmo pass, so a gizmo callback has to call this.
    /// </summary>
    public void OnDrawGizmos()
    {


        Gizmos.color = Color.red;
        Gizmos.DrawSphere(this.m_DefensePosition, GetCatchRange());
    }

    /// <summary>
    /// League mode formats the card's accumulated total record, while other modes format the base
    /// card record. A false argument returns ERA in place of batting average.
    /// </summary>
    public string GetRecordAVG(bool AVG = true)
    {
        if (GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_LEAGUE)
        {
            if (AVG)
            {
                return Utility.ConvertRecordValue(this.m_PlayerCard.GetTotalRecord().GetAVG());
            }
            else
            {
                return Utility.ConvertRecordValue2(this.m_PlayerCard.GetTotalRecord().GetERA());
            }
        }
        else
        {
            if (AVG)
            {
                return Utility.ConvertRecordValue(this.m_pCardBaseInfo.GetPlayerBaseRecord((int)BPLAVER_BASERECORD_BATTER.AVG));
            }
            else
            {
                return Utility.ConvertRecordValue2(this.m_pCardBaseInfo.GetPlayerBaseRecord((int)BPLAVER_BASERECORD_PITCHER.ERA));
            }
        }
    }

    #endregion
}
