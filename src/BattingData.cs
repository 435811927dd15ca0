using UnityEngine;

public enum BATTINGDATA
{
    /// <summary>
    /// Values follow declaration order; END is 19, the number of stats before it.
    /// </summary>
    AT_BAT,	            //AB
    BATTING_AVERAGE,    //AVG
    RUNS_BATTED_IN,     //RBI
    RUN,				//R
    SINGLE,	            //1B
    DOUBLE,	            //2B
    TRIPLE,	            //3B
    HOMERUN,	        //HR
    STOLEN_BASE,	    //SB
    BASE_ON_BALLS,	    //BB
    SLUGGING_AVERAGE,   //SLG
    ON_BASE_PERCENTAGE, //OBP
    ON_BASE_PLUS_SLUGGING,//OPS
    BASE_HIT,	        //H
    SACRIFICE_FLY,	    //SF
    HIT_BY_PITCH,	    //HBP
    HITTING_FOR_THE_CYCLE,  //PC
    SACRIFICE_BUNT,	        //SH
    STRIKE_OUTS,	        //SO
    END
}
