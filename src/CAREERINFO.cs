/*
 * Holds one career entry's type, UID, count, linked mission UID and mission state, all assigned by
 * the constructor.
 */
using UnityEngine;

public class CAREERINFO
{
    public CareerType type;
    public uint UID;
    public int count;
    public int MissionUID;
    public CareerMissionState eState;

    public CAREERINFO(CareerType _type, uint _UID, int _count, int _MissionUID, CareerMissionState _eState)
    {
        type = _type;
        UID = _UID;
        count = _count;
        MissionUID = _MissionUID;
        eState = _eState;
    }
}
