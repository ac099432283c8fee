/*
 * Builds the approvals screen entirely in code and binds every control to an ApprovalPageViewModel
 * set as the BindingContext. Two order lists share the BillingOrderList source, and the view
 * model's IsUnloadOrders and IsLoadoutOrders flags choose which one shows. The filter popup, the
 * assigned-employees popup and the loader are stacked over the content in the same grid cell and
 * shown through their own flags. Tapping an order sends the whole list as JSON to
 * BillingDetailsPage; for unload orders, a remote login must succeed first.
 */
using BELVEVAN.ViewModel.CommonViewModel;
using BELVEVAN.APIServices.APIModels.ResponseModels;
using CommunityToolkit.Maui.Views;
using BELVEVAN.LanguageResources;
using BELVEVAN.Views.PartialViews;
namespace BELVEVAN.View.CommonView;

public partial class ApprovalsPage : ContentPage
{
    private ApprovalPageViewModel VM;
    private Label lblTitle;
    private ListView lstCustomer;

    public ApprovalsPage()
    {
        InitializeComponent();

        // This handler is added after the shared tap handler, so it clears the selection during
        // that handler's 200 ms delay. As a result, taps in this list never go past the selection
        // check.
        lstCustomer.ItemTapped += (s, e) => lstCustomer.SelectedItem = null;
    }

    private void InitializeComponent()
    {
        VM = new ApprovalPageViewModel();

        NavigationPage.SetHasNavigationBar(this, false);
        HideSoftInputOnTapped = true;
        SetValue(Microsoft.Maui.Controls.PlatformConfiguration.iOSSpecific.Page.UseSafeAreaProperty, true);
        Title = "ApprovalsPage";
        BindingContext = VM;

        var rootGrid = new Grid
        {
            BackgroundColor = GetStaticResource<Color>("BgText")
        };

        // Main content: header, order lists and approval button
        var contentGrid = new Grid
        {
            RowSpacing = 0,
            RowDefinitions =
            {
                new RowDefinition { Height = GridLength.Auto },
                new RowDefinition { Height = GridLength.Star },
                new RowDefinition { Height = GridLength.Auto }
            }
        };
        Grid.SetRow(contentGrid, 0);

        var headerFrame = new Frame
        {
            Padding = new Thickness(0),
            BackgroundColor = GetStaticResource<Color>("WhiteText"),
            Margin = new Thickness(1),
            HeightRequest = DeviceInfo.Platform == DevicePlatform.iOS ? 70d
                : DeviceInfo.Platform == DevicePlatform.Android ? 64d
                : 0d
        };
        Grid.SetRow(headerFrame, 0);

        var headerLayout = new StackLayout
        {
            Orientation = StackOrientation.Horizontal,
            Spacing = 0
        };

        var backImage = new Image
        {
            Margin = new Thickness(10, 0, 0, 0),
            Source = ImageSource.FromFile("backArrow"),
            VerticalOptions = LayoutOptions.CenterAndExpand,
            HorizontalOptions = LayoutOptions.Start,
            HeightRequest = 30,
            WidthRequest = 30
        };
        Grid.SetColumn(backImage, 0);
        var backTap = new TapGestureRecognizer();
        backTap.SetBinding(TapGestureRecognizer.CommandProperty, "BackCommand");
        backImage.GestureRecognizers.Add(backTap);
        headerLayout.Children.Add(backImage);

        lblTitle = new Label
        {
            StyleId = "lblTitle",
            Text = MELVAVEL.OrderBillingText,
            Style = GetStaticResource<Style>("HeaderLabelStyle"),
            HorizontalOptions = LayoutOptions.Start
        };
        Grid.SetColumn(lblTitle, 1);
        headerLayout.Children.Add(lblTitle);

        var searchImage = new Image
        {
            Source = ImageSource.FromFile("searchIcon"),
            VerticalOptions = LayoutOptions.CenterAndExpand,
            HorizontalOptions = LayoutOptions.EndAndExpand,
            HeightRequest = 30,
            WidthRequest = 30,
            Margin = new Thickness(0, 0, 10, 0)
        };
        Grid.SetColumn(searchImage, 2);
        var searchTap = new TapGestureRecognizer();
        searchTap.SetBinding(TapGestureRecognizer.CommandProperty, "OpenFilterPopupCommand");
        searchImage.GestureRecognizers.Add(searchTap);
        headerLayout.Children.Add(searchImage);

        headerFrame.Content = headerLayout;
        contentGrid.Children.Add(headerFrame);

        var unloadOrderList = new ListView
        {
            BackgroundColor = GetStaticResource<Color>("BgText"),
            HasUnevenRows = true,
            SeparatorVisibility = SeparatorVisibility.None,
            ItemTemplate = new DataTemplate(CreateUnloadOrderItem)
        };
        Grid.SetRow(unloadOrderList, 1);
        unloadOrderList.SetBinding(ListView.ItemsSourceProperty, "BillingOrderList");
        unloadOrderList.ItemTapped += LstOrderDetails_ItemTapped;
        unloadOrderList.SetBinding(VisualElement.IsVisibleProperty, "IsUnloadOrders");
        contentGrid.Children.Add(unloadOrderList);

        var loadoutOrderList = new ListView
        {
            BackgroundColor = GetStaticResource<Color>("BgText"),
            HasUnevenRows = true,
            SeparatorVisibility = SeparatorVisibility.None,
            ItemTemplate = new DataTemplate(CreateLoadoutOrderItem)
        };
        Grid.SetRow(loadoutOrderList, 1);
        loadoutOrderList.SetBinding(ListView.ItemsSourceProperty, "BillingOrderList");
        loadoutOrderList.ItemTapped += LstOrderDetails_ItemTapped;
        loadoutOrderList.SetBinding(VisualElement.IsVisibleProperty, "IsLoadoutOrders");
        contentGrid.Children.Add(loadoutOrderList);

        var noRecordLabel = new Label
        {
            Text = MELVAVEL.TextNoRecord,
            TextColor = Colors.Black,
            HorizontalOptions = LayoutOptions.Center,
            VerticalOptions = LayoutOptions.Center
        };
        Grid.SetRow(noRecordLabel, 1);
        noRecordLabel.SetBinding(VisualElement.IsVisibleProperty, "IsNoDataMessageVisible");
        contentGrid.Children.Add(noRecordLabel);

        var approvalFrame = new Frame
        {
            HasShadow = false,
            Padding = new Thickness(5),
            CornerRadius = 0,
            BorderColor = Colors.Gray,
            BackgroundColor = Colors.White,
            HorizontalOptions = LayoutOptions.FillAndExpand
        };
        Grid.SetRow(approvalFrame, 2);
        approvalFrame.SetBinding(VisualElement.IsVisibleProperty, "IsApprovalButtonVisible");

        var processBillButton = new Button
        {
            CornerRadius = 5,
            Text = MELVAVEL.ProcessBillText,
            HorizontalOptions = LayoutOptions.Center,
            VerticalOptions = LayoutOptions.Center,
            BackgroundColor = GetStaticResource<Color>("YellowText"),
            TextColor = GetStaticResource<Color>("WhiteText"),
            HeightRequest = 40,
            WidthRequest = 200
        };
        processBillButton.SetBinding(VisualElement.IsVisibleProperty, "IsProcessBillButton");
        processBillButton.SetBinding(Button.CommandProperty, "ProcessBillCommand");
        approvalFrame.Content = processBillButton;
        contentGrid.Children.Add(approvalFrame);

        rootGrid.Children.Add(contentGrid);

        // Filter popup
        var filterOverlay = new Grid();
        Grid.SetRow(filterOverlay, 0);
        filterOverlay.SetBinding(VisualElement.IsVisibleProperty, "IsFilterPopupVisible");

        var filterBackground = new Grid
        {
            Opacity = 0.8,
            BackgroundColor = Colors.Gray
        };
        Grid.SetRow(filterBackground, 0);
        filterOverlay.Children.Add(filterBackground);

        var filterFrame = new Frame
        {
            Padding = new Thickness(5),
            BackgroundColor = GetStaticResource<Color>("WhiteText"),
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.Center,
            Margin = new Thickness(10, 0)
        };
        Grid.SetRow(filterFrame, 0);

        var filterLayout = new StackLayout { Spacing = 0 };

        var closeFilterImage = new Image
        {
            Source = ImageSource.FromFile("crossIcon"),
            HorizontalOptions = LayoutOptions.End,
            VerticalOptions = LayoutOptions.Start,
            HeightRequest = 40,
            WidthRequest = 40
        };
        var closeFilterTap = new TapGestureRecognizer { CommandParameter = "0" };
        closeFilterTap.SetBinding(TapGestureRecognizer.CommandProperty, "OpenFilterPopupCommand");
        closeFilterImage.GestureRecognizers.Add(closeFilterTap);
        filterLayout.Children.Add(closeFilterImage);

        var filterGrid = new Grid
        {
            RowSpacing = 0,
            RowDefinitions =
            {
                new RowDefinition { Height = GridLength.Auto },
                new RowDefinition { Height = GridLength.Auto },
                new RowDefinition { Height = GridLength.Auto },
                new RowDefinition { Height = GridLength.Auto }
            },
            ColumnDefinitions =
            {
                new ColumnDefinition { Width = GridLength.Star },
                new ColumnDefinition { Width = GridLength.Star }
            }
        };

        var branchField = CreateFilterField(0, 0, MELVAVEL.BranchKey);
        branchField.Children.Add(CreatePickerFrame(CreateFilterPicker("Please Select", "AdminBranchList", "BranchListSelectedItem")));
        filterGrid.Children.Add(branchField);

        var customerField = CreateFilterField(0, 1, MELVAVEL.CustomerKey);
        customerField.Children.Add(CreatePickerFrame(CreateFilterPicker("Please Select", "CustomerListItemSource", "CustomerListSelectedItem")));
        filterGrid.Children.Add(customerField);

        var startDateField = CreateFilterField(1, 0, MELVAVEL.StartDateKey);
        startDateField.Children.Add(CreatePickerFrame(CreateDateLayout("StartDate")));
        filterGrid.Children.Add(startDateField);

        var endDateField = CreateFilterField(1, 1, MELVAVEL.EndDateKey);
        endDateField.Children.Add(CreatePickerFrame(CreateDateLayout("EndDate")));
        filterGrid.Children.Add(endDateField);

        var typeField = CreateFilterField(2, 0, MELVAVEL.TypeText);
        typeField.Children.Add(CreatePickerFrame(CreateFilterPicker(MELVAVEL.PleaseSelectText, "TypeListItemSource", "TypeListSelectedItem")));
        filterGrid.Children.Add(typeField);

        var searchField = CreateFilterField(2, 1, MELVAVEL.SearchKey);
        var searchEntry = new Entry
        {
            Placeholder = MELVAVEL.SearchKeywordsKey,
            Style = GetStaticResource<Style>("SearchEntryStyle"),
            MaxLength = 80
        };
        searchEntry.SetBinding(Entry.TextProperty, "SearchKey");
        searchField.Children.Add(new Frame
        {
            Style = GetStaticResource<Style>("CustomPickerFrameStyle"),
            Content = searchEntry
        });
        filterGrid.Children.Add(searchField);

        var filterButtons = new StackLayout
        {
            Spacing = 5,
            Orientation = StackOrientation.Horizontal,
            HorizontalOptions = LayoutOptions.Center,
            Margin = new Thickness(0, 10)
        };
        Grid.SetRow(filterButtons, 3);
        Grid.SetColumnSpan(filterButtons, 2);

        var searchButton = new Button
        {
            CornerRadius = 5,
            Text = MELVAVEL.SearchKey,
            HorizontalOptions = LayoutOptions.Center,
            VerticalOptions = LayoutOptions.Center,
            BackgroundColor = GetStaticResource<Color>("YellowText"),
            TextColor = GetStaticResource<Color>("WhiteText"),
            HeightRequest = 40,
            WidthRequest = 100
        };
        searchButton.SetBinding(Button.CommandProperty, "SearchCommand");
        filterButtons.Children.Add(searchButton);

        var resetButton = new Button
        {
            CornerRadius = 5,
            Text = MELVAVEL.ResetKey,
            HorizontalOptions = LayoutOptions.Center,
            VerticalOptions = LayoutOptions.Center,
            BackgroundColor = GetStaticResource<Color>("GrayText"),
            TextColor = GetStaticResource<Color>("WhiteText"),
            HeightRequest = 40,
            WidthRequest = 100
        };
        resetButton.SetBinding(Button.CommandProperty, "ResetCommand");
        filterButtons.Children.Add(resetButton);

        filterGrid.Children.Add(filterButtons);
        filterLayout.Children.Add(filterGrid);
        filterFrame.Content = filterLayout;
        filterOverlay.Children.Add(filterFrame);
        rootGrid.Children.Add(filterOverlay);

        // Assigned employees popup
        var employeeOverlay = new Grid();
        Grid.SetRow(employeeOverlay, 0);
        employeeOverlay.SetBinding(VisualElement.IsVisibleProperty, "IsInnerEmpoyee");

        var employeeBackground = new Grid
        {
            Opacity = 0.8,
            BackgroundColor = Colors.Gray
        };
        Grid.SetRow(employeeBackground, 0);
        employeeOverlay.Children.Add(employeeBackground);

        var employeeGrid = new Grid
        {
            Margin = new Thickness(10),
            RowDefinitions =
            {
                new RowDefinition { Height = new GridLength(0.6, GridUnitType.Star) },
                new RowDefinition { Height = new GridLength(9.4, GridUnitType.Star) }
            }
        };
        Grid.SetRow(employeeGrid, 0);

        var closeEmployeeFrame = new Frame
        {
            Padding = new Thickness(0),
            HeightRequest = 40,
            BackgroundColor = Colors.Transparent,
            VerticalOptions = LayoutOptions.Start,
            Margin = new Thickness(0, 0, 5, 0),
            HasShadow = false
        };
        Grid.SetRow(closeEmployeeFrame, 0);

        var closeEmployeeImage = new Image
        {
            Source = ImageSource.FromFile("crossIcon"),
            HorizontalOptions = LayoutOptions.End,
            VerticalOptions = LayoutOptions.Start,
            HeightRequest = 40,
            WidthRequest = 40
        };
        var closeEmployeeTap = new TapGestureRecognizer();
        closeEmployeeTap.SetBinding(TapGestureRecognizer.CommandProperty, "CommandCloseEmpView");
        closeEmployeeImage.GestureRecognizers.Add(closeEmployeeTap);
        closeEmployeeFrame.Content = closeEmployeeImage;
        employeeGrid.Children.Add(closeEmployeeFrame);

        var employeeFrame = new Frame
        {
            Padding = new Thickness(10),
            BackgroundColor = Colors.WhiteSmoke
        };
        Grid.SetRow(employeeFrame, 1);

        var employeeContentGrid = new Grid();

        var employeeLayout = new StackLayout();
        Grid.SetRow(employeeLayout, 0);

        employeeLayout.Children.Add(new Label
        {
            Text = MELVAVEL.TextAssignedEmployeesName,
            FontSize = 16,
            TextColor = Colors.Black,
            HorizontalOptions = LayoutOptions.Center,
            VerticalOptions = LayoutOptions.Center,
            LineBreakMode = LineBreakMode.TailTruncation,
            Margin = new Thickness(5)
        });

        lstCustomer = new ListView
        {
            StyleId = "lstCustomer",
            BackgroundColor = GetStaticResource<Color>("BgText"),
            HasUnevenRows = true,
            SeparatorVisibility = SeparatorVisibility.None,
            ItemTemplate = new DataTemplate(CreateInnerEmployeeItem)
        };
        lstCustomer.SetBinding(ListView.ItemsSourceProperty, "InnerEmpList");
        lstCustomer.ItemTapped += LstOrderDetails_ItemTapped;
        employeeLayout.Children.Add(lstCustomer);
        employeeContentGrid.Children.Add(employeeLayout);

        var orderInProcessLabel = new Label
        {
            Text = MELVAVEL.TextOrderInProcess,
            TextColor = Colors.Black,
            HorizontalOptions = LayoutOptions.Center,
            VerticalOptions = LayoutOptions.Center
        };
        Grid.SetRow(orderInProcessLabel, 0);
        orderInProcessLabel.SetBinding(VisualElement.IsVisibleProperty, "IsEmployee");
        employeeContentGrid.Children.Add(orderInProcessLabel);

        employeeFrame.Content = employeeContentGrid;
        employeeGrid.Children.Add(employeeFrame);
        employeeOverlay.Children.Add(employeeGrid);
        rootGrid.Children.Add(employeeOverlay);

        var loader = new Loader();
        Grid.SetRow(loader, 0);
        loader.SetBinding(VisualElement.IsVisibleProperty, "IsLoading");
        rootGrid.Children.Add(loader);

        Content = rootGrid;
    }

    /// <summary>
    /// The Application.Current.Resources indexer and the cast throw if the key is missing or holds
    /// another type. Every style or color key used here must therefore exist in the app resources.
    /// </summary>
    private static T GetStaticResource<T>(string key) => (T)Application.Current.Resources[key];

    private static StackLayout CreateFilterField(int row, int column, string caption)
    {
        var field = new StackLayout
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.FillAndExpand,
            Margin = new Thickness(0, 0, 0, 15)
        };
        Grid.SetRow(field, row);
        Grid.SetColumn(field, column);
        field.Children.Add(new Label { Text = caption, TextColor = Colors.Black });
        return field;
    }

    private static Frame CreatePickerFrame(Microsoft.Maui.Controls.View content)
    {
        var frame = new Frame
        {
            Style = GetStaticResource<Style>("CustomPickerFrameStyle"),
            Content = content
        };
        Grid.SetRow(frame, 12);
        Grid.SetColumn(frame, 1);
        return frame;
    }

    private static Picker CreateFilterPicker(string title, string itemsSourcePath, string selectedItemPath)
    {
        var picker = new Picker
        {
            Title = title,
            ItemDisplayBinding = new Binding("Text"),
            Style = GetStaticResource<Style>("CustomPickerStyle"),
            HorizontalOptions = LayoutOptions.FillAndExpand,
            HeightRequest = 40,
            Margin = new Thickness(5, 0, 0, 0)
        };
        // The paths are resolved against the inherited BindingContext, which is the page's view
        // model.
        picker.SetBinding(Picker.ItemsSourceProperty, itemsSourcePath);
        picker.SetBinding(Picker.SelectedItemProperty, selectedItemPath);
        return picker;
    }

    private static StackLayout CreateDateLayout(string datePath)
    {
        // The date binds to the view-model property named by datePath, either StartDate or
        // EndDate.
        var datePicker = new DatePicker
        {
            Style = GetStaticResource<Style>("CustomDatePickerStyle"),
            Format = "MM/dd/yyyy",
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.FillAndExpand,
            HeightRequest = 45,
            Margin = new Thickness(5, 0, 0, 0)
        };
        datePicker.SetBinding(DatePicker.DateProperty, datePath);

        var calendarIcon = new Image
        {
            Source = ImageSource.FromFile("calIcon"),
            Margin = new Thickness(0, 0, 2, 0),
            Style = GetStaticResource<Style>("IconStyle")
        };

        return new StackLayout
        {
            Orientation = StackOrientation.Horizontal,
            Spacing = 0,
            Children = { datePicker, calendarIcon }
        };
    }

    private async void LstOrderDetails_ItemTapped(object sender, ItemTappedEventArgs e)
    {
        // The delay lets the tap's selection settle before SelectedItem is read.
        await Task.Delay(200);

        if (((ListView)sender).SelectedItem is not null && ((ListView)sender).ItemsSource is not null)
        {
            // While the assigned-employees list has entries, a tap only clears the selection and
            // navigates nowhere.
            if (VM.InnerEmpList.Any())
            {
                ((ListView)sender).SelectedItem = null;
                
                return;
            }

            if (VM.IsLoadoutOrders)
            {
                var _orderList = ((ListView)sender).ItemsSource as List<ApprovalBillHeader>;
                // The entire ItemsSource is sent, not just the tapped item. It is serialized and
                // URI-escaped so it fits in the query string.
                await Shell.Current.GoToAsync($"BillingDetailsPage?IsUnloaderRequestRedirected=true&HeaderList={Uri.EscapeDataString(Newtonsoft.Json.JsonConvert.SerializeObject(_orderList))}");

                ((ListView)sender).SelectedItem = null;
            }
            else
            {
                var _orderList = ((ListView)sender).ItemsSource as List<ApprovalBillHeader>;

                // The login request is filled from GlobalSetting, and the MAC address comes from
                // the platform device service.
                ApprovalPageViewModel.Device remoteDevice = new ApprovalPageViewModel.Device()
                {
                    IPAddress = GlobalSetting.RemoteDeviceIP,
                    Description = $"User Name : {GlobalSetting.UserName} IP Address : {GlobalSetting.RemoteDeviceIP}",
                    Apptype = GlobalSetting.RemoteDeviceApptype,
                    Mode = 1,
                    DeviceID = GlobalSetting.RemoteDeviceModel,
                    MACAddress = await DependencyService.Get<IDeviceDetailsService>().GetMacAddress()
                };

                // If the login fails, there is no navigation and the selection is left set.
                if (await VM.RemoteLoginAsync(remoteDevice))
                {
                    await Shell.Current.GoToAsync($"BillingDetailsPage?IsUnloaderRequestRedirected=true&HeaderList={Uri.EscapeDataString(Newtonsoft.Json.JsonConvert.SerializeObject(_orderList))}");

                    ((ListView)sender).SelectedItem = null;
                }
            }
        }
    }
}
