/*
 * Builds the employee history page in code: a header, a search entry and the history list, with
 * the side menu, an inner employee overlay and a loader stacked over it in the same cell of the
 * grid that has no rows, so later children draw on top. Every binding is a string path resolved
 * against the HistoryViewModel set as BindingContext, mostly under EmpEarningHistoryModel. Static
 * helpers build the menu rows and read application resources.
 */
using BELVEVAN.Controls;
using BELVEVAN.LanguageResources;
using BELVEVAN.ViewModel.EmployeeViewModel;
using BELVEVAN.Views.PartialViews;
using static BELVEVAN.ViewModel.EmployeeViewModel.HistoryViewModel;

namespace BELVEVAN.View.EmployeeView;

public partial class History : ContentPage
{
	/// <summary>
	/// Created by InitializeComponent, which the constructor calls, so it is non-null in every
	/// lifecycle override and handler below.
	/// </summary>
	HistoryViewModel VM;
	Entry txtsearch;
	ListView lstHistory;
	ListView lstEmployee;

	/// <summary>
	/// Both list views send taps to the same handler, and only the history list raises
	/// ItemAppearing.
	/// </summary>
	void InitializeComponent()
	{
		VM = new HistoryViewModel();

		SetValue(Microsoft.Maui.Controls.PlatformConfiguration.iOSSpecific.Page.UseSafeAreaProperty, true);
		HideSoftInputOnTapped = true;
		NavigationPage.SetHasNavigationBar(this, false);
		Title = "History";
		BindingContext = VM;

		var mainGrid = new Grid
		{
			RowSpacing = 0,
			ColumnSpacing = 0,
			BackgroundColor = GetResource<Color>("BgText")
		};
		var backgroundTap = new TapGestureRecognizer();
		backgroundTap.SetBinding(TapGestureRecognizer.CommandProperty, "CommandOnBackground");
		mainGrid.GestureRecognizers.Add(backgroundTap);

		// History list with header and search
		var contentGrid = new Grid
		{
			RowSpacing = 0,
			ColumnSpacing = 0,
			BackgroundColor = GetResource<Color>("BgText"),
			RowDefinitions =
			{
				new RowDefinition { Height = GridLength.Auto },
				new RowDefinition { Height = GridLength.Auto },
				new RowDefinition { Height = GridLength.Star }
			}
		};
		Grid.SetRow(contentGrid, 0);

		var header = new ContentView();
		header.SetBinding(ContentView.ContentProperty, "Header");
		Grid.SetRow(header, 0);
		contentGrid.Children.Add(header);

		var searchIcon = new Image
		{
			Source = ImageSource.FromFile("searchicon"),
			Margin = new Thickness(5, 0, 0, 0),
			Style = GetResource<Style>("IconStyle")
		};

		txtsearch = new Entry
		{
			Placeholder = MELVAVEL.SearchKey,
			Style = GetResource<Style>("EntryStyle"),
			MaxLength = 80
		};
		txtsearch.SetBinding(Entry.TextProperty, "SearchKeyword");

		var resetIcon = new Image
		{
			Source = ImageSource.FromFile("closeIcon"),
			Margin = new Thickness(5, 0, 5, 0),
			Style = GetResource<Style>("IconStyle")
		};
		resetIcon.SetBinding(VisualElement.IsVisibleProperty, "EmpEarningHistoryModel.IsResetButton");
		var resetTap = new TapGestureRecognizer();
		resetTap.SetBinding(TapGestureRecognizer.CommandProperty, "CommandResetFilter");
		resetIcon.GestureRecognizers.Add(resetTap);

		var searchLayout = new StackLayout
		{
			Orientation = StackOrientation.Horizontal,
			Spacing = 0,
			Children = { searchIcon, txtsearch, resetIcon }
		};

		var searchFrame = new Frame
		{
			Style = GetResource<Style>("CustomPickerFrameStyle"),
			CornerRadius = 7,
			Content = searchLayout
		};
		Grid.SetRow(searchFrame, 1);
		Grid.SetColumn(searchFrame, 1);

		var searchContainer = new Frame
		{
			Padding = new Thickness(8),
			CornerRadius = 8,
			HorizontalOptions = LayoutOptions.FillAndExpand,
			VerticalOptions = LayoutOptions.FillAndExpand,
			BackgroundColor = GetResource<Color>("WhiteText"),
			Margin = new Thickness(6, 6, 6, 6),
			IsVisible = true,
			Content = searchFrame
		};
		Grid.SetRow(searchContainer, 1);
		contentGrid.Children.Add(searchContainer);

		lstHistory = new ListView
		{
			HasUnevenRows = true,
			SeparatorVisibility = SeparatorVisibility.None,
			BackgroundColor = GetResource<Color>("BgText"),
			ItemTemplate = LoadDataTemplate()
		};
		Grid.SetRow(lstHistory, 2);
		lstHistory.SetBinding(ListView.ItemsSourceProperty, "EmpEarningHistoryModel.OrderList");
		lstHistory.ItemTapped += LstOrderDetails_ItemTapped;
		lstHistory.ItemAppearing += LstHistory_ItemAppearing;
		contentGrid.Children.Add(lstHistory);

		var noRecordLabel = new Label
		{
			Text = MELVAVEL.TextNoRecord,
			HorizontalOptions = LayoutOptions.Center,
			VerticalOptions = LayoutOptions.Center
		};
		Grid.SetRow(noRecordLabel, 2);
		noRecordLabel.SetBinding(VisualElement.IsVisibleProperty, "EmpEarningHistoryModel.IsHistoryData");
		contentGrid.Children.Add(noRecordLabel);

		mainGrid.Children.Add(contentGrid);

		// Side menu
		var menuGrid = new Grid { Margin = new Thickness(0, 47, 0, 0) };
		Grid.SetRow(menuGrid, 0);
		menuGrid.SetBinding(VisualElement.IsVisibleProperty, "EmpEarningHistoryModel.IsMenuVisible");

		var menuRowGrid = new Grid
		{
			RowDefinitions = { new RowDefinition { Height = GridLength.Star } }
		};

		var menuColumnGrid = new Grid
		{
			HorizontalOptions = LayoutOptions.End,
			VerticalOptions = LayoutOptions.Start,
			ColumnSpacing = 0,
			RowSpacing = 0,
			ColumnDefinitions =
			{
				new ColumnDefinition { Width = new GridLength(0.4, GridUnitType.Star) },
				new ColumnDefinition { Width = new GridLength(0.6, GridUnitType.Star) }
			}
		};
		Grid.SetRow(menuColumnGrid, 0);

		var menuItemsGrid = new Grid
		{
			RowSpacing = 0,
			RowDefinitions =
			{
				new RowDefinition { Height = GridLength.Auto },
				new RowDefinition { Height = GridLength.Auto },
				new RowDefinition { Height = GridLength.Auto },
				new RowDefinition { Height = GridLength.Auto }
			}
		};

		var dashboardLabel = CreateMenuLabel();
		dashboardLabel.Text = MELVAVEL.DashboardKey;
		var dashboardItem = CreateMenuRow(0, new Thickness(0, 0, 0, 20), CreateMenuIcon("dashboard"), dashboardLabel);
		AddNavigationTap(dashboardItem, "0");
		menuItemsGrid.Children.Add(dashboardItem);

		var historyLabel = CreateMenuLabel();
		historyLabel.Text = MELVAVEL.TextHistory;
		var historyItem = CreateMenuRow(1, new Thickness(0, 0, 0, 20), CreateMenuIcon("historyIcon"), historyLabel);
		AddNavigationTap(historyItem, "1");
		menuItemsGrid.Children.Add(historyItem);

		var userNameLabel = CreateMenuLabel();
		userNameLabel.SetBinding(Label.TextProperty, "EmpEarningHistoryModel.UserName");
		var userItem = CreateMenuRow(2, new Thickness(0, 0, 0, 20), CreateMenuIcon("blackUser"), userNameLabel);
		menuItemsGrid.Children.Add(userItem);

		var logoutLabel = CreateMenuLabel();
		logoutLabel.Text = MELVAVEL.TextLogout;
		var logoutItem = CreateMenuRow(3, new Thickness(0, 0, 0, 0), CreateMenuIcon("logoutIcon"), logoutLabel);
		AddNavigationTap(logoutItem, "2");
		menuItemsGrid.Children.Add(logoutItem);

		var menuFrame = new Frame
		{
			BackgroundColor = GetResource<Color>("YellowText"),
			Margin = new Thickness(0),
			Content = menuItemsGrid
		};
		Grid.SetColumn(menuFrame, 1);

		menuColumnGrid.Children.Add(menuFrame);
		menuRowGrid.Children.Add(menuColumnGrid);
		menuGrid.Children.Add(menuRowGrid);
		mainGrid.Children.Add(menuGrid);

		// Inner employee overlay
		var employeeOverlay = new Grid();
		Grid.SetRow(employeeOverlay, 0);
		employeeOverlay.SetBinding(VisualElement.IsVisibleProperty, "EmpEarningHistoryModel.IsInnerEmpoyee");

		var dimmer = new Grid
		{
			Opacity = 0.8,
			BackgroundColor = Colors.Gray
		};
		Grid.SetRow(dimmer, 0);
		employeeOverlay.Children.Add(dimmer);

		var employeeGrid = new Grid
		{
			HorizontalOptions = LayoutOptions.FillAndExpand,
			VerticalOptions = LayoutOptions.Center,
			Margin = new Thickness(6, 20, 6, 20),
			RowDefinitions =
			{
				new RowDefinition { Height = GridLength.Auto },
				new RowDefinition { Height = GridLength.Auto }
			}
		};
		Grid.SetRow(employeeGrid, 0);

		var closeIcon = new Image
		{
			Source = ImageSource.FromFile("crossIcon"),
			HorizontalOptions = LayoutOptions.End,
			VerticalOptions = LayoutOptions.Start,
			HeightRequest = 40,
			WidthRequest = 40
		};
		var closeTap = new TapGestureRecognizer();
		closeTap.SetBinding(TapGestureRecognizer.CommandProperty, "CommandCloseEmpView");
		closeIcon.GestureRecognizers.Add(closeTap);

		var closeFrame = new Frame
		{
			Padding = new Thickness(0),
			HeightRequest = 40,
			BackgroundColor = Colors.Transparent,
			VerticalOptions = LayoutOptions.Start,
			Margin = new Thickness(0, 0, 0, 0),
			HasShadow = false,
			Content = closeIcon
		};
		Grid.SetRow(closeFrame, 0);

		lstEmployee = new ListView
		{
			HorizontalScrollBarVisibility = ScrollBarVisibility.Never,
			VerticalScrollBarVisibility = ScrollBarVisibility.Never,
			HasUnevenRows = true,
			SeparatorVisibility = SeparatorVisibility.None,
			BackgroundColor = GetResource<Color>("BgText"),
			ItemTemplate = historyItemTemplate
		};
		lstEmployee.SetBinding(ListView.ItemsSourceProperty, "EmpEarningHistoryModel.InnerEmpList");
		lstEmployee.ItemTapped += LstOrderDetails_ItemTapped;

		var inProcessLabel = new Label
		{
			Text = "Current order is in process it will be updated soon.",
			HorizontalOptions = LayoutOptions.Center,
			VerticalOptions = LayoutOptions.Center
		};
		Grid.SetRow(inProcessLabel, 0);
		inProcessLabel.SetBinding(VisualElement.IsVisibleProperty, "EmpEarningHistoryModel.IsEmployee");

		var employeeListGrid = new Grid
		{
			Children = { lstEmployee, inProcessLabel }
		};

		var employeeListFrame = new Frame
		{
			VerticalOptions = LayoutOptions.Center,
			BorderColor = Colors.Transparent,
			Padding = new Thickness(0),
			IsVisible = true,
			Content = employeeListGrid
		};
		Grid.SetRow(employeeListFrame, 1);

		var employeeLayout = new StackLayout
		{
			Children = { closeFrame, employeeListFrame }
		};

		var employeeFrame = new Frame
		{
			Margin = new Thickness(8, 0, 6, 6),
			CornerRadius = 10,
			BackgroundColor = GetResource<Color>("BgText"),
			Content = employeeLayout
		};

		employeeGrid.Children.Add(employeeFrame);
		employeeOverlay.Children.Add(employeeGrid);
		mainGrid.Children.Add(employeeOverlay);

		var loader = new Loader();
		Grid.SetRow(loader, 0);
		loader.SetBinding(VisualElement.IsVisibleProperty, "EmpEarningHistoryModel.IsLoading");
		mainGrid.Children.Add(loader);

		Content = mainGrid;
	}

	static Image CreateMenuIcon(string file)
	{
		return new Image
		{
			Source = ImageSource.FromFile(file),
			Margin = new Thickness(0, 0, 5, 0),
			Style = GetResource<Style>("IconStyle")
		};
	}

	static Label CreateMenuLabel()
	{
		return new Label
		{
			TextColor = GetResource<Color>("BlackText"),
			FontSize = 16,
			HorizontalOptions = LayoutOptions.StartAndExpand,
			VerticalOptions = LayoutOptions.Center,
			HorizontalTextAlignment = TextAlignment.Center,
			VerticalTextAlignment = TextAlignment.Center
		};
	}

	static StackLayout CreateMenuRow(int row, Thickness padding, Image icon, Label label)
	{
		var item = new StackLayout
		{
			HorizontalOptions = LayoutOptions.FillAndExpand,
			VerticalOptions = LayoutOptions.Center,
			Padding = padding,
			Orientation = StackOrientation.Horizontal,
			Children = { icon, label }
		};
		// Only sets the grid row; the caller adds the item to the menu grid.
		Grid.SetRow(item, row);
		return item;
	}

	static void AddNavigationTap(StackLayout item, string parameter)
	{
		// The parameter picks the menu action: "0" dashboard, "1" history, "2" logout. The
		// user-name row gets no tap.
		var tap = new TapGestureRecognizer { CommandParameter = parameter };
		tap.SetBinding(TapGestureRecognizer.CommandProperty, "CommandNavigationMenu");
		item.GestureRecognizers.Add(tap);
	}

	static T GetResource<T>(string key)
	{
		// Throws KeyNotFoundException if the key is absent from the application resources, and
		// InvalidCastException if the stored value is not a T.
		return (T)Application.Current.Resources[key];
	}
}
