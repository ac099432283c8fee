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

var itemTemplate = new DataTemplate();
var itemTemplateLoader = new CustomerAdminItemTemplate();
itemTemplateLoader._scope0 = nameScope;
itemTemplateLoader._scope1 = nameScope;
itemTemplateLoader._scope2 = nameScope;
itemTemplateLoader._scope3 = nameScope;
itemTemplateLoader._scope4 = nameScope;
itemTemplateLoader._scope5 = nameScope;
itemTemplateLoader._scope6 = nameScope;
itemTemplateLoader._scope7 = nameScope;
itemTemplateLoader._scope8 = nameScope;
itemTemplateLoader._scope9 = nameScope;
itemTemplateLoader._scope10 = nameScope;
itemTemplateLoader._scope11 = nameScope;
itemTemplateLoader._scope12 = nameScope;
itemTemplateLoader._scope13 = nameScope;
itemTemplateLoader._scope14 = nameScope;
itemTemplateLoader._scope15 = nameScope;
itemTemplateLoader._scope16 = nameScope;
itemTemplateLoader._scope17 = nameScope;
itemTemplateLoader._scope18 = nameScope;
itemTemplateLoader._scope19 = nameScope;
itemTemplateLoader._scope20 = nameScope;
itemTemplateLoader._scope21 = nameScope;
itemTemplateLoader._scope22 = nameScope;
itemTemplateLoader._scope23 = nameScope;
itemTemplateLoader._scope24 = nameScope;
itemTemplateLoader._scope25 = nameScope;
itemTemplateLoader._scope26 = nameScope;
itemTemplateLoader._scope27 = nameScope;
itemTemplateLoader._scope28 = nameScope;
itemTemplateLoader._scope29 = nameScope;
itemTemplateLoader._scope30 = nameScope;
itemTemplateLoader._scope31 = nameScope;
itemTemplateLoader._scope32 = nameScope;
itemTemplateLoader._scope33 = nameScope;
itemTemplateLoader._scope34 = nameScope;
itemTemplateLoader._scope35 = nameScope;
itemTemplateLoader._scope36 = nameScope;
itemTemplateLoader._scope37 = nameScope;
itemTemplateLoader._scope38 = nameScope;
itemTemplateLoader._scope39 = nameScope;
itemTemplateLoader._scope40 = nameScope;
itemTemplateLoader._scope41 = nameScope;
itemTemplateLoader._scope42 = nameScope;
itemTemplateLoader._scope43 = nameScope;
itemTemplateLoader._scope44 = nameScope;
itemTemplateLoader._scope45 = nameScope;
itemTemplateLoader._scope46 = nameScope;
itemTemplateLoader._scope47 = nameScope;
itemTemplateLoader._scope48 = nameScope;
itemTemplateLoader._scope49 = nameScope;
itemTemplateLoader._scope50 = nameScope;
itemTemplateLoader._scope51 = nameScope;
itemTemplateLoader._scope52 = nameScope;
itemTemplateLoader._scope53 = nameScope;
itemTemplateLoader._scope54 = nameScope;
itemTemplateLoader._scope55 = nameScope;
itemTemplateLoader._scope56 = nameScope;
itemTemplateLoader._scope57 = nameScope;
itemTemplateLoader._scope58 = nameScope;
itemTemplateLoader._scope59 = nameScope;
itemTemplateLoader._scope60 = nameScope;
itemTemplateLoader._scope61 = nameScope;
itemTemplateLoader._scope62 = nameScope;
itemTemplateLoader._scope63 = nameScope;
itemTemplateLoader._scope64 = nameScope;
itemTemplateLoader._scope65 = nameScope;
itemTemplateLoader._scope66 = nameScope;
itemTemplateLoader._scope67 = nameScope;
itemTemplateLoader._scope68 = nameScope;
itemTemplateLoader._scope69 = nameScope;
itemTemplateLoader._scope70 = nameScope;
itemTemplateLoader._scope71 = nameScope;
itemTemplateLoader._scope72 = nameScope;
itemTemplateLoader._scope73 = nameScope;
itemTemplateLoader._scope74 = nameScope;
itemTemplateLoader._scope75 = nameScope;
itemTemplateLoader._scope76 = nameScope;
itemTemplateLoader._scope77 = nameScope;
itemTemplateLoader._scope78 = nameScope;
itemTemplateLoader._scope79 = nameScope;
itemTemplateLoader._scope80 = nameScope;
itemTemplateLoader._scope81 = nameScope;
itemTemplateLoader._scope82 = nameScope;
itemTemplateLoader._scope83 = nameScope;
itemTemplateLoader._scope84 = nameScope;
itemTemplateLoader._scope85 = nameScope;
itemTemplateLoader._scope86 = nameScope;
itemTemplateLoader._scope87 = nameScope;
itemTemplateLoader._scope88 = nameScope;
itemTemplateLoader._scope89 = nameScope;
itemTemplateLoader._scope90 = nameScope;
itemTemplateLoader._scope91 = nameScope;
itemTemplateLoader._scope92 = nameScope;
itemTemplateLoader._scope93 = nameScope;
itemTemplateLoader._scope94 = nameScope;
itemTemplateLoader._scope95 = nameScope;
itemTemplateLoader._scope96 = nameScope;
itemTemplateLoader._scope97 = nameScope;
itemTemplateLoader._scope98 = nameScope;
itemTemplateLoader._scope99 = nameScope;
itemTemplateLoader._scope100 = nameScope;
itemTemplateLoader._scope101 = nameScope;
itemTemplateLoader._scope102 = nameScope;
itemTemplateLoader._scope103 = nameScope;
itemTemplateLoader._scope104 = nameScope;
itemTemplateLoader._scope105 = nameScope;
itemTemplateLoader._scope106 = nameScope;
itemTemplateLoader._scope107 = nameScope;
itemTemplateLoader._scope108 = nameScope;
itemTemplateLoader._scope109 = nameScope;
itemTemplateLoader._scope110 = nameScope;
itemTemplateLoader._scope111 = nameScope;
itemTemplateLoader._scope112 = nameScope;
itemTemplateLoader._scope113 = nameScope;
itemTemplateLoader._scope114 = nameScope;
itemTemplateLoader._scope115 = nameScope;
itemTemplateLoader._scope116 = nameScope;
itemTemplateLoader._scope117 = nameScope;
itemTemplateLoader._scope118 = nameScope;
itemTemplateLoader._scope119 = nameScope;
itemTemplateLoader._scope120 = nameScope;
itemTemplateLoader._scope121 = nameScope;
itemTemplateLoader._scope122 = nameScope;
itemTemplateLoader._scope123 = nameScope;
itemTemplateLoader._scope124 = nameScope;
itemTemplateLoader._scope125 = nameScope;
itemTemplateLoader._scope126 = nameScope;
itemTemplateLoader._scope127 = nameScope;
itemTemplateLoader._scope128 = nameScope;
itemTemplateLoader._scope129 = nameScope;
itemTemplateLoader._scope130 = nameScope;
itemTemplateLoader._scope131 = nameScope;
itemTemplateLoader._scope132 = nameScope;
itemTemplateLoader._scope133 = nameScope;
itemTemplateLoader._scope134 = nameScope;
itemTemplateLoader._scope135 = nameScope;
itemTemplateLoader._scope136 = nameScope;
itemTemplateLoader._scope137 = nameScope;
itemTemplateLoader._scope138 = nameScope;
itemTemplateLoader._scope139 = nameScope;
itemTemplateLoader._scope140 = nameScope;
itemTemplateLoader._scope141 = nameScope;
itemTemplateLoader._scope142 = nameScope;
itemTemplateLoader._scope143 = nameScope;
itemTemplateLoader._scope144 = nameScope;
itemTemplateLoader._scope145 = nameScope;
itemTemplateLoader._scope146 = nameScope;
itemTemplateLoader._scope147 = nameScope;
itemTemplateLoader._scope148 = nameScope;
itemTemplateLoader._scope149 = nameScope;
itemTemplateLoader._scope150 = nameScope;
itemTemplateLoader._scope151 = nameScope;
itemTemplateLoader._scope152 = nameScope;
itemTemplateLoader._scope153 = nameScope;
itemTemplateLoader._scope154 = nameScope;
itemTemplateLoader._scope155 = nameScope;
itemTemplateLoader._scope156 = nameScope;
itemTemplateLoader._scope157 = nameScope;
itemTemplateLoader._scope158 = nameScope;
itemTemplateLoader._scope159 = nameScope;
itemTemplateLoader._scope160 = nameScope;
itemTemplateLoader._scope161 = nameScope;
itemTemplateLoader._scope162 = nameScope;
itemTemplateLoader._scope163 = nameScope;
itemTemplateLoader._scope164 = nameScope;
itemTemplateLoader._scope165 = nameScope;
itemTemplateLoader._scope166 = nameScope;
itemTemplateLoader._scope167 = nameScope;
itemTemplateLoader._scope168 = nameScope;
itemTemplateLoader._scope169 = nameScope;
itemTemplateLoader._scope170 = nameScope;
itemTemplateLoader._scope171 = nameScope;
itemTemplateLoader._scope172 = nameScope;
itemTemplateLoader._scope173 = nameScope;
itemTemplateLoader._scope174 = nameScope;
itemTemplateLoader._scope175 = nameScope;
itemTemplateLoader._scope176 = nameScope;
itemTemplateLoader._scope177 = nameScope;
itemTemplateLoader._scope178 = nameScope;
itemTemplateLoader._scope179 = nameScope;
itemTemplateLoader._scope180 = nameScope;
itemTemplateLoader._scope181 = nameScope;
itemTemplateLoader._scope182 = nameScope;
itemTemplateLoader._scope183 = nameScope;
itemTemplateLoader._scope184 = nameScope;
itemTemplateLoader._scope185 = nameScope;
itemTemplateLoader._scope186 = nameScope;
itemTemplateLoader._scope187 = nameScope;
itemTemplateLoader._scope188 = nameScope;
itemTemplateLoader._scope189 = nameScope;
itemTemplateLoader._scope190 = nameScope;
itemTemplateLoader._scope191 = nameScope;
itemTemplateLoader._scope192 = nameScope;
itemTemplateLoader._scope193 = nameScope;
itemTemplateLoader._scope194 = nameScope;
itemTemplateLoader._scope195 = nameScope;
itemTemplateLoader._scope196 = nameScope;
itemTemplateLoader._scope197 = nameScope;
itemTemplateLoader._scope198 = nameScope;
itemTemplateLoader._scope199 = nameScope;
itemTemplateLoader._scope200 = nameScope;
itemTemplateLoader._scope201 = nameScope;
itemTemplateLoader._scope202 = nameScope;
itemTemplateLoader._scope203 = nameScope;
itemTemplateLoader._scope204 = nameScope;
itemTemplateLoader._scope205 = nameScope;
itemTemplateLoader._scope206 = nameScope;
itemTemplateLoader._scope207 = nameScope;
itemTemplateLoader._scope208 = nameScope;
itemTemplateLoader._scope209 = nameScope;
itemTemplateLoader._scope210 = nameScope;
itemTemplateLoader._scope211 = nameScope;
itemTemplateLoader._scope212 = nameScope;
itemTemplateLoader._scope213 = nameScope;
itemTemplateLoader._scope214 = nameScope;
itemTemplateLoader._scope215 = nameScope;
itemTemplateLoader._scope216 = nameScope;
itemTemplateLoader._scope217 = nameScope;
itemTemplateLoader._scope218 = nameScope;
itemTemplateLoader._scope219 = nameScope;
itemTemplateLoader._scope220 = nameScope;
itemTemplateLoader._scope221 = nameScope;
itemTemplateLoader._scope222 = nameScope;
itemTemplateLoader._scope223 = nameScope;
itemTemplateLoader._scope224 = nameScope;
itemTemplateLoader._scope225 = nameScope;
itemTemplateLoader._scope226 = nameScope;
itemTemplateLoader._scope227 = nameScope;
itemTemplateLoader._scope228 = nameScope;
itemTemplateLoader._scope229 = nameScope;
itemTemplateLoader._scope230 = nameScope;
itemTemplateLoader.parentValues = new object[] { itemTemplate, listView, contentGrid, rootGrid, this };
itemTemplateLoader.root = this;
itemTemplate.LoadTemplate = itemTemplateLoader.LoadDataTemplate;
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
