// Stand-in for the phone's speaker behind Audio.Manager: it plays nothing, it keeps the volumes
// and what it was last told to play.
using System.Threading.Tasks;

namespace Audio
{
    public static class Manager
    {
        public static float EffectsVolume { get; set; }
        public static float BackgroundMusicVolume { get; set; }

        /// <summary>The last sound effect asked for.</summary>
        public static string LastSound { get; private set; }

        /// <summary>The background music playing, null when stopped.</summary>
        public static string BackgroundMusic { get; private set; }

        public static Task PlaySound(string sound)
        {
            LastSound = sound;
            return Task.CompletedTask;
        }

        public static void PlayBackgroundMusic(string music)
        {
            BackgroundMusic = music;
        }

        public static void StopBackgroundMusic()
        {
            BackgroundMusic = null;
        }
    }
}
