/*
 * Builds, in code, the cell template for one order card on the approvals page, with each value
 * label bound by path to properties of whatever item becomes the cell's binding context.
 * LoadDataTemplate lays out a two-column grid, placing each element through At, separators from
 * CreateLine and tappable check images from CreateCheckImage. Styles and colours come from
 * Resource, which looks first in the resources of each element in parentValues and then in the
 * application's resources. Taps on the view icon, the check images and the card itself raise
 * commands found by binding path and pass the bound item as parameter.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace BELVEVAN.View.CommonView
{
    public partial class ApprovalsPage : ContentPage
    {
        private sealed partial class OrderCardTemplate
        {
            /// <summary>
            /// Returns a new ViewCell each call, so every list row gets its own element tree and
            /// bindings rather than sharing controls.
            /// </summary>
            internal object LoadDataTemplate()
            {
                // Column 0 sizes to the widest header label and column 1 takes the rest. Content
                // sits on even rows 0 to 12 and separators on odd rows 1 to 11, each spanning both
                // columns.
                var detailsGrid = new Grid
                {
                    RowSpacing = 2,
                    RowDefinitions =
                    {
                        new RowDefinition { Height = GridLength.Auto },
                        new RowDefinition { Height = GridLength.Auto },
                        new RowDefinition { Height = GridLength.Auto },
                        new RowDefinition { Height = GridLength.Auto },
                        new RowDefinition { Height = GridLength.Auto },
                        new RowDefinition { Height = GridLength.Auto },
                        new RowDefinition { Height = GridLength.Auto },
                        new RowDefinition { Height = GridLength.Auto },
                        new RowDefinition { Height = GridLength.Auto },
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

                // Customer
                detailsGrid.Children.Add(At(new Label
                {
                    Text = LanguageResources.MELVAVEL.TextCustomer,
                    Style = Resource<Style>("ListHeaderLable"),
                    Margin = new Thickness(5, 5, 0, 5)
                }, 0, 0));
                // Tail truncation keeps a long company name on one line so it cannot push the
                // header column or grow the row.
                var companyLabel = new Label
                {
                    Style = Resource<Style>("ListValueLable"),
                    LineBreakMode = LineBreakMode.TailTruncation,
                    Margin = new Thickness(0, 5, 5, 5)
                };
                // The binding has no source set, so "Company" resolves against the cell's binding
                // context, the list item; if the item lacks that property the label stays empty.
                companyLabel.SetBinding(Label.TextProperty, "Company");
                detailsGrid.Children.Add(At(companyLabel, 0, 1));
                // Each separator goes in the row after its pair and spans two columns, so it runs
                // the full card width under header and value.
                detailsGrid.Children.Add(At(CreateLine(1), 1, 0, 2));

                // Containers
                detailsGrid.Children.Add(At(new Label
                {
                    Text = LanguageResources.MELVAVEL.TextContainers,
                    Style = Resource<Style>("ListHeaderLable"),
                    Margin = new Thickness(5, 5, 0, 5)
                }, 2, 0));
                var containersLabel = new Label
                {
                    Style = Resource<Style>("ListValueLable"),
                    LineBreakMode = LineBreakMode.TailTruncation,
                    Margin = new Thickness(0, 5, 5, 5)
                };
                containersLabel.SetBinding(Label.TextProperty, "Containers");
                detailsGrid.Children.Add(At(containersLabel, 2, 1));
                detailsGrid.Children.Add(At(CreateLine(1), 3, 0, 2));

                // Status
                detailsGrid.Children.Add(At(new Label
                {
                    Text = LanguageResources.MELVAVEL.TextStatus,
                    Style = Resource<Style>("ListHeaderLable"),
                    Margin = new Thickness(5, 5, 0, 5)
                }, 4, 0));
                var statusLabel = new Label
                {
                    Style = Resource<Style>("ListValueLable"),
                    LineBreakMode = LineBreakMode.TailTruncation,
                    Margin = new Thickness(0, 5, 5, 5)
                };
                statusLabel.SetBinding(Label.TextProperty, "Status");
                detailsGrid.Children.Add(At(statusLabel, 4, 1));
                detailsGrid.Children.Add(At(CreateLine(1), 5, 0, 2));

                // Start and end time
                var timeRow = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Margin = new Thickness(0, 6, 0, 0)
                };
                // The -6 top margin cancels the +6 top margin of timeRow, so the headers line up
                // with the other header rows.
                var timeHeaders = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    Margin = new Thickness(0, -6, 0, 0)
                };
                timeHeaders.Children.Add(new Label
                {
                    Text = LanguageResources.MELVAVEL.TextStartTime,
                    Style = Resource<Style>("ListHeaderLable"),
                    Margin = new Thickness(5, 5, 0, 5)
                });
                // The "/" and end-time labels have no left margin, so the three headers read as
                // one phrase; only the first header keeps the 5 left margin used by the other
                // headers.
                timeHeaders.Children.Add(new Label
                {
                    Text = "/",
                    Style = Resource<Style>("ListHeaderLable"),
                    Margin = new Thickness(0, 5, 0, 5)
                });
                timeHeaders.Children.Add(new Label
                {
                    Text = LanguageResources.MELVAVEL.TextEndTime,
                    Style = Resource<Style>("ListHeaderLable"),
                    Margin = new Thickness(0, 5, 0, 5)
                });
                timeRow.Children.Add(timeHeaders);

                // EndAndExpand pushes the values to the right edge while the headers stay at the
                // left, both sharing the one horizontal row.
                var timeValues = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    Margin = new Thickness(0, -6, 0, 0)
                };
                // Unlike the other value labels, the time labels set no line break mode, so they
                // use the label's default.
                var startTimeLabel = new Label
                {
                    Style = Resource<Style>("ListValueLable"),
                    Margin = new Thickness(0, 5, 0, 5)
                };
                startTimeLabel.SetBinding(Label.TextProperty, "StartTime");
                timeValues.Children.Add(startTimeLabel);
                timeValues.Children.Add(new Label
                {
                    Text = "-",
                    Style = Resource<Style>("ListValueLable"),
                    Margin = new Thickness(0, 5, 0, 5)
                });
                var endTimeLabel = new Label
                {
                    Style = Resource<Style>("ListValueLable"),
                    Margin = new Thickness(0, 5, 5, 5)
                };
                endTimeLabel.SetBinding(Label.TextProperty, "EndTime");
                timeValues.Children.Add(endTimeLabel);
                timeRow.Children.Add(timeValues);
                // The whole time row spans both columns, so the headers and values can share the
                // card width freely instead of following the grid's column split.
                detailsGrid.Children.Add(At(timeRow, 6, 0, 2));
                detailsGrid.Children.Add(At(CreateLine(1), 7, 0, 2));

                // Order date
                detailsGrid.Children.Add(At(new Label
                {
                    Text = LanguageResources.MELVAVEL.TextOrderDate,
                    Style = Resource<Style>("ListHeaderLable"),
                    Margin = new Thickness(5, 5, 0, 5)
                }, 8, 0));
                var orderDateLabel = new Label
                {
                    Style = Resource<Style>("ListValueLable"),
                    LineBreakMode = LineBreakMode.TailTruncation,
                    Margin = new Thickness(0, 5, 5, 5)
                };
                orderDateLabel.SetBinding(Label.TextProperty, "OrderDate");
                detailsGrid.Children.Add(At(orderDateLabel, 8, 1));
                // Height 2 here against 1 for the other separators, so this line under the order
                // date is drawn twice as thick.
                detailsGrid.Children.Add(At(CreateLine(2), 9, 0, 2));

                // Payment status
                detailsGrid.Children.Add(At(new Label
                {
                    Text = LanguageResources.MELVAVEL.PaymentStatusKey,
                    Style = Resource<Style>("ListHeaderLable"),
                    Margin = new Thickness(5, 5, 0, 5)
                }, 10, 0));
                // End alignment keeps the check boxes and their captions at the right of column 1.
                var paymentRow = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    HorizontalOptions = LayoutOptions.End
                };
                // Each check image pairs a source path with a command path; the Billable and
                // Payable captions are fixed text and not tappable.
                paymentRow.Children.Add(CreateCheckImage("IsBillableChecked", "BillableCheckBoxTapped"));
                paymentRow.Children.Add(new Label
                {
                    Text = LanguageResources.MELVAVEL.BillableText,
                    Style = Resource<Style>("ListValueLable"),
                    LineBreakMode = LineBreakMode.TailTruncation
                });
                paymentRow.Children.Add(CreateCheckImage("IsPayableChecked", "PayableCheckBoxTapped"));
                paymentRow.Children.Add(new Label
                {
                    Text = LanguageResources.MELVAVEL.PayableText,
                    Style = Resource<Style>("ListValueLable"),
                    LineBreakMode = LineBreakMode.TailTruncation
                });
                detailsGrid.Children.Add(At(paymentRow, 10, 1));
                detailsGrid.Children.Add(At(CreateLine(1), 11, 0, 2));

                // View customer button
                var viewCustomerButton = new Frame
                {
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Center,
                    HasShadow = false,
                    Padding = new Thickness(1),
                    HeightRequest = 40,
                    WidthRequest = 40,
                    CornerRadius = 20,
                    BackgroundColor = new Color(0.2784314f, 0.53333336f, 0.78039217f, 1f),
                    Content = new Frame
                    {
                        HasShadow = false,
                        Padding = new Thickness(0),
                        HeightRequest = 38,
                        WidthRequest = 38,
                        CornerRadius = 19,
                        BackgroundColor = Colors.White,
                        Content = new Image
                        {
                            Source = ImageSource.FromFile("eyeIcon"),
                            WidthRequest = 18,
                            HeightRequest = 18,
                            Margin = new Thickness(10, 0, 10, 0)
                        }
                    }
                };
                // The command is bound, not set, so it is read from the item in the binding
                // context; the path "." passes that item itself as the parameter.
                var viewCustomerTap = new TapGestureRecognizer();
                viewCustomerTap.SetBinding(TapGestureRecognizer.CommandProperty, "ViewCustomerCommand");
                viewCustomerTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
                viewCustomerButton.GestureRecognizers.Add(viewCustomerTap);
                detailsGrid.Children.Add(At(viewCustomerButton, 12, 0, 2));

                // The shadowed frame holds the whole grid with a padding of 1, and its background
                // comes from the "WhiteText" resource, not a fixed colour.
                var card = new Frame
                {
                    HasShadow = true,
                    BackgroundColor = Resource<Color>("WhiteText"),
                    Padding = new Thickness(1),
                    Margin = new Thickness(5),
                    Content = detailsGrid
                };
                // A tap on the card (not on its icons) shows the order's employees.
                var viewEmployeeTap = new TapGestureRecognizer();
                // Same pattern as the view icon: the bound item itself is the parameter. The icon,
                // check images and card each carry their own recognizer.
                viewEmployeeTap.SetBinding(TapGestureRecognizer.CommandProperty, "ViewEmployeeCommand");
                viewEmployeeTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
                card.GestureRecognizers.Add(viewEmployeeTap);

                // Grid.SetRow(0) only matters once the holder is a grid child; rootGrid has no row
                // definitions, so the holder fills its single cell.
                var cardHolder = new StackLayout();
                Grid.SetRow(cardHolder, 0);
                cardHolder.Children.Add(card);

                var rootGrid = new Grid();
                rootGrid.Children.Add(cardHolder);

                // The object return type lets the method serve as a template factory, with the
                // ViewCell as the row.
                return new ViewCell { View = rootGrid };
            }

            /// <summary>
            /// Returns the same element so placement can wrap a constructor inline in Children.Add.
            /// The span is always set, defaulting to 1.
            /// </summary>
            private static T At<T>(T element, int row, int column, int columnSpan = 1) where T : BindableObject
            {
                Grid.SetRow(element, row);
                Grid.SetColumn(element, column);
                // A span of 2 from column 0 covers both columns; spans here never start from
                // column 1.
                Grid.SetColumnSpan(element, columnSpan);
                return element;
            }

            /// <summary>
            /// Separators set only a height and colour, so they stretch across whatever columns At
            /// gives them.
            /// </summary>
            private BoxView CreateLine(double height)
            {
                return new BoxView
                {
                    HeightRequest = height,
                    BackgroundColor = Resource<Color>("LineColor")
                };
            }

            /// <summary>
            /// Both paths are binding paths on the bound item: one yields the image source shown,
            /// the other the command run on tap.
            /// </summary>
            private static Image CreateCheckImage(string sourcePath, string commandPath)
            {
                var image = new Image { HeightRequest = 25, WidthRequest = 25 };
                // The image comes from the item's property, so switching between checked and
                // unchecked pictures is done by the item changing that value, not by this view.
                image.SetBinding(Image.SourceProperty, sourcePath);
                var tap = new TapGestureRecognizer();
                tap.SetBinding(TapGestureRecognizer.CommandProperty, commandPath);
                // Passing the item itself lets a single command tell which order's box was tapped.
                tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
                image.GestureRecognizers.Add(tap);
                return image;
            }

            /// <summary>
            /// Finds a resource by key, looking in each element of parentValues in order before the
            /// application's resources; the first match wins.
            /// </summary>
            private T Resource<T>(string key)
            {
                // Entries that are not VisualElements are skipped, and an element without the key
                // moves the search to the next one.
                foreach (object parent in parentValues)
                {
                    if (parent is VisualElement element && element.Resources.TryGetValue(key, out object value))
                        return (T)value;
                }
                // With no earlier match the lookup falls back to Application.Current.Resources; a
                // missing key there makes the indexer throw, and a value of another type makes the
                // cast throw.
                return (T)Application.Current.Resources[key];
            }
        }
    }
}
