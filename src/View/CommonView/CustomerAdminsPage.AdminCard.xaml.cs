/*
 * Builds in code the list cell that shows one customer admin as a card: a tappable layout wrapping
 * a framed grid of bound header/value rows and a row of round icon buttons.
 * CreateCustomerAdminCell assembles the tree, calling AddDetailRow for each field and
 * CreateIconButton for each action. Tapping the card runs the item's own command, while icon taps
 * run commands found on the nearest ancestor binding context of type SuperAdminCustomerViewModel.
 * Both pass the item as parameter. FindResource supplies styles and colors from page or
 * application resources.
 */
using BELVEVAN.LanguageResources;
using BELVEVAN.ViewModel.BranchAdminViewModel;

namespace BELVEVAN.View.CommonView;

public partial class CustomerAdminsPage : ContentPage
{
    /// <summary>
    /// Ring color shared by every icon button's outer frame.
    /// </summary>
    private static readonly Color IconBackground = Color.FromRgb(71, 136, 199);

    private ViewCell CreateCustomerAdminCell()
    {
        var cell = new ViewCell();

        var rootGrid = new Grid { Margin = new Thickness(0, 5, 0, 5) };
        rootGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

        var itemStack = new StackLayout();
        Grid.SetRow(itemStack, 0);
        var itemTap = new TapGestureRecognizer();
        // The command path resolves against the cell's item, and "." passes that whole item as the
        // parameter.
        itemTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("CommandEmployeeView"));
        itemTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
        itemStack.GestureRecognizers.Add(itemTap);

        // Platform margin: 6 horizontal and 3 vertical on iOS, 6 horizontal only on Android, none
        // elsewhere.
        var cardFrame = new Frame
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.FillAndExpand,
            HasShadow = true,
            BackgroundColor = FindResource<Color>("WhiteText"),
            Padding = new Thickness(1),
            Margin = DeviceInfo.Platform == DevicePlatform.iOS
                ? new Thickness(6, 3, 6, 3)
                : DeviceInfo.Platform == DevicePlatform.Android
                    ? new Thickness(6, 0, 6, 0)
                    : new Thickness(0)
        };

        var detailGrid = new Grid { RowSpacing = 2 };
        Grid.SetRow(detailGrid, 2);
        // Each detail field takes two rows, its labels on the given row and a separator on the
        // next. Fields at 0, 2, 4 and 6 therefore fill rows 0 to 7, and the action row sits at 8.
        for (int row = 0; row < 11; row++)
        {
            detailGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
        }
        // Headers get a column as wide as the widest header, and values take the remaining width.
        detailGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
        detailGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

        AddDetailRow(detailGrid, 0, "Customer Name", "company", null);
        // Only this row gets a visibility path, so IsShowAdd shows or hides its header, value and
        // separator together.
        AddDetailRow(detailGrid, 2, "User Name", "userName", "IsShowAdd");
        AddDetailRow(detailGrid, 4, MELVAVEL.TextEmail, "email", null);
        AddDetailRow(detailGrid, 6, "Full Name", "fullName", null);

        var actionStack = new StackLayout
        {
            Spacing = 5,
            Orientation = StackOrientation.Horizontal,
            HorizontalOptions = LayoutOptions.CenterAndExpand,
            VerticalOptions = LayoutOptions.Center
        };
        Grid.SetRow(actionStack, 8);
        Grid.SetColumnSpan(actionStack, 2);

        actionStack.Children.Add(CreateIconButton("key", "IsvisiblePasswordIcon", "PasswordCommand"));
        // These two icons share one visibility path and get no command, so they appear together
        // and get no tap handler.
        actionStack.Children.Add(CreateIconButton("validateemail", "IsvisibleValidateEmailIcon", null));
        actionStack.Children.Add(CreateIconButton("resendverificationimage", "IsvisibleValidateEmailIcon", null));
        actionStack.Children.Add(CreateIconButton("editicon", "IsEditIconVisible", "EditCustomerAdminCommand"));
        actionStack.Children.Add(CreateIconButton("deleteicon", "IsvisibleDeleteIcon", "DeleteEmployeeCommand"));
        detailGrid.Children.Add(actionStack);

        cardFrame.Content = detailGrid;
        itemStack.Children.Add(cardFrame);
        rootGrid.Children.Add(itemStack);
        cell.View = rootGrid;
        return cell;
    }

    /// <summary>
    /// Places the header in column 0 and the bound value in column 1 of the given row, then a
    /// one-unit separator across both columns on row + 1. The caller must leave row + 1 free. A
    /// null visibilityPath leaves all three elements' visibility unbound.
    /// </summary>
    private void AddDetailRow(Grid grid, int row, string header, string valuePath, string visibilityPath)
    {
        var headerLabel = new Label
        {
            Text = header,
            Style = FindResource<Style>("ListHeaderLable"),
            Margin = new Thickness(5, 5, 0, 5)
        };
        Grid.SetRow(headerLabel, row);
        Grid.SetColumn(headerLabel, 0);
        if (visibilityPath != null)
        {
            headerLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding(visibilityPath));
        }
        grid.Children.Add(headerLabel);

        var valueLabel = new Label
        {
            Style = FindResource<Style>("ListValueLable"),
            LineBreakMode = LineBreakMode.TailTruncation,
            Margin = new Thickness(0, 5, 5, 5)
        };
        valueLabel.SetBinding(Label.TextProperty, new Binding(valuePath));
        Grid.SetRow(valueLabel, row);
        Grid.SetColumn(valueLabel, 1);
        if (visibilityPath != null)
        {
            valueLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding(visibilityPath));
        }
        grid.Children.Add(valueLabel);

        var separator = new BoxView
        {
            HeightRequest = 1,
            BackgroundColor = FindResource<Color>("LineColor")
        };
        Grid.SetRow(separator, row + 1);
        Grid.SetColumnSpan(separator, 2);
        if (visibilityPath != null)
        {
            separator.SetBinding(VisualElement.IsVisibleProperty, new Binding(visibilityPath));
        }
        grid.Children.Add(separator);
    }

    /// <summary>
    /// A 40x40 frame with corner radius 20 and padding 1 holds a 38x38 white circle, so
    /// IconBackground shows only as a one-unit ring around the image.
    /// </summary>
    private static Frame CreateIconButton(string imageFile, string visibilityPath, string commandPath)
    {
        var outerFrame = new Frame
        {
            HasShadow = false,
            Padding = new Thickness(1),
            HeightRequest = 40,
            WidthRequest = 40,
            CornerRadius = 20,
            BackgroundColor = IconBackground
        };
        outerFrame.SetBinding(VisualElement.IsVisibleProperty, new Binding(visibilityPath));

        // With a null commandPath no tap recognizer is added.
        if (commandPath != null)
        {
            var tap = new TapGestureRecognizer();
            // FindAncestorBindingContext walks up the visual tree to the first binding context of
            // that type. The command therefore comes from the page's view model, while the
            // parameter below stays the list item.
            tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding(commandPath,
                source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(SuperAdminCustomerViewModel))));
            tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
            outerFrame.GestureRecognizers.Add(tap);
        }

        var innerFrame = new Frame
        {
            HasShadow = false,
            Padding = new Thickness(0),
            HeightRequest = 38,
            WidthRequest = 38,
            CornerRadius = 19,
            BackgroundColor = Colors.White,
            Content = new Image
            {
                Source = ImageSource.FromFile(imageFile),
                WidthRequest = 18,
                HeightRequest = 18,
                Margin = new Thickness(10, 0, 10, 0)
            }
        };

        outerFrame.Content = innerFrame;
        return outerFrame;
    }

    /// <summary>
    /// Looks in the page's resources first, then the application's. If the key is in neither, it
    /// returns default(T). A stored value of another type makes the cast throw.
    /// </summary>
    private T FindResource<T>(string key)
    {
        if (Resources != null && Resources.TryGetValue(key, out var value))
        {
            return (T)value;
        }
        if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
        {
            return (T)value;
        }
        return default;
    }
}
