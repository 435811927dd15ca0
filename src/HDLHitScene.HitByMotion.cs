/*
 * Runs when the batter's swing reaches its contact frame and decides whether the swing whiffs or
 * produces a batted ball. It first applies the guards and tutorial bypass. It then rejects swings
 * with no pitched ball, swings outside the timing window and swings whose ball misses the contact
 * box, playing a miss motion for each. For a hit, pitcher, batter and contact-offset factors are
 * combined into a power value. The swing timing window picks the direction and launch angle, which
 * combine with that power to set the force. After debug and tutorial overrides, the ball is
 * created, the hit effect is set, and the result is recorded for the current game mode.
 */
using System;
using UnityEngine;

public partial class HDLHitScene : ClassObject
{
    /// <summary>
    /// 타자 타격 모션의 "타격 지점" 프레임에서 호출됩니다.
    /// 스윙 타이밍과 히트존 인디케이터를 판정한 뒤,
    /// 발사각, 방향, 타구 속도를 산출하여 타구를 생성합니다.
    /// </summary>
    public void OnHitByMotion()
    {
        // This flag is set only in an active ATTACK tutorial at scenario index 33. It bypasses the
        // dead-ball and already-hit guards, the no-ball branch, the timing window and the
        // contact-box check, so that scenario always reaches ball creation.
        bool bSkipStateCheck = false;
        if (Singlton<TutoManager>.I.GetActive() == true)
        {
            if (Singlton<TutoManager>.I.GetTutoType() == eTutoType.ATTACK)
            {
                int iSenario = Singlton<TutoManager>.I.GetSenarioIdx();
                if (iSenario == 33)
                {
                    bSkipStateCheck = true;
                }
            }
        }
            
        if (!bSkipStateCheck)
        {
            if (m_bDeadBall)
                return;

            // isHit is set to true below before any miss branch returns. Any swing, even a whiff,
            // blocks further calls for the same pitch until something else clears the flag.
            if (m_SceneState.isHit)
                return;
        }

        // Both zone bounds are distances from the contact reference point. They serve as the
        // timing window here and as the anchors of the pull, shove and cut windows further down.
        float fzoneStart = LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_START_PERONE);
        float fzoneEnd = LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_END_PERONE);

        // 일단 타격이 된 상태.
        m_SceneState.isHit = true;

        // 일단 모션을 보고 무슨 결과가 나오는 지 보자.
        if (!bSkipStateCheck && GlobalData.GetPitcherThrowBall() == null)
        {
            // With no thrown ball, a miss motion plays only if the last batter motion was the hit
            // swing. The method returns either way, and the UI always shows the slow-swing result.
            if (m_PlayerBatter.GetMotionEvent().GetLastMotionType() == PLAYER_MOTION_TYPE.ePMT_B_HIT)
            {
                CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_SWING);
                // On two strikes, one of two swing-out motions is chosen with even odds, since
                // Random.Range(0f, 2f) < 1f is true half the time. Only the non-strikeout branch
                // schedules the batter camera.
                if (m_HDLSceneManager.GetStrikeCount() == 2)
                {
                    if (UnityEngine.Random.Range(0f, 2f) < 1f)
                        PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_SWING_OUT, false);
                        
                    else
                        PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_SWING_OUT_2, false);
                }
                else
                {
                    PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_1, false);
                    CURRENT_BATTER_MOTION = PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_1;

                    // Invoke looks up OnActiveBatterCamera by name and calls it 0.8 seconds later,
                    // so renaming that method breaks this call only at runtime.
                    m_HDLSceneManager.Invoke("OnActiveBatterCamera", 0.8f);

                }
                m_SceneUI.SetActiveHitResult(true, HIT_RESULT_TYPE.eHRT_SWING_SLOW);
            }
            return ;
        }

        // 여기서 부터는 실제 던져진 공이 있는 상황.
        Vector3 vHitPos = GlobalData.GetPitcherThrowBall().transform.position;

        // 실제 홈플레이트로부터 얼마나 떨어진 거리인가?
        float fdistanceSwingToHome = Utility.FABS(vHitPos.z - (LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_THROW_DISTANCE) - 1f));

        // The ball's distance from home is the absolute z gap to one unit short of the throw
        // distance. For example, a throw distance of 18 and a ball z of 16.5 give |16.5 − 17| =
        // 0.5. The ball's x and the batter's hand pick which miss motion plays.
        BALL_POS eBALLPOS = GameRule.GetHutSwingType(vHitPos.x, m_PlayerBatter.IsLeftHitter());

        // An auto hit skips only this timing check. The contact-box check below still applies
        // unless the tutorial bypass is set.
        if (!bSkipStateCheck && !m_bAutoHit)
        {
            // Distances below the zone start show the fast-swing result, and distances above the
            // zone end show the slow-swing result. Both then play the same miss motions.
            if (fdistanceSwingToHome < fzoneStart || fdistanceSwingToHome > fzoneEnd)
            {
                // 아무런 타격도 일어나지 않습니다.
                if (fdistanceSwingToHome < fzoneStart)
                {
                    m_SceneUI.SetActiveHitResult(true, HIT_RESULT_TYPE.eHRT_SWING_FAST);
                }
                else if (fdistanceSwingToHome > fzoneEnd)
                {
                    m_SceneUI.SetActiveHitResult(true, HIT_RESULT_TYPE.eHRT_SWING_SLOW);
                }

                CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_SWING);
                if (m_HDLSceneManager.GetStrikeCount() == 2)
                {
                    if (UnityEngine.Random.Range(0f, 2f) < 1f)
                        PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_SWING_OUT, false);
                    else
                        PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_SWING_OUT_2, false);
                }
                else
                {
                    // The switch has no default case. A ball position other than these three plays
                    // no motion and sets no camera, but the method still returns.
                    switch (eBALLPOS)
                    {
                        case BALL_POS.eBP_LEFT:
                            {
                                PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_1, false);
                                CURRENT_BATTER_MOTION = PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_1;

                                m_HDLSceneManager.Invoke("OnActiveBatterCamera", 0.8f);
                            }
                            break;

                        case BALL_POS.eBP_CENTER:
                            {
                                PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_3, false);
                                CURRENT_BATTER_MOTION = PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_3;

                                m_HDLSceneManager.Invoke("OnActiveBatterCamera", 0.8f);
                            }
                            break;

                        case BALL_POS.eBP_RIGHT:
                            {
                                PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_2, false);
                                CURRENT_BATTER_MOTION = PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_2;

                                m_HDLSceneManager.Invoke("OnActiveBatterCamera", 0.8f);
                            }
                            break;
                    }
                }
                return ;
            }
        }
        
        // nContactBox를 구한다.
        float fContactBox = 0;
        // The batter's contact value is taken against the pitcher's throwing hand: BatterContactL
        // for a left-handed pitcher, BatterContactR otherwise.
        if(m_PlayerPitcher.GetCardBaseInfo().IsLeftThrowHand())
        {
            fContactBox = m_PlayerBatter.m_AIPlayerData.BatterContactL();
        }
        else
        {
            fContactBox = m_PlayerBatter.m_AIPlayerData.BatterContactR();
        }

        Vector3 vBallPos = vHitPos;
        // The hit fails if the ball lies outside the contact box around the hit indicator. The box
        // size depends on fContactBox.
        if (!bSkipStateCheck)
        {
            // 히트존 인디케이터에 들어온 볼인가?
            if (!GameRule.CheckContactBoxExtInside(fContactBox, vBallPos, m_SceneUI.GetHitIndicatorPosition()))
            {
                // 실제 히트존 밖에서 이루어짐 (타격 실패)
                CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_SWING);
                if (m_HDLSceneManager.GetStrikeCount() == 2)
                {
                    if (UnityEngine.Random.Range(0f, 2f) < 1f)
                        PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_SWING_OUT, false);
                    else
                        PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_SWING_OUT_2, false);
                }
                else
                {
                    switch (eBALLPOS)
                    {
                        case BALL_POS.eBP_LEFT:
                            {
                                PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_1, false);
                                CURRENT_BATTER_MOTION = PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_1;

                                m_HDLSceneManager.Invoke("OnActiveBatterCamera", 0.8f);
                            }
                            break;

                        case BALL_POS.eBP_CENTER:
                            {
                                PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_3, false);
                                CURRENT_BATTER_MOTION = PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_3;
                                m_HDLSceneManager.Invoke("OnActiveBatterCamera", 0.8f);
                            }
                            break;

                        case BALL_POS.eBP_RIGHT:
                            {
                                PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_2, false);
                                CURRENT_BATTER_MOTION = PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_2;

                                m_HDLSceneManager.Invoke("OnActiveBatterCamera", 0.8f);
                            }
                            break;
                    }
                }
                return ;
            }

        }

        float nLaunchAngle = 0f;
        float nPullShove = 0f;
        float nHittingForce = 0f;
        
        // (stat − 40) / 60 maps a 40–100 rating onto 0–1. For example, speed 70 gives 0.5 and a
        // pitch value of 85 gives 0.75. The sine of their product, 0.375, is about 0.366; it is
        // scaled and then subtracted from the first constant. A faster, better pitch therefore
        // lowers fThrowPitcItem and weakens the hit.
        float nArbitraryRestitution = (m_PlayerPitcher.m_AIPlayerData.PitcherSpeed() - 40) / 60;
        float nIndividualRestitution = (m_PlayerPitcher.m_AIPlayerData.GetPlayerCardInfo().GetPitcherPitchValue((BPLAYER_PITCH)m_BallType) - 40f) / 60f;
        float fThrowPitcItem = Mathf.Sin(nArbitraryRestitution * nIndividualRestitution) * m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.pitCorrection_throwPitch_2);
        fThrowPitcItem = m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.pitCorrection_throwPitch_1) - fThrowPitcItem;

        // Batter power uses the same 40–100 mapping before the sine. Power 100 gives sin(1) ≈
        // 0.841, which is then scaled by the first constant and offset by the second.
        float fHitPowerItem = (m_PlayerBatter.m_AIPlayerData.BatterPower() - 40f) / 60f;
        fHitPowerItem = Mathf.Sin(fHitPowerItem) * m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.hitCorrection_Power_1) + m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.hitCorrection_Power_2);


        // A bad release multiplies the pitch factor by a table constant. This is applied after the
        // factor has been computed.
        if (m_PitcherRelease == BPLAYER_PITCH_RELEASE.eBPP_RELEASE_BAD)
            fThrowPitcItem *= m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.pitCorrection__throwPitch_ReleseBad);

        // The indicator position is widened to a Vector3 with z = 0. Only the x and y of this
        // offset are used afterwards.
        Vector3 vBallIndicatorPos = vBallPos - (Vector3)m_SceneUI.GetHitIndicatorPosition();

        // 컨택트 수치에 따라 히트존의 크기가 바뀝니다.
        float fHitZone = Mathf.Lerp(LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_CONTACTBOX_EXT_MIN), LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_CONTACTBOX_EXT_MAX), (fContactBox - 40f) / 60f);

        // The hit-zone half-size is interpolated by contact, clamped, so contact at or below 40
        // gives the minimum. Each inverse value equals fHitZone at the indicator centre, 0 at the
        // edge and is negative beyond it. Horizontal offset feeds fInvY and vertical offset feeds
        // fInvZ.
        float fInvY = fHitZone - Mathf.Abs(vBallIndicatorPos.x);
        float fInvZ = fHitZone - Mathf.Abs(vBallIndicatorPos.y);

        // Mathf.Lerp clamps its t, so each factor runs from the second constant (edge or beyond)
        // up to the first plus the second (dead centre). For example, an offset of half the zone
        // gives t = 0.5.
        float fItemHitPosTopBottom = Mathf.Lerp(0, 1, fInvZ / fHitZone) * m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.hitCorrection_HitPosition_TopBottom_1) + m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.hitCorrection_HitPosition_TopBottom_2);
        float fItemHitPosLeftRight = Mathf.Lerp(0, 1, fInvY / fHitZone) * m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.hitCorrection_HitPosition_LeftRight_1) + m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.hitCorrection_HitPosition_LeftRight_2);

        // 1) Start point
        float startPointPull = fzoneStart + m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.hitCorrection_NormalBall_Hit_ShoveStart);
        // The windows are [pull, shove) for pull hits and [shove, cut) for shove hits. A distance
        // before the pull start is a front cut, and anything from the cut start onward is a back
        // cut.
        float startPointShove = fzoneStart + m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.hitCorrection_NormalBall_Hit_ShoveEnd_PullStart);
        float startPointCut = fzoneEnd - m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.hitCorrection_NormalBall_Hit_PullEnd);

        bool bBadingPosBall = false;
        // A ball counts as badly placed only when it is outside the strike zone and its |x|
        // exceeds the bad-ball distance. In that case all three window starts are measured from
        // the zone start.
        if (!GameRule.CheckStrikeZone(LEVEL_MANAGER.m_GameConfig, vBallPos))
        {
            if (vBallPos.x > m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.hitCorrection_BadBall_Hit_Distance) || vBallPos.x < ( -1) * m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.hitCorrection_BadBall_Hit_Distance))
            {
                bBadingPosBall = true;
            }
        }

        bool bDontHit = false;
        if (bBadingPosBall)
        {
            Debug.LogError("좌우로 심하게 빠진 공이었기 때문에 커트될 확률이 높습니다.");
            startPointPull = fzoneStart + m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.hitCorrection_BadBall_Hit_ShoveStart);
            startPointShove = fzoneStart + m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.hitCorrection_BadBall_Hit_ShoveEnd_PullStart);
            startPointCut = fzoneStart + m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.hitCorrection_BadBall_Hit_PullEnd);
        }
        
        // In the pull window, fLerp runs 0–1 and sin(fLerp) tops out near 0.841. The base
        // direction therefore spans 0 to about ±37.9 degrees, positive for left-handed hitters.
        // The integer Random.Range(-20, 20) then adds a whole number from −20 to 19.
        if (startPointPull <= fdistanceSwingToHome && startPointShove > fdistanceSwingToHome)
        {
            float fLerp = (fdistanceSwingToHome - startPointPull) / (startPointShove - startPointPull);

            nPullShove = Mathf.Sin(fLerp) * (m_PlayerBatter.IsLeftHitter() ? 45f : -45f);
            nPullShove += UnityEngine.Random.Range(-20, 20);

            // For example, fLerp = 0.75 gives sin(0.5) ≈ 0.479 of the way from Pull_1 toward
            // Pull_2. Because sin(1) ≈ 0.841, neither half ever fully reaches Pull_2. At this
            // point the launch angle is still a table factor, not degrees.
            if (fLerp > 0.5f)
            {
                nLaunchAngle = m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.hitCorrection_NormalBall_Hit_Pull_1) + Mathf.Sin((fLerp - 0.5f) * 2f) * (m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.hitCorrection_NormalBall_Hit_Pull_2) - m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.hitCorrection_NormalBall_Hit_Pull_1));
            }
            else
            {
                nLaunchAngle = m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.hitCorrection_NormalBall_Hit_Pull_3) + Mathf.Sin((fLerp) * 2f) * (m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.hitCorrection_NormalBall_Hit_Pull_2) - m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.hitCorrection_NormalBall_Hit_Pull_3));
            }
        }
        else if (startPointShove <= fdistanceSwingToHome && startPointCut > fdistanceSwingToHome)
        {
            float fLerp = (fdistanceSwingToHome - startPointShove) / (startPointCut - startPointShove);

            // For a right-handed hitter, the direction runs from −15 at the shove start to about
            // 65 × 0.841 − 15 ≈ 39.7 at the cut start. Left-handed hitters get the mirror image.
            nPullShove =  Mathf.Sin(fLerp) * (m_PlayerBatter.IsLeftHitter() ? -65f : 65f) + (m_PlayerBatter.IsLeftHitter() ? 15f : -15f);
            nLaunchAngle = m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.hitCorrection_NormalBall_Hit_Shove);
        }
        else if (startPointPull > fdistanceSwingToHome)
        {
            // A swing before the pull window marks the ball as a cut. It sends the ball 50–70
            // degrees to the side, which is positive for left-handed hitters.
            bDontHit = true;
            nPullShove = UnityEngine.Random.Range(50f, 70f) * (m_PlayerBatter.IsLeftHitter() ? 1f : -1f);
            nLaunchAngle = m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.hitCorrection_NormalBall_Hit_Cut);

            Debug.LogError("앞쪽 커트 구간입니다. 보정 비율 값은 : " + nLaunchAngle + "이 경우 대부분 파울입니다.");
        }
        else
        {
            // This branch also catches distances at or past the cut start, and any comparison that
            // failed above. It uses the opposite side to the front cut.
            bDontHit = true;
            nPullShove = UnityEngine.Random.Range(50f, 70f) * (m_PlayerBatter.IsLeftHitter() ? -1f : 1f);
            nLaunchAngle = m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.hitCorrection_NormalBall_Hit_Cut);
            Debug.LogError("뒷쪽 커트 구간입니다. 보정 비율 값은 : " + nLaunchAngle + "이 경우 대부분 파울입니다.");
        }

        // 기본적인 파워 팩터에는 이 정도가 적용
        float nLerpPower = nLaunchAngle * fHitPowerItem * fThrowPitcItem * fItemHitPosTopBottom * fItemHitPosLeftRight;

        #region 타구 궤적 결정

        // 몸쪽 타격이냐에 따른 발사각과 타구 속도
        if (startPointPull <= fdistanceSwingToHome && startPointShove > fdistanceSwingToHome)
        {
            // nLerpPower is the window's angle factor times the power, pitch and both offset
            // factors, with no clamping of its own. In the pull window the factor is squared. For
            // example, 0.8 gives t = 0.64 and an angle of 24.2, so the upper force is 336 and the
            // lower 154, giving a force of about 270.5 before the off-centre angle penalty.
            if (vBallIndicatorPos.y < 0.01f)
            {
                // 볼의 상단인가? 하단 쳤는가?
                nLaunchAngle = Mathf.Lerp(5f, 35f, nLerpPower * nLerpPower);
                float nPowarUp = Mathf.Lerp(400f, 300f, (nLaunchAngle - 5f) / 30f);
                float nPowarDown = Mathf.Lerp(250f, 100f, (nLaunchAngle - 5f) / 30f);

                nHittingForce = Mathf.Lerp(nPowarDown, nPowarUp, nLerpPower * nLerpPower);

                nLaunchAngle -= (1 - fItemHitPosTopBottom) * 20f;
            }
            else
            {
                // Contact above the threshold gives a high fly of 55–80 degrees. Here more power
                // lowers the angle, which moves both force bounds toward their larger ends.
                nLaunchAngle = Mathf.Lerp(80f, 55f, nLerpPower * nLerpPower);

                float nPowarUp = Mathf.Lerp(400f, 300f, (nLaunchAngle - 55) / 25f);
                float nPowarDown = Mathf.Lerp(250f, 200f, (nLaunchAngle - 55f) / 25f);

                nHittingForce = Mathf.Lerp(nPowarDown, nPowarUp, nLerpPower * nLerpPower);

                nLaunchAngle -= (1 - fItemHitPosTopBottom) * 20f;
            }
        }
        else
        {
            // The shove and cut windows use a 0.02 threshold and the power value unsquared. For
            // the low branch, the force is computed from the angle before the top-bottom penalty
            // is subtracted.
            if (vBallIndicatorPos.y < 0.02f)
            {
                // 볼의 상단인가? 하단 쳤는가?
                nLaunchAngle = Mathf.Lerp(-30f, 25f, nLerpPower);

                float nPowarUp = Mathf.Lerp(400f, 320f, (nLaunchAngle + 30f) / 55);
                float nPowarDown = Mathf.Lerp(250f, 100f, (nLaunchAngle + 30f) / 55);

                nLaunchAngle -= (1 - fItemHitPosTopBottom) * 20f;
                nHittingForce = Mathf.Lerp(nPowarDown, nPowarUp, nLerpPower);
            }
            else
            {
                nLaunchAngle = Mathf.Lerp(80f, 55f, nLerpPower);

                float nPowarUp = Mathf.Lerp(300f, 250f, (nLaunchAngle - 55) / 25f);
                float nPowarDown = Mathf.Lerp(200f, 150f, (nLaunchAngle - 55) / 25f);

                // Above the ball, off-centre contact adds to the angle rather than subtracting
                // from it, pushing such hits toward pop-ups.
                nLaunchAngle += (1 - fItemHitPosTopBottom) * 20f;
                nHittingForce = Mathf.Lerp(nPowarDown, nPowarUp, nLerpPower);
            }

            // Cut swings discard the computed force and use 300–400 scaled by power. The direction
            // stays in the 50–70 degree foul range.
            if (bDontHit == true)
            {
                nHittingForce = Mathf.Lerp(300f, 400f, nLerpPower);
            }
        }
        #endregion

        // 강제 보정치 결정, 디버그 타입
        #region 히트 포지션 세팅
        if ( m_HDLSceneManager.HitPosSetting )
        {
            // In the debug hit setting, a zero HitPos keeps the real ball position. The angle,
            // direction and force are always replaced, even when they are zero.
            if ( m_HDLSceneManager.HitPos != Vector3.zero )
            {
                vBallPos = m_HDLSceneManager.HitPos;
            }
            nLaunchAngle = m_HDLSceneManager.HitPos_LH;
            nPullShove = m_HDLSceneManager.HitPos_LR;
            nHittingForce = m_HDLSceneManager.HitPos_FORCE;
        }
        #endregion

        // The tutorial overrides come after the debug setting, so in an ATTACK tutorial they win
        // over it.
        if (Singlton<TutoManager>.I.GetActive() == true)
        {
            if (Singlton<TutoManager>.I.GetTutoType() == eTutoType.ATTACK)
            {
                int iSenario = Singlton<TutoManager>.I.GetSenarioIdx();
                if (iSenario == 13)
                {
                    nLaunchAngle = 20.0f;
                    nPullShove = -40.0f;
                    nHittingForce = 300.0f;
                }
                else if (iSenario == 33 || iSenario == 32 || iSenario == 31)
                {
                    nLaunchAngle = 22.0f;
                    nPullShove = 44.0f;
                    nHittingForce = 270.0f;
                }
                else
                {
                    nLaunchAngle = 30.0f;
                    nPullShove = 10.0f;
                    nHittingForce = 500.0f;
                }
            }
        }
        // nLerpPower is passed along unchanged by either override, so it still reflects the
        // computed power.
        CreateHitBall(vBallPos, nLaunchAngle, nPullShove, nHittingForce, nLerpPower);    // 여기서 볼이 만들어짐
        // The large hit effect is always cleared first, then turned back on only for a qualifying
        // hit.
        m_HDLSceneManager.SetEffHitLarge(false, Vector3.zero);

        // A hit qualifies as strong with angle above 20 and force above 250, or angle above 10 and
        // force above 350, or power above 0.95. Cuts are excluded by bDontHit.
        if((nLaunchAngle > 20.0f && nHittingForce > 250.0f) || ( nLaunchAngle > 10.0f && nHittingForce > 350.0f ) || ( nLerpPower > 0.95f ) )
        {
            if(!bDontHit)
            {
                m_HDLSceneManager.SetEffHitLarge(true, vBallPos);
            }
        }
        // The recorded values are the final ones, after the debug and tutorial overrides. Game
        // modes other than these three record nothing.
        switch ( GlobalData.g_eGameMode )
        {
            case (int)GAMEMODE.GAMEMODE_LEAGUE:
                LEVEL_MANAGER.m_GameDataStorage.m_InGameHitBallTempDataDB.WriteData(vBallPos, nLaunchAngle, nPullShove, nHittingForce, true);
                break;
            case (int)GAMEMODE.GAMEMODE_BATTLE:
                LEVEL_MANAGER.m_GameDataStorage.m_InGameHitBallTempDataDB_Battle.WriteData(vBallPos, nLaunchAngle, nPullShove, nHittingForce, true);
                break;
            case (int)GAMEMODE.GAMEMODE_MATCHDAY:
                LEVEL_MANAGER.m_GameDataStorage.m_InGameHitBallTempDataDB_MatchDay.WriteData(vBallPos, nLaunchAngle, nPullShove, nHittingForce, true);
                break;
        }

        // 타격 후 들려줄 사운드
        if (m_HDLSceneManager.m_InningType == INNING_TYPE.eIT_BOTTOM)
            CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_SPECTATOR_CROWD4);
    }
}
