// Stand-in for Xam.Plugin.Media (the phone's camera and gallery): it hands back the file that the
// phone stand-in was given for the next photo (its "photo" command), or null when none was given.
using System;
using System.IO;
using System.Threading.Tasks;
using Plugin.Media.Abstractions;

namespace Plugin.Media
{
    public static class CrossMedia
    {
        public static IMedia Current { get; set; } = new FileMedia();
    }

    /// <summary>The camera and gallery both give the file named in <see cref="NextFile"/>, once.</summary>
    public class FileMedia : IMedia
    {
        public string NextFile { get; set; }

        /// <summary>Raised with each file given (null when there was none), so the phone can print it.</summary>
        public event Action<string> Given;

        public bool IsCameraAvailable => true;

        public bool IsTakePhotoSupported => true;

        public Task<bool> Initialize() => Task.FromResult(true);

        public Task<MediaFile> TakePhotoAsync(StoreCameraMediaOptions options) => Task.FromResult(Take());

        public Task<MediaFile> PickPhotoAsync(PickMediaOptions options = null) => Task.FromResult(Take());

        MediaFile Take()
        {
            var path = NextFile;
            NextFile = null;
            var file = path == null || !File.Exists(path) ? null : new MediaFile(path);
            Given?.Invoke(file?.Path);
            return file;
        }
    }
}

namespace Plugin.Media.Abstractions
{
    public interface IMedia
    {
        bool IsCameraAvailable { get; }

        bool IsTakePhotoSupported { get; }

        Task<bool> Initialize();

        Task<MediaFile> TakePhotoAsync(StoreCameraMediaOptions options);

        Task<MediaFile> PickPhotoAsync(PickMediaOptions options = null);
    }

    public enum PhotoSize { Small, Medium, Large, Full, Custom, MaxWidthHeight }

    public class PickMediaOptions
    {
        public PhotoSize PhotoSize { get; set; }
    }

    public class StoreCameraMediaOptions : PickMediaOptions
    {
        public bool SaveToAlbum { get; set; }

        public string Directory { get; set; }

        public bool SaveMetaData { get; set; }

        public string Name { get; set; }
    }

    public sealed class MediaFile : IDisposable
    {
        public MediaFile(string path) => Path = path;

        public string Path { get; }

        public Stream GetStream() => File.OpenRead(Path);

        public void Dispose()
        {
        }
    }
}
