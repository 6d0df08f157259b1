// Stands in for the Xam.Plugin.Media plug-in (not served by NuGet here): the phone's photo gallery.
// A pick stays open until the user names a file (the phone's "file <path>" command, or Answer), and
// an empty answer cancels it as closing the gallery does.
using System;
using System.IO;
using System.Threading.Tasks;
using Plugin.Media.Abstractions;

namespace Plugin.Media.Abstractions
{
    /// <summary>A picked photo: its path, and its bytes read from there.</summary>
    public class MediaFile : IDisposable
    {
        public MediaFile(string path) { Path = path; }
        public string Path { get; }
        public Stream GetStream() => File.OpenRead(Path);
        public void Dispose() { }
    }

    public interface IMedia
    {
        Task<MediaFile> PickPhotoAsync();
    }
}

namespace Plugin.Media
{
    public static class CrossMedia
    {
        static readonly Gallery gallery = new Gallery();
        public static IMedia Current => gallery;

        /// <summary>Raised when the app opens the gallery.</summary>
        public static event Action GalleryOpened;

        /// <summary>True while the app waits for a photo.</summary>
        public static bool IsGalleryOpen => gallery.Pending != null;

        /// <summary>The user's answer to the open gallery: a file's path, or null/empty to cancel.
        /// False when no gallery is open.</summary>
        public static bool Answer(string path)
        {
            TaskCompletionSource<MediaFile> pending = gallery.Pending;
            if (pending == null) return false;
            gallery.Pending = null;
            pending.SetResult(string.IsNullOrEmpty(path) ? null : new MediaFile(System.IO.Path.GetFullPath(path)));
            return true;
        }

        class Gallery : IMedia
        {
            public TaskCompletionSource<MediaFile> Pending;
            public Task<MediaFile> PickPhotoAsync()
            {
                Pending?.TrySetResult(null);
                Pending = new TaskCompletionSource<MediaFile>();
                GalleryOpened?.Invoke();
                return Pending.Task;
            }
        }
    }
}
