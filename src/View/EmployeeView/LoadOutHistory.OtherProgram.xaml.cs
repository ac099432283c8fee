/*
 * Code-behind for a page that lists load-out history. The constructor hands the date pickers and
 * the list to VM and clears the new-version preference. The list handlers then pass tapped and
 * appearing items to VM commands. A tap only goes through when that preference is false and both
 * device checks pass.
 */
using BELVEVAN.Common;
using BELVEVAN.Common.Base;
using BELVEVAN.Controls;
using BELVEVAN.ViewModel.EmployeeViewModel;
using System;
using System.Linq;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Storage;

namespace BELVEVAN.View.EmployeeView;

public partial class LoadOutHistory : ContentPage
{
    #region Constructor
    public LoadOutHistory()
    {
        try
        {
            InitializeComponent();
            base.Disappearing += ContentPage_Disappearing;
            // These assignments must come after InitializeComponent, because the named controls
            // are only created there.
            VM.datePkrFrom = datePkrFrom;
            VM.datePkrTo = datePkrTo;
            VM.lstLoadOut = lstLoadOut;
            
            // With the flag reset to false here, the tap handler below stops rejecting taps until
            // the flag is set true again.
            Preferences.Set(VariableKeeper.IsNewVersionAvailablePreference, false);
        }
        catch (Exception ex)
        {
            Services.LogService.WriteErrorLog(ex.Message, ex.StackTrace);
        }
    }
    #endregion

    #region Page Life Cycle Events
    private void ContentPage_Disappearing(object sender, EventArgs e)
    {
        
    }
    #endregion



    private void lstLoadOut_ItemTapped(object sender, ItemTappedEventArgs e)
    {
        try
        {
            // Taps are dropped if the new-version flag is true, the location access check fails,
            // or the system time setting check returns false.
            if ((Preferences.Get(VariableKeeper.IsNewVersionAvailablePreference, false)) || !DeviceStatusService.CheckLocationAccess() || !DeviceStatusService.IsSystemTimeSettingEnabled)
                return;
            if (e.Item is Row)
            {
                // Setting and then clearing SelectedItem leaves no row shown as selected after the
                // tap.
                lstLoadOut.SelectedItem = e.Item;
                lstLoadOut.SelectedItem = null;
                if (VM != null && VM.CommandOnMarketClickCommand != null)
                {
                    if ((VM.CommandOnMarketClickCommand.CanExecute(e.Item)))
                    {
                        VM.CommandOnMarketClickCommand.Execute(e.Item);
                    }
                    else
                    {
                        // When the command is missing or cannot run, selection is cleared and the
                        // list is re-enabled so it stays usable.
                        lstLoadOut.SelectedItem = null;
                        lstLoadOut.IsEnabled = true;
                    }
                }
                else
                {
                    lstLoadOut.SelectedItem = null;
                    lstLoadOut.IsEnabled = true;
                }
            }
            else
            {
                lstLoadOut.SelectedItem = null;
                lstLoadOut.IsEnabled = true;
            }
        }
        catch (Exception ex)
        {
            Services.LogService.WriteErrorLog(ex.Message, ex.StackTrace);
        }
    }
    private void LstLoadOut_ItemAppearing(object sender, ItemVisibilityEventArgs e)
    {
        var appearedItem = e.Item;
        // Each templated cell is paired with its index, and only cells bound to the appearing item
        // are kept.
        var allVisibleItems = (sender as ListView).TemplatedItems.Select((arg, index) => new { arg, index }).Where(x => x.arg.BindingContext == e.Item);
        // The command runs only when exactly one cell matches; zero or several matches skip it.
        if (allVisibleItems != null && allVisibleItems.Count() == 1)
        {
            VM?.ItemAppearingCommand?.Execute(appearedItem);
        }
    }
}
