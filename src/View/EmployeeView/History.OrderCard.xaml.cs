/*
 * Builds, in code, the row template for the employee order-history list. Each item appears as a
 * shadowed card showing the customer company, containers with order date, status, and start and
 * end times, separated by thin lines and ending with a View button. All values and both commands
 * are bound by property name against the row item, so the item type must expose the data and the
 * commands together. Header text comes from MELVAVEL, and styles and colours are looked up in the
 * application resources by key.
 */
using BELVEVAN.ViewModel.EmployeeViewModel;
using BELVEVAN.Views.PartialViews;
using Microsoft.Maui.Controls; // Required for Gestures in .NET MAUI
using Microsoft.Maui.Storage;
using Newtonsoft.Json;
using BELVEVAN.LanguageResources;




namespace BELVEVAN.View.EmployeeView

{
    public partial class History : ContentPage
    { 
        /// <summary>
        /// Returns a DataTemplate whose factory lambda runs once for each cell the list creates.
        /// Every row therefore gets its own control tree, so no control is shared between rows.
        /// Nothing here sets a binding source, so each binding resolves against whatever item the
        /// list assigns as the cell's BindingContext.
        /// </summary>
        private DataTemplate LoadDataTemplate(){
            return new DataTemplate(() => {

                // A ViewCell is the Cell type that a ListView item template must produce. The
                // finished grid becomes its View at the end of the lambda.
                ViewCell viewCell = new ViewCell();
                // The outer grid has one auto-height row and a 5-unit margin above and below. Two
                // consecutive cards therefore sit 10 units apart, 5 from each card.
                var grid = new Grid
                {
                    Margin = new Thickness(0, 5, 0, 5),

                    RowDefinitions = {
                        new RowDefinition{ Height = GridLength.Auto  },
                    },

                };

                // Tapping anywhere on the card calls the item's ViewEmployeeCommand with that
                // item's OrderID. If the item has no such property, the binding stays empty and
                // the tap does nothing.
                var tapGesture = new TapGestureRecognizer();
                tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, "ViewEmployeeCommand");
                tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, "OrderID");

                // This layout carries the tap gesture and wraps the framed card, so the tap area
                // covers the whole card.
                var outerLayout = new StackLayout
                {
                    GestureRecognizers =
                    {
                        tapGesture,
                    }
                };
                Grid.SetRow(outerLayout, 0);

                // There are nine auto-height rows laid out top to bottom: 0 customer, 1 line, 2
                // containers/date, 3 line, 4 status, 5 line, 6 times, 7 line, 8 button. The auto
                // first column sizes to the header labels, and the star column gives the value
                // labels the remaining width. Adding a row means shifting every SetRow index below
                // it.
                var contentGrid = new Grid {

                    RowSpacing =2,
                    RowDefinitions = {

                        new RowDefinition{ Height = GridLength.Auto  },
                        new RowDefinition{ Height = GridLength.Auto  },
                        new RowDefinition{ Height = GridLength.Auto  },
                        new RowDefinition{ Height = GridLength.Auto  },
                        new RowDefinition{ Height = GridLength.Auto  },
                        new RowDefinition{ Height = GridLength.Auto  },
                        new RowDefinition{ Height = GridLength.Auto  },
                        new RowDefinition{ Height = GridLength.Auto  },
                        new RowDefinition{ Height = GridLength.Auto  },


                    },
                    ColumnDefinitions={
                        new ColumnDefinition{ Width = GridLength.Auto },
                        new ColumnDefinition{ Width = GridLength.Star }

                    },
                };
                Grid.SetRow(contentGrid, 2);

                // The explicit (Style) cast fails when the template runs if the resource under
                // this key is not a Style. Every header and value label in this template depends
                // on the "ListHeaderLable" and "ListValueLable" keys being spelled exactly this
                // way.
                var customerLabel = new Label()
                {
                    Text = MELVAVEL.TextCustomer,
                    Style = (Style)Application.Current.Resources["ListHeaderLable"],
                    Margin = new Thickness(5, 5, 0, 5)

                };
                Grid.SetRow(customerLabel, 0);
                Grid.SetColumn(customerLabel, 0);
                contentGrid.Children.Add(customerLabel);

                // Tail truncation keeps a long company name on one line inside the star column
                // instead of wrapping and growing the row.
                var companyLabel = new Label()
                {
                    Style = (Style)Application.Current.Resources["ListValueLable"],
                    LineBreakMode =LineBreakMode.TailTruncation,
                    Margin = new Thickness(0, 5, 5, 5)

                };
                companyLabel.SetBinding(Label.TextProperty, "Company");
                Grid.SetRow(companyLabel, 0);
                Grid.SetColumn(companyLabel, 1);
                contentGrid.Children.Add(companyLabel);


                // A one-unit-high BoxView spanning both columns acts as the separator line. Its
                // colour comes from the "LineColor" resource.
                var firstLine = new BoxView()
                {
                    HeightRequest = 1,
                    BackgroundColor = (Color)Application.Current.Resources["LineColor"],

                };
                Grid.SetRow(firstLine, 1);
                Grid.SetColumnSpan(firstLine, 2);
                contentGrid.Children.Add(firstLine);

                // Containers and OrderDate are shown as bare text. Any formatting has to come from
                // the item's own string values, because these bindings use no converter or string
                // format.
                var containersLabel = new Label()
                {
                    Style = (Style)Application.Current.Resources["ListValueLable"],
                    Margin = new Thickness(0, 5, 0, 5)
                };
                containersLabel.SetBinding(Label.TextProperty, "Containers");

                var orderDateLabel = new Label()
                {
                    Style = (Style)Application.Current.Resources["ListValueLable"],
                    Margin = new Thickness(0, 5, 5, 5)
                };
                orderDateLabel.SetBinding(Label.TextProperty, "OrderDate");

                // This full-width row puts the "container / order date" headers on the left and
                // the matching "containers - date" values on the right. StartAndExpand and
                // EndAndExpand push the two inner stacks to opposite edges.
                var orderLayout = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    VerticalOptions=LayoutOptions.CenterAndExpand,
                    HorizontalOptions=LayoutOptions.FillAndExpand,
                    Margin=new Thickness(0,6,0,00),
                    Children =
                    {
                        new StackLayout
                        {
                            // The inner stack's -6 top margin cancels the outer stack's +6 top
                            // margin, so the text starts at the same height as the other rows.
                            Orientation = StackOrientation.Horizontal,
                            HorizontalOptions =LayoutOptions.StartAndExpand,
                             Margin=new Thickness(0,-6,0,00),

                            Children ={
                                new Label()
                                    {
                                        // The headers and values read as pairs: the first header
                                        // matches containersLabel and the second matches
                                        // orderDateLabel. Reordering one side without the other
                                        // would mislabel the values.
                                        Text=MELVAVEL.TextContainer,
                                        Style = (Style)Application.Current.Resources["ListHeaderLable"],
                                        Margin = new Thickness(5, 5, 0, 5)

                                    },
                                new Label()
                                    {
                                        Text="/",
                                        Style = (Style)Application.Current.Resources["ListHeaderLable"],
                                        Margin = new Thickness(3, 5, 0, 5)

                                    },
                                new Label()
                                    {
                                        Text=MELVAVEL.TextOrderDate,
                                        Style = (Style)Application.Current.Resources["ListHeaderLable"],
                                        Margin = new Thickness(3, 5, 0, 5)
                                    },
                            }
                        },
                        new StackLayout
                        {
                            Orientation = StackOrientation.Horizontal,
                            HorizontalOptions =LayoutOptions.EndAndExpand,
                            Margin=new Thickness(0,-6,0,00),
                            Children ={
                                containersLabel,
                                new Label()
                                    {
                                        Text="-",
                                        Style = (Style)Application.Current.Resources["ListValueLable"],
                                        Margin = new Thickness(0, 5, 0, 5)

                                    },
                                orderDateLabel,


                            }
                        },
                    }

                };
                // The row spans both columns, so the header and value pair can use the full card
                // width instead of being split at the column boundary.
                Grid.SetRow(orderLayout, 2);
                Grid.SetColumnSpan(orderLayout, 2);
                contentGrid.Children.Add(orderLayout);

                var secondLine = new BoxView()
                {
                    HeightRequest = 1,
                    BackgroundColor = (Color)Application.Current.Resources["LineColor"],

                };
                Grid.SetRow(secondLine, 3);
                Grid.SetColumnSpan(secondLine, 2);
                contentGrid.Children.Add(secondLine);

                // Status follows the same header and value pattern as the customer row, placed in
                // row 4 and the two columns.
                var statusHeaderLabel = new Label()
                {
                    Text=MELVAVEL.TextStatus,
                    Style = (Style)Application.Current.Resources["ListHeaderLable"],
                    Margin = new Thickness(5, 5, 0, 5)
                };
                Grid.SetRow(statusHeaderLabel, 4);
                Grid.SetColumn(statusHeaderLabel, 0);
                contentGrid.Children.Add(statusHeaderLabel);

                // Tail truncation keeps a long status on one line, as with the company label.
                var statusLabel = new Label()

                {
                    Style = (Style)Application.Current.Resources["ListValueLable"],
                     LineBreakMode =LineBreakMode.TailTruncation,
                    Margin = new Thickness(0, 5, 5, 5)

                };
                statusLabel.SetBinding(Label.TextProperty, "Status");
                Grid.SetRow(statusLabel, 4);
                Grid.SetColumn(statusLabel, 1);
                contentGrid.Children.Add(statusLabel);

                var thirdLine = new BoxView()
                {
                    HeightRequest = 1,
                    BackgroundColor = (Color)Application.Current.Resources["LineColor"],

                };
                Grid.SetRow(thirdLine, 5);
                Grid.SetColumnSpan(thirdLine, 2);
                contentGrid.Children.Add(thirdLine);

                // StartTime and EndTime are bound as plain text without a format, so whatever the
                // item exposes is shown as it stands.
                var startTimeLabel = new Label()
                {
                    Style = (Style)Application.Current.Resources["ListValueLable"],
                    Margin = new Thickness(0, 5, 0, 5)
                };
                startTimeLabel.SetBinding(Label.TextProperty, "StartTime");

                var endTimeLabel = new Label()
                {
                    Style = (Style)Application.Current.Resources["ListValueLable"],
                    Margin = new Thickness(0, 5, 5, 5)
                };
                endTimeLabel.SetBinding(Label.TextProperty, "EndTime");

                //start time=>endtime
                var timeLayout = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    VerticalOptions=LayoutOptions.CenterAndExpand,
                    HorizontalOptions=LayoutOptions.FillAndExpand,
                    Margin=new Thickness(0,6,0,00),
                    Children =
                    {
                        new StackLayout
                        {
                            // This repeats the -6/+6 margin pairing used in the containers row,
                            // keeping the time row aligned with it.
                            Orientation = StackOrientation.Horizontal,
                            HorizontalOptions =LayoutOptions.StartAndExpand,
                             Margin=new Thickness(0,-6,0,00),

                            Children ={
                                new Label()
                                    {
                                        // The start and end time headers pair in order with
                                        // startTimeLabel and endTimeLabel on the right.
                                        Text=MELVAVEL.TextStartTime,
                                        Style = (Style)Application.Current.Resources["ListHeaderLable"],
                                        Margin = new Thickness(5, 5, 0, 5)

                                    },
                                new Label()
                                    {
                                        Text="/",
                                        Style = (Style)Application.Current.Resources["ListHeaderLable"],
                                        Margin = new Thickness(3, 5, 0, 5)

                                    },
                                new Label()
                                    {
                                        Text=MELVAVEL.TextEndTime,
                                        Style = (Style)Application.Current.Resources["ListHeaderLable"],
                                        Margin = new Thickness(3, 5, 0, 5)
                                    },
                            }
                        },

                        new StackLayout
                        {
                            Orientation = StackOrientation.Horizontal,
                            HorizontalOptions =LayoutOptions.EndAndExpand,
                            Margin=new Thickness(0,-6,0,00),
                            Children ={
                                startTimeLabel,
                                new Label()
                                    {
                                        Text="-",
                                        Style = (Style)Application.Current.Resources["ListValueLable"],
                                        Margin = new Thickness(0, 5, 0, 5)

                                    },
                                endTimeLabel,


                            }
                        },
                    }

                };
                // The time row goes in row 6, below the third separator, and spans both columns.
                Grid.SetRow(timeLayout, 6);
                Grid.SetColumnSpan(timeLayout, 2);
                contentGrid.Children.Add(timeLayout);

                var fourthLine = new BoxView()
                {
                    HeightRequest = 1,
                    BackgroundColor = (Color)Application.Current.Resources["LineColor"],

                };
                Grid.SetRow(fourthLine, 7);
                Grid.SetColumnSpan(fourthLine, 2);
                contentGrid.Children.Add(fourthLine);

                // The background uses "as Color", so a missing Color value under "NewOrderText"
                // leaves the button without this colour instead of throwing. The fixed 100 by 35
                // size keeps the button the same size on every card.
                var viewButton = new Button()
                {
                     Text=MELVAVEL.TextView ,
                     BackgroundColor = Application.Current.Resources["NewOrderText"] as Color,
                     TextColor=Colors.White,
                     FontSize=14,
                     HeightRequest=35,
                     WidthRequest=100,
                     CornerRadius=10,

                };
                // The button calls the item's ViewDetailsCommand, which is a different command
                // from the card tap's ViewEmployeeCommand. Both receive the same OrderID, so the
                // item decides what each action does.
                viewButton.SetBinding(Button.CommandProperty, "ViewDetailsCommand");
                viewButton.SetBinding(Button.CommandParameterProperty, "OrderID");

                // CenterAndExpand centres the single button horizontally across the spanned last
                // row.
                var buttonLayout = new StackLayout
                {
                    Orientation=StackOrientation.Horizontal,
                    HorizontalOptions=LayoutOptions.CenterAndExpand,
                    VerticalOptions=LayoutOptions.Center,
                    Children={
                        viewButton,
                    }
                };
                Grid.SetRow(buttonLayout, 8);
                Grid.SetColumnSpan(buttonLayout, 2);
                contentGrid.Children.Add(buttonLayout);

                // The frame draws the white, shadowed card around the content grid, and its 1-unit
                // padding leaves a thin edge. The card margin is chosen by platform: iOS gets
                // 6,3,6,3 and Android gets 6,0,6,0. Any other platform falls back to a default
                // Thickness, which is zero on every side.
                var outFrame = new Frame
                {
                    Content = contentGrid,
                    BackgroundColor= Application.Current.Resources["WhiteText"] as Color,
                    Padding=1,
                    Margin= new OnPlatform<Thickness>
                    {
                        Platforms =
                        {
                            new On { Platform = new[] { "iOS" }, Value = new Thickness(6, 3, 6, 3) },
                            new On { Platform = new[] { "Android" }, Value = new Thickness(6, 0, 6, 0) }
                        }
                    },
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HasShadow = true
                };

                // The frame must be added to outerLayout so the tap gesture covers it. outerLayout
                // then goes into row 0 of the single-row outer grid.
                outerLayout.Children.Add(outFrame);
                grid.Children.Add(outerLayout);

                // The grid becomes the cell's view. The cell is returned to the list, which sets
                // its BindingContext to the row item so that every binding above resolves.
                viewCell.View = grid;
                return viewCell;
            });
        }
    }
}
