/*
 * Shows customer details for a branch admin. It binds the page to a SuperAdminCustomerViewModel
 * passed in by the caller and asks that view model to reload customer details each time the page
 * appears. CreateCustomerCell builds a list cell in code: a shadowed card holding a two-column
 * grid of header and value label pairs separated by thin lines, with a row of round icon buttons
 * at the bottom. The small helpers supply labels, lines, icons and buttons, and each looks up
 * styles and colors through LookupResource. The action buttons bind their commands to the page's
 * view model and pass the tapped cell's own item as the command parameter.
 */
using BELVEVAN.LanguageResources;
using BELVEVAN.ViewModel.BranchAdminViewModel;
using BELVEVAN.ViewModel.SuperAdminViewModel;

namespace BELVEVAN.View.BranchAdminView;

public partial class CustomerForBranchAdmin : ContentPage
{
	/// <summary>
	/// Kept as a field so OnAppearing can trigger the reload on the same instance that the
	/// constructor made the binding context.
	/// </summary>
	SuperAdminCustomerViewModel viewmodel;
	public CustomerForBranchAdmin(SuperAdminCustomerViewModel customerviewmodel)
	{
		InitializeComponent();
		viewmodel = customerviewmodel;
		VM = viewmodel;
		this.BindingContext = viewmodel;
	}
    protected override void OnAppearing()
    {
        base.OnAppearing();
        // Runs on every appearance, not only the first, so the details are fetched again whenever
        // the user returns to this page.
        viewmodel.GetCustomerDetailsForBranchAdmin();
    }

    ViewCell CreateCustomerCell()
    {
        var detailsGrid = new Grid { RowSpacing = 2 };
        Grid.SetRow(detailsGrid, 2);
        // Creates rows 0 to 15 for the detail pairs and their separators; rows 8 and 9 get no
        // children below.
        for (int i = 0; i < 16; i++)
            detailsGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
        detailsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
        detailsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

        detailsGrid.Children.Add(CreateHeaderLabel("Name", 0));
        var nameValue = CreateValueLabel("name", 0);
        // The name's color comes from each item's CustomerNameColor, so it can differ from one
        // customer to the next.
        nameValue.SetBinding(Label.TextColorProperty, "CustomerNameColor");
        nameValue.FontAttributes = FontAttributes.Bold;
        detailsGrid.Children.Add(nameValue);
        detailsGrid.Children.Add(CreateLine(1));

        var emailHeader = CreateHeaderLabel("Email", 2);
        // The email header, value and separator all bind to IsShowAdd, so the whole email block
        // shows or hides together.
        emailHeader.SetBinding(VisualElement.IsVisibleProperty, "IsShowAdd");
        detailsGrid.Children.Add(emailHeader);
        var emailValue = CreateValueLabel("email", 2);
        emailValue.SetBinding(VisualElement.IsVisibleProperty, "IsShowAdd");
        detailsGrid.Children.Add(emailValue);
        var emailLine = CreateLine(3);
        emailLine.SetBinding(VisualElement.IsVisibleProperty, "IsShowAdd");
        detailsGrid.Children.Add(emailLine);

        detailsGrid.Children.Add(CreateHeaderLabel("Phone Number", 4));
        detailsGrid.Children.Add(CreateValueLabel("phone", 4));
        detailsGrid.Children.Add(CreateLine(5));

        detailsGrid.Children.Add(CreateHeaderLabel("Branch", 6));
        detailsGrid.Children.Add(CreateValueLabel("location", 6));
        detailsGrid.Children.Add(CreateLine(7));

        detailsGrid.Children.Add(CreateHeaderLabel("State/Provision", 10));
        detailsGrid.Children.Add(CreateValueLabel("stateName", 10));
        detailsGrid.Children.Add(CreateLine(11));

        detailsGrid.Children.Add(CreateHeaderLabel("Country", 12));
        detailsGrid.Children.Add(CreateValueLabel("countryName", 12));
        detailsGrid.Children.Add(CreateLine(13));

        detailsGrid.Children.Add(CreateHeaderLabel("Type", 14));
        detailsGrid.Children.Add(CreateValueLabel("type", 14));
        detailsGrid.Children.Add(CreateLine(15));

        var actions = new StackLayout
        {
            Orientation = StackOrientation.Horizontal,
            HorizontalOptions = LayoutOptions.CenterAndExpand,
            VerticalOptions = LayoutOptions.Center
        };
        // Row 16 comes after the 16 defined rows, and the span lets the centered buttons use the
        // full card width.
        Grid.SetRow(actions, 16);
        Grid.SetColumnSpan(actions, 2);

        var assignIcon = new Image
        {
            Source = ImageSource.FromFile("branchadmin"),
            WidthRequest = 22,
            HeightRequest = 22,
            Margin = new Thickness(0, 0, 2, 0),
            HorizontalOptions = LayoutOptions.Center,
            VerticalOptions = LayoutOptions.Center
        };
        // Only the icon binds to IsAssignEmployeeIconVisible, so the round button frame around it
        // stays on screen when the icon hides.
        assignIcon.SetBinding(VisualElement.IsVisibleProperty, "IsAssignEmployeeIconVisible");
        actions.Children.Add(CreateActionButton("Viewcustomeradmin", assignIcon));

        var editIcon = new Image
        {
            Source = ImageSource.FromFile("editicon"),
            WidthRequest = 22,
            HeightRequest = 22,
            Margin = new Thickness(0, 0, 2, 0),
            HorizontalOptions = LayoutOptions.Center,
            VerticalOptions = LayoutOptions.Center
        };
        // CreateActionButton puts the inner white frame in Content, which is why the cast on the
        // next line succeeds.
        var editButton = CreateActionButton("Editcustomercommand", editIcon);
        // Visibility is bound on the outer frame, so the whole round button hides, not just the
        // icon.
        editButton.SetBinding(VisualElement.IsVisibleProperty, "IsEditIconVisible");
        ((Frame)editButton.Content).VerticalOptions = LayoutOptions.CenterAndExpand;
        actions.Children.Add(editButton);

        var departmentButton = CreateActionButton("Viewdepartmentcommand", CreateSmallIcon("department"));
        departmentButton.SetBinding(VisualElement.IsVisibleProperty, "IsVisibleAddnoteIcon");
        actions.Children.Add(departmentButton);

        // The container and documents buttons have no visibility binding and show for every
        // customer.
        actions.Children.Add(CreateActionButton("Viewcontainerlistcommand", CreateSmallIcon("container")));
        actions.Children.Add(CreateActionButton("Viewdocumentscommand", CreateSmallIcon("viewdocument")));
        var deleteButton = CreateActionButton("Deletecustomercommand", CreateSmallIcon("deleteicon"));
        deleteButton.SetBinding(VisualElement.IsVisibleProperty, "IsVisibleDeleteIcon");
        actions.Children.Add(deleteButton);

        detailsGrid.Children.Add(actions);

        var card = new Frame
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.FillAndExpand,
            HasShadow = true,
            BackgroundColor = (Color)LookupResource("WhiteText"),
            Padding = new Thickness(0),
            Margin = DeviceInfo.Platform == DevicePlatform.iOS ? new Thickness(6, 3, 6, 3)
                : DeviceInfo.Platform == DevicePlatform.Android ? new Thickness(6, 0, 6, 0)
                : default(Thickness),
            Content = detailsGrid
        };

        var cardStack = new StackLayout();
        Grid.SetRow(cardStack, 0);
        cardStack.Children.Add(card);

        var root = new Grid { Margin = new Thickness(0, 5, 0, 5) };
        root.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
        root.Children.Add(cardStack);

        // The card sits in a single auto-height row, with 5 units of margin above and below
        // separating cells.
        return new ViewCell { View = root };
    }

    Label CreateHeaderLabel(string text, int row)
    {
        var label = new Label
        {
            Text = text,
            Style = (Style)LookupResource("ListHeaderLable"),
            Margin = new Thickness(5, 5, 0, 5)
        };
        // Headers go in the auto-width column 0, and CreateValueLabel puts values in the star
        // column 1, which takes the remaining width.
        Grid.SetRow(label, row);
        Grid.SetColumn(label, 0);
        return label;
    }

    Label CreateValueLabel(string path, int row)
    {
        var label = new Label
        {
            Style = (Style)LookupResource("ListValueLable"),
            LineBreakMode = LineBreakMode.TailTruncation,
            Margin = new Thickness(0, 5, 5, 5)
        };
        // The text binds to the named property on the cell's item, and tail truncation keeps long
        // values on one line.
        label.SetBinding(Label.TextProperty, path);
        Grid.SetRow(label, row);
        Grid.SetColumn(label, 1);
        return label;
    }

    BoxView CreateLine(int row)
    {
        var line = new BoxView
        {
            HeightRequest = 1,
            BackgroundColor = (Color)LookupResource("LineColor")
        };
        Grid.SetRow(line, row);
        // Spanning both columns lets the separator run under both the header and the value.
        Grid.SetColumnSpan(line, 2);
        return line;
    }

    Image CreateSmallIcon(string file)
    {
        return new Image
        {
            Source = ImageSource.FromFile(file),
            WidthRequest = 18,
            HeightRequest = 18,
            Margin = new Thickness(10, 0, 10, 0)
        };
    }

    Frame CreateActionButton(string commandPath, Image icon)
    {
        var tap = new TapGestureRecognizer();
        // The cell's own binding context is the list item, so the command is looked up on the
        // nearest ancestor whose binding context is a SuperAdminCustomerViewModel.
        tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding(commandPath,
            source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(SuperAdminCustomerViewModel))));
        // The path "." passes the whole item bound to the cell, so the command knows which
        // customer was tapped.
        tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");

        // The outer 40 by 40 blue circle has 1 unit of padding around an inner 38 by 38 white
        // circle (40 − 2 × 1 = 38). Their radii of 20 and 19 make both round, which leaves a thin
        // blue ring.
        var button = new Frame
        {
            HasShadow = false,
            Padding = new Thickness(1),
            HeightRequest = 40,
            WidthRequest = 40,
            CornerRadius = 20,
            BackgroundColor = Color.FromRgb(71, 136, 199),
            Content = new Frame
            {
                HasShadow = false,
                Padding = new Thickness(0),
                HeightRequest = 38,
                WidthRequest = 38,
                CornerRadius = 19,
                BackgroundColor = Colors.White,
                Content = icon
            }
        };
        button.GestureRecognizers.Add(tap);
        return button;
    }

    object LookupResource(string key)
    {
        // Page-level resources take priority. If the key is missing there, the application
        // dictionary's indexer is used, and it throws when the key is absent there too.
        if (Resources.TryGetValue(key, out var value))
            return value;
        return Application.Current.Resources[key];
    }
}
