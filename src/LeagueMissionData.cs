/*
 * Pairs a career mission's state with its data; the constructor sets both fields directly.
 */
using UnityEngine;

public class LeagueMissionData
{
    public CareerMissionState state = CareerMissionState.NONE;
    public CareerMissionData data = null;

    public LeagueMissionData(CareerMissionState _state, CareerMissionData _data)
    {
        state = _state;
        data = _data;
    }
}
