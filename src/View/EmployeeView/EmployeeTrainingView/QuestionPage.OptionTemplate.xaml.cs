/*
 * Builds the row template for the question page's list of answer options. Each row is a ViewCell
 * holding a three-column grid: a radio button, the option text inside a tinted frame, and a pair
 * of correct/wrong icons. All visual state comes from bindings to the item's properties, so the
 * cell keeps no state of its own. Checking a radio button also calls the page's
 * RadioButton_CheckedChanged handler.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;

namespace BELVEVAN.View.EmployeeView.EmployeeTrainingView
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class QuestionPage : ContentPage
    {
        private DataTemplate LoadDataTemplate()
        {
            // The factory lambda runs for each cell that is created, so every row gets its own
            // controls and its own handler subscription.
            return new DataTemplate(() =>
            {
                // The star widths split the row 1:7:2; a 400-unit row gives the radio button 40,
                // the text 280 and the icons 80.
                Grid Question_grid = new()
                {
                    ColumnDefinitions =
                    {
                        new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) },
                        new ColumnDefinition(){ Width = new GridLength(7, GridUnitType.Star) },
                        new ColumnDefinition() { Width = new GridLength(2, GridUnitType.Star) }
                    }
                };
                RadioButton radioButton = new RadioButton
                {
                    BackgroundColor = Colors.Transparent,
                    Margin = new Thickness(5, 0, 0, 5),
                };
                radioButton.SetBinding(RadioButton.IsEnabledProperty, "IsEnabled");
                // No column is set, so the button stays in the default column 0.
                radioButton.SetValue(Grid.RowProperty, 0);
                // The group name is bound to the same "value" property as the label text, so only
                // items with an equal value share a group and uncheck each other.
                radioButton.SetBinding(RadioButton.GroupNameProperty, "value");
                radioButton.CheckedChanged += this.RadioButton_CheckedChanged;
                // Since IsChecked is bound, the handler above can also run when the binding pushes
                // a value from the item, not only on a tap.
                radioButton.SetBinding(RadioButton.IsCheckedProperty, "IsChecked");
                radioButton.SetValue(Microsoft.Maui.Controls.View.HorizontalOptionsProperty, LayoutOptions.StartAndExpand);
                radioButton.SetValue(Microsoft.Maui.Controls.View.VerticalOptionsProperty, LayoutOptions.EndAndExpand);
                Question_grid.Children.Add(radioButton);

                var label = new Frame
                {
                    BorderColor = Colors.Transparent,
                    Margin = new Thickness(0, 10, 10, 5),
                    Padding = 5,
                    VerticalOptions = LayoutOptions.EndAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                };
                label.SetBinding(VisualElement.BackgroundColorProperty, "BackGroundColorForOption");
                label.Content = new Label
                {
                    TextColor = Colors.Black,
                    FontSize = 16,
                    VerticalOptions = LayoutOptions.StartAndExpand
                };
                ((Label)label.Content).SetBinding(Label.TextProperty, "value");

                Question_grid.Children.Add(label);

                // The column is set after adding, and the grid still honours the attached
                // property.
                label.SetValue(Grid.ColumnProperty, 1);


                StackLayout stck = new StackLayout()
                {

                    Orientation = StackOrientation.Horizontal,
                    Padding = 5,
                    Margin = new Thickness(10, 12, 10, 0),
                    BackgroundColor = Colors.Transparent,
                    VerticalOptions = LayoutOptions.EndAndExpand,
                    HorizontalOptions = LayoutOptions.StartAndExpand
                };
                Image correct = new Image
                {
                    Source = ImageSource.FromFile("checkmark")
                };
                // The two icons have separate flags, so both can show side by side if both are
                // true.
                correct.SetBinding(IsVisibleProperty, "IsvisibleCorretIcon");
                correct.HeightRequest = 30;
                stck.Children.Add(correct);
                Image wrong = new Image
                {
                    Source = ImageSource.FromFile("cross")
                };
                wrong.SetBinding(IsVisibleProperty, "IsvisibleWrongIcon");
                wrong.HeightRequest = 30;
                stck.Children.Add(wrong);
                stck.SetValue(Grid.ColumnProperty, 2);
                Question_grid.Children.Add(stck);

                // The grid is wrapped in a ViewCell because the template is used as a list cell.
                return new ViewCell { View = Question_grid };
            });
        }
    }
}
