// Stand-in for the game's analytics service: each event is printed.
public static class AnalyticsEvent
{
    public static void LogUnlockGameModeShowMenu(string mode, string way) => Log("ShowMenu", mode, way);
    public static void LogUnlockGameModeClick(string mode, string way) => Log("Click", mode, way);
    public static void LogUnlockGameModeSuccess(string mode, string way) => Log("Success", mode, way);
    static void Log(string name, string mode, string way) => System.Console.WriteLine($"Analytics: UnlockGameMode{name} {mode} {way}");
}
