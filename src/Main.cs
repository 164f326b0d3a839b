/// <summary>
/// A static instance, reached through Sington, holding one UserData for the whole run.
/// </summary>
public class Main
{
    static Main sington = new Main();
    UserData userData = new UserData();

    public static Main Sington()
    {
        return sington;
    }

    public UserData GetUserData()
    {
        return userData;
    }
}
