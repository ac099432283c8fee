/*
 * Builds the customer admins page in code around one SuperAdminCustomerViewModel. It has a header
 * with back and add buttons, a search bar and the admin list. A change-password popup and a
 * no-record label are stacked in the list's row, and a loader covers everything.
 */
namespace BELVEVAN.View.CommonView;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Graphics;
using System.Collections.Generic;
using BELVEVAN.LanguageResources;
using BELVEVAN.ViewModel.BranchAdminViewModel;
using BELVEVAN.Views.PartialViews;

public partial class CustomerAdminsPage : global::Microsoft.Maui.Controls.ContentPage {
#pragma warning disable CS0618 // Type or member is obsolete
/// <summary>
/// VM is registered in the page name scope and is the page's BindingContext, so item templates that
/// reach it by name and the header bindings share one view model.
/// </summary>
global::BELVEVAN.ViewModel.BranchAdminViewModel.SuperAdminCustomerViewModel VM;
/// <summary>
/// Registered in the name scope under its own name; StyleId is set only when it is still null.
/// </summary>
global::Microsoft.Maui.Controls.ListView lstcustomeradminDetails;
#pragma warning restore CS0618 // Type or member is obsolete

/// <summary>
/// Builds the whole view in code; later children in the same grid row draw on top.
/// </summary>
[global::System.Diagnostics.CodeAnalysis.MemberNotNull(nameof(VM))]
[global::System.Diagnostics.CodeAnalysis.MemberNotNull(nameof(lstcustomeradminDetails))]
private void InitializeComponent()
{
object GetStaticResource(string key) =>
    Resources.TryGetValue(key, out var value) ? value : Application.Current!.Resources[key];

var viewModel = new SuperAdminCustomerViewModel();
var listView = new ListView();

var nameScope = (NameScope)(NameScope.GetNameScope(this) ?? new NameScope());
NameScope.SetNameScope(this, nameScope);
((INameScope)nameScope).RegisterName("VM", viewModel);
((INameScope)nameScope).RegisterName("lstcustomeradminDetails", listView);
if (listView.StyleId == null)
    listView.StyleId = "lstcustomeradminDetails";
VM = viewModel;
lstcustomeradminDetails = listView;

this.SetValue(global::Microsoft.Maui.Controls.PlatformConfiguration.iOSSpecific.Page.UseSafeAreaProperty, true);
HideSoftInputOnTapped = true;
NavigationPage.SetHasNavigationBar(this, false);
Title = "CustomerAdminsPage";
BindingContext = viewModel;

// Root
var rootGrid = new Grid { RowSpacing = 0, ColumnSpacing = 0 };
rootGrid.BackgroundColor = (Color)GetStaticResource("BgText");

var contentGrid = new Grid { RowSpacing = 0, ColumnSpacing = 0 };
Grid.SetRow(contentGrid, 0);
contentGrid.BackgroundColor = (Color)GetStaticResource("BgText");
contentGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
contentGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
contentGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

// Header
var headerFrame = new Frame();
Grid.SetRow(headerFrame, 0);
headerFrame.BackgroundColor = (Color)GetStaticResource("WhiteText");
headerFrame.Padding = new Thickness(0.0);
headerFrame.Margin = new Thickness(0.0, 0.0, 0.0, 5.0);
var headerHeight = new OnPlatform<double>();
headerHeight.Platforms.Add(new On { Platform = new List<string>(1) { "iOS" }, Value = "70" });
headerHeight.Platforms.Add(new On { Platform = new List<string>(1) { "Android" }, Value = "64" });
headerFrame.HeightRequest = headerHeight;

var headerStack = new StackLayout
{
    Orientation = StackOrientation.Horizontal,
    HorizontalOptions = LayoutOptions.FillAndExpand,
    VerticalOptions = LayoutOptions.CenterAndExpand
};

var backImage = new Image
{
    Source = ImageSource.FromFile("backarrow"),
    HeightRequest = 30,
    WidthRequest = 30,
    Margin = new Thickness(10.0, 0.0)
};
var backTap = new TapGestureRecognizer();
backTap.SetBinding(TapGestureRecognizer.CommandProperty, "BackCommand");
backImage.GestureRecognizers.Add(backTap);
headerStack.Children.Add(backImage);

var titleLabel = new Label();
titleLabel.Text = "Customer Admins";
titleLabel.TextColor = Colors.Black;
titleLabel.FontSize = Device.GetNamedSize(NamedSize.Medium, titleLabel.GetType());
titleLabel.FontAttributes = FontAttributes.Bold;
titleLabel.VerticalOptions = LayoutOptions.Center;
headerStack.Children.Add(titleLabel);

var addButton = new Button();
addButton.Text = "Add New";
addButton.SetBinding(VisualElement.IsVisibleProperty, "IsVisibleAddButtonForCustomerAdmin");
addButton.CornerRadius = 10;
addButton.SetBinding(Button.CommandProperty, "AddNewCustomerAdminCommand");
addButton.HorizontalOptions = LayoutOptions.EndAndExpand;
addButton.SetBinding(Button.CommandParameterProperty, ".");
addButton.BackgroundColor = (Color)GetStaticResource("YellowText");
addButton.WidthRequest = 100;
addButton.TextColor = Colors.White;
addButton.Margin = new Thickness(0.0, 0.0, 10.0, 0.0);
headerStack.Children.Add(addButton);

headerFrame.Content = headerStack;
contentGrid.Children.Add(headerFrame);

// Search
var searchBar = new global::Microsoft.Maui.Controls.SearchBar();
Grid.SetRow(searchBar, 1);
searchBar.Placeholder = "Type here to search...";
searchBar.TextChanged += SearchBar_TextChanged;
contentGrid.Children.Add(searchBar);

// List
Grid.SetRow(listView, 2);
listView.BackgroundColor = (Color)GetStaticResource("BgText");
listView.HasUnevenRows = true;
listView.SetBinding(ListView.ItemsSourceProperty, "CustomerAdminDetailsList");
listView.SeparatorVisibility = SeparatorVisibility.None;

var itemTemplate = new DataTemplate(CreateCustomerAdminCell);
listView.ItemTemplate = itemTemplate;
contentGrid.Children.Add(listView);

// Change password popup
var passwordPopupGrid = new Grid();
Grid.SetRow(passwordPopupGrid, 2);
passwordPopupGrid.SetBinding(VisualElement.IsVisibleProperty, "IsVisiblePasswordChangePopup");

var overlayGrid = new Grid();
Grid.SetRow(overlayGrid, 0);
overlayGrid.Opacity = 0.8;
overlayGrid.BackgroundColor = Colors.Gray;
passwordPopupGrid.Children.Add(overlayGrid);

var popupGrid = new Grid();
Grid.SetRow(popupGrid, 0);
popupGrid.HorizontalOptions = LayoutOptions.FillAndExpand;
popupGrid.VerticalOptions = LayoutOptions.Center;
popupGrid.Margin = new Thickness(6.0, 0.0, 6.0, 0.0);
popupGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0.5, GridUnitType.Star) });
popupGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(9.5, GridUnitType.Star) });

var popupTitleFrame = new Frame();
Grid.SetRow(popupTitleFrame, 0);
popupTitleFrame.Padding = new Thickness(0.0);
popupTitleFrame.HeightRequest = 40;
popupTitleFrame.BackgroundColor = Colors.Orange;
popupTitleFrame.VerticalOptions = LayoutOptions.Start;
popupTitleFrame.Margin = new Thickness(6.0, 0.0, 6.0, 0.0);
popupTitleFrame.HasShadow = false;

var popupTitleGrid = new Grid();
popupTitleGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(9.0, GridUnitType.Star) });
popupTitleGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1.0, GridUnitType.Star) });

var popupTitleLabel = new Label();
popupTitleLabel.Text = "Change Password";
Grid.SetRow(popupTitleLabel, 0);
popupTitleLabel.FontSize = 16;
popupTitleLabel.FontAttributes = FontAttributes.None;
popupTitleLabel.Style = (Style)GetStaticResource("LabelStyle");
popupTitleLabel.HorizontalOptions = LayoutOptions.StartAndExpand;
popupTitleLabel.Margin = new Thickness(6.0, 0.0, 0.0, 0.0);
popupTitleGrid.Children.Add(popupTitleLabel);

var closeImage = new Image();
closeImage.Source = ImageSource.FromFile("crossicon");
Grid.SetColumn(closeImage, 1);
closeImage.HorizontalOptions = LayoutOptions.End;
closeImage.VerticalOptions = LayoutOptions.End;
closeImage.HeightRequest = 40;
closeImage.WidthRequest = 40;
var closeTap = new TapGestureRecognizer();
closeTap.SetBinding(TapGestureRecognizer.CommandProperty, "ClosePopupCommand");
closeTap.CommandParameter = "0";
closeImage.GestureRecognizers.Add(closeTap);
popupTitleGrid.Children.Add(closeImage);

popupTitleFrame.Content = popupTitleGrid;
popupGrid.Children.Add(popupTitleFrame);

var formFrame = new Frame();
Grid.SetRow(formFrame, 1);
formFrame.VerticalOptions = LayoutOptions.Center;
formFrame.Padding = new Thickness(5.0);
formFrame.BackgroundColor = (Color)GetStaticResource("WhiteText");
formFrame.Margin = new Thickness(6.0, 0.0, 6.0, 6.0);
formFrame.IsVisible = true;

var formGrid = new Grid();
formGrid.RowSpacing = 5;
formGrid.ColumnSpacing = 0;
formGrid.Margin = new Thickness(0.0, 35.0, 0.0, 15.0);
formGrid.VerticalOptions = LayoutOptions.Center;
formGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
formGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
formGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
formGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
formGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

var userNameLabel = new Label();
userNameLabel.Text = MELVAVEL.TextUserName;
userNameLabel.Style = (Style)GetStaticResource("LabelStyleForJoinOurTeam");
Grid.SetRow(userNameLabel, 0);
formGrid.Children.Add(userNameLabel);

var userNameFrame = new Frame();
Grid.SetRow(userNameFrame, 1);
userNameFrame.Style = (Style)GetStaticResource("CustomPickerFrameStyle");
var userNameEntry = new Entry();
userNameEntry.SetBinding(Entry.TextProperty, "Username");
userNameEntry.Placeholder = MELVAVEL.TextUserName;
userNameEntry.TextColor = Colors.Black;
userNameEntry.Style = (Style)GetStaticResource("SearchEntryStyle");
userNameEntry.MaxLength = 80;
userNameFrame.Content = userNameEntry;
formGrid.Children.Add(userNameFrame);

var passwordLabel = new Label();
passwordLabel.Text = MELVAVEL.PasswordText;
passwordLabel.Style = (Style)GetStaticResource("LabelStyleForJoinOurTeam");
Grid.SetRow(passwordLabel, 2);
formGrid.Children.Add(passwordLabel);

var passwordFrame = new Frame();
Grid.SetRow(passwordFrame, 3);
passwordFrame.Style = (Style)GetStaticResource("CustomPickerFrameStyle");
var passwordEntry = new Entry();
passwordEntry.SetBinding(Entry.TextProperty, "Password");
passwordEntry.IsPassword = true;
passwordEntry.Placeholder = MELVAVEL.TextPassword;
passwordEntry.TextColor = Colors.Black;
passwordEntry.Style = (Style)GetStaticResource("SearchEntryStyle");
passwordEntry.MaxLength = 10;
passwordFrame.Content = passwordEntry;
formGrid.Children.Add(passwordFrame);

var buttonStack = new StackLayout();
buttonStack.Spacing = 15;
Grid.SetRow(buttonStack, 4);
buttonStack.Orientation = StackOrientation.Horizontal;
buttonStack.HorizontalOptions = LayoutOptions.CenterAndExpand;

var submitButton = new Button();
submitButton.HeightRequest = 40;
submitButton.SetBinding(Button.CommandProperty, "ChangePasswordCommand");
submitButton.Style = (Style)GetStaticResource("ButtonForAppliantYellow");
submitButton.Text = "Submit";
submitButton.CornerRadius = 10;
buttonStack.Children.Add(submitButton);

var cancelButton = new Button();
cancelButton.HeightRequest = 40;
cancelButton.SetBinding(Button.CommandProperty, "ClosePopupCommand");
cancelButton.Style = (Style)GetStaticResource("ButtonForAppliantYellow");
cancelButton.BackgroundColor = (Color)GetStaticResource("GrayText");
cancelButton.Text = "Cancel";
cancelButton.CornerRadius = 10;
buttonStack.Children.Add(cancelButton);

formGrid.Children.Add(buttonStack);
formFrame.Content = formGrid;
popupGrid.Children.Add(formFrame);
passwordPopupGrid.Children.Add(popupGrid);
contentGrid.Children.Add(passwordPopupGrid);

// No record notice
var noRecordLabel = new Label();
Grid.SetRow(noRecordLabel, 2);
noRecordLabel.Text = MELVAVEL.TextNoRecord;
noRecordLabel.TextColor = Colors.Black;
noRecordLabel.HorizontalOptions = LayoutOptions.Center;
noRecordLabel.VerticalOptions = LayoutOptions.Center;
noRecordLabel.SetBinding(VisualElement.IsVisibleProperty, "IsCustomerAdminNoRecordLabel");
contentGrid.Children.Add(noRecordLabel);

rootGrid.Children.Add(contentGrid);

// Loader
var loader = new Loader();
Grid.SetRow(loader, 0);
loader.SetBinding(VisualElement.IsVisibleProperty, "IsLoading");
rootGrid.Children.Add(loader);

Content = rootGrid;
}
}
