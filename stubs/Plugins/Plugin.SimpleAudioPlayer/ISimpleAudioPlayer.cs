// Stand-in for the Plugin.SimpleAudioPlayer plug-in (not served by NuGet here): a loaded sound,
// released with Dispose. The phone has no speaker: playing a sound raises SoundPlayed with its
// name, which the phone's screen shows.
using System;

namespace Plugin.SimpleAudioPlayer
{
    public interface ISimpleAudioPlayer : IDisposable
    {
        bool Load(string fileName);
        void Play();
    }

    public static class CrossSimpleAudioPlayer
    {
        public static event Action<string> SoundPlayed;

        public static ISimpleAudioPlayer CreateSimpleAudioPlayer() => new SoundPlayer();

        class SoundPlayer : ISimpleAudioPlayer
        {
            string FileName;

            public bool Load(string fileName)
            {
                FileName = fileName;
                return true;
            }

            public void Play() => SoundPlayed?.Invoke(FileName);

            public void Dispose() { }
        }
    }
}
