/*
 * Shows one order's history as a list page in which every entry is drawn by a cell built in code.
 * The order-id constructor stores the id in a shared static property, loads the XAML and then
 * gives the list a template that calls LoadDataTemplate for each cell it creates. That method
 * stacks the entry's fields as header and value pairs in a grid, wraps the grid in a shadowed
 * frame and returns a ViewCell. Three helpers make the labels and divider lines, and a fourth
 * looks up styles and colors in the application resources.
 */
using System;
using Microsoft.Maui.Controls;
using BELVEVAN.LanguageResources;
using BELVEVAN.ViewModel.EmployeeViewModel;
using BELVEVAN.Controls;
using BELVEVAN.Views.PartialViews;
using CommunityToolkit.Maui;
using CommunityToolkit.Maui.Behaviors;
using Microsoft.Maui.Platform;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Graphics;

namespace BELVEVAN.View.EmployeeView;

/// <summary>
/// A content page that displays the history view.
/// </summary>
public partial class HistoryView : ContentPage
{
	/// <summary>
	/// Initializes a new instance of the <see cref="HistoryView"/> class.
	/// </summary>
	public HistoryView()
	{
		// This constructor leaves ViewOrderId as it was and sets no item template of its own.
		InitializeComponent();
	}

	/// <summary>
	/// Id of the order the page shows; HistoryViewViewModel reads it when it is created.
	/// </summary>
	public static string ViewOrderId { get; set; }

	/// <summary>
	/// Order detail page of the history list.
	/// </summary>
	/// <param name="orderId">Order to show; stored in ViewOrderId before the view model is created.</param>
	public HistoryView(string orderId)
	{
		// The property is static, so it holds the id most recently passed to any HistoryView.
		ViewOrderId = orderId;
		InitializeComponent();
		// lstInnerData exists only after InitializeComponent, and the DataTemplate calls
		// LoadDataTemplate again for every cell it makes.
		lstInnerData.ItemTemplate = new DataTemplate(new HistoryItemTemplate().LoadDataTemplate);
	}

	/// <summary>
	/// Clearing SelectedItem after a tap stops the tapped row from staying highlighted.
	/// </summary>
	private void LstOrderDetails_ItemTapped(object sender, ItemTappedEventArgs e)
	{
		((ListView)sender).SelectedItem = null;
	}

	/// <summary>
	/// Builds the cell that shows one history entry.
	/// </summary>
	private sealed partial class HistoryItemTemplate
	{
		/// <summary>
		/// Binding paths here resolve against each cell's BindingContext, which is the list item
		/// shown in that row.
		/// </summary>
		internal object LoadDataTemplate()
		{
			// There are sixteen Auto rows: each field uses an even row and the divider under it
			// uses the next odd row.
			var details = new Grid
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
					new RowDefinition { Height = GridLength.Auto },
					new RowDefinition { Height = GridLength.Auto },
					new RowDefinition { Height = GridLength.Auto }
				},
				ColumnDefinitions =
				{
					new ColumnDefinition
					{
						// Column 0 sizes to the widest header, and the value column takes the rest
						// of the width.
						Width = GridLength.Auto
					},
					new ColumnDefinition
					{
						Width = GridLength.Star
					}
				}
			};
			Grid.SetRow(details, 2);

			// A pair with no visibility path is always shown, because IsVisible defaults to true.
			details.Children.Add(CreateHeaderLabel(MELVAVEL.TextEmpName, 0));
			details.Children.Add(CreateValueLabel("EmployeeName", 0));
			details.Children.Add(CreateSeparator(1));

			details.Children.Add(CreateHeaderLabel(MELVAVEL.TextSkuNo, 2, "IsVisibleSkus"));
			details.Children.Add(CreateValueLabel("Sku", 2, "IsVisibleSkus"));
			details.Children.Add(CreateSeparator(3, "IsVisibleSkus"));

			// Pieces, weight and pallet all use rows 4 and 5, so their IsVisible bindings decide
			// what appears in those rows.
			details.Children.Add(CreateHeaderLabel(MELVAVEL.TextPieces, 4, "IsVisiblePieces"));
			details.Children.Add(CreateValueLabel("Pieces", 4, "IsVisiblePieces"));
			details.Children.Add(CreateSeparator(5, "IsVisiblePieces"));

			details.Children.Add(CreateHeaderLabel(MELVAVEL.KeyWeight, 4, "IsVisibleWeight"));
			details.Children.Add(CreateValueLabel("Weight", 4, "IsVisibleWeight"));
			details.Children.Add(CreateSeparator(5, "IsVisibleWeight"));

			details.Children.Add(CreateHeaderLabel(MELVAVEL.KeyPallet, 4, "IsVisiblePallets"));
			details.Children.Add(CreateValueLabel("Pallet", 4, "IsVisiblePallets"));
			details.Children.Add(CreateSeparator(5, "IsVisiblePallets"));

			details.Children.Add(CreateHeaderLabel(MELVAVEL.TypeText, 6));
			details.Children.Add(CreateValueLabel("PayType", 6));
			details.Children.Add(CreateSeparator(7));

			details.Children.Add(CreateHeaderLabel("Job Type", 8));
			details.Children.Add(CreateValueLabel("JobType", 8));
			details.Children.Add(CreateSeparator(9));

			details.Children.Add(CreateHeaderLabel(MELVAVEL.TextWaitTme, 10, "IsVisibleWaitTime"));
			details.Children.Add(CreateValueLabel("WaitTime", 10, "IsVisibleWaitTime"));
			details.Children.Add(CreateSeparator(11, "IsVisibleWaitTime"));

			details.Children.Add(CreateHeaderLabel(MELVAVEL.TextModifyBy, 12));
			details.Children.Add(CreateValueLabel("ModifiedBy", 12));
			details.Children.Add(CreateSeparator(13));

			details.Children.Add(CreateHeaderLabel(MELVAVEL.TextModifiedDate, 14));
			details.Children.Add(CreateValueLabel("ModifiedDate", 14));
			details.Children.Add(CreateSeparator(15));

			// The margin depends on the platform: iOS gets (6,3,6,3), Android gets (6,0,6,0) and
			// any other platform gets none.
			var frame = new Frame
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand,
				HasShadow = true,
				BackgroundColor = GetResource<Color>("WhiteText"),
				Padding = new Thickness(1),
				Margin = DeviceInfo.Platform == DevicePlatform.iOS
					? new Thickness(6, 3, 6, 3)
					: DeviceInfo.Platform == DevicePlatform.Android
						? new Thickness(6, 0, 6, 0)
						: new Thickness(0),
				Content = details
			};

			var stack = new StackLayout
			{
				Children = { frame }
			};
			Grid.SetRow(stack, 0);

			// The outer grid has one Auto row and adds 5 units of space above and below each
			// entry.
			var container = new Grid
			{
				Margin = new Thickness(0, 5, 0, 5),
				RowDefinitions =
				{
					new RowDefinition { Height = GridLength.Auto }
				},
				Children = { stack }
			};

			return new ViewCell
			{
				View = container
			};
		}

		/// <summary>
		/// The header goes in column 0 with fixed text, and it gets a visibility binding only when
		/// a path is given.
		/// </summary>
		private static Label CreateHeaderLabel(string text, int row, string visibilityPath = null)
		{
			var label = new Label
			{
				Text = text,
				Style = GetResource<Style>("ListHeaderLable"),
				Margin = new Thickness(5, 5, 0, 5)
			};
			Grid.SetRow(label, row);
			Grid.SetColumn(label, 0);
			if (visibilityPath != null)
			{
				label.SetBinding(VisualElement.IsVisibleProperty, visibilityPath);
			}
			return label;
		}

		/// <summary>
		/// TailTruncation keeps a long value on one line, ending in an ellipsis, inside the star
		/// column.
		/// </summary>
		private static Label CreateValueLabel(string textPath, int row, string visibilityPath = null)
		{
			var label = new Label
			{
				Style = GetResource<Style>("ListValueLable"),
				LineBreakMode = LineBreakMode.TailTruncation,
				Margin = new Thickness(0, 5, 5, 5)
			};
			label.SetBinding(Label.TextProperty, textPath);
			Grid.SetRow(label, row);
			Grid.SetColumn(label, 1);
			if (visibilityPath != null)
			{
				label.SetBinding(VisualElement.IsVisibleProperty, visibilityPath);
			}
			return label;
		}

		/// <summary>
		/// Setting HeightRequest to 1 and spanning both columns draws a thin line across the whole
		/// entry.
		/// </summary>
		private static BoxView CreateSeparator(int row, string visibilityPath = null)
		{
			var line = new BoxView
			{
				HeightRequest = 1,
				BackgroundColor = GetResource<Color>("LineColor")
			};
			Grid.SetRow(line, row);
			Grid.SetColumnSpan(line, 2);
			if (visibilityPath != null)
			{
				line.SetBinding(VisualElement.IsVisibleProperty, visibilityPath);
			}
			return line;
		}

		private static T GetResource<T>(string key)
		{
			// A missing key returns default, which is null for Style and Color, so the control
			// keeps its normal look. A value of another type makes the cast throw.
			return Application.Current.Resources.TryGetValue(key, out var value) ? (T)value : default;
		}
	}
}
