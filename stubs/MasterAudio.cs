// Stand-in for Dark Tonic's MasterAudio: playing a sound prints its name.
namespace DarkTonic.MasterAudio
{
    public static class MasterAudio
    {
        public static void PlaySound(string sType) => System.Console.WriteLine("Sound: " + sType);
    }
}
