/*
 * Code-behind for an employee history page: tapping an order detail clears its selection, and
 * showing the last loaded history item requests more history.
 */
using BELVEVAN.APIServices.APIModels.ResponseModels;
using Microsoft.AppCenter.Crashes;

using System.Runtime;
namespace BELVEVAN.View.EmployeeView;

public partial class History : ContentPage
{
	public History()
	{
		InitializeComponent();
	}

    private void LstOrderDetails_ItemTapped(object sender, ItemTappedEventArgs e)
    {
        (sender as ListView).SelectedItem = null;
    }

	private void LstHistory_ItemAppearing(object sender, ItemVisibilityEventArgs e)
	{
		try
		{
			// Fetches more only if this is the last loaded item, over nine are loaded and the
			// total is larger; for example, 10 of 25 triggers it.
			if ((e.Item as HistoryData).ID==VM.EmpEarningHistoryModel.OrderList[VM.EmpEarningHistoryModel.OrderList.Count-1].ID &&VM.EmpEarningHistoryModel.OrderList.Count>9&& VM.EmpEarningHistoryModel.TotalCount> VM.EmpEarningHistoryModel.OrderList.Count)
			{
				VM.GetHistoryData();
			}
		}
		catch (Exception ex)
		{
			// Any failure is reported and swallowed, so scrolling continues.
			Crashes.TrackError(ex);
		}
    }
	protected override void OnAppearing()
	{
		base.OnAppearing();
	}
}
