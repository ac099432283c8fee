/*
 * Lets an employee choose a load-out to join and attach a note to the join. Load fetches the
 * customers and then the load-outs with no filter. Picking a customer refetches its departments,
 * and Search or Reset refetch the load-outs with the current filters. GetLoadOuts puts the shared
 * JoinCommand on every order it returns. Tapping a row stores that order in selectedOrder and
 * opens the note popup, and SubmitJoin then sends that order's id, so SubmitJoin relies on
 * JoinCommand having run first. A 401 from any call is passed to
 * LoadOutHistoryViewModel.RefreshTokenOrLogin.
 */
using CommunityToolkit.Mvvm.Input;
using BELVEVAN.APIServices.APIModels.ResponseModels;
using BELVEVAN.Helper;
using BELVEVAN.LanguageResources;
using BELVEVAN.Model.EmployeeModel;
using Microsoft.AppCenter.Crashes;
using System.Collections.ObjectModel;
using System.Globalization;

namespace BELVEVAN.ViewModel.EmployeeViewModel
{
    /// <summary>
    /// View model for joining a load-out (JoinLoadOutModel): the load-outs the employee is not on,
    /// filtered by customer, department, date and container number; Join asks for a note.
    /// </summary>
    public partial class JoinLoadOutViewModel : BindableObject
    {
        private CompaniesList selectedCustomer;
        private ExitingLoadOutOrder selectedOrder;

        public JoinLoadOutViewModel()
        {
            // The orders start as an empty collection, so the list has something to bind to until
            // the first GetLoadOuts replaces it.
            JoinModel = new JoinLoadOutModel { ExitingLoadOutOrders = new ObservableCollection<ExitingLoadOutOrder>() };
            // Load is async void and is not awaited, so the constructor returns before the
            // customers or load-outs arrive.
            Load();
        }

        public JoinLoadOutModel JoinModel { get; }

        public CompaniesList SelectedCustomer
        {
            get => selectedCustomer;
            set
            {
                selectedCustomer = value;
                OnPropertyChanged(nameof(SelectedCustomer));
                // Each customer change rebuilds the department list, but SelectedDepartment itself
                // is left as it was; Reset clears it separately.
                GetDepartments();
            }
        }

        public DepartmentList SelectedDepartment { get; set; }

        [RelayCommand]
        private static void Back()
        {
            Application.Current.MainPage.Navigation.PopAsync();
        }

        /// <summary>
        /// Applies the customer, department, date and container number.
        /// </summary>
        [RelayCommand]
        private async Task Search()
        {
            // Only Search sends a date (ToDate in MELVAVEL.TextDateFormat). Load and Reset send an
            // empty string, so the date filter applies only after Search.
            await GetLoadOuts(JoinModel.ToDate.ToString(MELVAVEL.TextDateFormat, CultureInfo.InvariantCulture));
        }

        [RelayCommand]
        private async Task Reset()
        {
            // This goes through the property, so GetDepartments runs; with a null customer it only
            // empties the department list.
            SelectedCustomer = null;
            SelectedDepartment = null;
            // SelectedDepartment is an auto-property with no change notice, so the picker is told
            // by hand.
            OnPropertyChanged(nameof(SelectedDepartment));
            JoinModel.LoadOutContainer = string.Empty;
            JoinModel.ToDate = DateTime.Now;
            // ToDate is reset for the next Search, but this request sends no date, so it matches
            // the unfiltered first load apart from the cleared container text.
            await GetLoadOuts(string.Empty);
        }

        private Command joinCommand;
        /// <summary>
        /// The parameter is the tapped row's order. The note is cleared so a note typed for an
        /// earlier order is not sent with this one.
        /// </summary>
        private Command JoinCommand => joinCommand ??= new Command(req =>
        {
            selectedOrder = req as ExitingLoadOutOrder;
            JoinModel.Note = string.Empty;
            JoinModel.IsNoteAddPopUp = true;
        });

        [RelayCommand]
        private void CloseNote()
        {
            JoinModel.IsNoteAddPopUp = false;
        }

        /// <summary>
        /// Joins the chosen load-out with the note.
        /// </summary>
        [RelayCommand]
        private async Task SubmitJoin()
        {
            try
            {
                JoinModel.IsLoading = true;
                // selectedOrder is the order stored by JoinCommand when the popup was opened.
                var response = await Utility.ServiceProvider.JoinLoadOutOrder(selectedOrder.LoadOutOrderID, JoinModel.Note);
                switch (response?.Code)
                {
                    case 200:
                        JoinModel.IsNoteAddPopUp = false;
                        Utility.AlertMethod(MELVAVEL.KeySuccessfull, response.Message);
                        // On success the popup closes and the page is popped back to the previous
                        // page.
                        await Application.Current.MainPage.Navigation.PopAsync();
                        break;
                    case 400:
                        Utility.AlertMethod(MELVAVEL.AlertText, response.Message);
                        break;
                    case 401:
                        // The join is not retried after the token refresh; the user has to submit
                        // again.
                        await LoadOutHistoryViewModel.RefreshTokenOrLogin();
                        break;
                    default:
                        // A null response makes response?.Code null, so it lands here along with
                        // any unlisted code.
                        Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.ProcessingRequestText);
                        break;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are only recorded; no alert is shown. IsLoading is still cleared in
                // finally.
                Crashes.TrackError(ex);
            }
            finally
            {
                JoinModel.IsLoading = false;
            }
        }

        private async void Load()
        {
            try
            {
                var response = await Utility.EmployeeLoadOutProvider.GetCustomerList();
                // A failed or empty reply leaves CustomerList as it was, and the load-outs are
                // fetched anyway.
                if (response?.Code == 200 && response.Data != null)
                {
                    JoinModel.CustomerList = new ObservableCollection<CompaniesList>(response.Data);
                }
                await GetLoadOuts(string.Empty);
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
        }

        private async void GetDepartments()
        {
            try
            {
                // The department list is emptied first, so a new or cleared customer never shows
                // the previous customer's departments.
                JoinModel.DepartmentList = new ObservableCollection<DepartmentList>();
                if (SelectedCustomer?.Value == null)
                {
                    return;
                }
                // Value is nullable; the null case returned above, so .Value is read only when a
                // customer id exists.
                var response = await Utility.EmployeeLoadOutProvider.GetDepartmentList(SelectedCustomer.Value.Value);
                if (response?.Code == 200 && response.Data != null)
                {
                    JoinModel.DepartmentList = new ObservableCollection<DepartmentList>(response.Data);
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
        }

        private async Task GetLoadOuts(string orderDate)
        {
            // This check comes before IsLoading is set, so going offline shows an alert and no
            // spinner.
            if (!Utility.CheckConnection())
            {
                Utility.AlertMethod(MELVAVEL.NetworkErrorText, MELVAVEL.NetworkErrorMessageText);
                return;
            }
            try
            {
                JoinModel.IsLoading = true;
                // An unselected customer or department is sent as 0. For example, after Reset both
                // are null and the request carries 0, 0.
                var response = await Utility.EmployeeLoadOutProvider.GetFilterLoadOut(SelectedCustomer?.Value ?? 0, SelectedDepartment?.Value ?? 0, orderDate, JoinModel.LoadOutContainer);
                switch (response?.Code)
                {
                    case 200:
                        // The collection is replaced, not appended to. A null Data gives an empty
                        // list, and every order gets the same JoinCommand instance.
                        JoinModel.ExitingLoadOutOrders = new ObservableCollection<ExitingLoadOutOrder>((response.Data ?? new List<ExitingLoadOutOrder>()).Select(order =>
                        {
                            order.JoinCommand = JoinCommand;
                            return order;
                        }));
                        break;
                    case 400:
                        Utility.AlertMethod(MELVAVEL.AlertText, response.Message);
                        break;
                    case 401:
                        await LoadOutHistoryViewModel.RefreshTokenOrLogin();
                        break;
                    default:
                        Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.ProcessingRequestText);
                        break;
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            finally
            {
                JoinModel.IsLoading = false;
            }
        }
    }
}
