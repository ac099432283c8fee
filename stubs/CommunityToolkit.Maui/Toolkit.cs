// Stand-in for CommunityToolkit.Maui and CommunityToolkit.Maui.MediaElement (not served here):
// the builder extensions, StatusBarBehavior and MediaElement, with only the members the app uses.
using CommunityToolkit.Maui.Core;
using CommunityToolkit.Maui.Core.Primitives;

[assembly: XmlnsDefinition("http://schemas.microsoft.com/dotnet/2022/maui/toolkit", "CommunityToolkit.Maui.Views")]
[assembly: XmlnsDefinition("http://schemas.microsoft.com/dotnet/2022/maui/toolkit", "CommunityToolkit.Maui.Behaviors")]

namespace CommunityToolkit.Maui
{
    public static class AppBuilderExtensions
    {
        /// <summary>
        /// Returns the builder unchanged and registers nothing, unlike the toolkit's own call,
        /// which adds its handlers and services.
        /// </summary>
        public static MauiAppBuilder UseMauiCommunityToolkit(this MauiAppBuilder builder) => builder;

        /// <summary>
        /// Also returns the builder unchanged, with no media handler registered.
        /// </summary>
        public static MauiAppBuilder UseMauiCommunityToolkitMediaElement(this MauiAppBuilder builder) => builder;
    }
}

namespace CommunityToolkit.Maui.Core
{
    public enum StatusBarStyle { Default, LightContent, DarkContent }
}

namespace CommunityToolkit.Maui.Core.Primitives
{
    public enum MediaElementState { None, Opening, Buffering, Playing, Paused, Stopped, Failed }

    public class MediaStateChangedEventArgs(MediaElementState previousState, MediaElementState newState) : EventArgs
    {
        public MediaElementState PreviousState { get; } = previousState;
        public MediaElementState NewState { get; } = newState;
    }
}

namespace CommunityToolkit.Maui.Behaviors
{
    /// <summary>The phone's status bar colour; there is no status bar here, so it is only kept.</summary>
    public class StatusBarBehavior : Behavior<Page>
    {
        public static readonly BindableProperty StatusBarColorProperty =
            BindableProperty.Create(nameof(StatusBarColor), typeof(Color), typeof(StatusBarBehavior), Colors.Black);

        public static readonly BindableProperty StatusBarStyleProperty =
            BindableProperty.Create(nameof(StatusBarStyle), typeof(StatusBarStyle), typeof(StatusBarBehavior), StatusBarStyle.Default);

        public Color StatusBarColor
        {
            get => (Color)GetValue(StatusBarColorProperty);
            set => SetValue(StatusBarColorProperty, value);
        }

        public StatusBarStyle StatusBarStyle
        {
            get => (StatusBarStyle)GetValue(StatusBarStyleProperty);
            set => SetValue(StatusBarStyleProperty, value);
        }
    }
}

namespace CommunityToolkit.Maui.Views
{
    public class MediaSource
    {
        public string Uri { get; init; }

        public static implicit operator MediaSource(string uri) => uri == null ? null : new MediaSource { Uri = uri };

        public override string ToString() => Uri;
    }

    /// <summary>
    /// A video player with no picture: playback starts when a source is set and ShouldAutoPlay is on,
    /// and ends when the host calls <see cref="End"/> (the phone stand-in's "ended" command).
    /// </summary>
    public class MediaElement : Microsoft.Maui.Controls.View
    {
        public static readonly BindableProperty SourceProperty =
            BindableProperty.Create(nameof(Source), typeof(MediaSource), typeof(MediaElement), null,
                propertyChanged: (b, o, n) => ((MediaElement)b).OnSourceChanged());

        public static readonly BindableProperty ShouldAutoPlayProperty =
            BindableProperty.Create(nameof(ShouldAutoPlay), typeof(bool), typeof(MediaElement), false);

        public MediaSource Source
        {
            get => (MediaSource)GetValue(SourceProperty);
            set => SetValue(SourceProperty, value);
        }

        public bool ShouldAutoPlay
        {
            get => (bool)GetValue(ShouldAutoPlayProperty);
            set => SetValue(ShouldAutoPlayProperty, value);
        }

        public MediaElementState CurrentState { get; private set; }

        public event EventHandler MediaEnded;

        public event EventHandler<MediaStateChangedEventArgs> StateChanged;

        /// <summary>
        /// The state moves straight to Playing or Stopped, with no Opening or Buffering step in
        /// between.
        /// </summary>
        void OnSourceChanged() => SetState(Source != null && ShouldAutoPlay ? MediaElementState.Playing : MediaElementState.Stopped);

        /// <summary>The video plays to its end.</summary>
        public void End()
        {
            SetState(MediaElementState.Stopped);
            MediaEnded?.Invoke(this, EventArgs.Empty);
        }

        void SetState(MediaElementState state)
        {
            var previous = CurrentState;
            CurrentState = state;
            if (previous != state)
                StateChanged?.Invoke(this, new MediaStateChangedEventArgs(previous, state));
        }
    }
}
