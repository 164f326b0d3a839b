/// <summary>
/// Serializable plain data: four int counters that start at zero.
/// </summary>
[System.Serializable]
public class IngameMission
{
    public int nowmMissionNumber;
    public int allMissionNumber;
    public int nowstoneMissionNumber;
    public int allStoneMissionNumber;
}
