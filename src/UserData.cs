/// <summary>
/// Player progress: the level starts at 1 and money at 0.
/// </summary>
public class UserData
{
    public int nowlevel = 1;
    public int money;
}
