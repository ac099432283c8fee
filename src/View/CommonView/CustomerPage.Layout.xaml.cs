/*
 * Builds the customer list screen in code: a header with back and Add New actions, branch and
 * customer-type pickers, a search bar and a pull-to-refresh list, all bound to the
 * SuperAdminCustomerViewModel set as BindingContext.
 */
using CommunityToolkit.Maui.Core;
using BELVEVAN.LanguageResources;
using BELVEVAN.Models;
using BELVEVAN.ViewModel.BranchAdminViewModel;
using BELVEVAN.Views.PartialViews;
using Microsoft.AppCenter.Analytics;
using Microsoft.Maui.Controls.Xaml;
using System;
using System.Linq;
using iOS = Microsoft.Maui.Controls.PlatformConfiguration.iOS;
using iOSPage = Microsoft.Maui.Controls.PlatformConfiguration.iOSSpecific.Page;

namespace BELVEVAN.View.CommonView;

public partial class CustomerPage : ContentPage
{
    private SuperAdminCustomerViewModel VM;
    private Label lblbranch;
    private Picker pkrsuperadminBranch;
    private Label lblCustomertype;
    private Picker pkrCustomer;
    private ListView lstcustomerDetails;

    public CustomerPage()
    {
        // Set before the layout is built so the page content stays inside the iOS safe area.
        iOSPage.SetUseSafeArea(On<iOS>(), true);
        // Creates VM and sets BindingContext, so it must run before anything that relies on the
        // bindings.
        InitializeComponent();
        HideSoftInputOnTapped = true;
        // The page draws its own header with a bound back arrow instead of the navigation bar.
        Microsoft.Maui.Controls.NavigationPage.SetHasNavigationBar(this, false);
    }

    private void InitializeComponent()
    {
        VM = new SuperAdminCustomerViewModel();
        Title = "CustomerPage";
        BindingContext = VM;

        var rootGrid = new Grid
        {
            RowSpacing = 0,
            ColumnSpacing = 0,
            BackgroundColor = FindResource<Color>("BgText")
        };

        var pageGrid = new Grid
        {
            RowSpacing = 0,
            ColumnSpacing = 0,
            BackgroundColor = FindResource<Color>("BgText")
        };
        pageGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
        pageGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
        pageGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

        // Header bar
        var headerFrame = new Frame
        {
            BackgroundColor = FindResource<Color>("WhiteText"),
            Padding = new Thickness(0),
            Margin = new Thickness(0, 0, 0, 5),
            HeightRequest = DeviceInfo.Platform == DevicePlatform.iOS ? 70d
                : DeviceInfo.Platform == DevicePlatform.Android ? 64d
                : 0d
        };
        Grid.SetRow(headerFrame, 0);

        var headerStack = new StackLayout
        {
            Orientation = StackOrientation.Horizontal,
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.FillAndExpand
        };

        var backImage = new Image
        {
            Source = ImageSource.FromFile("backarrow"),
            HeightRequest = 30,
            WidthRequest = 30,
            Margin = new Thickness(10, 0)
        };
        var backTap = new TapGestureRecognizer();
        backTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BackCommandFromCustomerPage"));
        backImage.GestureRecognizers.Add(backTap);
        headerStack.Children.Add(backImage);

        var titleLabel = new Label
        {
            Text = "Customer",
            TextColor = Colors.Black,
            FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
            FontAttributes = FontAttributes.Bold,
            VerticalOptions = LayoutOptions.Center
        };
        headerStack.Children.Add(titleLabel);

        var addNewButton = new Button
        {
            Text = "Add New",
            HeightRequest = 40,
            CornerRadius = 10,
            HorizontalOptions = LayoutOptions.EndAndExpand,
            BackgroundColor = FindResource<Color>("YellowText"),
            WidthRequest = 100,
            TextColor = Colors.White,
            Margin = new Thickness(0, 10, 10, 10)
        };
        addNewButton.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsVisibleAddButton"));
        addNewButton.SetBinding(Button.CommandProperty, new Binding("AddNewCustomerCommand"));
        addNewButton.SetBinding(Button.CommandParameterProperty, new Binding("."));
        headerStack.Children.Add(addNewButton);

        headerFrame.Content = headerStack;
        pageGrid.Children.Add(headerFrame);

        // Filters
        var filterGrid = new Grid
        {
            RowSpacing = 0,
            Margin = new Thickness(10, 10, 10, 0)
        };
        Grid.SetRow(filterGrid, 1);
        filterGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
        filterGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
        filterGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
        filterGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
        filterGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(80, GridUnitType.Star) });
        filterGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(20, GridUnitType.Star) });

        var branchStack = new StackLayout
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.FillAndExpand,
            Margin = new Thickness(0, 0, 0, 15)
        };
        Grid.SetRow(branchStack, 0);
        Grid.SetColumnSpan(branchStack, 2);

        lblbranch = new Label
        {
            StyleId = "lblbranch",
            Text = "Branch",
            TextColor = Colors.Black
        };
        branchStack.Children.Add(lblbranch);

        var branchFrame = new Frame
        {
            Style = FindResource<Style>("CustomPickerFrameStyle")
        };
        pkrsuperadminBranch = new Picker
        {
            StyleId = "pkrsuperadminBranch",
            Style = FindResource<Style>("CustomPickerStyle"),
            Title = "Select Branch",
            HorizontalOptions = LayoutOptions.FillAndExpand,
            ItemDisplayBinding = new Binding("Text"),
            HeightRequest = 40,
            Margin = new Thickness(5, 0, 0, 0)
        };
        pkrsuperadminBranch.SetBinding(Picker.ItemsSourceProperty, new Binding("BranchList"));
        pkrsuperadminBranch.SetBinding(Picker.SelectedItemProperty, new Binding("BranchSelected"));
        branchFrame.Content = pkrsuperadminBranch;
        branchStack.Children.Add(branchFrame);
        filterGrid.Children.Add(branchStack);

        var customerTypeStack = new StackLayout
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.FillAndExpand,
            Margin = new Thickness(0, 0, 0, 15)
        };
        Grid.SetRow(customerTypeStack, 1);
        Grid.SetColumnSpan(customerTypeStack, 2);

        lblCustomertype = new Label
        {
            StyleId = "lblCustomertype",
            Text = "Customer Type",
            TextColor = Colors.Black
        };
        customerTypeStack.Children.Add(lblCustomertype);

        var customerTypeFrame = new Frame
        {
            Style = FindResource<Style>("CustomPickerFrameStyle")
        };
        pkrCustomer = new Picker
        {
            StyleId = "pkrCustomer",
            Style = FindResource<Style>("CustomPickerStyle"),
            Title = MELVAVEL.TextSelectCustomer,
            HorizontalOptions = LayoutOptions.FillAndExpand,
            ItemDisplayBinding = new Binding("Text"),
            HeightRequest = 40,
            Margin = new Thickness(5, 0, 0, 0)
        };
        pkrCustomer.SetBinding(Picker.ItemsSourceProperty, new Binding("CustomerTypeList"));
        pkrCustomer.SetBinding(Picker.SelectedItemProperty, new Binding("CustomerSelected"));
        customerTypeFrame.Content = pkrCustomer;
        customerTypeStack.Children.Add(customerTypeFrame);
        filterGrid.Children.Add(customerTypeStack);

        var searchBar = new SearchBar
        {
            Placeholder = "Type here to search...",
            HeightRequest = 30
        };
        Grid.SetRow(searchBar, 2);
        searchBar.TextChanged += SearchBar_TextChanged;
        filterGrid.Children.Add(searchBar);

        pageGrid.Children.Add(filterGrid);

        // Customer list
        lstcustomerDetails = new ListView
        {
            StyleId = "lstcustomerDetails",
            Margin = new Thickness(0, 7, 0, 0),
            IsPullToRefreshEnabled = true,
            SelectionMode = ListViewSelectionMode.None,
            BackgroundColor = FindResource<Color>("BgText"),
            HasUnevenRows = true,
            SeparatorVisibility = SeparatorVisibility.None
        };
        lstcustomerDetails.SetBinding(ListView.IsRefreshingProperty, new Binding("IsRefreshing"));
        lstcustomerDetails.SetBinding(ListView.RefreshCommandProperty, new Binding("RefreshCommand"));
        Grid.SetRow(lstcustomerDetails, 2);
        lstcustomerDetails.SetBinding(ListView.ItemsSourceProperty, new Binding("CustomerList"));
        lstcustomerDetails.ItemTemplate = new DataTemplate(() => new CustomerCardTemplate().LoadDataTemplate());
        pageGrid.Children.Add(lstcustomerDetails);

        var noRecordLabel = new Label
        {
            Text = MELVAVEL.TextNoRecord,
            TextColor = Colors.Black,
            HorizontalOptions = LayoutOptions.Center,
            VerticalOptions = LayoutOptions.Center
        };
        Grid.SetRow(noRecordLabel, 2);
        noRecordLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsCustomerListNoRecordLabel"));
        pageGrid.Children.Add(noRecordLabel);

        rootGrid.Children.Add(pageGrid);

        var loader = new Loader();
        Grid.SetRow(loader, 0);
        loader.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsLoading"));
        rootGrid.Children.Add(loader);

        Content = rootGrid;
    }

    /// <summary>
    /// Returns default (null for reference types) when there is no application or the key is
    /// missing, so a missing style or color leaves that property unset.
    /// </summary>
    private static T FindResource<T>(string key)
    {
        if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out var value))
        {
            // Throws InvalidCastException if the resource stored under key is not a T.
            return (T)value;
        }
        return default;
    }
}
