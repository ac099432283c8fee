/*
 * Supplies ApprovalsPage's list cell factories. Unload and load-out order cards both come from a
 * fresh OrderCardTemplate, with the page as root and as the only resource scope. Employee rows for
 * the popup are built here as a framed two-column grid of header labels and bound value labels,
 * separated by thin lines.
 */
namespace BELVEVAN.View.CommonView;

public partial class ApprovalsPage : ContentPage
{
    private sealed partial class OrderCardTemplate
    {
        /// <summary>
        /// The elements whose resources the card's styles are looked up in before the
        /// application's, nearest first.
        /// </summary>
        internal object[] parentValues;
        internal ApprovalsPage root;
    }

    /// <summary>
    /// An unload order card (OrderCardTemplate.LoadDataTemplate).
    /// </summary>
    private object CreateUnloadOrderItem() => new OrderCardTemplate { root = this, parentValues = new object[] { this } }.LoadDataTemplate();

    /// <summary>
    /// A load-out order card; it shows the same fields as an unload order.
    /// </summary>
    private object CreateLoadoutOrderItem() => new OrderCardTemplate { root = this, parentValues = new object[] { this } }.LoadDataTemplate();

    /// <summary>
    /// One row of the employees popup: full name, status and check-in time.
    /// </summary>
    private object CreateInnerEmployeeItem()
    {
        // Five auto rows: rows 0, 2 and 4 hold the three fields, and rows 1 and 3 hold the
        // dividers added by the loop below. Column 0 sizes to the header text and column 1 takes
        // the remaining width.
        var detailsGrid = new Grid
        {
            RowSpacing = 2,
            RowDefinitions =
            {
                new RowDefinition { Height = GridLength.Auto },
                new RowDefinition { Height = GridLength.Auto },
                new RowDefinition { Height = GridLength.Auto },
                new RowDefinition { Height = GridLength.Auto },
                new RowDefinition { Height = GridLength.Auto }
            },
            ColumnDefinitions =
            {
                new ColumnDefinition { Width = GridLength.Auto },
                new ColumnDefinition { Width = GridLength.Star }
            }
        };
        AddEmployeeField(detailsGrid, 0, LanguageResources.MELVAVEL.TextFullName, "FullName");
        AddEmployeeField(detailsGrid, 2, LanguageResources.MELVAVEL.TextStatus, "EmployeeStatus");
        AddEmployeeField(detailsGrid, 4, LanguageResources.MELVAVEL.TextCheckInTime, "CheckInTime");
        // row takes 1 and then 3; the next value, 5, ends the loop. This puts one line between
        // each pair of fields.
        for (int row = 1; row <= 3; row += 2)
        {
            var line = new BoxView { HeightRequest = 1, BackgroundColor = GetStaticResource<Color>("LineColor") };
            Grid.SetRow(line, row);
            Grid.SetColumnSpan(line, 2);
            detailsGrid.Children.Add(line);
        }

        var card = new Frame
        {
            HasShadow = true,
            BackgroundColor = GetStaticResource<Color>("WhiteText"),
            Padding = new Thickness(1),
            Margin = new Thickness(6, 0, 6, 0),
            Content = detailsGrid
        };
        // The outer margin leaves 5 units above and below each card, so neighbouring cards in the
        // list never touch.
        var rowGrid = new Grid { Margin = new Thickness(0, 5, 0, 5) };
        rowGrid.Children.Add(card);
        // The view is wrapped in a ViewCell because a ListView item template must produce a cell.
        return new ViewCell { View = rowGrid };
    }

    /// <summary>
    /// Puts the header text in column 0 and a value label in column 1 of the given row. The value's
    /// binding resolves against the cell's BindingContext, the employee item in the list.
    /// </summary>
    private static void AddEmployeeField(Grid grid, int row, string header, string valuePath)
    {
        var headerLabel = new Label
        {
            Text = header,
            Style = GetStaticResource<Style>("ListHeaderLable"),
            Margin = new Thickness(5, 5, 0, 5)
        };
        Grid.SetRow(headerLabel, row);
        grid.Children.Add(headerLabel);

        // Tail truncation keeps each value on one line, cutting long text with an ellipsis at the
        // end.
        var valueLabel = new Label
        {
            Style = GetStaticResource<Style>("ListValueLable"),
            LineBreakMode = LineBreakMode.TailTruncation,
            Margin = new Thickness(0, 5, 5, 5)
        };
        valueLabel.SetBinding(Label.TextProperty, valuePath);
        Grid.SetRow(valueLabel, row);
        Grid.SetColumn(valueLabel, 1);
        grid.Children.Add(valueLabel);
    }
}
