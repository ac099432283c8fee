/*
 * Android launcher activity that hosts the MAUI app, with no behavior of its own.
 */
using Android.App;
using Android.Content.PM;

namespace BELVEVAN
{
    /// <summary>
    /// Listed changes such as rotation or resizing don't recreate the activity.
    /// </summary>
    [Activity(Theme = "@style/MainTheme", MainLauncher = true,
        ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation | ConfigChanges.UiMode | ConfigChanges.ScreenLayout | ConfigChanges.SmallestScreenSize | ConfigChanges.Density)]
    public class MainActivity : MauiAppCompatActivity
    {
    }
}
