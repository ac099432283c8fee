/*
 * Builds the page's XAML content on construction and, whenever the search bar text changes,
 * selects the first entry of Lst in lstQuizReportDetails.
 */
using CommunityToolkit.Maui.Media;
using BELVEVAN.Common;
using BELVEVAN.Services.Sqlite;
using BELVEVAN.ViewModel.EmployeeViewModel.EmployeeTrainingViewModel;
using BELVEVAN.Views;
using BELVEVAN.Views.PartialViews;
using Microsoft.Maui.Controls;
using System;
using LocalizationResourceManager = BELVEVAN.LanguageResources.LocalizationResourceManager;
using Grid = Microsoft.Maui.Controls.Grid;

namespace BELVEVAN.View.EmployeeView.EmployeeTrainingView
{
    public partial class QuizListPage : ContentPage
    {
        public QuizListPage()
        {
            InitializeComponent();
        }
        // Handler for TextChanged event
        void SearchBar_TextChanged(System.Object sender, Microsoft.Maui.Controls.TextChangedEventArgs e)
        {
            // When Lst is empty, nothing is selected, the current selection stays as it was, and
            // Lst[0] is never read.
            if (Lst.Count > 0)
                lstQuizReportDetails.SelectedItem = Lst[0];
       
        }
    }
}
