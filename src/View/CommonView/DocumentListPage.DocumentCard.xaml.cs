/*
 * Builds, in code, the list cell for one document: a card with name, type and note rows separated
 * by thin lines, and a row of round icon buttons beneath them. CreateDocumentCell assembles the
 * layout from small factory methods, each of which places its element in a grid row and binds it
 * by property path to the cell's binding context. Styles and colors are looked up by key, first in
 * the page's resources and then in the application's, so a missing key yields null for that
 * property. Tapping a button runs the command bound on the item, with the item itself as the
 * parameter.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using BELVEVAN.ViewModel.CommonViewModel;
using BELVEVAN.LanguageResources;
using Application = Microsoft.Maui.Controls.Application;
using Page = Microsoft.Maui.Controls.Page;

namespace BELVEVAN.View.CommonView;

public partial class DocumentListPage : ContentPage
{
    #region -- Private Member --

    /// <summary>
    /// Color of the outer ring of each action button; the white inner frame sits inside it.
    /// </summary>
    private static readonly Color ActionButtonColor = Color.FromArgb("#4788C7");

    private ViewCell CreateDocumentCell()
    {
        var detailGrid = new Grid { RowSpacing = 2 };
        // Seven auto-height rows: 0 name, 1 line, 2 type, 3 line, 4 note, 5 line, 6 buttons.
        // Column 0 sizes to the headers and column 1 takes the remaining width for the values.
        for (int row = 0; row < 7; row++)
        {
            detailGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
        }
        detailGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
        detailGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

        detailGrid.Children.Add(CreateHeaderLabel(MELVAVEL.TextName, 0));
        detailGrid.Children.Add(CreateValueLabel("name", 0));
        detailGrid.Children.Add(CreateLine(1));

        var typeHeader = CreateHeaderLabel(MELVAVEL.TextType, 2);
        // The type header and its separator line both follow IsShowAdd on the bound item.
        typeHeader.SetBinding(VisualElement.IsVisibleProperty, "IsShowAdd");
        detailGrid.Children.Add(typeHeader);
        detailGrid.Children.Add(CreateValueLabel("type", 2));
        var typeLine = CreateLine(3);
        typeLine.SetBinding(VisualElement.IsVisibleProperty, "IsShowAdd");
        detailGrid.Children.Add(typeLine);

        detailGrid.Children.Add(CreateHeaderLabel(MELVAVEL.TextNote, 4));
        detailGrid.Children.Add(CreateValueLabel("note", 4));
        detailGrid.Children.Add(CreateLine(5));

        var actions = new StackLayout
        {
            Spacing = 5,
            Orientation = StackOrientation.Horizontal,
            HorizontalOptions = LayoutOptions.CenterAndExpand,
            VerticalOptions = LayoutOptions.Center
        };
        // The last row spans both columns so the buttons are centered under the whole card.
        Grid.SetRow(actions, 6);
        Grid.SetColumnSpan(actions, 2);

        actions.Children.Add(CreateActionButton("eyeicon", "ImagePreview"));

        var editButton = CreateActionButton("editIcon", "EditDocumentCommand");
        // Edit and delete buttons show only when their flags on the bound item are true, while the
        // preview button is always shown.
        editButton.SetBinding(VisualElement.IsVisibleProperty, "IsEditIconVisible");
        actions.Children.Add(editButton);

        var deleteButton = CreateActionButton("deleteIcon", "Deleteattachment");
        deleteButton.SetBinding(VisualElement.IsVisibleProperty, "IsVisibleDeleteIcon");
        actions.Children.Add(deleteButton);

        detailGrid.Children.Add(actions);

        // FindResource returns object, so "as Color" gives null when the key is absent or holds
        // something else.
        var card = new Frame
        {
            CornerRadius = 5,
            BorderColor = Colors.Transparent,
            BackgroundColor = FindResource("WhiteText") as Color,
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.FillAndExpand,
            HasShadow = true,
            Padding = new Thickness(1),
            Content = detailGrid
        };

        var cardStack = new StackLayout();
        Grid.SetRow(cardStack, 0);
        cardStack.Children.Add(card);

        // The 5-unit top and bottom margin spaces neighbouring cards apart in the list.
        var rootGrid = new Grid { Margin = new Thickness(0, 5, 0, 5) };
        rootGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
        rootGrid.Children.Add(cardStack);

        return new ViewCell { View = rootGrid };
    }

    /// <summary>
    /// Fixed header text in column 0 of the given row, styled by the "ListHeaderLable" resource.
    /// </summary>
    private Label CreateHeaderLabel(string text, int row)
    {
        var label = new Label
        {
            Text = text,
            Style = FindResource("ListHeaderLable") as Style,
            Margin = new Thickness(5, 5, 0, 5)
        };
        Grid.SetRow(label, row);
        Grid.SetColumn(label, 0);
        return label;
    }

    /// <summary>
    /// The text is bound to path on the binding context and shown in column 1; long values are cut
    /// with an ellipsis at the end.
    /// </summary>
    private Label CreateValueLabel(string path, int row)
    {
        var label = new Label
        {
            Style = FindResource("ListValueLable") as Style,
            LineBreakMode = LineBreakMode.TailTruncation,
            Margin = new Thickness(0, 5, 5, 5)
        };
        label.SetBinding(Label.TextProperty, path);
        Grid.SetRow(label, row);
        Grid.SetColumn(label, 1);
        return label;
    }

    /// <summary>
    /// A 1-unit-high rule spanning both columns, used as the separator under each field.
    /// </summary>
    private BoxView CreateLine(int row)
    {
        var line = new BoxView
        {
            HeightRequest = 1,
            BackgroundColor = FindResource("LineColor") as Color
        };
        Grid.SetRow(line, row);
        Grid.SetColumnSpan(line, 2);
        return line;
    }

    /// <summary>
    /// Draws a 40×40 circle (radius 20, half its width) in ActionButtonColor holding a 38×38 white
    /// circle, so Padding 1 leaves a 1-unit colored ring around the icon.
    /// </summary>
    private static Frame CreateActionButton(string icon, string commandPath)
    {
        var button = new Frame
        {
            HasShadow = false,
            Padding = new Thickness(1),
            HeightRequest = 40,
            WidthRequest = 40,
            CornerRadius = 20,
            BackgroundColor = ActionButtonColor
        };

        var tap = new TapGestureRecognizer();
        tap.SetBinding(TapGestureRecognizer.CommandProperty, commandPath);
        // Binding to "." passes the cell's whole binding context, that is the document item, to
        // the command.
        tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
        button.GestureRecognizers.Add(tap);

        button.Content = new Frame
        {
            HasShadow = false,
            Padding = new Thickness(0),
            HeightRequest = 38,
            WidthRequest = 38,
            CornerRadius = 19,
            BackgroundColor = Colors.White,
            Content = new Image
            {
                Source = ImageSource.FromFile(icon),
                WidthRequest = 18,
                HeightRequest = 18,
                Margin = new Thickness(10, 0, 10, 0)
            }
        };

        return button;
    }

    /// <summary>
    /// Page resources take priority over application resources for the same key;
    /// Application.Current may be null, which the null-conditional check tolerates.
    /// </summary>
    private object FindResource(string key)
    {
        if (Resources != null && Resources.TryGetValue(key, out var value))
        {
            return value;
        }
        if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
        {
            return value;
        }
        return null;
    }

    #endregion

    #region -- Public Method --



    #endregion

}
