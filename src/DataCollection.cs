using UnityEngine;

/// <summary>
/// Totals that start at zero; this class never updates them.
/// </summary>
public class DataCollection
{
    public int HitNum = 0;//总击球次数
    public int PotsNum = 0;//总落袋个数
    public int freeBallCount = 0;//总自由球数
    public int snookerCount = 0;//总斯诺克数
    public int faultCount = 0;//犯规数
    public float time = 0;
}
