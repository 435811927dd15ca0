/*
 * Holds two simulation player references, a runner and a pitcher, which Init sets back to null.
 */
using UnityEngine;


public class AISimulationRunner
{
    public AISimulationPlayer m_OnBasePitcher;
    public AISimulationPlayer m_Runner;

    #region Methods

    public void Init()
    {
        this.m_OnBasePitcher = null;
        this.m_Runner = null;
    }
    #endregion
}
