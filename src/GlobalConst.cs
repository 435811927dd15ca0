using UnityEngine;

/// <summary>
/// Fixed tuning values. Steal and base-adjust values read as percentages. Per the header, base
/// adjustment is (timing - 0.15) times the base value, so timing 0.55 with cfBCase1_0Out1B (60)
/// gives 24. Hit timing thresholds rise BAD 0.4 &lt; NORMAL 0.6 &lt; GOOD 0.9 &lt; PERFECT 1.2, and
/// each tier starts at its value. For focus values, 1.0 is the worst case. The AI release radius
/// grows from PERFECT 0.005 to BAD 0.03, so a larger radius is easier to hit. Control widths step
/// 0.01, 0.02, 0.03, 0.05. Inside values are keyed by strike/ball count, with 70 for every other
/// count. Changing the order of any tier set changes which band a value falls in.
/// </summary>
public class GlobalConst
{
    /*
     * Mark: 캐쳐
     */
    // 캐쳐
    /// <summary>
    /// 캐쳐 THPOWER 감소 비율 10%
    /// </summary>
    public const float cfSCatcherTHPowerMinusValue = 10.0f;

    /// <summary>
    /// 캐쳐 THPOWER 증가 비율 20%
    /// </summary>
    public const float cfSCatcherTHPowerPlusValue = 20.0f;


    /* 도루 확률
    * Case1 : 1B 에 주자가 있을 때
    *        주자1 -> 주자2 (90% 확률) : 일반 안타 없을 시 30%
    *        주자1 -> 주자2 (71% 확률) :  일반 안타 없을 시 5%
    *        주자1 -> 주자2 (70% 확률) :  일반 안타 없을 시 2%
    * Case2 : 주자가 1,2B 에 있을 때
    *        주자1 -> 주자2 (90% 확률) :일반 안타 없을 시 40%
    *        주자1 -> 주자2 (71% 확률) :일반 안타 없을 시 10%
    *        주자1 -> 주자2 (70% 확률) :일반 안타 없을 시 3%
    *        주자2 -> 주자3 (90% 확률) : 일반 안타 없을 시 20%
    *        주자2 -> 주자3 (71% 확률) : 일반 안타 없을 시 3%
    *        주자2 -> 주자3 (70% 확률) : 일반 안타 없을 시 2%
    *    
    * Case3 : 모든 주자에 주자가 존재할 때
    *       주자1 -> 주자2 (90% 확률) :일반 안타 없을 시 50%
    *        주자1 -> 주자2 (71% 확률) : 일반 안타 없을 시 15%
    *        주자1 -> 주자2 (70% 확률) : 일반 안타 없을 시 5%
    * 
    *        주자2 -> 주자3 (90% 확률) :일반 안타 없을 시 40%
    *        주자2 -> 주자3 (71% 확률) : 일반 안타 없을 시 5%
    *        주자2 -> 주자3 (70% 확률) : 일반 안타 없을 시 2%
    * 
    */

    /// <summary>
    /// 도둑루 확률 Case1
    /// </summary>
    public const float cfSCase1_1STRunner90RandValue = 30.0f;

    /// <summary>
    /// 도둑루 확률 Case1
    /// </summary>
    public const float cfSCase1_1STRunner80RandValue = 10.0f;

    /// <summary>
    /// 도둑루 확률 Case1
    /// </summary>
    public const float cfSCase1_1STRunner71RandValue = 5.0f;

    /// <summary>
    /// 도둑루 확률 Case1
    /// </summary>
    public const float cfSCase1_1STRunner70RandValue = 2.0f;



    /// <summary>
    /// 도둑루 확률 Case1_2
    /// </summary>
    public const float cfSCase1_2STRunner90RandValue = 10.0f;

    /// <summary>
    /// 도둑루 확률 Case1_2
    /// </summary>
    public const float cfSCase1_2STRunner80RandValue = 5.0f;

    /// <summary>
    /// 도둑루 확률 Case1_2
    /// </summary>
    public const float cfSCase1_2STRunner71RandValue = 2.0f;

    /// <summary>
    /// 도둑루 확률 Case1_2
    /// </summary>
    public const float cfSCase1_2STRunner70RandValue = 1.0f;

    /// <summary>
    /// 도둑루 확률 Case2_1
    /// </summary>
    public const float cfSCase2_1STRunner90RandValue = 40.0f;

    /// <summary>
    /// 도둑루 확률 Case2_1
    /// </summary>
    public const float cfSCase2_1STRunner80RandValue = 20.0f;

    /// <summary>
    /// 도둑루 확률 Case2_1
    /// </summary>
    public const float cfSCase2_1STRunner71RandValue = 10.0f;
    
    /// <summary>
    /// 도둑루 확률 Case2_1
    /// </summary>
    public const float cfSCase2_1STRunner70RandValue = 3.0f;

    /// <summary>
    /// 도둑루 확률 Case2_2
    /// </summary>
    public const float cfSCase2_2STRunner90RandValue = 20.0f;
    
    /// <summary>
    /// 도둑루 확률 Case2_2
    /// </summary>
    public const float cfSCase2_2STRunner80RandValue = 10.0f;

    /// <summary>
    /// 도둑루 확률 Case2_2
    /// </summary>
    public const float cfSCase2_2STRunner71RandValue = 3.0f;

    /// <summary>
    /// 도둑루 확률 Case2_2
    /// </summary>
    public const float cfSCase2_2STRunner70RandValue = 2.0f;

    /// <summary>
    /// 도둑루 확률 Case3_1
    /// </summary>
    public const float cfSCase3_1STRunner90RandValue = 50.0f;

    /// <summary>
    /// 도둑루 확률 Case3_1
    /// </summary>
    public const float cfSCase3_1STRunner80RandValue = 30.0f;

    /// <summary>
    /// 도둑루 확률 Case3_1
    /// </summary>
    public const float cfSCase3_1STRunner71RandValue = 15.0f;

    /// <summary>
    /// 도둑루 확률 Case3_1
    /// </summary>
    public const float cfSCase3_1STRunner70RandValue = 5.0f;

    /// <summary>
    /// 도둑루 확률 Case3_2
    /// </summary>
    public const float cfSCase3_2STRunner90RandValue = 40.0f;

    /// <summary>
    /// 도둑루 확률 Case3_2
    /// </summary>
    public const float cfSCase3_2STRunner80RandValue = 20.0f;

    /// <summary>
    /// 도둑루 확률 Case3_2
    /// </summary>
    public const float cfSCase3_2STRunner71RandValue = 5.0f;

    /// <summary>
    /// 도둑루 확률 Case3_2
    /// </summary>
    public const float cfSCase3_2STRunner70RandValue = 2.0f;


    /* 베이스 확률 조정
    * 주자정보        -> 양수, 음수 확률 증감 
     * (타이밍 - 0.15) * 기초확률  하면 나옴 

    * Case1_0: 타이밍이 양수적으로 나왔을 때
    * case1_0Out1B : 1st Base 에 너가 나갈확률
    * case1_0Out2B : 2st Base 에 너가 나갈 확률
    * case1_0Out3B : 3st Base 에 너가 나갈 확률
    * case1_0Out12B : 1st,2st 에 너가 각 각 아치아치바리바리 나갈 확률
    * case1_0Out13B : 1st,3st 에 너가 각 아치아치바리바리 나갈 확률
    * case1_0Out23B : 2st,3st 에 너가 각 각 아치아치바리바리 나갈 확률
    * case1_0Out123B : 모두 각각 아치아치바리바리 나갈 확률
    * 
    * Case1_1: 타이밍이 양수적으로 나왔을 때
    * case1_1Out1B : 1st Base 에 너가 나갈확률
    * case1_2Out2B : 2st Base 에 너가 나갈 확률
    * case1_3Out3B : 3st Base 에 너가 나갈 확률
    * case1_4Out12B : 1st,2st 에 너가 각 각 아치아치바리바리 나갈 확률
    * case1_5Out13B : 1st,3st 에 너가 각 아치아치바리바리 나갈 확률
    * case1_6Out23B : 2st,3st 에 너가 각 각 아치아치바리바리 나갈 확률
    * case1_7Out123B : 모두 각각 아치아치바리바리 나갈 확률
    * 
    * 
    * Case2_0: 타이밍이 음수적으로 나왔을 때
    * case2_0Out1B : 1st Base 에 너가 나갈확률
    * case2_0Out2B : 2st Base 에 너가 나갈 확률
    * case2_0Out3B : 3st Base 에 너가 나갈 확률
    * case2_0Out12B : 1st,2st 에 너가 각 각 아치아치바리바리 나갈 확률
    * case2_0Out13B : 1st,3st 에 너가 각 아치아치바리바리 나갈 확률
    * case2_0Out23B : 2st,3st 에 너가 각 각 아치아치바리바리 나갈 확률
    * case2_0Out123B : 모두 각각 아치아치바리바리 나갈 확률
    * 
    * Case2_1: 타이밍이 음수적으로 나왔을 때
    * case2_1Out1B : 1st Base 에 너가 나갈확률
    * case2_2Out2B : 2st Base 에 너가 나갈 확률
    * case2_3Out3B : 3st Base 에 너가 나갈 확률
    * case2_4Out12B : 1st,2st 에 너가 각 각 아치아치바리바리 나갈 확률
    * case2_5Out13B : 1st,3st 에 너가 각 아치아치바리바리 나갈 확률
    * case2_6Out23B : 2st,3st 에 너가 각 각 아치아치바리바리 나갈 확률
    * case2_7Out123B : 모두 각각 아치아치바리바리 나갈 확률
    */

    /// <summary>
    /// 베이스 확률 조정 Case1_0, 1st Base 에 너가 나갈확률
    /// </summary>
    public const float cfBCase1_0Out1B = 60.0f;

    /// <summary>
    /// 베이스 확률 조정 Case1_0, 2nd Base 에 너가 나갈확률
    /// </summary>
    public const float cfBCase1_0Out2B = 80.0f;

    /// <summary>
    /// 베이스 확률 조정 Case1_0, 3nd Base 에 너가 나갈확률
    /// </summary>
    public const float cfBCase1_0Out3B = 10.0f;

    /// <summary>
    /// 베이스 확률 조정 Case1_0, 1st, 2nd Base 에 너가 나갈확률
    /// </summary>
    public const float cfBCase1_0Out12B = 90.0f;

    /// <summary>
    /// 베이스 확률 조정 Case1_0, 1st, 3nd Base 에 너가 나갈확률
    /// </summary>
    public const float cfBCase1_0Out13B = 10.0f;

    /// <summary>
    /// 베이스 확률 조정 Case1_0, 2st, 3nd Base 에 너가 나갈확률
    /// </summary>
    public const float cfBCase1_0Out23B = 10.0f;
    
    /// <summary>
    /// 베이스 확률 조정 Case1_0, 1st, 2nd, 3nd Base 에 너가 나갈확률
    /// </summary>
    public const float cfBCase1_0Out123B = 10.0f;


     
    
    
    
    /// <summary>
    //베이스 확률 조정 Case1_1, 1st Base 에 너가 나갈확률
    /// </summary>
    public const float cfBCase1_1Out1B = 10.0f;

    /// <summary>
    //베이스 확률 조정 Case1_2, 2st Base 에 너가 나갈확률
    /// </summary>
    public const float cfBCase1_1Out2B = 0.0f;
    
    /// <summary>
    //베이스 확률 조정 Case1_3, 3st Base 에 너가 나갈확률
    /// </summary>
    public const float cfBCase1_1Out3B = 30.0f;
    
    /// <summary>
    //베이스 확률 조정 Case1_4, 1st,2st Base 에 너가 나갈확률
    /// </summary>
    public const float cfBCase1_1Out12B = 10.0f;

    /// <summary>
    //베이스 확률 조정 Case1_5, 1st,3st Base 에 너가 나갈확률
    /// </summary>
    public const float cfBCase1_1Out13B = 30.0f;

    /// <summary>
    //베이스 확률 조정 Case1_6, 2st,3st Base 에 너가 나갈확률
    /// </summary>
    public const float cfBCase1_1Out23B = 30.0f;

    /// <summary>
    //베이스 확률 조정 Case1_7, 1st,2nd,3st Base 에 너가 나갈확률
    /// </summary>
    public const float cfBCase1_1Out123B = 30.0f;




    /// <summary>
    //베이스 확률 조정 Case2_0, 1st Base 에 너가 나갈확률
    /// </summary>
    public const float cfBCase2_0Out1B = 0.0f;

    /// <summary>
    //베이스 확률 조정 Case2_0, 2st Base 에 너가 나갈확률
    /// </summary>
    public const float cfBCase2_0Out2B = 0.0f;
    
    /// <summary>
    //베이스 확률 조정 Case2_0, 3st Base 에 너가 나갈확률
    /// </summary>
    public const float cfBCase2_0Out3B = 20.0f;
    
    /// <summary>
    //베이스 확률 조정 Case2_0, 1st,2st Base 에 너가 나갈확률
    /// </summary>
    public const float cfBCase2_0Out12B = 70.0f;

    /// <summary>
    //베이스 확률 조정 Case2_0, 1st,3st Base 에 너가 나갈확률
    /// </summary>
    public const float cfBCase2_0Out13B = 20.0f;

    /// <summary>
    //베이스 확률 조정 Case2_0, 2st,3st Base 에 너가 나갈확률
    /// </summary>
    public const float cfBCase2_0Out23B = 20.0f;

    /// <summary>
    //베이스 확률 조정 Case2_0, 1st,2nd,3st Base 에 너가 나갈확률
    /// </summary>
    public const float cfBCase2_0Out123B = 20.0f;




    /// <summary>
    //베이스 확률 조정 Case2_1, 1st Base 에 너가 나갈확률
    /// </summary>
    public const float cfBCase2_1Out1B = 0.0f;

    /// <summary>
    //베이스 확률 조정 Case2_2, 2st Base 에 너가 나갈확률
    /// </summary>
    public const float cfBCase2_1Out2B = 0.0f;
    
    /// <summary>
    //베이스 확률 조정 Case2_3, 3st Base 에 너가 나갈확률
    /// </summary>
    public const float cfBCase2_1Out3B = 20.0f;
    
    /// <summary>
    //베이스 확률 조정 Case2_4, 1st,2st Base 에 너가 나갈확률
    /// </summary>
    public const float cfBCase2_1Out12B = 10.0f;

    /// <summary>
    //베이스 확률 조정 Case2_5, 1st,3st Base 에 너가 나갈확률
    /// </summary>
    public const float cfBCase2_1Out13B = 10.0f;

    /// <summary>
    //베이스 확률 조정 Case2_6, 2st,3st Base 에 너가 나갈확률
    /// </summary>
    public const float cfBCase2_1Out23B = 10.0f;

    /// <summary>
    //베이스 확률 조정 Case2_7, 1st,2nd,3st Base 에 너가 나갈확률
    /// </summary>
    public const float cfBCase2_1Out123B = 10.0f;
    





    //Notice: 타이밍 조정
    /// <summary>
    /// 히트 타이밍 BAD 실수, 타이밍 기본 0.4이상이 BAD
    /// </summary>
    public const float cfHit_Timming_BAD = 0.4f;

    /// <summary>
    /// 히트 타이밍 Normal 실수, 타이밍 기본 0.6이상이 Normal
    /// </summary>
    public const float cfHit_Timming_NORMAL = 0.6f;

    /// <summary>
    /// 히트 타이밍 Good 살짝 실수, 타이밍 기본 0.9 이상이 Good
    /// </summary>
    public const float cfHit_Timming_GOOD = 0.9f;

    /// <summary>
    /// 히트 타이밍 Perfect ㅊㅋㅊㅋ , 타이밍 기본 1.2 이상이 Perfect
    /// </summary>
    public const float cfHit_Timming_PERFECT = 1.2f;









    //Notice: 마구 스윙 확률
    /// <summary>
    /// 마구의 스윙 20% 확률 => 01스타이크 
    /// </summary>
    /// 
    /// Case1 - 원 스트라이크 상태에서의 타구 상태, 고난이도
    /// 타이밍이 1) 좋지 않다면 100%, 2)나쁘다면 20%, 3)실수라면 20%, 4)NORMAL 이상이면 0%
    public const float cfSwing_NORMAL_01STK_CASE1 = 100.0f;

    /// <summary>
    /// CASE1..CASE4 follow the header order: not good, bad, mistake, then NORMAL or better, which
    /// is 0.
    /// </summary>
    public const float cfSwing_NORMAL_01STK_CASE2 = 20.0f;

    public const float cfSwing_NORMAL_01STK_CASE3 = 20.0f;

    public const float cfSwing_NORMAL_01STK_CASE4 = 0.0f;


    /// Case2 - 투스트라이크 상태에서의 타구 상태, 초난이도
    /// 타이밍이 1) 좋지 않다면 100%, 2)나쁘다면 70%, 3)실수라면 50%, 4)NORMAL 이상이면 0%
    public const float cfSwing_NORMAL_2STK_CASE1 = 100.0f;

    /// <summary>
    /// At two strikes the chances for the bad and mistake cases rise over the one-strike values.
    /// </summary>
    public const float cfSwing_NORMAL_2STK_CASE2 = 70.0f;

    public const float cfSwing_NORMAL_2STK_CASE3 = 50.0f;
    
    public const float cfSwing_NORMAL_2STK_CASE4 = 0.0f;


    /// Case3 - 원 스트라이크 상태에서의 타구 상태, 중난이도
    /// 타이밍이 1) 좋지 않다면 90%, 2)나쁘다면 10%, 3)실수라면 30%, 4)Good 이상이면 0%
    public const float cfSwing_GOOD_01STK_CASE1 = 90.0f;

    /// <summary>
    /// In the GOOD set, CASE2 (10) is below CASE3 (30), so here a mistake swings more than bad
    /// timing.
    /// </summary>
    public const float cfSwing_GOOD_01STK_CASE2 = 10.0f;

    public const float cfSwing_GOOD_01STK_CASE3 = 30.0f;

    /// <summary>
    /// Zero only from GOOD timing up. NORMAL timing still falls under the earlier cases in this
    /// set.
    /// </summary>
    public const float cfSwing_GOOD_01STK_CASE4 = 0.0f;


    /// Case4 - 투스트라이크 상태에서의 타구 상태, 난이도
    /// 타이밍이 1) 좋지 않다면 100%, 2)나쁘다면 40%, 3)실수라면 80%, 4)Good 이상이면 0%
    public const float cfSwing_GOOD_2STK_CASE1 = 100.0f;

    public const float cfSwing_GOOD_2STK_CASE2 = 40.0f;

    /// <summary>
    /// At 80, a mistake at two strikes swings about twice as often as bad timing (40).
    /// </summary>
    public const float cfSwing_GOOD_2STK_CASE3 = 80.0f;

    public const float cfSwing_GOOD_2STK_CASE4 = 0.0f;



    /// Case5 - 원 스트라이크 상태에서의 타구 상태, 쉬운 난이도
    /// 타이밍이 1) 좋지 않다면 70%, 2)나쁘다면 0%, 3)실수라면 40%, 4)PERFECT 이상이면 0%
    public const float cfSwing_PERFECT_01STK_CASE1 = 70.0f;
    /// <summary>
    /// Bad timing never swings at one strike in the PERFECT set.
    /// </summary>
    public const float cfSwing_PERFECT_01STK_CASE2 = 0.0f;
    public const float cfSwing_PERFECT_01STK_CASE3 = 40.0f;
    /// <summary>
    /// Zero only when timing reaches PERFECT (1.2 or above).
    /// </summary>
    public const float cfSwing_PERFECT_01STK_CASE4 = 0.0f;


    /// Case6 - 투 스트라이크 상태에서의 타구 상태, 초난이도
    /// 타이밍이 1) 좋지 않다면 100%, 2)나쁘다면 20%, 3)실수라면 100%, 4)PERFECT 이상이면 0%
    public const float cfSwing_PERFECT_2STK_CASE1 = 100.0f;
    public const float cfSwing_PERFECT_2STK_CASE2 = 20.0f;
    /// <summary>
    /// At two strikes a mistake always swings, the same as CASE1.
    /// </summary>
    public const float cfSwing_PERFECT_2STK_CASE3 = 100.0f;
    public const float cfSwing_PERFECT_2STK_CASE4 = 0.0f;






    //Notice: 포커스 상황 (1.0f가 WORST)
    /// <summary>
    /// 포커스 배드 상황
    /// </summary>
    public const float cfHit_Focus_BAD = 0.03f;

    /// <summary>
    /// 포커스 Normal 상황
    /// </summary>
    public const float cfHit_Focus_NORMAL = 0.05f;

    /// <summary>
    /// 포커스 Good 상황
    /// </summary>
    public const float cfHit_Focus_GOOD = 0.09f;

    /// <summary>
    /// 포커스 Perfect 상황
    /// </summary>
    public const float cfHit_Focus_PERFECT = 0.15f;

   

    // Mark : AI
    //Notice: AI - Runner 확률
    /// <summary>
    /// AI 허리 ,90 이상 일 때 주자가 안 가는 확률 
    /// </summary>
    public const float cfAIRunnerHold1stRange = 90.0f;

    /// <summary>
    /// AI 허리 ,80 이상 일 때 주자가 안 가는 확률 
    /// </summary>
    public const float cfAIRunnerHold2stRange = 80.0f;

    /// <summary>
    /// AI 허리 ,70 이상 일 때 주자가 안 가는 확률 
    /// </summary>
    public const float cfAIRunnerHold3stRange = 70.0f;





    //Notice: AI - Runner 확률 type 2
    /// <summary>
    /// AI 허리 ,이상 일 때 주자가 안 가는 확률 * 타이밍(클수록 안감)
    /// </summary>
    public const float cfAIRunnerHold1stRange_YES = 20.0f;

    /// <summary>
    /// AI 허리 ,이상 일 때 주자가 안 가는 확률 * 타이밍(클수록 안감)
    /// </summary>
    public const float cfAIRunnerHold2stRange_YES = 12.0f;

    /// <summary>
    /// AI 허리 ,이상 일 때 주자가 안 가는 확률 * 타이밍(클수록 안감)
    /// </summary>
    public const float cfAIRunnerHold3stRange_YES = 7.0f;

    /// <summary>
    /// AI 허리 ,이상 일 때 주자가 안 가는 확률 * 타이밍(클수록 안감)
    /// </summary>
    public const float cfAIRunnerHold4stRange_YES = 0.1f;




    //Notice: AI
    /// <summary>
    /// AI 투구 1단계 최하
    /// </summary>
    public const float cfAIPitcherRelese1stRange = 1.1f;

    /// <summary>
    /// AI 투구 2단계 보통
    /// </summary>
    public const float cfAIPitcherRelese2stRange = 0.9f;

    /// <summary>
    /// AI 투구 3단계 고수
    /// </summary>
    public const float cfAIPitcherRelese3stRange = 0.7f;


    /// <summary>
    /// AI PERFECT 투구에 따른 투구 확률
    /// </summary>
    public const float cfAIPitcherRelese1stPerfect = 70.0f;

    /// <summary>
    /// AI NORMAL 투구에 따른 투구 확률
    /// </summary>
    public const float cfAIPitcherRelese1stNormal = 10.0f;

    /// <summary>
    /// AI PERFECT 투구에 따른 투구 확률
    /// </summary>
    public const float cfAIPitcherRelese2stPerfect = 85.0f;

    /// <summary>
    /// AI GOOD 투구에 따른 투구 확률
    /// </summary>
    public const float cfAIPitcherRelese2stGood = 35.0f;
    
    /// <summary>
    /// AI NORMAL 투구에 따른 투구 확률
    /// </summary>
    public const float cfAIPitcherRelese2stNormal = 5.0f;

    /// <summary>
    /// AI PERFECT 투구에 따른 투구 확률
    /// </summary>
    public const float cfAIPitcherRelese3stPerfect = 95.0f;

    /// <summary>
    /// AI GOOD 투구에 따른 투구 확률
    /// </summary>
    public const float cfAIPitcherRelese3stGood = 65.0f;

    /// <summary>
    /// AI NORMAL 투구에 따른 투구 확률
    /// </summary>
    public const float cfAIPitcherRelese3stNormal = 10.0f;

    /// <summary>
    /// AI GOOD 투구에 따른 투구 확률
    /// </summary>
    public const float cfAIPitcherRelese4stGood = 80.0f;
    
    /// <summary>
    /// AI NORMAL 투구에 따른 투구 확률
    /// </summary>
    public const float cfAIPitcherRelese4stNormal = 20.0f;


    /// <summary>
    /// AI 투구에 따른 투구 반경값 PERFECT
    /// 숫자가 커질수록 난이도는 반비례
    /// </summary>
    public const float cfAIPitcherReleseHRadius_Perfect = 0.005f;

    /// <summary>
    /// AI 투구에 따른 투구 반경값 GOOD
    /// 숫자가 커질수록 난이도는 반비례
    /// </summary>
    public const float cfAIPitcherReleseHRadius_Good = 0.01f;

    /// <summary>
    /// AI 투구에 따른 투구 반경값 NORMAL
    /// 숫자가 커질수록 난이도는 반비례
    /// </summary>
    public const float cfAIPitcherReleseHRadius_Normal = 0.02f;

    /// <summary>
    /// AI 투구에 따른 투구 반경값 BAD
    /// 숫자가 커질수록 난이도는 반비례
    /// </summary>
    public const float cfAIPitcherReleseHRadius_Bad = 0.03f;




    //Notice: 투수 Control Inside, 30은 완전난이도, 70은 난이도
    /// <summary>
    /// 제구 1단계
    /// </summary>
    public const float cfAIPitchingControl1stRange = 90.0f;

    /// <summary>
    /// 제구 2단계
    /// </summary>
    public const float cfAIPitchingControl2stRange = 80.0f;

    /// <summary>
    /// 제구 3단계
    /// </summary>
    public const float cfAIPitchingControl3stRange = 60.0f;



    /// <summary>
    /// 범위축소 1단계 단위길이
    /// </summary>
    public const float cfAIPitchingControl1stWidth = 0.01f;

    /// <summary>
    /// 범위축소 2단계 단위길이
    /// </summary>
    public const float cfAIPitchingControl2stWidth = 0.02f;

    /// <summary>
    /// 범위축소 3단계 단위길이
    /// </summary>
    public const float cfAIPitchingControl3stWidth = 0.03f;

    /// <summary>
    /// 범위축소 4단계 단위길이
    /// </summary>
    public const float cfAIPitchingControl4stWidth = 0.05f;



    /// <summary>
    /// Inside 0:S, 2:B 상황
    /// </summary>
    public const float cfAIPitchingInside_0S2B = 80.0f;

    /// <summary>
    /// Inside 0:S, 3:B 상황
    /// </summary>
    public const float cfAIPitchingInside_0S3B = 100.0f;

    /// <summary>
    /// Inside 1:S, 3:B 상황
    /// </summary>
    public const float cfAIPitchingInside_1S3B = 90.0f;

    /// <summary>
    /// Inside 2:S, 3:B 상황
    /// </summary>		
    public const float cfAIPitchingInside_2S3B = 80.0f;

    /// <summary>
    /// 그 외 상황
    /// </summary>		
    public const float cfAIPitchingInside_def = 70.0f;



}
