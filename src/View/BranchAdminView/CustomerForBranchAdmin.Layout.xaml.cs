/*
 * Builds the branch admin's customer page in code. It has a header with back and add-new commands,
 * branch and customer-type pickers, a search bar and a pull-to-refresh customer list, all bound by
 * path to one SuperAdminCustomerViewModel. A loader bound to IsLoading covers everything. Typing
 * goes to SearchBar_TextChanged, and CreateCustomerCell builds the cells.
 */
using BELVEVAN.LanguageResources;
using BELVEVAN.View.BranchAdminView;
using BELVEVAN.ViewModel;
using BELVEVAN.ViewModel.BranchAdminViewModel;
using BELVEVAN.Views.PartialViews;
using Microsoft.Maui.Devices;
using System;

namespace BELVEVAN.View.BranchAdminView;

public partial class CustomerForBranchAdmin : ContentPage
{
    private SuperAdminCustomerViewModel VM;
    private Label lblbranches;
    /// <summary>
    /// SuperAdminBranchList hides the frame around this picker, not the picker itself.
    /// </summary>
    private Picker pkrBranch;
    private Label lblCustomertype;
    private Picker pkrCustomer;
    private ListView lstcustomerDetails;

    public CustomerForBranchAdmin()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Builds the whole page in code; VM must be set first because every binding below resolves
    /// against it.
    /// </summary>
    private void InitializeComponent()
    {
        VM = new SuperAdminCustomerViewModel();

        Microsoft.Maui.Controls.PlatformConfiguration.iOSSpecific.Page.SetUseSafeArea(this, true);
        HideSoftInputOnTapped = true;
        NavigationPage.SetHasNavigationBar(this, false);
        Title = "CustomerForBranchAdmin";
        BindingContext = VM;

        // Header bar
        var backImage = new Image
        {
            Source = ImageSource.FromFile("backarrow"),
            HeightRequest = 30,
            WidthRequest = 30,
            Margin = new Thickness(10, 0)
        };
        var backTap = new TapGestureRecognizer();
        backTap.SetBinding(TapGestureRecognizer.CommandProperty, "BackCommand");
        backImage.GestureRecognizers.Add(backTap);

        var titleLabel = new Label
        {
            Text = "Customer",
            TextColor = Colors.Black,
            FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
            FontAttributes = FontAttributes.Bold,
            VerticalOptions = LayoutOptions.Center
        };

        var addNewButton = new Button
        {
            Text = "Add New",
            HeightRequest = 25,
            CornerRadius = 10,
            HorizontalOptions = LayoutOptions.EndAndExpand,
            BackgroundColor = FindResource<Color>("YellowText"),
            WidthRequest = 100,
            TextColor = Colors.White,
            Margin = new Thickness(0, 10, 10, 10)
        };
        addNewButton.SetBinding(Button.CommandProperty, "AddNewCustomerCommand");
        addNewButton.SetBinding(Button.CommandParameterProperty, Binding.SelfPath);

        var headerStack = new StackLayout
        {
            Orientation = StackOrientation.Horizontal,
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.FillAndExpand
        };
        headerStack.Children.Add(backImage);
        headerStack.Children.Add(titleLabel);
        headerStack.Children.Add(addNewButton);

        var headerFrame = new Frame
        {
            BackgroundColor = FindResource<Color>("WhiteText"),
            Padding = new Thickness(0),
            Margin = new Thickness(0, 0, 0, 5),
            HeightRequest = DeviceInfo.Platform == DevicePlatform.iOS ? 70 : DeviceInfo.Platform == DevicePlatform.Android ? 64 : 0,
            Content = headerStack
        };
        Grid.SetRow(headerFrame, 0);

        // Branch filter
        lblbranches = new Label
        {
            Text = "Branch",
            TextColor = Colors.Black
        };

        pkrBranch = new Picker
        {
            Style = FindResource<Style>("CustomPickerStyle"),
            Title = "Select Branch",
            HorizontalOptions = LayoutOptions.FillAndExpand,
            ItemDisplayBinding = new Binding("Text"),
            HeightRequest = 40,
            Margin = new Thickness(5, 0, 0, 0)
        };
        pkrBranch.SetBinding(Picker.ItemsSourceProperty, "BranchList");
        pkrBranch.SetBinding(Picker.SelectedItemProperty, "BranchSelected");

        var branchFrame = new Frame
        {
            Style = FindResource<Style>("CustomPickerFrameStyle"),
            Content = pkrBranch
        };
        branchFrame.SetBinding(VisualElement.IsVisibleProperty, "SuperAdminBranchList");

        var branchStack = new StackLayout
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.FillAndExpand,
            Margin = new Thickness(0, 0, 0, 15)
        };
        branchStack.Children.Add(lblbranches);
        branchStack.Children.Add(branchFrame);
        Grid.SetRow(branchStack, 0);
        Grid.SetColumnSpan(branchStack, 2);

        // Customer type filter
        lblCustomertype = new Label
        {
            Text = "Customer Type",
            TextColor = Colors.Black
        };

        pkrCustomer = new Picker
        {
            Style = FindResource<Style>("CustomPickerStyle"),
            Title = MELVAVEL.TextSelectCustomer,
            HorizontalOptions = LayoutOptions.FillAndExpand,
            ItemDisplayBinding = new Binding("Text"),
            HeightRequest = 40,
            Margin = new Thickness(5, 0, 0, 0)
        };
        pkrCustomer.SetBinding(Picker.ItemsSourceProperty, "CustomerTypeList");
        pkrCustomer.SetBinding(Picker.SelectedItemProperty, "CustomerSelected");

        var customerFrame = new Frame
        {
            Style = FindResource<Style>("CustomPickerFrameStyle"),
            Content = pkrCustomer
        };

        var customerStack = new StackLayout
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.FillAndExpand,
            Margin = new Thickness(0, 0, 0, 15)
        };
        customerStack.Children.Add(lblCustomertype);
        customerStack.Children.Add(customerFrame);
        Grid.SetRow(customerStack, 1);
        Grid.SetColumnSpan(customerStack, 2);

        // Search
        var searchBar = new SearchBar
        {
            Placeholder = "Type here to search...",
            HeightRequest = 30
        };
        searchBar.TextChanged += SearchBar_TextChanged;
        Grid.SetRow(searchBar, 2);

        var filterGrid = new Grid
        {
            RowSpacing = 0,
            Margin = new Thickness(10, 10, 10, 0)
        };
        filterGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
        filterGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
        filterGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
        filterGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
        filterGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(80, GridUnitType.Star) });
        filterGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(20, GridUnitType.Star) });
        filterGrid.Children.Add(branchStack);
        filterGrid.Children.Add(customerStack);
        filterGrid.Children.Add(searchBar);
        Grid.SetRow(filterGrid, 1);

        // Customer list
        lstcustomerDetails = new ListView
        {
            Margin = new Thickness(0, 7, 0, 0),
            IsPullToRefreshEnabled = true,
            SelectionMode = ListViewSelectionMode.None,
            BackgroundColor = FindResource<Color>("BgText"),
            HasUnevenRows = true,
            SeparatorVisibility = SeparatorVisibility.None,
            ItemTemplate = new DataTemplate(CreateCustomerCell)
        };
        lstcustomerDetails.SetBinding(ListView.IsRefreshingProperty, "IsRefreshing");
        lstcustomerDetails.SetBinding(ListView.RefreshCommandProperty, "RefreshCommand");
        lstcustomerDetails.SetBinding(ListView.ItemsSourceProperty, "CustomerList");
        Grid.SetRow(lstcustomerDetails, 2);

        var noRecordLabel = new Label
        {
            Text = MELVAVEL.TextNoRecord,
            TextColor = Colors.Black,
            HorizontalOptions = LayoutOptions.Center,
            VerticalOptions = LayoutOptions.Center
        };
        noRecordLabel.SetBinding(VisualElement.IsVisibleProperty, "IsCustomerListNoRecordLabel");
        Grid.SetRow(noRecordLabel, 2);

        var contentGrid = new Grid
        {
            RowSpacing = 0,
            ColumnSpacing = 0,
            BackgroundColor = FindResource<Color>("BgText")
        };
        contentGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
        contentGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
        contentGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
        contentGrid.Children.Add(headerFrame);
        contentGrid.Children.Add(filterGrid);
        contentGrid.Children.Add(lstcustomerDetails);
        contentGrid.Children.Add(noRecordLabel);

        // Loading overlay
        var loader = new Loader();
        loader.SetBinding(VisualElement.IsVisibleProperty, "IsLoading");
        Grid.SetRow(loader, 0);

        var rootGrid = new Grid
        {
            RowSpacing = 0,
            ColumnSpacing = 0,
            BackgroundColor = FindResource<Color>("BgText")
        };
        rootGrid.Children.Add(contentGrid);
        rootGrid.Children.Add(loader);

        Content = rootGrid;
    }

    /// <summary>
    /// Returns the application resource of the given key only when it exists and is of type T;
    /// otherwise default, so a missing color gives null and leaves the control's own color.
    /// </summary>
    private static T FindResource<T>(string key)
    {
        if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out var value) && value is T typed)
        {
            return typed;
        }
        return default;
    }
}
