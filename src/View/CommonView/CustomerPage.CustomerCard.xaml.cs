/*
 * Builds, in code, the list cell for one customer: a shadowed card with header/value rows bound to
 * the item's properties, followed by a row of round tap buttons. LoadDataTemplate assembles the
 * nested layout and calls small helpers that each add one child to the details grid at a given
 * row. Headers go in column 0, bound values in column 1, and separators span both columns. Styles
 * and colors come through FindResource, which checks the parentValues elements before the
 * application's resources. Each button's command is taken from a SuperAdminCustomerViewModel found
 * among the cell's ancestors, with the customer item itself passed as the parameter.
 */
#nullable disable
using BELVEVAN.ViewModel.BranchAdminViewModel;

namespace BELVEVAN.View.CommonView;

public partial class CustomerPage : ContentPage
{
    private sealed partial class CustomerCardTemplate
    {
        /// <summary>
        /// Elements whose resource dictionaries FindResource searches, in array order, before it
        /// falls back to the application; when the array is null the search goes straight to the
        /// application.
        /// </summary>
        private object[] parentValues;

        /// <summary>
        /// Builds a new element tree on every call, so each list row gets its own cell. Bindings
        /// are created without a source, so they resolve against the cell's binding context, which
        /// is the customer item.
        /// </summary>
        internal object LoadDataTemplate()
        {
            ViewCell viewCell = new ViewCell();

            Grid grid = new Grid
            {
                Margin = new Thickness(0.0, 5.0, 0.0, 5.0)
            };
            // A single Auto row lets the outer grid take its height from the card.
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            StackLayout stackLayout = new StackLayout();
            Grid.SetRow(stackLayout, 0);

            Frame frame = new Frame
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HasShadow = true,
                BackgroundColor = (Color)FindResource("WhiteText"),
                Padding = new Thickness(0.0)
            };
            // The cast picks the Thickness for the running platform: both platforms get 6 left and
            // right, and only iOS gets 3 above and below. Any other platform gets OnPlatform's
            // default value, which is not set here.
            frame.Margin = (Thickness)new OnPlatform<Thickness>
            {
                Platforms =
                {
                    new On
                    {
                        Platform = new List<string> { "iOS" },
                        Value = new Thickness(6.0, 3.0, 6.0, 3.0)
                    },
                    new On
                    {
                        Platform = new List<string> { "Android" },
                        Value = new Thickness(6.0, 0.0, 6.0, 0.0)
                    }
                }
            };

            Grid detailsGrid = new Grid
            {
                RowSpacing = 2.0
            };
            Grid.SetRow(detailsGrid, 2);
            // The sixteen Auto rows, 0 to 15, hold entries in pairs: an even row for the header
            // and value, and the following odd row for that entry's separator.
            for (int row = 0; row < 16; row++)
            {
                detailsGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            }
            // The Auto column sizes to the widest header. The Star column gives values the
            // remaining width, and their TailTruncation cuts off text that doesn't fit.
            detailsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            detailsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            AddHeaderLabel(detailsGrid, "Name", 0);
            Label nameLabel = AddValueLabel(detailsGrid, "name", 0);
            // The name's color comes from the item's CustomerNameColor and overrides any color set
            // by the value style.
            nameLabel.SetBinding(Label.TextColorProperty, new Binding("CustomerNameColor"));
            nameLabel.FontAttributes = FontAttributes.Bold;
            AddSeparator(detailsGrid, 1);

            Label emailHeader = AddHeaderLabel(detailsGrid, "Email", 2);
            // The header, the value and the separator all bind to IsShowAdd, so the whole email
            // entry hides together.
            emailHeader.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsShowAdd"));
            Label emailLabel = AddValueLabel(detailsGrid, "email", 2);
            emailLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsShowAdd"));
            BoxView emailSeparator = AddSeparator(detailsGrid, 3);
            emailSeparator.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsShowAdd"));

            AddHeaderLabel(detailsGrid, "Phone Number", 4);
            AddValueLabel(detailsGrid, "phone", 4);
            AddSeparator(detailsGrid, 5);

            AddHeaderLabel(detailsGrid, "Branch", 6);
            AddValueLabel(detailsGrid, "location", 6);
            AddSeparator(detailsGrid, 7);

            AddHeaderLabel(detailsGrid, "State/Provision", 10);
            AddValueLabel(detailsGrid, "stateName", 10);
            AddSeparator(detailsGrid, 11);

            AddHeaderLabel(detailsGrid, "Country", 12);
            AddValueLabel(detailsGrid, "countryName", 12);
            AddSeparator(detailsGrid, 13);

            AddHeaderLabel(detailsGrid, "Type", 14);
            AddValueLabel(detailsGrid, "type", 14);
            AddSeparator(detailsGrid, 15);

            StackLayout actions = new StackLayout
            {
                Spacing = 5.0,
                Margin = new Thickness(0.0, 0.0, 0.0, 0.0),
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetRow(actions, 16);
            // Spanning both columns lets the centered button row use the full width of the card.
            Grid.SetColumnSpan(actions, 2);

            // The out icon lets the caller style the image. Only the icon's visibility is bound
            // here, so the round frame stays visible when IsAssignEmployeeIconVisible is false.
            Frame adminButton = CreateActionButton("Viewcustomeradmin", "branchadmin", 22.0, new Thickness(0.0, 0.0, 2.0, 0.0), out Image adminIcon);
            adminIcon.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsAssignEmployeeIconVisible"));
            adminIcon.HorizontalOptions = LayoutOptions.Center;
            adminIcon.VerticalOptions = LayoutOptions.Center;
            actions.Children.Add(adminButton);

            Frame editButton = CreateActionButton("Editcustomercommand", "editicon", 22.0, new Thickness(0.0, 0.0, 2.0, 0.0), out Image editIcon);
            // Edit, department and delete bind visibility on the whole button. The container and
            // documents buttons have no binding and are always shown.
            editButton.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsEditIconVisible"));
            ((Frame)editButton.Content).VerticalOptions = LayoutOptions.CenterAndExpand;
            editIcon.HorizontalOptions = LayoutOptions.Center;
            editIcon.VerticalOptions = LayoutOptions.Center;
            actions.Children.Add(editButton);

            // An 18 icon with 10 on each side spans 18 + 20 = 38, the full width of the inner
            // frame. The 22 icons above have a margin of 2 on the right only.
            Frame departmentButton = CreateActionButton("Viewdepartmentcommand", "department", 18.0, new Thickness(10.0, 0.0, 10.0, 0.0), out _);
            departmentButton.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsVisibleAddnoteIcon"));
            actions.Children.Add(departmentButton);

            Frame containerButton = CreateActionButton("Viewcontainerlistcommand", "container", 18.0, new Thickness(10.0, 0.0, 10.0, 0.0), out _);
            actions.Children.Add(containerButton);

            Frame documentsButton = CreateActionButton("Viewdocumentscommand", "viewdocument", 18.0, new Thickness(10.0, 0.0, 10.0, 0.0), out _);
            actions.Children.Add(documentsButton);

            Frame deleteButton = CreateActionButton("Deletecustomercommand", "deleteicon", 18.0, new Thickness(10.0, 0.0, 10.0, 0.0), out _);
            deleteButton.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsVisibleDeleteIcon"));
            actions.Children.Add(deleteButton);

            detailsGrid.Children.Add(actions);
            frame.Content = detailsGrid;
            stackLayout.Children.Add(frame);
            grid.Children.Add(stackLayout);
            viewCell.View = grid;
            return viewCell;
        }

        /// <summary>
        /// Header text is fixed rather than bound, and its style comes from the "ListHeaderLable"
        /// resource.
        /// </summary>
        private Label AddHeaderLabel(Grid grid, string text, int row)
        {
            Label label = new Label
            {
                Text = text,
                Style = (Style)FindResource("ListHeaderLable"),
                Margin = new Thickness(5.0, 5.0, 0.0, 5.0)
            };
            Grid.SetRow(label, row);
            Grid.SetColumn(label, 0);
            grid.Children.Add(label);
            return label;
        }

        private Label AddValueLabel(Grid grid, string path, int row)
        {
            Label label = new Label
            {
                Style = (Style)FindResource("ListValueLable"),
                LineBreakMode = LineBreakMode.TailTruncation,
                Margin = new Thickness(0.0, 5.0, 5.0, 5.0)
            };
            // path names a property on the customer item, such as "stateName". The label's text
            // follows that property as it changes.
            label.SetBinding(Label.TextProperty, new Binding(path));
            Grid.SetRow(label, row);
            Grid.SetColumn(label, 1);
            grid.Children.Add(label);
            return label;
        }

        private BoxView AddSeparator(Grid grid, int row)
        {
            // A BoxView 1 unit high, spanning both columns, draws the divider line between
            // entries.
            BoxView line = new BoxView
            {
                HeightRequest = 1.0,
                BackgroundColor = (Color)FindResource("LineColor")
            };
            Grid.SetRow(line, row);
            Grid.SetColumnSpan(line, 2);
            grid.Children.Add(line);
            return line;
        }

        /// <summary>
        /// Builds a circular button: a 40 by 40 colored frame with corner radius 20 and padding 1
        /// holds a 38 by 38 white frame with radius 19. The colored frame therefore shows as a ring
        /// 1 unit wide around the white disc (40 − 2 × 1 = 38).
        /// </summary>
        private static Frame CreateActionButton(string commandPath, string imageFile, double iconSize, Thickness iconMargin, out Image icon)
        {
            Frame outer = new Frame
            {
                HasShadow = false,
                Padding = new Thickness(1.0),
                HeightRequest = 40.0,
                WidthRequest = 40.0,
                CornerRadius = 20f,
                BackgroundColor = new Color(0.2784314f, 0.53333336f, 0.78039217f, 1f)
            };

            TapGestureRecognizer tapGestureRecognizer = new TapGestureRecognizer();
            // FindAncestorBindingContext walks up the visual tree to the first ancestor whose
            // BindingContext is a SuperAdminCustomerViewModel, then reads the command named by
            // commandPath from it. This is needed because the cell's own context is the item, not
            // the view model.
            tapGestureRecognizer.SetBinding(TapGestureRecognizer.CommandProperty, new Binding(commandPath,
                source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(SuperAdminCustomerViewModel))));
            // "." passes the cell's binding context, the customer item, as the command parameter,
            // so one view-model command can serve every row.
            tapGestureRecognizer.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
            outer.GestureRecognizers.Add(tapGestureRecognizer);

            Frame inner = new Frame
            {
                HasShadow = false,
                Padding = new Thickness(0.0),
                HeightRequest = 38.0,
                WidthRequest = 38.0,
                CornerRadius = 19f,
                BackgroundColor = Colors.White
            };

            // The image is placed in the inner frame and also returned through icon so the caller
            // can adjust it.
            icon = new Image
            {
                Source = ImageSource.FromFile(imageFile),
                WidthRequest = iconSize,
                HeightRequest = iconSize,
                Margin = iconMargin
            };

            inner.Content = icon;
            outer.Content = inner;
            return outer;
        }

        /// <summary>
        /// Returns the first match it finds. It checks each VisualElement in parentValues in order,
        /// skipping non-visual entries, then Application.Current's resources. For example, a
        /// "LineColor" defined on a parent wins over an application entry with the same key. It
        /// returns null when no source has the key or there is no current application.
        /// </summary>
        private object FindResource(string key)
        {
            if (parentValues != null)
            {
                foreach (object parent in parentValues)
                {
                    if (parent is VisualElement element && element.Resources.TryGetValue(key, out object value))
                    {
                        return value;
                    }
                }
            }
            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out object appValue))
            {
                return appValue;
            }
            return null;
        }
    }
}
