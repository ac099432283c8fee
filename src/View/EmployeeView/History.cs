/*
 * Builds, in code, the template for one row of a check-in history list. Each item becomes a
 * ViewCell holding a grid, a stack layout and a shadowed frame around a two-column grid of caption
 * and value pairs. The value labels bind to FullName, EmployeeStatus and CheckInTime on whatever
 * object is the cell's binding context. Styles and colors are read from
 * Application.Current.Resources by key each time the factory runs, so those keys must already be
 * loaded when the first cell is created.
 */
using System.Collections.Generic;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace BELVEVAN.View.EmployeeView;

/// <summary>
/// Displays the employee's check-in history in a scrollable list.
/// </summary>
public partial class History : ContentPage
{
    /// <summary>
    /// Data template that renders each history item as a styled card
    /// showing the full name, status and check-in time.
    /// </summary>
    private readonly DataTemplate historyItemTemplate = new DataTemplate(() =>
    {
        // Card content
        var contentGrid = new Microsoft.Maui.Controls.Grid { Margin = new Thickness(0, 5, 0, 5) };
        // A single Auto row lets the outer grid take the card's height, so each list row grows to
        // fit its content.
        contentGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

        var shiftStackLayout = new StackLayout();
        Grid.SetRow(shiftStackLayout, 0);

        // The color lookup and cast throw if the "WhiteText" key is missing or is not a Color.
        // Margins differ by platform: iOS gets 6 sideways and 3 above and below, Android gets 6
        // sideways and none vertically, and any other platform keeps the default.
        var shadowFrame = new Frame
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.FillAndExpand,
            HasShadow = true,
            BackgroundColor = (Color)Application.Current.Resources["WhiteText"],
            Padding = new Thickness(1),
            Margin = new OnPlatform<Thickness>
            {
                Platforms =
                {
                    new On { Platform = new List<string> { "iOS" }, Value = new Thickness(6, 3, 6, 3) },
                    new On { Platform = new List<string> { "Android" }, Value = new Thickness(6, 0, 6, 0) }
                }
            }
        };

        // Employee details block
        var innerInnerGrid = new Microsoft.Maui.Controls.Grid { RowSpacing = 2 };
        Grid.SetRow(innerInnerGrid, 2);
        // There are five rows: 0 name, 1 divider, 2 status, 3 divider, 4 check-in time. Column 0
        // is Auto, so it is as wide as the widest caption. Column 1 is Star and takes the
        // remaining width, which is why the values use tail truncation.
        innerInnerGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
        innerInnerGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
        innerInnerGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
        innerInnerGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
        innerInnerGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
        innerInnerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
        innerInnerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

        // Captions use fixed localized text and are not bound, so they look the same on every row.
        var fullNameLabel = new Label
        {
            Text = LanguageResources.MELVAVEL.TextFullName,
            Style = (Style)Application.Current.Resources["ListHeaderLable"],
            Margin = new Thickness(5, 5, 0, 5)
        };
        Grid.SetRow(fullNameLabel, 0);
        Grid.SetColumn(fullNameLabel, 0);
        innerInnerGrid.Children.Add(fullNameLabel);

        var FullName_labelValue = new Label
        {
            Style = (Style)Application.Current.Resources["ListValueLable"],
            LineBreakMode = LineBreakMode.TailTruncation,
            Margin = new Thickness(0, 5, 5, 5)
        };
        // The binding has no Source, so the path is resolved against the cell's BindingContext,
        // which is the list item.
        FullName_labelValue.SetBinding(Label.TextProperty, new Binding { Path = "FullName" });
        Grid.SetRow(FullName_labelValue, 0);
        Grid.SetColumn(FullName_labelValue, 1);
        innerInnerGrid.Children.Add(FullName_labelValue);

        // This is a 1-unit divider that spans both columns, so it runs under both the caption and
        // the value.
        var lineView = new Microsoft.Maui.Controls.BoxView
        {
            HeightRequest = 1,
            BackgroundColor = (Color)Application.Current.Resources["LineColor"]
        };
        Grid.SetRow(lineView, 1);
        Grid.SetColumnSpan(lineView, 2);
        innerInnerGrid.Children.Add(lineView);

        var statusLabel = new Label
        {
            Text = LanguageResources.MELVAVEL.TextStatus,
            Style = (Style)Application.Current.Resources["ListHeaderLable"],
            Margin = new Thickness(5, 5, 0, 5)
        };
        Grid.SetRow(statusLabel, 2);
        Grid.SetColumn(statusLabel, 0);
        innerInnerGrid.Children.Add(statusLabel);

        var EmployeeStatus_labelValue = new Label
        {
            Style = (Style)Application.Current.Resources["ListValueLable"],
            LineBreakMode = LineBreakMode.TailTruncation,
            Margin = new Thickness(0, 5, 5, 5)
        };
        // The EmployeeStatus property of the item fills the value beside the status caption in row
        // 2.
        EmployeeStatus_labelValue.SetBinding(Label.TextProperty, new Binding { Path = "EmployeeStatus" });
        Grid.SetRow(EmployeeStatus_labelValue, 2);
        Grid.SetColumn(EmployeeStatus_labelValue, 1);
        innerInnerGrid.Children.Add(EmployeeStatus_labelValue);

        var checkin_lineView = new Microsoft.Maui.Controls.BoxView
        {
            HeightRequest = 1,
            BackgroundColor = (Color)Application.Current.Resources["LineColor"]
        };
        Grid.SetRow(checkin_lineView, 3);
        Grid.SetColumnSpan(checkin_lineView, 2);
        innerInnerGrid.Children.Add(checkin_lineView);

        var checkinTimeLabel = new Label
        {
            Text = LanguageResources.MELVAVEL.TextCheckInTime,
            Style = (Style)Application.Current.Resources["ListHeaderLable"],
            Margin = new Thickness(5, 5, 0, 5)
        };
        Grid.SetRow(checkinTimeLabel, 4);
        Grid.SetColumn(checkinTimeLabel, 0);
        innerInnerGrid.Children.Add(checkinTimeLabel);

        var ShiftTime_labelValue = new Label
        {
            Style = (Style)Application.Current.Resources["ListValueLable"],
            LineBreakMode = LineBreakMode.TailTruncation,
            Margin = new Thickness(0, 5, 5, 5)
        };
        // Although the variable is named ShiftTime, this label binds to the item's CheckInTime
        // property, not to any shift value.
        ShiftTime_labelValue.SetBinding(Label.TextProperty, new Binding { Path = "CheckInTime" });
        Grid.SetRow(ShiftTime_labelValue, 4);
        Grid.SetColumn(ShiftTime_labelValue, 1);
        innerInnerGrid.Children.Add(ShiftTime_labelValue);

        // The nesting order is the details grid inside the frame, the frame inside the stack
        // layout, and the stack layout inside the outer grid.
        shadowFrame.Content = innerInnerGrid;
        shiftStackLayout.Children.Add(shadowFrame);
        contentGrid.Children.Add(shiftStackLayout);

        // Each call builds a new view tree, so no two cells share controls. The outer grid becomes
        // the visual content of the cell.
        return new ViewCell { View = contentGrid };
    });
}
