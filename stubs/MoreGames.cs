// Stand-in for WelbeVel's more-games service: showing it prints so.
namespace WelbeVel.MoreGames
{
    public class MoreGamesManager
    {
        public static MoreGamesManager GetInstance() => new MoreGamesManager();
        public void Show() => System.Console.WriteLine("More games shown");
    }
}

namespace WelbeVel.Common { }
