// Stand-in for DevExpress's .NET MAUI navigation view (not served here): DXNavigationView with its
// drawer menu, NavigationMenu and NavigationMenuItem, with only the members the app's XAML uses,
// built from plain MAUI controls.
using System.Collections.ObjectModel;
using System.Windows.Input;

[assembly: XmlnsDefinition("http://schemas.devexpress.com/maui/xaml", "DevExpress.Maui.Controls")]

namespace DevExpress.Maui.Controls;

/// <summary>
/// A header bar (the button that opens and closes the menu, #menuButton, and the header text), the
/// menu as a drawer over the content while it is open, and the content.
/// </summary>
public class DXNavigationView : Grid
{
    public static readonly BindableProperty HeaderTextProperty = BindableProperty.Create(nameof(HeaderText), typeof(string), typeof(DXNavigationView),
        propertyChanged: (b, _, n) => ((DXNavigationView)b).header.Text = (string)n);
    public static readonly BindableProperty NavigationMenuProperty = BindableProperty.Create(nameof(NavigationMenu), typeof(NavigationMenu), typeof(DXNavigationView),
        propertyChanged: (b, o, n) => ((DXNavigationView)b).SetMenu((NavigationMenu)o, (NavigationMenu)n));
    public static readonly BindableProperty ContentProperty = BindableProperty.Create(nameof(Content), typeof(View), typeof(DXNavigationView),
        propertyChanged: (b, _, n) => ((DXNavigationView)b).content.Content = (View)n);

    readonly Label header = new() { FontSize = 18, FontAttributes = FontAttributes.Bold, VerticalOptions = LayoutOptions.Center };
    readonly ContentView content = new();

    public DXNavigationView()
    {
        RowDefinitions.Add(new RowDefinition(GridLength.Auto));
        RowDefinitions.Add(new RowDefinition(GridLength.Star));
        var menuButton = new Button { StyleId = "menuButton", Text = "☰", FontSize = 24 };
        menuButton.Clicked += (_, _) => { if (NavigationMenu != null) NavigationMenu.IsVisible = !NavigationMenu.IsVisible; };
        this.Add(new HorizontalStackLayout { Padding = 8, Spacing = 8, Children = { menuButton, header } }, 0, 0);
        this.Add(content, 0, 1);
    }

    public string HeaderText { get => (string)GetValue(HeaderTextProperty); set => SetValue(HeaderTextProperty, value); }
    public NavigationMenu NavigationMenu { get => (NavigationMenu)GetValue(NavigationMenuProperty); set => SetValue(NavigationMenuProperty, value); }
    public View Content { get => (View)GetValue(ContentProperty); set => SetValue(ContentProperty, value); }

    /// <summary>The menu goes under the header bar, closed, drawn above the content (and listed before it).</summary>
    void SetMenu(NavigationMenu old, NavigationMenu menu)
    {
        if (old != null) Remove(old);
        if (menu == null) return;
        menu.IsVisible = false;
        menu.ZIndex = 1;
        menu.WidthRequest = 280;
        menu.HorizontalOptions = LayoutOptions.Start;
        Insert(1, menu);
        SetRow((IView)menu, 1);
    }
}

/// <summary>The drawer: its header, then one line per item; tapping a line closes the menu and runs the item's command.</summary>
public class NavigationMenu : ContentView
{
    public static readonly BindableProperty HeaderProperty = BindableProperty.Create(nameof(Header), typeof(View), typeof(NavigationMenu),
        propertyChanged: (b, _, _) => ((NavigationMenu)b).Build());

    readonly VerticalStackLayout lines = new();

    public NavigationMenu()
    {
        BackgroundColor = Colors.White;
        var items = new ObservableCollection<NavigationMenuItem>();
        items.CollectionChanged += (_, _) => Build();
        MenuItems = items;
        Content = new ScrollView { Content = lines };
    }

    public View Header { get => (View)GetValue(HeaderProperty); set => SetValue(HeaderProperty, value); }
    public IList<NavigationMenuItem> MenuItems { get; }

    void Build()
    {
        lines.Clear();
        if (Header != null) lines.Add(Header);
        foreach (var item in MenuItems)
        {
            SetInheritedBindingContext(item, BindingContext);
            var line = new Label { FontSize = 16, Padding = new Thickness(15, 12) };
            line.SetBinding(Label.TextProperty, new Binding(nameof(NavigationMenuItem.Content), source: item));
            line.GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(() =>
            {
                IsVisible = false;
                if (item.Command?.CanExecute(item.CommandParameter) == true) item.Command.Execute(item.CommandParameter);
            }) });
            lines.Add(line);
        }
    }

    /// <summary>The items are not views, so they take the menu's binding context here.</summary>
    protected override void OnBindingContextChanged()
    {
        base.OnBindingContextChanged();
        foreach (var item in MenuItems) SetInheritedBindingContext(item, BindingContext);
    }
}

/// <summary>A line of the menu: what it shows (Content) and the command a tap runs with CommandParameter.</summary>
public class NavigationMenuItem : BindableObject
{
    public static readonly BindableProperty ContentProperty = BindableProperty.Create(nameof(Content), typeof(object), typeof(NavigationMenuItem));
    public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(NavigationMenuItem));
    public static readonly BindableProperty CommandParameterProperty = BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(NavigationMenuItem));

    public object Content { get => GetValue(ContentProperty); set => SetValue(ContentProperty, value); }
    public ICommand Command { get => (ICommand)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }
    public object CommandParameter { get => GetValue(CommandParameterProperty); set => SetValue(CommandParameterProperty, value); }
}
