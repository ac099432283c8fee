using BELVEVAN.LanguageResources;
using BELVEVAN.ViewModel.CommonViewModel;
using BELVEVAN.Views.PartialViews;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Graphics;

namespace BELVEVAN.View.CommonView;

public partial class DocumentListPage : Microsoft.Maui.Controls.ContentPage
{
	[System.CodeDom.Compiler.GeneratedCode("Microsoft.Maui.Controls.SourceGen", "1.0.0.0")]
	[System.Diagnostics.CodeAnalysis.MemberNotNull("VM")]
	[System.Diagnostics.CodeAnalysis.MemberNotNull("pkrPDocumentType")]
	[System.Diagnostics.CodeAnalysis.MemberNotNull("lblNote")]
	private void InitializeComponent()
	{
		var viewModel = new DocumentViewModel();
		var documentTypePicker = new Picker();
		var noteLabel = new Label();

		var nameScope = NameScope.GetNameScope(this) ?? new NameScope();
		NameScope.SetNameScope(this, nameScope);
		nameScope.RegisterName("VM", viewModel);
		nameScope.RegisterName("pkrPDocumentType", documentTypePicker);
		if (documentTypePicker.StyleId is null) documentTypePicker.StyleId = "pkrPDocumentType";
		nameScope.RegisterName("lblNote", noteLabel);
		if (noteLabel.StyleId is null) noteLabel.StyleId = "lblNote";
		VM = viewModel;
		pkrPDocumentType = documentTypePicker;
		lblNote = noteLabel;

		SetValue(Microsoft.Maui.Controls.PlatformConfiguration.iOSSpecific.Page.UseSafeAreaProperty, true);
		SetValue(ContentPage.HideSoftInputOnTappedProperty, true);
		SetValue(NavigationPage.HasNavigationBarProperty, false);
		Title = "DocumentListPage";
		BindingContext = viewModel;

		var rootGrid = new Grid { RowSpacing = 0, ColumnSpacing = 0 };
		rootGrid.BackgroundColor = (Color)GetStaticResource("BgText");

		// Document list with header
		var documentsGrid = new Grid { RowSpacing = 0, ColumnSpacing = 0 };
		Grid.SetRow(documentsGrid, 0);
		documentsGrid.BackgroundColor = (Color)GetStaticResource("BgText");
		documentsGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
		documentsGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

		var headerFrame = new Frame();
		Grid.SetRow(headerFrame, 0);
		headerFrame.BackgroundColor = (Color)GetStaticResource("WhiteText");
		headerFrame.Padding = new Thickness(0);
		headerFrame.Margin = new Thickness(0, 0, 0, 5);
		headerFrame.HeightRequest = DeviceInfo.Platform == DevicePlatform.iOS ? 70 : DeviceInfo.Platform == DevicePlatform.Android ? 64 : 0;

		var headerLayout = new StackLayout { Orientation = StackOrientation.Horizontal, HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.FillAndExpand };

		var backImage = new Image { Source = ImageSource.FromFile("backArrow"), HeightRequest = 30, WidthRequest = 30, Margin = new Thickness(10, 0) };
		var backTap = new TapGestureRecognizer();
		backTap.SetBinding(TapGestureRecognizer.CommandProperty, "BackCommand");
		backImage.GestureRecognizers.Add(backTap);
		headerLayout.Children.Add(backImage);

		var titleLabel = new Label { Text = "Documents", TextColor = Colors.Black, FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)), FontAttributes = FontAttributes.Bold, VerticalOptions = LayoutOptions.Center };
		headerLayout.Children.Add(titleLabel);

		var addNewButton = new Button { Text = "Add New", CornerRadius = 10, HorizontalOptions = LayoutOptions.EndAndExpand };
		addNewButton.SetBinding(VisualElement.IsVisibleProperty, "IsAddDocumentButtonVisible");
		addNewButton.SetBinding(Button.CommandProperty, "AddDocumentsCommand");
		addNewButton.BackgroundColor = (Color)GetStaticResource("YellowText");
		addNewButton.WidthRequest = 100;
		addNewButton.HeightRequest = 40;
		addNewButton.TextColor = Colors.White;
		addNewButton.Margin = new Thickness(0, 10, 10, 10);
		headerLayout.Children.Add(addNewButton);

		headerFrame.Content = headerLayout;
		documentsGrid.Children.Add(headerFrame);

		var documentList = new ListView { VerticalScrollBarVisibility = ScrollBarVisibility.Never, HorizontalScrollBarVisibility = ScrollBarVisibility.Never };
		Grid.SetRow(documentList, 2);
		documentList.BackgroundColor = (Color)GetStaticResource("BgText");
		documentList.Margin = new Thickness(5, 0, 5, 0);
		documentList.HorizontalOptions = LayoutOptions.FillAndExpand;
		documentList.HasUnevenRows = true;
		documentList.SetBinding(ListView.ItemsSourceProperty, "DocLst");
		documentList.ItemTemplate = new DataTemplate(CreateDocumentCell);
		documentsGrid.Children.Add(documentList);
		rootGrid.Children.Add(documentsGrid);

		var noRecordLabel = new Label { Text = MELVAVEL.TextNoRecord, TextColor = Colors.Black, HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand };
		Grid.SetRow(noRecordLabel, 2);
		noRecordLabel.SetBinding(VisualElement.IsVisibleProperty, "IsDoc");
		rootGrid.Children.Add(noRecordLabel);

		// Add document pop-up
		var addPopUpGrid = new Grid();
		Grid.SetRow(addPopUpGrid, 0);
		addPopUpGrid.SetBinding(VisualElement.IsVisibleProperty, "IsAddDocumentVisible");

		var addOverlay = new Grid { Opacity = 0.8, BackgroundColor = Colors.Gray };
		Grid.SetRow(addOverlay, 0);
		addPopUpGrid.Children.Add(addOverlay);

		var addPopUpHolder = new Grid { HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.Center, Margin = new Thickness(15) };
		Grid.SetRow(addPopUpHolder, 0);
		addPopUpHolder.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

		var addPopUpFrame = new Frame { BackgroundColor = Colors.Gray, Padding = new Thickness(1) };

		var addFormGrid = new Grid { BackgroundColor = Colors.White, Padding = new Thickness(5, 0, 5, 0) };
		for (int i = 0; i < 6; i++)
			addFormGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
		addFormGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

		var addTitleLabel = new Label { Text = MELVAVEL.TextAddDocument, TextColor = Colors.Black, FontAttributes = FontAttributes.Bold, FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)), HorizontalOptions = LayoutOptions.Start, VerticalOptions = LayoutOptions.Center };
		Grid.SetRow(addTitleLabel, 0);
		addFormGrid.Children.Add(addTitleLabel);

		var addCloseImage = new Image { HorizontalOptions = LayoutOptions.EndAndExpand, Source = ImageSource.FromFile("crossIcon"), HeightRequest = 40, WidthRequest = 40 };
		Grid.SetRow(addCloseImage, 0);
		var addCloseTap = new TapGestureRecognizer();
		addCloseTap.SetBinding(TapGestureRecognizer.CommandProperty, "CloseAddEditPopUpCommand");
		addCloseImage.GestureRecognizers.Add(addCloseTap);
		addFormGrid.Children.Add(addCloseImage);

		// Document type
		var documentTypeLayout = new StackLayout { HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.FillAndExpand, Margin = new Thickness(0, 0, 0, 15) };
		Grid.SetRow(documentTypeLayout, 1);
		var documentTypeCaption = new Label { Margin = new Thickness(5, 5, 0, 0) };
		var documentTypeText = new FormattedString();
		documentTypeText.Spans.Add(new Span { Text = MELVAVEL.TextDocType, TextColor = Colors.Black, FontSize = 15 });
		documentTypeText.Spans.Add(new Span { Text = " *", TextColor = Colors.Red });
		documentTypeCaption.FormattedText = documentTypeText;
		documentTypeLayout.Children.Add(documentTypeCaption);

		var documentTypeFrame = new Frame { Style = (Style)GetStaticResource("CustomPickerFrameStyle") };
		var documentTypeRow = new StackLayout { Orientation = StackOrientation.Horizontal };
		var documentTypeIcon = new Image { Source = ImageSource.FromFile("cusDesc"), Margin = new Thickness(5, 0, 0, 0), Style = (Style)GetStaticResource("IconStyle") };
		documentTypeRow.Children.Add(documentTypeIcon);
		documentTypePicker.Title = "Select Document Type";
		documentTypePicker.SetBinding(Picker.ItemsSourceProperty, "DocTypeLst");
		documentTypePicker.SetBinding(Picker.SelectedItemProperty, "SelectedDocumentType");
		documentTypePicker.ItemDisplayBinding = new Binding("text");
		documentTypePicker.HorizontalOptions = LayoutOptions.FillAndExpand;
		documentTypePicker.HeightRequest = 40;
		documentTypePicker.Margin = new Thickness(5, 0, 0, 0);
		documentTypeRow.Children.Add(documentTypePicker);
		documentTypeFrame.Content = documentTypeRow;
		documentTypeLayout.Children.Add(documentTypeFrame);
		addFormGrid.Children.Add(documentTypeLayout);

		// Name
		var addNameLayout = new StackLayout { HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.FillAndExpand, Margin = new Thickness(0, 0, 0, 15) };
		Grid.SetRow(addNameLayout, 2);
		var addNameCaption = new Label { Margin = new Thickness(5, 5, 0, 0) };
		var addNameText = new FormattedString();
		addNameText.Spans.Add(new Span { Text = MELVAVEL.TextName, TextColor = Colors.Black, FontSize = 15 });
		addNameText.Spans.Add(new Span { Text = " *", TextColor = Colors.Red });
		addNameCaption.FormattedText = addNameText;
		addNameLayout.Children.Add(addNameCaption);

		var addNameFrame = new Frame { Style = (Style)GetStaticResource("CustomPickerFrameStyle") };
		var addNameRow = new StackLayout { Orientation = StackOrientation.Horizontal };
		var addNameIcon = new Image { Source = ImageSource.FromFile("cusEmail"), Margin = new Thickness(5, 0, 0, 0), Style = (Style)GetStaticResource("IconStyle") };
		addNameRow.Children.Add(addNameIcon);
		var addNameEntry = new Entry { Placeholder = MELVAVEL.TextName, Style = (Style)GetStaticResource("AddNewCustStyle"), MaxLength = 100 };
		addNameEntry.SetBinding(Entry.TextProperty, "Name");
		addNameRow.Children.Add(addNameEntry);
		addNameFrame.Content = addNameRow;
		addNameLayout.Children.Add(addNameFrame);
		addFormGrid.Children.Add(addNameLayout);

		// Note
		var addNoteLayout = new StackLayout { HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.FillAndExpand, Margin = new Thickness(0, 0, 0, 15) };
		Grid.SetRow(addNoteLayout, 3);
		var addNoteCaption = new Label { Margin = new Thickness(5, 5, 0, 0) };
		var addNoteText = new FormattedString();
		addNoteText.Spans.Add(new Span { Text = MELVAVEL.TextNote, TextColor = Colors.Black, FontSize = 15 });
		addNoteCaption.FormattedText = addNoteText;
		addNoteLayout.Children.Add(addNoteCaption);

		var addNoteFrame = new Frame { Style = (Style)GetStaticResource("CustomPickerFrameStyle") };
		var addNoteRow = new StackLayout { Orientation = StackOrientation.Horizontal };
		var addNoteIcon = new Image { Source = ImageSource.FromFile("blackuser"), Margin = new Thickness(5, 0, 0, 0), Style = (Style)GetStaticResource("IconStyle") };
		addNoteRow.Children.Add(addNoteIcon);
		var addNoteEntry = new Entry { Placeholder = MELVAVEL.TextNote, Style = (Style)GetStaticResource("AddNewCustStyle"), MaxLength = 65 };
		addNoteEntry.SetBinding(Entry.TextProperty, "Note");
		addNoteRow.Children.Add(addNoteEntry);
		addNoteFrame.Content = addNoteRow;
		addNoteLayout.Children.Add(addNoteFrame);
		addFormGrid.Children.Add(addNoteLayout);

		// Attachment
		var attachmentLayout = new StackLayout { Orientation = StackOrientation.Horizontal, HorizontalOptions = LayoutOptions.StartAndExpand, VerticalOptions = LayoutOptions.FillAndExpand, Margin = new Thickness(0, 0, 0, 15) };
		Grid.SetRow(attachmentLayout, 4);
		var attachmentNameLabel = new Label { TextColor = Colors.Black };
		attachmentNameLabel.SetBinding(Label.TextProperty, "AttachmentName");
		attachmentLayout.Children.Add(attachmentNameLabel);
		var attachmentImage = new Image { Source = ImageSource.FromFile("attachmenticon"), Margin = new Thickness(5, 0, 15, 0), Style = (Style)GetStaticResource("IconStyle"), MinimumHeightRequest = 50, WidthRequest = 50 };
		var attachmentTap = new TapGestureRecognizer();
		attachmentTap.SetBinding(TapGestureRecognizer.CommandProperty, "AttachImageCommand");
		attachmentImage.GestureRecognizers.Add(attachmentTap);
		attachmentLayout.Children.Add(attachmentImage);
		addFormGrid.Children.Add(attachmentLayout);

		// Add buttons
		var addButtonsLayout = new StackLayout { Spacing = 5, HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.FillAndExpand, Margin = new Thickness(0, 0, 0, 15), Orientation = StackOrientation.Horizontal };
		Grid.SetRow(addButtonsLayout, 5);

		var uploadButton = new Button { CornerRadius = 10, Text = MELVAVEL.TextSubmit, FontSize = 14 };
		uploadButton.SetBinding(Button.CommandProperty, "UploadDocCommand");
		uploadButton.SetBinding(Button.CommandParameterProperty, new Binding("."));
		uploadButton.BackgroundColor = (Color)GetStaticResource("NewOrderText");
		uploadButton.TextColor = Colors.White;
		uploadButton.HeightRequest = 40;
		uploadButton.WidthRequest = 100;
		addButtonsLayout.Children.Add(uploadButton);

		var addCancelButton = new Button { CornerRadius = 10, Text = MELVAVEL.TextCancel, FontSize = 14 };
		addCancelButton.SetBinding(Button.CommandProperty, "CloseAddEditPopUpCommand");
		addCancelButton.BackgroundColor = (Color)GetStaticResource("HoursWorkedText");
		addCancelButton.TextColor = Colors.White;
		addCancelButton.HeightRequest = 40;
		addCancelButton.WidthRequest = 100;
		addButtonsLayout.Children.Add(addCancelButton);
		addFormGrid.Children.Add(addButtonsLayout);

		addPopUpFrame.Content = addFormGrid;
		addPopUpHolder.Children.Add(addPopUpFrame);
		addPopUpGrid.Children.Add(addPopUpHolder);
		rootGrid.Children.Add(addPopUpGrid);

		// Edit document pop-up
		var editPopUpGrid = new Grid();
		Grid.SetRow(editPopUpGrid, 0);
		editPopUpGrid.SetBinding(VisualElement.IsVisibleProperty, "IsEditVisible");

		var editOverlay = new Grid { Opacity = 0.8, BackgroundColor = Colors.Gray };
		Grid.SetRow(editOverlay, 0);
		editPopUpGrid.Children.Add(editOverlay);

		var editPopUpHolder = new Grid { HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand, Margin = new Thickness(15) };
		Grid.SetRow(editPopUpHolder, 0);
		editPopUpHolder.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

		var editPopUpFrame = new Frame { BackgroundColor = Colors.Gray, Padding = new Thickness(1) };

		var editFormGrid = new Grid { BackgroundColor = Colors.White, Padding = new Thickness(5, 0, 5, 0) };
		for (int i = 0; i < 6; i++)
			editFormGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
		editFormGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

		var editTitleLabel = new Label { Text = MELVAVEL.TextAddNew, TextColor = Colors.Black, FontAttributes = FontAttributes.Bold, FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)), HorizontalOptions = LayoutOptions.Start, VerticalOptions = LayoutOptions.Center };
		Grid.SetRow(editTitleLabel, 0);
		editFormGrid.Children.Add(editTitleLabel);

		var editCloseImage = new Image { HorizontalOptions = LayoutOptions.EndAndExpand, Source = ImageSource.FromFile("crossIcon"), HeightRequest = 40, WidthRequest = 40 };
		Grid.SetRow(editCloseImage, 0);
		var editCloseTap = new TapGestureRecognizer();
		editCloseTap.SetBinding(TapGestureRecognizer.CommandProperty, "CloseAddEditPopUpCommand");
		editCloseImage.GestureRecognizers.Add(editCloseTap);
		editFormGrid.Children.Add(editCloseImage);

		// Name
		var editNameLayout = new StackLayout { HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.FillAndExpand, Margin = new Thickness(0, 0, 0, 15) };
		Grid.SetRow(editNameLayout, 1);
		var editNameCaption = new Label { Margin = new Thickness(5, 5, 0, 0) };
		var editNameText = new FormattedString();
		editNameText.Spans.Add(new Span { Text = MELVAVEL.TextName, TextColor = Colors.Black, FontSize = 15 });
		editNameText.Spans.Add(new Span { Text = " *", TextColor = Colors.Red });
		editNameCaption.FormattedText = editNameText;
		editNameLayout.Children.Add(editNameCaption);

		var editNameFrame = new Frame { Style = (Style)GetStaticResource("CustomPickerFrameStyle") };
		var editNameRow = new StackLayout { Orientation = StackOrientation.Horizontal };
		var editNameIcon = new Image { Source = ImageSource.FromFile("blackUser"), Margin = new Thickness(5, 0, 0, 0), Style = (Style)GetStaticResource("IconStyle") };
		editNameRow.Children.Add(editNameIcon);
		var editNameEntry = new Entry { Placeholder = MELVAVEL.TextName, Style = (Style)GetStaticResource("AddNewCustStyle"), MaxLength = 100 };
		editNameEntry.SetBinding(Entry.TextProperty, "Name");
		editNameRow.Children.Add(editNameEntry);
		editNameFrame.Content = editNameRow;
		editNameLayout.Children.Add(editNameFrame);
		editFormGrid.Children.Add(editNameLayout);

		// Note
		var editNoteLayout = new StackLayout { HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.FillAndExpand, Margin = new Thickness(0, 0, 0, 15) };
		Grid.SetRow(editNoteLayout, 2);
		noteLabel.Text = MELVAVEL.TextNote;
		noteLabel.TextColor = Colors.Black;
		editNoteLayout.Children.Add(noteLabel);

		var editNoteFrame = new Frame { Style = (Style)GetStaticResource("CustomPickerFrameStyle") };
		var editNoteRow = new StackLayout { Orientation = StackOrientation.Horizontal };
		var editNoteIcon = new Image { Source = ImageSource.FromFile("historyIcon"), Margin = new Thickness(5, 0, 0, 0), Style = (Style)GetStaticResource("IconStyle") };
		editNoteRow.Children.Add(editNoteIcon);
		var editNoteEntry = new Entry { Placeholder = MELVAVEL.TextNote, Style = (Style)GetStaticResource("AddNewCustStyle"), MaxLength = 65 };
		editNoteEntry.SetBinding(Entry.TextProperty, "Note");
		editNoteRow.Children.Add(editNoteEntry);
		editNoteFrame.Content = editNoteRow;
		editNoteLayout.Children.Add(editNoteFrame);
		editFormGrid.Children.Add(editNoteLayout);

		// Edit buttons
		var editButtonsLayout = new StackLayout { Spacing = 5, HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.FillAndExpand, Margin = new Thickness(0, 0, 0, 15), Orientation = StackOrientation.Horizontal };
		Grid.SetRow(editButtonsLayout, 3);

		var editSubmitButton = new Button { CornerRadius = 10, Text = "Submit", FontSize = 14 };
		editSubmitButton.SetBinding(Button.CommandProperty, "EditDocumentCommand");
		editSubmitButton.SetBinding(Button.CommandParameterProperty, new Binding("."));
		editSubmitButton.BackgroundColor = (Color)GetStaticResource("NewOrderText");
		editSubmitButton.TextColor = Colors.White;
		editSubmitButton.HeightRequest = 40;
		editSubmitButton.WidthRequest = 100;
		editButtonsLayout.Children.Add(editSubmitButton);

		var editCloseButton = new Button { CornerRadius = 10, Text = "Close", FontSize = 14 };
		editCloseButton.SetBinding(Button.CommandProperty, "CloseAddEditPopUpCommand");
		editCloseButton.SetBinding(Button.CommandParameterProperty, new Binding("."));
		editCloseButton.BackgroundColor = (Color)GetStaticResource("HoursWorkedText");
		editCloseButton.TextColor = Colors.White;
		editCloseButton.HeightRequest = 40;
		editCloseButton.WidthRequest = 100;
		editButtonsLayout.Children.Add(editCloseButton);
		editFormGrid.Children.Add(editButtonsLayout);

		editPopUpFrame.Content = editFormGrid;
		editPopUpHolder.Children.Add(editPopUpFrame);
		editPopUpGrid.Children.Add(editPopUpHolder);
		rootGrid.Children.Add(editPopUpGrid);

		var loader = new Loader();
		Grid.SetRow(loader, 0);
		loader.SetBinding(VisualElement.IsVisibleProperty, "IsLoading");
		rootGrid.Children.Add(loader);

		Content = rootGrid;
	}

	private static object GetStaticResource(string key) => Application.Current!.Resources[key];
}
