/*
 * Builds the customer containers page in code: a header, a search bar and the container list. A
 * fresh ContainerCardTemplate draws each item, with a no-record label and a loader overlaid.
 */
using BELVEVAN.LanguageResources;
using BELVEVAN.Models;
using BELVEVAN.ViewModel;
using BELVEVAN.ViewModel.BranchAdminViewModel;
using BELVEVAN.Views.PartialViews;
namespace BELVEVAN.View.CommonView;

public partial class CustomerContainerPage : ContentPage
{
    #region [Page Controls]
    SuperAdminCustomerViewModel VM;
    ListView lstcontainerdetails;
    #endregion

    private void InitializeComponent()
    {
        VM = new SuperAdminCustomerViewModel();

        SetValue(Microsoft.Maui.Controls.PlatformConfiguration.iOSSpecific.Page.UseSafeAreaProperty, true);
        HideSoftInputOnTapped = true;
        NavigationPage.SetHasNavigationBar(this, false);
        Title = "CustomerContainerPage";
        BindingContext = VM;

        var mainGrid = new Grid
        {
            RowSpacing = 0,
            ColumnSpacing = 0,
            BackgroundColor = GetResourceColor("BgText")
        };

        var contentGrid = new Grid
        {
            RowSpacing = 0,
            ColumnSpacing = 0,
            BackgroundColor = GetResourceColor("BgText")
        };
        Grid.SetRow(contentGrid, 0);
        contentGrid.RowDefinitions.Add(new RowDefinition(GridLength.Auto));
        contentGrid.RowDefinitions.Add(new RowDefinition(GridLength.Auto));
        contentGrid.RowDefinitions.Add(new RowDefinition(GridLength.Star));

        // Header
        var headerFrame = new Frame
        {
            BackgroundColor = GetResourceColor("WhiteText"),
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
            VerticalOptions = LayoutOptions.CenterAndExpand
        };

        var backImage = new Image
        {
            Source = ImageSource.FromFile("backArrow"),
            HeightRequest = 30d,
            WidthRequest = 30d,
            Margin = new Thickness(10d, 0d)
        };
        var backTap = new TapGestureRecognizer();
        backTap.SetBinding(TapGestureRecognizer.CommandProperty, "BackCommand");
        backImage.GestureRecognizers.Add(backTap);
        headerStack.Children.Add(backImage);

        var titleLabel = new Label
        {
            Text = "Customer Containers",
            TextColor = Colors.Black,
            FontAttributes = FontAttributes.Bold,
            VerticalOptions = LayoutOptions.Center
        };
        titleLabel.FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label));
        headerStack.Children.Add(titleLabel);

        headerFrame.Content = headerStack;
        contentGrid.Children.Add(headerFrame);

        // Search
        var searchBar = new SearchBar
        {
            Placeholder = "Type here to search..."
        };
        Grid.SetRow(searchBar, 1);
        searchBar.TextChanged += SearchBar_TextChanged;
        contentGrid.Children.Add(searchBar);

        // Container list
        lstcontainerdetails = new ListView
        {
            StyleId = "lstcontainerdetails",
            BackgroundColor = GetResourceColor("BgText"),
            HasUnevenRows = true,
            SeparatorVisibility = SeparatorVisibility.None
        };
        Grid.SetRow(lstcontainerdetails, 2);
        lstcontainerdetails.SetBinding(ListView.ItemsSourceProperty, "CompanyConatinerList");
        lstcontainerdetails.ItemTemplate = new DataTemplate(() => new ContainerCardTemplate().LoadDataTemplate());
        contentGrid.Children.Add(lstcontainerdetails);

        // No record label
        var noRecordLabel = new Label
        {
            Text = MELVAVEL.TextNoRecord,
            TextColor = Colors.Black,
            HorizontalOptions = LayoutOptions.Center,
            VerticalOptions = LayoutOptions.Center
        };
        Grid.SetRow(noRecordLabel, 2);
        noRecordLabel.SetBinding(IsVisibleProperty, "IsCustomerAdminNoRecordLabel");
        contentGrid.Children.Add(noRecordLabel);

        mainGrid.Children.Add(contentGrid);

        // Loader
        var loader = new Loader();
        Grid.SetRow(loader, 0);
        loader.SetBinding(IsVisibleProperty, "IsLoading");
        mainGrid.Children.Add(loader);

        Content = mainGrid;
    }

    private static Color GetResourceColor(string key)
    {
        // Throws if the key is missing from application resources or the value is not a Color.
        return (Color)Application.Current.Resources[key];
    }
}
