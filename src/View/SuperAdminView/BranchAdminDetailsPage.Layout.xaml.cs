/*
 * Builds the branch admin page in code: a header with a back button, a search bar, a refreshable
 * admin list using the coded item template, a password popup, an empty notice and a loader, all
 * bound to one view model.
 */
using CommunityToolkit.Maui.Behaviors;
using BELVEVAN.ViewModel.SuperAdminViewModel;
using System.Reflection.Metadata;
using BELVEVAN.Controls;
using BELVEVAN.LanguageResources;
using BELVEVAN.Views.PartialViews;

namespace BELVEVAN.View.SuperAdminView;

public partial class BranchAdminDetailsPage : ContentPage
{
    /// <summary>
    /// Created in InitializeComponent and set as BindingContext, so every string binding on this
    /// page resolves against this view model.
    /// </summary>
    private SuperAdminBranchesViewModel VM;
    private ListView lstOrderDetails;

    public BranchAdminDetailsPage() => InitializeComponent();

    /// <summary>
    /// The indexer throws if the key is absent; callers cast the result.
    /// </summary>
    private static object FindStaticResource(string key) => Application.Current.Resources[key];

    /// <summary>
    /// Builds the page in code; popup and notice share list row 2, added after the list so they
    /// draw over it.
    /// </summary>
    private void InitializeComponent()
    {
        VM = new SuperAdminBranchesViewModel();

        SetValue(Microsoft.Maui.Controls.PlatformConfiguration.iOSSpecific.Page.UseSafeAreaProperty, true);
        HideSoftInputOnTapped = true;
        NavigationPage.SetHasNavigationBar(this, false);
        Title = "BranchAdminDetailsPage";
        BindingContext = VM;

        var rootGrid = new Grid
        {
            RowSpacing = 0,
            ColumnSpacing = 0,
            BackgroundColor = (Color)FindStaticResource("BgText")
        };

        var mainGrid = new Grid
        {
            RowSpacing = 0,
            ColumnSpacing = 0,
            BackgroundColor = (Color)FindStaticResource("BgText"),
            RowDefinitions =
            {
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Star)
            }
        };
        Grid.SetRow(mainGrid, 0);

        // Header
        var headerHeight = new OnPlatform<double>();
        headerHeight.Platforms.Add(new On { Platform = new List<string> { "iOS" }, Value = 70d });
        headerHeight.Platforms.Add(new On { Platform = new List<string> { "Android" }, Value = 64d });

        var headerFrame = new Frame
        {
            BackgroundColor = (Color)FindStaticResource("WhiteText"),
            Padding = new Thickness(0),
            Margin = new Thickness(0, 0, 0, 5),
            HeightRequest = headerHeight
        };
        Grid.SetRow(headerFrame, 0);

        var headerStack = new StackLayout
        {
            Orientation = StackOrientation.Horizontal,
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.CenterAndExpand
        };

        var backImage = new Image
        {
            Source = ImageSource.FromFile("backArrow"),
            HeightRequest = 30,
            WidthRequest = 30,
            Margin = new Thickness(10, 0)
        };
        var backTap = new TapGestureRecognizer();
        backTap.SetBinding(TapGestureRecognizer.CommandProperty, "BackCommand");
        backImage.GestureRecognizers.Add(backTap);
        headerStack.Children.Add(backImage);

        var titleLabel = new Label
        {
            Text = "Branch Admins",
            TextColor = Colors.Black,
            FontAttributes = FontAttributes.Bold,
            VerticalOptions = LayoutOptions.Center
        };
        titleLabel.FontSize = Device.GetNamedSize(NamedSize.Medium, titleLabel.GetType());
        headerStack.Children.Add(titleLabel);

        headerFrame.Content = headerStack;
        mainGrid.Children.Add(headerFrame);

        // Search
        var searchBar = new SearchBar
        {
            Placeholder = "Type here to search..."
        };
        Grid.SetRow(searchBar, 1);
        searchBar.TextChanged += SearchBar_TextChanged;
        searchBar.SetBinding(SearchBar.TextProperty, "BranchSearchTextComm");
        mainGrid.Children.Add(searchBar);

        // Branch admin list
        lstOrderDetails = new ListView
        {
            IsPullToRefreshEnabled = true,
            SelectionMode = ListViewSelectionMode.None,
            SeparatorColor = Colors.Transparent,
            SeparatorVisibility = SeparatorVisibility.None,
            BackgroundColor = (Color)FindStaticResource("BgText"),
            HasUnevenRows = true,
            StyleId = "lstOrderDetails"
        };
        lstOrderDetails.SetBinding(ListView.IsRefreshingProperty, "IsRefreshing");
        lstOrderDetails.SetBinding(ListView.RefreshCommandProperty, "RefreshCommand");
        Grid.SetRow(lstOrderDetails, 2);
        lstOrderDetails.SetBinding(ListView.ItemsSourceProperty, "BranchAdminList");
        lstOrderDetails.ItemTemplate = new DataTemplate(LoadBranchAdminItem);
        mainGrid.Children.Add(lstOrderDetails);

        // Change password popup
        var popupGrid = new Grid();
        Grid.SetRow(popupGrid, 2);
        popupGrid.SetBinding(VisualElement.IsVisibleProperty, "IsVisiblePasswordChangePopup");

        var overlayGrid = new Grid
        {
            Opacity = 0.8,
            BackgroundColor = Colors.Gray
        };
        Grid.SetRow(overlayGrid, 0);
        popupGrid.Children.Add(overlayGrid);

        var popupContentGrid = new Grid
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.Center,
            Margin = new Thickness(6, 0, 6, 0),
            RowDefinitions = { new RowDefinition(GridLength.Auto) }
        };
        Grid.SetRow(popupContentGrid, 0);

        var formFrame = new Frame
        {
            VerticalOptions = LayoutOptions.Center,
            Padding = new Thickness(5),
            BackgroundColor = (Color)FindStaticResource("WhiteText"),
            Margin = new Thickness(6, 0, 6, 6),
            IsVisible = true
        };
        Grid.SetRow(formFrame, 0);

        var formGrid = new Grid
        {
            RowSpacing = 5,
            ColumnSpacing = 0,
            Margin = new Thickness(0, 35, 0, 15),
            VerticalOptions = LayoutOptions.Center,
            RowDefinitions =
            {
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto)
            }
        };

        var userNameLabel = new Label
        {
            Text = MELVAVEL.TextUserName,
            Style = (Style)FindStaticResource("LabelStyleForJoinOurTeam")
        };
        Grid.SetRow(userNameLabel, 0);
        formGrid.Children.Add(userNameLabel);

        var userNameFrame = new Frame
        {
            Style = (Style)FindStaticResource("CustomPickerFrameStyle")
        };
        Grid.SetRow(userNameFrame, 1);
        var userNameEntry = new Entry
        {
            Placeholder = MELVAVEL.TextUserName,
            TextColor = Colors.Black,
            Style = (Style)FindStaticResource("SearchEntryStyle"),
            MaxLength = 80
        };
        userNameEntry.SetBinding(Entry.TextProperty, "Username");
        userNameFrame.Content = userNameEntry;
        formGrid.Children.Add(userNameFrame);

        var passwordLabel = new Label
        {
            Text = MELVAVEL.PasswordText,
            Style = (Style)FindStaticResource("LabelStyleForJoinOurTeam")
        };
        Grid.SetRow(passwordLabel, 2);
        formGrid.Children.Add(passwordLabel);

        var passwordFrame = new Frame
        {
            Style = (Style)FindStaticResource("CustomPickerFrameStyle")
        };
        Grid.SetRow(passwordFrame, 3);
        var passwordEntry = new Entry
        {
            Placeholder = MELVAVEL.TextPassword,
            TextColor = Colors.Black,
            Style = (Style)FindStaticResource("SearchEntryStyle"),
            MaxLength = 10
        };
        passwordEntry.SetBinding(Entry.TextProperty, "Password");
        passwordFrame.Content = passwordEntry;
        formGrid.Children.Add(passwordFrame);

        var buttonStack = new StackLayout
        {
            Spacing = 15,
            Orientation = StackOrientation.Horizontal,
            HorizontalOptions = LayoutOptions.CenterAndExpand
        };
        Grid.SetRow(buttonStack, 4);

        var submitButton = new Button
        {
            HeightRequest = 40,
            Style = (Style)FindStaticResource("ButtonForAppliantYellow"),
            Text = "Submit",
            CornerRadius = 10
        };
        submitButton.SetBinding(Button.CommandProperty, "ChangePasswordCommand");
        buttonStack.Children.Add(submitButton);

        var cancelButton = new Button
        {
            HeightRequest = 40,
            Style = (Style)FindStaticResource("ButtonForAppliantYellow"),
            Text = "Cancel",
            CornerRadius = 10
        };
        cancelButton.SetBinding(Button.CommandProperty, "ClosePopupCommand");
        buttonStack.Children.Add(cancelButton);

        formGrid.Children.Add(buttonStack);
        formFrame.Content = formGrid;
        popupContentGrid.Children.Add(formFrame);

        var popupHeaderFrame = new Frame
        {
            Padding = new Thickness(0),
            HeightRequest = 40,
            BackgroundColor = Colors.Orange,
            VerticalOptions = LayoutOptions.Start,
            Margin = new Thickness(6, 0, 6, 0),
            HasShadow = false
        };
        Grid.SetRow(popupHeaderFrame, 0);

        var popupHeaderGrid = new Grid
        {
            ColumnDefinitions =
            {
                new ColumnDefinition(new GridLength(9, GridUnitType.Star)),
                new ColumnDefinition(new GridLength(1, GridUnitType.Star))
            }
        };

        var popupTitleLabel = new Label
        {
            Text = "Change Password",
            FontSize = 16,
            FontAttributes = FontAttributes.None,
            Style = (Style)FindStaticResource("LabelStyle"),
            HorizontalOptions = LayoutOptions.StartAndExpand,
            Margin = new Thickness(6, 0, 0, 0)
        };
        Grid.SetRow(popupTitleLabel, 0);
        popupHeaderGrid.Children.Add(popupTitleLabel);

        var closeImage = new Image
        {
            Source = ImageSource.FromFile("crossIcon"),
            HorizontalOptions = LayoutOptions.End,
            VerticalOptions = LayoutOptions.End,
            HeightRequest = 40,
            WidthRequest = 40
        };
        Grid.SetColumn(closeImage, 1);
        var closeTap = new TapGestureRecognizer
        {
            CommandParameter = "0"
        };
        closeTap.SetBinding(TapGestureRecognizer.CommandProperty, "ClosePopupCommand");
        closeImage.GestureRecognizers.Add(closeTap);
        popupHeaderGrid.Children.Add(closeImage);

        popupHeaderFrame.Content = popupHeaderGrid;
        popupContentGrid.Children.Add(popupHeaderFrame);
        popupGrid.Children.Add(popupContentGrid);
        mainGrid.Children.Add(popupGrid);

        // Empty list notice
        var noRecordLabel = new Label
        {
            Text = MELVAVEL.TextNoRecord,
            TextColor = Colors.Black,
            HorizontalOptions = LayoutOptions.Center,
            VerticalOptions = LayoutOptions.Center
        };
        Grid.SetRow(noRecordLabel, 2);
        noRecordLabel.SetBinding(VisualElement.IsVisibleProperty, "IsBranchAdminDataVisible");
        mainGrid.Children.Add(noRecordLabel);

        rootGrid.Children.Add(mainGrid);

        var loader = new Loader();
        Grid.SetRow(loader, 0);
        loader.SetBinding(VisualElement.IsVisibleProperty, "IsLoading");
        rootGrid.Children.Add(loader);

        Content = rootGrid;
    }
}
