/*
 * Builds, in code, the list cell for each branch admin: a card with four header and value pairs
 * divided by lines, followed by a row of round action buttons. LoadBranchAdminItem lays out the
 * grid, AddRow fills one pair and its separator, and CreateActionButton makes a tappable circle
 * whose command is looked up on the ancestor view model while its parameter is the row item.
 * Resources come from the application dictionary through the page's FindStaticResource.
 */
using BELVEVAN.LanguageResources;
using BELVEVAN.ViewModel.SuperAdminViewModel;

namespace BELVEVAN.View.SuperAdminView;

public partial class BranchAdminDetailsPage : ContentPage
{
    /// <summary>
    /// One branch admin row (the DataTemplate of BranchAdminDetailsPage.xaml, built in code):
    /// branch, user name, e-mail and name, then the password and delete buttons. The buttons'
    /// commands come from the page's SuperAdminBranchesViewModel and receive the row.
    /// </summary>
    private object LoadBranchAdminItem()
    {
        // Nine rows because each pair takes an even row (0, 2, 4, 6) and AddRow puts its separator
        // in the odd row after it (1, 3, 5, 7); row 8 holds the buttons. The header column sizes
        // to its text and the value column takes the rest.
        var detailsGrid = new Grid
        {
            RowSpacing = 2,
            RowDefinitions =
            {
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto)
            },
            ColumnDefinitions =
            {
                new ColumnDefinition(GridLength.Auto),
                new ColumnDefinition(GridLength.Star)
            }
        };

        // These paths resolve against the row item, because a templated cell's binding context is
        // its list item, not the page's view model.
        AddRow(detailsGrid, 0, MELVAVEL.TextBranchName, "location");
        AddRow(detailsGrid, 2, MELVAVEL.TextUserName, "userName");
        AddRow(detailsGrid, 4, MELVAVEL.TextEmail, "email");
        AddRow(detailsGrid, 6, MELVAVEL.NameText, "fullName");

        var buttons = new StackLayout
        {
            Orientation = StackOrientation.Horizontal,
            HorizontalOptions = LayoutOptions.CenterAndExpand,
            VerticalOptions = LayoutOptions.Center
        };
        Grid.SetRow(buttons, 8);
        // Spanning both columns lets CenterAndExpand center the buttons across the whole card.
        Grid.SetColumnSpan(buttons, 2);
        var passwordButton = CreateActionButton("PasswordCommand", "blacklock");
        // The password button shows only for items whose IsvisiblePasswordIcon is true; the delete
        // button is always shown.
        passwordButton.SetBinding(VisualElement.IsVisibleProperty, "IsvisiblePasswordIcon");
        buttons.Children.Add(passwordButton);
        buttons.Children.Add(CreateActionButton("DeleteBranchAdminCommand", "deleteIcon"));
        detailsGrid.Children.Add(buttons);

        // A missing resource key throws from the dictionary indexer, and a value of another type
        // fails the cast.
        var card = new Frame
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.FillAndExpand,
            HasShadow = true,
            BackgroundColor = (Color)FindStaticResource("WhiteText"),
            Padding = new Thickness(1),
            Margin = new Thickness(6, 0, 6, 0),
            Content = detailsGrid
        };
        var cardHolder = new StackLayout();
        cardHolder.Children.Add(card);

        // The vertical margin of 5 on each side leaves a 10 gap between consecutive cards.
        var rowGrid = new Grid
        {
            Margin = new Thickness(0, 5, 0, 5),
            RowDefinitions = { new RowDefinition(GridLength.Auto) }
        };
        rowGrid.Children.Add(cardHolder);

        // ListView templates must produce cells, so the layout is wrapped in a ViewCell; the
        // DataTemplate calls this method once for each row it creates.
        return new ViewCell { View = rowGrid };
    }

    /// <summary>
    /// A header and a bound value in the given row, with a separator line in the row below.
    /// </summary>
    private static void AddRow(Grid grid, int row, string header, string valuePath)
    {
        var headerLabel = new Label
        {
            Text = header,
            Style = (Style)FindStaticResource("ListHeaderLable"),
            Margin = new Thickness(5, 5, 0, 5)
        };
        Grid.SetRow(headerLabel, row);
        grid.Children.Add(headerLabel);

        var valueLabel = new Label
        {
            Style = (Style)FindStaticResource("ListValueLable"),
            LineBreakMode = LineBreakMode.TailTruncation,
            Margin = new Thickness(0, 5, 5, 5)
        };
        valueLabel.SetBinding(Label.TextProperty, valuePath);
        Grid.SetRow(valueLabel, row);
        // The header keeps the default column 0, so the value takes column 1.
        Grid.SetColumn(valueLabel, 1);
        grid.Children.Add(valueLabel);

        var line = new BoxView
        {
            HeightRequest = 1,
            BackgroundColor = (Color)FindStaticResource("LineColor")
        };
        // Writes into row + 1, so callers must leave that row free: the pair in row 6 gets its
        // line in row 7.
        Grid.SetRow(line, row + 1);
        Grid.SetColumnSpan(line, 2);
        grid.Children.Add(line);
    }

    /// <summary>
    /// The round blue button of the row templates, tapping it runs the view model's command with
    /// the row as parameter.
    /// </summary>
    private static Frame CreateActionButton(string commandPath, string icon)
    {
        var tap = new TapGestureRecognizer();
        // The cell's own context is the row item, so the command is found by walking up to the
        // nearest ancestor whose BindingContext is a SuperAdminBranchesViewModel, which is the
        // page's VM.
        tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding(commandPath,
            source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(SuperAdminBranchesViewModel))));
        // The path "." passes the whole row item, so the command knows which admin to act on.
        tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");

        // A blue 40 circle with padding 1 around a white 38 circle leaves a one unit blue ring
        // around the icon.
        var button = new Frame
        {
            Padding = new Thickness(1),
            HasShadow = false,
            BackgroundColor = Color.FromArgb("#4788C7"),
            HeightRequest = 40,
            WidthRequest = 40,
            CornerRadius = 20,
            Content = new Frame
            {
                Padding = new Thickness(0),
                HasShadow = false,
                BackgroundColor = Colors.White,
                HeightRequest = 38,
                WidthRequest = 38,
                CornerRadius = 19,
                Content = new Image
                {
                    Source = ImageSource.FromFile(icon),
                    WidthRequest = 18,
                    HeightRequest = 18,
                    Margin = new Thickness(10, 0, 10, 0)
                }
            }
        };
        // The recognizer sits on the outer frame, so a tap anywhere in the circle runs the
        // command.
        button.GestureRecognizers.Add(tap);
        return button;
    }
}
