// Stand-in for the Plugin.SimpleAudioPlayer plug-in (not served by NuGet here): a loaded sound,
// released with Dispose.
using System;

namespace Plugin.SimpleAudioPlayer
{
    public interface ISimpleAudioPlayer : IDisposable
    {
    }
}
