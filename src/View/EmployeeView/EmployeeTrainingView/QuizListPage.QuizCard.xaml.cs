/*
 * Builds in code the item template for the quiz list, where each item becomes a card with a header
 * row (quiz name and a tappable arrow) above a detail frame (allowed and completed attempts, a
 * status and a start-video link). All displayed values come from bindings on the list item. The
 * two tap commands resolve to the nearest ancestor whose binding context is a QuizTypeViewModel
 * and receive the item itself as their parameter. Styles and colors are looked up in the page's
 * resources first, then in the application's, and frame margins depend on the platform.
 */
using BELVEVAN.ViewModel.EmployeeViewModel.EmployeeTrainingViewModel;

namespace BELVEVAN.View.EmployeeView.EmployeeTrainingView;

public partial class QuizListPage : ContentPage
{
    /// <summary>
    /// The factory lambda runs once per realized cell, so every call builds a fresh view tree and
    /// no controls are shared between items.
    /// </summary>
    private DataTemplate CreateQuizTemplate()
    {
        return new DataTemplate(() =>
        {
            // Quiz name row with the expand arrow
            var nameGrid = new Grid { RowSpacing = 2 };
            // Nine Auto rows are declared, but only row 0 receives children here.
            for (int i = 0; i < 9; i++)
                nameGrid.RowDefinitions.Add(new RowDefinition(GridLength.Auto));
            // The header row splits its width 6:3:1 across label, value and arrow, so on a
            // 300-unit row the arrow column gets roughly 30 units.
            nameGrid.ColumnDefinitions.Add(new ColumnDefinition(new GridLength(6, GridUnitType.Star)));
            nameGrid.ColumnDefinitions.Add(new ColumnDefinition(new GridLength(3, GridUnitType.Star)));
            nameGrid.ColumnDefinitions.Add(new ColumnDefinition(new GridLength(1, GridUnitType.Star)));
            Grid.SetRow(nameGrid, 2);

            var quizNameHeader = new Label
            {
                Text = "Quiz Name",
                Style = (Style)GetResource("ListHeaderLable"),
                Margin = new Thickness(5, 5, 0, 5)
            };
            nameGrid.Add(quizNameHeader, 0, 0);

            var quizNameValue = new Label
            {
                Style = (Style)GetResource("ListValueLable"),
                LineBreakMode = LineBreakMode.TailTruncation,
                Margin = new Thickness(0, 5, 5, 5)
            };
            // Tail truncation keeps long quiz names on one line instead of growing the header row.
            quizNameValue.SetBinding(Label.TextProperty, "QuizName");
            nameGrid.Add(quizNameValue, 1, 0);

            var arrowImage = new Image
            {
                HeightRequest = 40,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.EndAndExpand
            };
            arrowImage.SetBinding(Image.SourceProperty, "ArrowIcon");
            var expandTap = new TapGestureRecognizer();
            // The item's own binding context is the quiz, so FindAncestorBindingContext walks up
            // to the page-level QuizTypeViewModel to find ExpandQuizCommand, while the "." binding
            // passes the tapped quiz so the command knows which card was tapped.
            expandTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("ExpandQuizCommand",
                source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(QuizTypeViewModel))));
            expandTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
            arrowImage.GestureRecognizers.Add(expandTap);
            nameGrid.Add(arrowImage, 2, 0);

            // Expandable details
            var detailGrid = new Grid
            {
                Padding = new Thickness(0),
                RowSpacing = 2
            };
            Grid.SetRow(detailGrid, 2);
            for (int i = 0; i < 9; i++)
                detailGrid.RowDefinitions.Add(new RowDefinition(GridLength.Auto));
            // An Auto column for headers and a Star column for values, so values take whatever
            // width the widest header leaves.
            detailGrid.ColumnDefinitions.Add(new ColumnDefinition(GridLength.Auto));
            detailGrid.ColumnDefinitions.Add(new ColumnDefinition(GridLength.Star));

            var allowedHeader = new Label
            {
                Text = "Allowed Attempts",
                Style = (Style)GetResource("ListHeaderLable"),
                Margin = new Thickness(5, 5, 0, 5)
            };
            // Header, value and divider of the allowed-attempts row all bind to IsShowAdd, so the
            // whole row disappears together when it is false.
            allowedHeader.SetBinding(VisualElement.IsVisibleProperty, "IsShowAdd");
            detailGrid.Add(allowedHeader, 0, 2);

            var allowedValue = new Label
            {
                Style = (Style)GetResource("ListValueLable"),
                LineBreakMode = LineBreakMode.TailTruncation,
                Margin = new Thickness(0, 5, 5, 5)
            };
            allowedValue.SetBinding(Label.TextProperty, "Attempts");
            allowedValue.SetBinding(VisualElement.IsVisibleProperty, "IsShowAdd");
            detailGrid.Add(allowedValue, 1, 2);

            var allowedLine = new BoxView
            {
                HeightRequest = 1,
                BackgroundColor = (Color)GetResource("LineColor")
            };
            allowedLine.SetBinding(VisualElement.IsVisibleProperty, "IsShowAdd");
            detailGrid.Add(allowedLine, 0, 3);
            // The divider sits in column 0 but spans both columns to run under the header and the
            // value.
            Grid.SetColumnSpan(allowedLine, 2);

            var completedHeader = new Label
            {
                Text = "Completed Attempts",
                Style = (Style)GetResource("ListHeaderLable"),
                Margin = new Thickness(5, 5, 0, 5)
            };
            detailGrid.Add(completedHeader, 0, 4);

            var completedValue = new Label
            {
                Style = (Style)GetResource("ListValueLable"),
                LineBreakMode = LineBreakMode.TailTruncation,
                Margin = new Thickness(0, 5, 5, 5)
            };
            // Completed attempts and their divider have no visibility binding and always show when
            // the detail frame does.
            completedValue.SetBinding(Label.TextProperty, "EmployeeAttempts");
            detailGrid.Add(completedValue, 1, 4);

            var completedLine = new BoxView
            {
                HeightRequest = 1,
                BackgroundColor = (Color)GetResource("LineColor")
            };
            detailGrid.Add(completedLine, 0, 5);
            Grid.SetColumnSpan(completedLine, 2);

            var statusHeader = new Label
            {
                Text = "Status",
                Style = (Style)GetResource("ListHeaderLable"),
                Margin = new Thickness(5, 5, 0, 5)
            };
            detailGrid.Add(statusHeader, 0, 6);

            // All four status stacks occupy the same cell (1, 6) and each binds its visibility to
            // its own flag, so the shown icon follows whichever flags the item sets, while the
            // text is always the item's Status.
            detailGrid.Add(CreateStatusStack("IsEmployeeDisqualified", "DisQualified"), 1, 6);
            detailGrid.Add(CreateStatusStack("IsEmployeeQualified", "Qualified"), 1, 6);
            detailGrid.Add(CreateStatusStack("IsEmployeeQuizSent", "QuizSent"), 1, 6);
            detailGrid.Add(CreateStatusStack("IsEmployeeQuizPending", "Pending"), 1, 6);

            var statusLine = new BoxView
            {
                HeightRequest = 1,
                BackgroundColor = (Color)GetResource("LineColor")
            };
            detailGrid.Add(statusLine, 0, 7);
            Grid.SetColumnSpan(statusLine, 2);

            var actionHeader = new Label
            {
                Text = "Action",
                Style = (Style)GetResource("ListHeaderLable"),
                Margin = new Thickness(5, 5, 0, 5)
            };
            detailGrid.Add(actionHeader, 0, 8);

            var startVideoLabel = new Label
            {
                LineBreakMode = LineBreakMode.TailTruncation,
                Margin = new Thickness(0, 5, 5, 5),
                Text = "Start Video",
                TextColor = Colors.Blue,
                TextDecorations = TextDecorations.Underline,
                Style = (Style)GetResource("ListValueLable")
            };
            // The link only appears when IsStartVideoOption is true, and its tap uses the same
            // ancestor lookup and item parameter as the expand arrow.
            startVideoLabel.SetBinding(VisualElement.IsVisibleProperty, "IsStartVideoOption");
            var startVideoTap = new TapGestureRecognizer();
            startVideoTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("StartVideoCommand",
                source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(QuizTypeViewModel))));
            startVideoTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
            startVideoLabel.GestureRecognizers.Add(startVideoTap);
            detailGrid.Add(startVideoLabel, 1, 8);

            // Wraps the detail grid so it can be shown or hidden as one block and share the card's
            // background color.
            var detailFrame = new Frame
            {
                BorderColor = Colors.Transparent,
                Padding = new Thickness(0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HasShadow = true,
                Margin = GetFrameMargin(),
                Content = detailGrid
            };
            detailFrame.SetBinding(VisualElement.BackgroundColorProperty, "FrameColorBackGround");
            // When IsVisibleFrame is false, the details collapse and only the name row remains in
            // the card.
            detailFrame.SetBinding(VisualElement.IsVisibleProperty, "IsVisibleFrame");

            var cardStack = new StackLayout();
            cardStack.Children.Add(nameGrid);
            cardStack.Children.Add(detailFrame);

            // The outer card frame also binds FrameColorBackGround, so the card and its inner
            // detail frame use the same background.
            var cardFrame = new Frame
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HasShadow = true,
                Padding = new Thickness(1),
                Margin = GetFrameMargin(),
                Content = cardStack
            };
            cardFrame.SetBinding(VisualElement.BackgroundColorProperty, "FrameColorBackGround");

            var outerStack = new StackLayout();
            Grid.SetRow(outerStack, 0);
            outerStack.Children.Add(cardFrame);

            var rootGrid = new Grid { Margin = new Thickness(0, 5, 0, 5) };
            rootGrid.RowDefinitions.Add(new RowDefinition(GridLength.Auto));
            rootGrid.Children.Add(outerStack);

            // Returning a ViewCell means this template suits cell-based lists such as ListView.
            return new ViewCell { View = rootGrid };
        });
    }

    /// <summary>
    /// Builds one status variant: an icon loaded from iconFile beside the item's Status text, shown
    /// only while the item property named by visibilityPath is true.
    /// </summary>
    private StackLayout CreateStatusStack(string visibilityPath, string iconFile)
    {
        // EndAndExpand pushes the icon and text to the right end of the value column.
        var stack = new StackLayout
        {
            Orientation = StackOrientation.Horizontal,
            HorizontalOptions = LayoutOptions.EndAndExpand
        };
        stack.SetBinding(VisualElement.IsVisibleProperty, visibilityPath);

        stack.Children.Add(new Image
        {
            Source = ImageSource.FromFile(iconFile),
            HeightRequest = 20
        });

        var statusValue = new Label
        {
            Style = (Style)GetResource("ListValueLable"),
            LineBreakMode = LineBreakMode.TailTruncation,
            Margin = new Thickness(0, 5, 5, 5)
        };
        statusValue.SetBinding(Label.TextProperty, "Status");
        stack.Children.Add(statusValue);

        return stack;
    }

    /// <summary>
    /// Thickness arguments are left, top, right, bottom, so iOS gets 6 horizontally and 3
    /// vertically, Android 6 horizontally and none vertically, and any other platform no margin.
    /// </summary>
    private static Thickness GetFrameMargin()
    {
        if (DeviceInfo.Platform == DevicePlatform.iOS)
            return new Thickness(6, 3, 6, 3);
        if (DeviceInfo.Platform == DevicePlatform.Android)
            return new Thickness(6, 0, 6, 0);
        return new Thickness(0);
    }

    /// <summary>
    /// Page resources win over application resources with the same key.
    /// </summary>
    private object GetResource(string key)
    {
        if (Resources.TryGetValue(key, out var value))
            return value;
        // If the key is in neither dictionary, the application indexer throws, and a value of the
        // wrong type fails at the caller's cast to Style or Color.
        return Application.Current.Resources[key];
    }
}
