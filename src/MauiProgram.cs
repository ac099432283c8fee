using CommunityToolkit.Maui;
using BELVEVAN.View;
using BELVEVAN.ViewModel;
using Microsoft.AppCenter;
using Plugin.Media;
using CommunityToolkit.Maui.Views;
using BELVEVAN.Helper;
using Microsoft.Extensions.Configuration;

#if ANDROID
using Android.Graphics;
using Microsoft.Maui.Platform;
using Microsoft.Maui.Controls.Compatibility.Platform.Android;
using Color = Android.Graphics.Color;
#endif

namespace BELVEVAN
{
    public static class MauiProgram
    {
        public static MauiApp CreateMauiApp()
        {
            var builder = MauiApp.CreateBuilder();
            builder.Configuration.AddJsonStream(typeof(MauiProgram).Assembly.GetManifestResourceStream(Constants.KeyFileName));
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

            builder.Services.AddTransient<BELVEVAN.ViewModels.BranchAdminDashboardViewModel>();
            var app = builder.Build();
            App.ServiceProvider = app.Services;
            return app;
        }
    }
}
