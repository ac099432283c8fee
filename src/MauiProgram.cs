using CommunityToolkit.Maui;
using BELVEVAN.Services;
using BELVEVAN.View;
using BELVEVAN.View.MasterPage;
using BELVEVAN.ViewModel;
using Microsoft.AppCenter;
using Plugin.Media;
using CommunityToolkit.Maui.Views;

#if ANDROID
using Android.Graphics;
using Microsoft.Maui.Platform;
using Microsoft.Maui.Controls.Compatibility.Platform.Android;
using Color = Android.Graphics.Color;
using Microsoft.Extensions.Configuration;
#endif

namespace BELVEVAN
{
    public static class MauiProgram
    {
        public static MauiApp CreateMauiApp()
        {
            var builder = MauiApp.CreateBuilder();
            builder
                .UseMauiApp<App>()
                .UseMauiCommunityToolkit()
                .UseMauiCommunityToolkitMediaElement()

                 .ConfigureFonts(fonts =>
                 {
                     fonts.AddFont("OpenSans-Regular.ttf", "OpenSansRegular");
                     fonts.AddFont("OpenSans-Semibold.ttf", "OpenSansSemibold");
                 });

#if ANDROID
            Microsoft.Maui.Handlers.EntryHandler.Mapper.AppendToMapping(
                  "EntryUnderLineColour", (handler, view) =>
                  {
                      handler.PlatformView.SetBackgroundColor(Color.Transparent);
                      handler.PlatformView.BackgroundTintList = Android.Content.Res.ColorStateList.ValueOf(Microsoft.Maui.Graphics.Colors.Transparent.ToAndroid());
                  });
#endif

#if ANDROID
            Microsoft.Maui.Handlers.EntryHandler.Mapper.AppendToMapping(
                "EntryBorderlessStyle", (handler, view) =>
                {
                    handler.PlatformView.SetBackgroundColor(Color.Transparent);
                    handler.PlatformView.BackgroundTintList = Android.Content.Res.ColorStateList.ValueOf(Microsoft.Maui.Graphics.Colors.Transparent.ToAndroid());
                });
#endif

#if ANDROID
            Microsoft.Maui.Handlers.PickerHandler.Mapper.AppendToMapping(
                "EntryBorderlessStyle", (handler, view) =>
                {
                    handler.PlatformView.SetBackgroundColor(Color.Transparent);
                    handler.PlatformView.BackgroundTintList = Android.Content.Res.ColorStateList.ValueOf(Microsoft.Maui.Graphics.Colors.Transparent.ToAndroid());
                });
#endif

#if ANDROID
            Microsoft.Maui.Handlers.DatePickerHandler.Mapper.AppendToMapping(
                "EntryBorderlessStyle", (handler, view) =>
                {
                    handler.PlatformView.SetBackgroundColor(Color.Transparent);
                    handler.PlatformView.BackgroundTintList = Android.Content.Res.ColorStateList.ValueOf(Microsoft.Maui.Graphics.Colors.Transparent.ToAndroid());
                });
#endif

#if ANDROID
            Microsoft.Maui.Handlers.TimePickerHandler.Mapper.AppendToMapping(
                "EntryBorderlessStyle", (handler, view) =>
                {
                    handler.PlatformView.SetBackgroundColor(Color.Transparent);
                    handler.PlatformView.BackgroundTintList = Android.Content.Res.ColorStateList.ValueOf(Microsoft.Maui.Graphics.Colors.Transparent.ToAndroid());
                });
#endif

#if ANDROID
            Microsoft.Maui.Handlers.EditorHandler.Mapper.AppendToMapping(
                "EntryBorderlessStyle", (handler, view) =>
                {
                    handler.PlatformView.SetBackgroundColor(Color.Transparent);
                    handler.PlatformView.BackgroundTintList = Android.Content.Res.ColorStateList.ValueOf(Microsoft.Maui.Graphics.Colors.Transparent.ToAndroid());
                });
#endif

            return builder.Build();
        }
    }
}
