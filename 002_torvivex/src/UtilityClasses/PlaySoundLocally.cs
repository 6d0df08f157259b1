using System;
using Plugin.SimpleAudioPlayer;

namespace torvivex.UtilityClasses
{
    /// <summary>
    /// Plays one of the app's sounds (SoundName + ".mp3") on the phone.
    /// </summary>
    public static class PlaySoundLocally
    {
        public static void PlaySound(string SoundName)
        {
            try
            {
                ISimpleAudioPlayer Player = CrossSimpleAudioPlayer.CreateSimpleAudioPlayer();
                Player.Load(SoundName + ".mp3");
                Player.Play();
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error PlaySoundLocally-PlaySound " + ex.Message);
            }
        }
    }
}
