// Stands in for the phone's Essentials (Microsoft.Maui.Essentials has no implementation on plain
// net10.0): Preferences in a JSON file, SecureStorage (the phone's keystore) in a second file beside
// it that only this user can read, not encrypted, Connectivity online, DeviceInfo an Android phone,
// VersionTracking, MediaPicker (the "photo" file), Launcher (printed), FileSystem (a cache folder
// beside the preferences file), Geolocation and Geocoding (a fixed place), Permissions (all granted), named font sizes (Android's). Installed through MAUI's internal SetDefault/SetCurrent.
using System.Globalization;
using System.Reflection;
using System.Text.Json;
using HarmonyLib;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Devices.Sensors;
using Microsoft.Maui.Media;
using Microsoft.Maui.Networking;
using Microsoft.Maui.Storage;
using Plugin.Media;

namespace PhoneStandIn;

static class Essentials
{
    public static void Install(PhoneOptions options, Action<string> print)
    {
        Set(typeof(Preferences), "SetDefault", new JsonFilePreferences(options.PrefsFile));
        Set(typeof(SecureStorage), "SetDefault", new FileSecureStorage(Path.ChangeExtension(options.PrefsFile, ".secure.json")));
        Set(typeof(Connectivity), "SetCurrent", new OnlineConnectivity());
        Set(typeof(DeviceInfo), "SetCurrent", new AndroidPhone());
        Set(typeof(VersionTracking), "SetDefault", new FixedVersionTracking());
        Set(typeof(MediaPicker), "SetDefault", new FileMediaPicker());
        Set(typeof(Launcher), "SetDefault", new PrintingLauncher(print));
        Set(typeof(FileSystem), "SetCurrent", new FolderFileSystem(Path.GetDirectoryName(Path.GetFullPath(options.PrefsFile))));
        Set(typeof(Geolocation), "SetDefault", new FixedGeolocation(options.Location));
        Set(typeof(Geocoding), "SetCurrent", new FixedGeocoding(options.Location, options.Address));
        GrantPermissions();
        DependencyService.RegisterSingleton<Microsoft.Maui.Controls.Internals.IFontNamedSizeService>(new AndroidFontSizes());
    }

    /// <summary>FontSize="Medium" and Device.GetNamedSize: the sizes an Android phone uses.</summary>
    sealed class AndroidFontSizes : Microsoft.Maui.Controls.Internals.IFontNamedSizeService
    {
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => size switch
        {
            NamedSize.Micro => 10, NamedSize.Small => 14, NamedSize.Medium => 17, NamedSize.Large => 22,
            NamedSize.Body => 16, NamedSize.Header => 96, NamedSize.Title => 24, NamedSize.Subtitle => 16,
            NamedSize.Caption => 12, _ => 14,
        };
    }

    static void Set(Type facade, string method, object implementation) =>
        facade.GetMethod(method, BindingFlags.Static | BindingFlags.NonPublic)!.Invoke(null, [implementation]);

    static bool _granted;

    /// <summary>Permissions has no hook: its platform base class is patched to answer Granted.</summary>
    static void GrantPermissions()
    {
        if (_granted) return;
        _granted = true;
        var harmony = new Harmony("PhoneStandIn.Permissions");
        var granted = new HarmonyMethod(typeof(Essentials).GetMethod(nameof(Granted), BindingFlags.Static | BindingFlags.NonPublic));
        var type = typeof(Permissions.BasePlatformPermission);
        // Every permission check and request answers Granted here without asking the user, while
        // MAUI's own checks the platform state and shows the system prompt on request.
        harmony.Patch(type.GetMethod(nameof(Permissions.BasePlatformPermission.CheckStatusAsync)), prefix: granted);
        harmony.Patch(type.GetMethod(nameof(Permissions.BasePlatformPermission.RequestAsync)), prefix: granted);
        harmony.Patch(type.GetMethod(nameof(Permissions.BasePlatformPermission.EnsureDeclared)),
            prefix: new HarmonyMethod(typeof(Essentials).GetMethod(nameof(Skip), BindingFlags.Static | BindingFlags.NonPublic)));
        harmony.Patch(type.GetMethod(nameof(Permissions.BasePlatformPermission.ShouldShowRationale)),
            prefix: new HarmonyMethod(typeof(Essentials).GetMethod(nameof(No), BindingFlags.Static | BindingFlags.NonPublic)));
    }

    static bool Granted(ref Task<PermissionStatus> __result)
    {
        __result = Task.FromResult(PermissionStatus.Granted);
        return false;
    }

    static bool Skip() => false;

    static bool No(ref bool __result)
    {
        __result = false;
        return false;
    }
}

/// <summary>Preferences kept in a JSON file ("sharedName|key": invariant text), written on each change.</summary>
sealed class JsonFilePreferences : IPreferences
{
    readonly string _path;
    readonly Dictionary<string, string> _values;

    public JsonFilePreferences(string path)
    {
        _path = path;
        _values = File.Exists(path) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path)) ?? new() : new();
    }

    static string Key(string key, string sharedName) => (sharedName ?? "") + "|" + key;

    public bool ContainsKey(string key, string sharedName = null)
    {
        lock (_values) return _values.ContainsKey(Key(key, sharedName));
    }

    public void Remove(string key, string sharedName = null)
    {
        lock (_values) { _values.Remove(Key(key, sharedName)); Save(); }
    }

    public void Clear(string sharedName = null)
    {
        lock (_values)
        {
            foreach (var k in _values.Keys.Where(k => k.StartsWith((sharedName ?? "") + "|")).ToList()) _values.Remove(k);
            Save();
        }
    }

    public void Set<T>(string key, T value, string sharedName = null)
    {
        lock (_values)
        {
            if (value == null) _values.Remove(Key(key, sharedName));
            else _values[Key(key, sharedName)] = value switch
            {
                DateTime d => d.ToBinary().ToString(CultureInfo.InvariantCulture),
                DateTimeOffset o => o.ToString("O", CultureInfo.InvariantCulture),
                IFormattable f => f.ToString(null, CultureInfo.InvariantCulture),
                _ => value.ToString(),
            };
            Save();
        }
    }

    public T Get<T>(string key, T defaultValue, string sharedName = null)
    {
        string s;
        lock (_values)
            if (!_values.TryGetValue(Key(key, sharedName), out s)) return defaultValue;
        var type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
        if (type == typeof(DateTime)) return (T)(object)DateTime.FromBinary(long.Parse(s, CultureInfo.InvariantCulture));
        if (type == typeof(DateTimeOffset)) return (T)(object)DateTimeOffset.Parse(s, CultureInfo.InvariantCulture);
        return (T)Convert.ChangeType(s, type, CultureInfo.InvariantCulture);
    }

    void Save()
    {
        Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(_path))!);
        File.WriteAllText(_path, JsonSerializer.Serialize(_values, new JsonSerializerOptions { WriteIndented = true }));
    }
}

/// <summary>SecureStorage kept as the preferences are, in its own file with owner-only access.</summary>
sealed class FileSecureStorage(string path) : ISecureStorage
{
    readonly JsonFilePreferences _values = new(path);

    public Task<string> GetAsync(string key) => Task.FromResult(_values.Get<string>(key, null));

    public Task SetAsync(string key, string value)
    {
        _values.Set(key, value);
        if (!OperatingSystem.IsWindows())
            File.SetUnixFileMode(path, UnixFileMode.UserRead | UnixFileMode.UserWrite);
        return Task.CompletedTask;
    }

    public bool Remove(string key)
    {
        var had = _values.ContainsKey(key);
        _values.Remove(key);
        return had;
    }

    public void RemoveAll() => _values.Clear();
}

sealed class OnlineConnectivity : IConnectivity
{
    public NetworkAccess NetworkAccess => NetworkAccess.Internet;
    public IEnumerable<ConnectionProfile> ConnectionProfiles => [ConnectionProfile.WiFi];
    /// <summary>
    /// Handlers are dropped, so this event never fires and the access stays Internet, whereas MAUI
    /// raises it whenever the network changes.
    /// </summary>
    public event EventHandler<ConnectivityChangedEventArgs> ConnectivityChanged { add { } remove { } }
}

/// <summary>An Android phone, so the app's OnPlatform Android values apply.</summary>
sealed class AndroidPhone : IDeviceInfo
{
    public string Model => "Phone stand-in";
    public string Manufacturer => "BELVEVAN";
    public string Name => "phone";
    public string VersionString => "14";
    public Version Version => new(14, 0);
    public DevicePlatform Platform => DevicePlatform.Android;
    public DeviceIdiom Idiom => DeviceIdiom.Phone;
    public DeviceType DeviceType => DeviceType.Virtual;
}

sealed class FixedVersionTracking : IVersionTracking
{
    const string V = "1.0", B = "1";
    /// <summary>
    /// Track records nothing and every first-launch flag is false here, unlike MAUI's
    /// VersionTracking, which stores the version history and reports true on the first run of a
    /// version or build.
    /// </summary>
    public void Track() { }
    public bool IsFirstLaunchForVersion(string version) => false;
    public bool IsFirstLaunchForBuild(string build) => false;
    public bool IsFirstLaunchEver => false;
    public bool IsFirstLaunchForCurrentVersion => false;
    public bool IsFirstLaunchForCurrentBuild => false;
    public string CurrentVersion => V;
    public string CurrentBuild => B;
    public string PreviousVersion => null;
    public string PreviousBuild => null;
    public string FirstInstalledVersion => V;
    public string FirstInstalledBuild => B;
    public IReadOnlyList<string> VersionHistory => [V];
    public IReadOnlyList<string> BuildHistory => [B];
}

/// <summary>The camera and gallery give the file of the "photo" command, through Plugin.Media's FileMedia.</summary>
sealed class FileMediaPicker : IMediaPicker
{
    public bool IsCaptureSupported => true;

    static async Task<FileResult> Next()
    {
        var file = await CrossMedia.Current.PickPhotoAsync();
        return file == null ? null : new FileResult(file.Path);
    }

    static async Task<List<FileResult>> NextList() => await Next() is { } f ? [f] : [];

    public Task<FileResult> PickPhotoAsync(MediaPickerOptions options = null) => Next();
    public Task<FileResult> CapturePhotoAsync(MediaPickerOptions options = null) => Next();
    /// <summary>
    /// The video methods open the same photo pick and every options argument is ignored, while MAUI
    /// lets the user choose or record a video.
    /// </summary>
    public Task<FileResult> PickVideoAsync(MediaPickerOptions options = null) => Next();
    public Task<FileResult> CaptureVideoAsync(MediaPickerOptions options = null) => Next();
    public Task<List<FileResult>> PickPhotosAsync(MediaPickerOptions options = null) => NextList();
    public Task<List<FileResult>> PickVideosAsync(MediaPickerOptions options = null) => NextList();
}

/// <summary>The app's cache folder: "cache" beside the preferences file.</summary>
sealed class FolderFileSystem(string folder) : IFileSystem
{
    public string CacheDirectory => Directory.CreateDirectory(Path.Combine(folder, "cache")).FullName;
    /// <summary>
    /// Only the cache folder exists in this stub; MAUI returns the app data folder path and opens
    /// files packaged with the app instead of throwing.
    /// </summary>
    public string AppDataDirectory => throw new NotSupportedException();
    public Task<Stream> OpenAppPackageFileAsync(string filename) => throw new NotSupportedException();
    public Task<bool> AppPackageFileExistsAsync(string filename) => throw new NotSupportedException();
}

/// <summary>Opens nothing: prints "launcher: &lt;url&gt;" (or the file's path) on its own line.</summary>
sealed class PrintingLauncher(Action<string> print) : ILauncher
{
    /// <summary>
    /// Answers true for any URI, where MAUI checks whether an installed app can handle it.
    /// </summary>
    public Task<bool> CanOpenAsync(Uri uri) => Task.FromResult(true);

    public Task<bool> OpenAsync(Uri uri)
    {
        print("launcher: " + uri.OriginalString);
        return Task.FromResult(true);
    }

    public Task<bool> OpenAsync(OpenFileRequest request)
    {
        print("launcher: " + request.File?.FullPath);
        return Task.FromResult(true);
    }

    public Task<bool> TryOpenAsync(Uri uri) => OpenAsync(uri);
}

sealed class FixedGeolocation(Location location) : IGeolocation
{
    public Task<Location> GetLastKnownLocationAsync() => Task.FromResult(location);
    /// <summary>
    /// The request and the cancel token are ignored and the fixed place comes back at once;
    /// listening never starts here, unlike MAUI's, which raises LocationChanged.
    /// </summary>
    public Task<Location> GetLocationAsync(GeolocationRequest request, CancellationToken cancelToken) => Task.FromResult(location);
    public bool IsListeningForeground => false;
    public bool IsEnabled => true;
    public Task<bool> StartListeningForegroundAsync(GeolocationListeningRequest request) => Task.FromResult(false);
    public void StopListeningForeground() { }
    public event EventHandler<GeolocationLocationChangedEventArgs> LocationChanged { add { } remove { } }
    public event EventHandler<GeolocationListeningFailedEventArgs> ListeningFailed { add { } remove { } }
}

sealed class FixedGeocoding(Location location, Placemark address) : IGeocoding
{
    /// <summary>
    /// The coordinates or address given are ignored and the same fixed result comes back, whereas
    /// MAUI looks them up.
    /// </summary>
    public Task<IEnumerable<Placemark>> GetPlacemarksAsync(double latitude, double longitude) => Task.FromResult<IEnumerable<Placemark>>([address]);
    public Task<IEnumerable<Location>> GetLocationsAsync(string address) => Task.FromResult<IEnumerable<Location>>([location]);
}
