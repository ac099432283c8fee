/*
 * Builds the item template for a customer container list in code: a ViewCell holding a shadowed
 * card whose two-column grid pairs a header label with a bound value for each container field,
 * separated by thin lines, with a round delete button at the bottom. The local helpers AddHeader,
 * AddValue and AddLine share detailsGrid and place each child by row index. Styles and colors come
 * from the running application's resources through FindResource. Bindings resolve against each
 * row's item, except the delete command, which is looked up on an ancestor view model.
 */
using System.Collections.Generic;
using BELVEVAN.ViewModel.BranchAdminViewModel;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace BELVEVAN.View.CommonView;

public partial class CustomerContainerPage : ContentPage
{
	private sealed partial class ContainerCardTemplate
	{
		/// <summary>
		/// Each call builds a fresh, independent control tree, so the template can be used for
		/// every row.
		/// </summary>
		internal object LoadDataTemplate()
		{
			ViewCell viewCell = new ViewCell();

			// The margin leaves 5 units of space above and below each card.
			Grid outerGrid = new Grid { Margin = new Thickness(0.0, 5.0, 0.0, 5.0) };
			outerGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

			StackLayout cardStack = new StackLayout();
			Grid.SetRow(cardStack, 0);

			Frame card = new Frame
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand,
				HasShadow = true,
				BackgroundColor = (Color)FindResource("WhiteText"),
				Padding = new Thickness(1.0)
			};
			// The strings are parsed as Thickness values (left, top, right, bottom), so iOS cards
			// get 3 units of vertical margin and Android cards get none.
			OnPlatform<Thickness> cardMargin = new OnPlatform<Thickness>();
			cardMargin.Platforms.Add(new On { Platform = new List<string> { "iOS" }, Value = "6,3,6,3" });
			cardMargin.Platforms.Add(new On { Platform = new List<string> { "Android" }, Value = "6,0,6,0" });
			card.Margin = cardMargin;

			Grid detailsGrid = new Grid { RowSpacing = 2.0 };
			Grid.SetRow(detailsGrid, 2);
			// The grid has 17 auto-height rows: field rows at even indices 0 to 14, separator
			// lines at odd indices 1 to 15, and the button row at 16.
			for (int row = 0; row < 17; row++)
			{
				detailsGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			}
			detailsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
			detailsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

			// Headers go in the auto-width column 0. Values go in the star column 1, where long
			// text is cut off at the end.
			Label AddHeader(string text, int row)
			{
				Label label = new Label
				{
					Text = text,
					Style = (Style)FindResource("ListHeaderLable"),
					Margin = new Thickness(5.0, 5.0, 0.0, 5.0)
				};
				Grid.SetRow(label, row);
				Grid.SetColumn(label, 0);
				detailsGrid.Children.Add(label);
				return label;
			}

			Label AddValue(string path, int row)
			{
				Label label = new Label
				{
					Style = (Style)FindResource("ListValueLable"),
					LineBreakMode = LineBreakMode.TailTruncation,
					Margin = new Thickness(0.0, 5.0, 5.0, 5.0)
				};
				// The path is resolved against the cell's binding context, which is the list item.
				label.SetBinding(Label.TextProperty, new Binding(path));
				Grid.SetRow(label, row);
				Grid.SetColumn(label, 1);
				detailsGrid.Children.Add(label);
				return label;
			}

			BoxView AddLine(int row)
			{
				BoxView line = new BoxView
				{
					HeightRequest = 1.0,
					BackgroundColor = (Color)FindResource("LineColor")
				};
				Grid.SetRow(line, row);
				// The separator spans both columns to draw a full-width line.
				Grid.SetColumnSpan(line, 2);
				detailsGrid.Children.Add(line);
				return line;
			}

			AddHeader("Container Size", 0);
			AddValue("name", 0);
			AddLine(1);

			// The header, value and separator of the pay-rate row all bind to IsShowAdd, so hiding
			// them collapses auto-height rows 2 and 3 together.
			AddHeader("Flat Pay Rate", 2).SetBinding(VisualElement.IsVisibleProperty, new Binding("IsShowAdd"));
			AddValue("payRate", 2).SetBinding(VisualElement.IsVisibleProperty, new Binding("IsShowAdd"));
			AddLine(3).SetBinding(VisualElement.IsVisibleProperty, new Binding("IsShowAdd"));

			AddHeader("Flat Bill Rate", 4);
			AddValue("billRate", 4);
			AddLine(5);

			AddHeader("Pay Per Foot", 6);
			AddValue("payPerFoot", 6);
			AddLine(7);

			AddHeader("Pay Per Piece", 8);
			AddValue("payPerPiece", 8);
			AddLine(9);

			AddHeader("Bill Per Foot", 10);
			AddValue("billPerFoot", 10);
			AddLine(11);

			AddHeader("Bill Per Piece", 12);
			AddValue("billPerPiece", 12);
			AddLine(13);

			AddHeader("Customer", 14);
			AddValue("company", 14);
			AddLine(15);

			StackLayout buttonStack = new StackLayout
			{
				Orientation = StackOrientation.Horizontal,
				HorizontalOptions = LayoutOptions.CenterAndExpand,
				VerticalOptions = LayoutOptions.Center
			};
			Grid.SetRow(buttonStack, 16);
			Grid.SetColumnSpan(buttonStack, 2);

			Frame deleteButton = new Frame
			{
				HasShadow = false,
				Padding = new Thickness(1.0),
				HeightRequest = 40.0,
				WidthRequest = 40.0,
				CornerRadius = 20f,
				BackgroundColor = Color.FromArgb("#4788C7")
			};
			// Each item controls whether its own delete button is shown.
			deleteButton.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsDeleteIconVisible"));

			TapGestureRecognizer deleteTap = new TapGestureRecognizer();
			deleteTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("DeleteContainerCommand", source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(SuperAdminCustomerViewModel))));
			deleteTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
			deleteButton.GestureRecognizers.Add(deleteTap);

			// The 38-unit white circle sits inside the 40-unit colored frame, which has 1 unit of
			// padding, leaving a thin colored ring.
			Frame iconFrame = new Frame
			{
				HasShadow = false,
				Padding = new Thickness(0.0),
				HeightRequest = 38.0,
				WidthRequest = 38.0,
				CornerRadius = 19f,
				BackgroundColor = Colors.White
			};
			Image deleteIcon = new Image
			{
				Source = ImageSource.FromFile("deleteicon"),
				WidthRequest = 18.0,
				HeightRequest = 18.0,
				Margin = new Thickness(10.0, 0.0, 10.0, 0.0)
			};
			iconFrame.Content = deleteIcon;
			deleteButton.Content = iconFrame;
			buttonStack.Children.Add(deleteButton);
			detailsGrid.Children.Add(buttonStack);

			// Nesting order: details grid into card, card into stack, stack into outer grid, outer
			// grid as the cell's view.
			card.Content = detailsGrid;
			cardStack.Children.Add(card);
			outerGrid.Children.Add(cardStack);
			viewCell.View = outerGrid;
			return viewCell;
		}

		/// <summary>
		/// Returns null when there is no current Application or the key is absent.
		/// </summary>
		private static object FindResource(string key)
		{
			object value = null;
			Application.Current?.Resources.TryGetValue(key, out value);
			return value;
		}
	}
}
