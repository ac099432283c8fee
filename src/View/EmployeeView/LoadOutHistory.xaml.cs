/*
 * Code-behind for a load-out history list page that works through VM.EmpLoadOutModel. The
 * constructor sets the add and join flags from the login role. Reaching the last row requests more
 * data, and each appearance reloads unless IsPage is set. Exceptions in these handlers go to App
 * Center Crashes instead of propagating.
 */
using CommunityToolkit.Maui.Core;
using BELVEVAN.APIServices.APIModels.ResponseModels;
using BELVEVAN.ViewModel.EmployeeViewModel;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Storage;

namespace BELVEVAN.View.EmployeeView;

public partial class LoadOutHistory : ContentPage
{
    public LoadOutHistory()
	{
		InitializeComponent();

        // Employee and branch admin logins may add a load-out, but only employee logins also see
        // the join option.
        if (BELVEVAN.Helper.Utility.IsEmployeeLogin || BELVEVAN.Helper.Utility.IsBranchAdminLogin)
        {
            VM.EmpLoadOutModel.IsAddLoadOut = true;

			if (BELVEVAN.Helper.Utility.IsEmployeeLogin)
			{
				VM.EmpLoadOutModel.IsJoinLoadOutVisible = true;
			}
        }
		else
		{
			VM.EmpLoadOutModel.IsAddLoadOut = false;
		}
    }

    private void lstLoadOut_ItemTapped(object sender, ItemTappedEventArgs e)
	{
		ListView lstView = (ListView)sender;
		// Clearing the selection right after a tap keeps the row from staying selected.
		lstView.SelectedItem = null;
	}
	void LstLoadOut_ItemAppearing(object sender, ItemVisibilityEventArgs e)
    {
        try
        {
            // More data is requested only when the last row appears, more than nine rows are
            // loaded and TotalCount exceeds them; for example, 10 of 25 loaded triggers GetData.
            if ((e.Item as LoadOutOrder).ID == VM.EmpLoadOutModel.LoadOuthistoryList[VM.EmpLoadOutModel.LoadOuthistoryList.Count - 1].ID)
            {
                if (VM.EmpLoadOutModel.LoadOuthistoryList.Count > 9)
                {
                    if (VM.EmpLoadOutModel.TotalCount > VM.EmpLoadOutModel.LoadOuthistoryList.Count)
                    {
                        VM.GetData();
                    }
                }

            }
        }
        catch (Exception ex)
        {
            Crashes.TrackError(ex);
        }
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();

        try
        {
            VM.EmpLoadOutModel.IsClicked = true;
            if (VM.EmpLoadOutModel.IsMenuVisible) { VM.EmpLoadOutModel.IsMenuVisible = false; }

            // When IsPage is true, appearing keeps the current list instead of calling GetData.
            if (!VM.EmpLoadOutModel.IsPage)
            {
                VM.GetData();
            }

        }
        catch (Exception ex)
        {
            Crashes.TrackError(ex);
        }
    }
}
