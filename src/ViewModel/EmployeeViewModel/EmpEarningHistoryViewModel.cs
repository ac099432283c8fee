/*
 * Backs an employee's earning history page. The user picks a year, the year is split into weeks
 * with the newest first, and each chosen week's earnings are fetched from the earning history
 * service and turned into display rows, totals and a most-recent-day figure. A second tab loads
 * miscellaneous pay for the same week. The static Utility.status records which tab is active (1
 * weekly, 2 miscellaneous), and the SelectedWeek setter reads it to decide which loads to rerun.
 * Both loaders send their dates as MM/dd/yyyy and rerun themselves after a 401 is followed by a
 * successful token refresh; any other refresh outcome sends the user to the login page.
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
    public partial class EmpEarningHistoryViewModel : BindableObject
    {
        /// <summary>
        /// Holds every value the page binds to: lists, totals, labels and the loading flag. It is
        /// created once in the constructor, and its members are then filled in place.
        /// </summary>
        private EarningHistoryForEmployeeModel earningHistoryModel;
        /// <summary>
        /// True while the weekly job list shows. The miscellaneous loader sets it false and the
        /// weekly paths set it true, so the two panels swap.
        /// </summary>
        bool weeklyEarningdetails;

        /// <summary>
        /// Highlight of the weekly tab. Each tab switch sets this one and MisPaySelected to
        /// opposite values, #FFA500 on the active tab and white on the other.
        /// </summary>
        Color selectedColor;
        Color misPaySelected;
        bool miscellaneousVisiblePayList;
        bool miscellaneousVisible;
        /// <summary>
        /// Numeric miscellaneous earning of the loaded week, added to the job total to give
        /// WeeklyPay. It is reset to 0 before each weekly request.
        /// </summary>
        double Mispay;
        /// <summary>
        /// 0 means no year is picked yet, and the setter loads nothing for it.
        /// </summary>
        int _selectedYear = 0;
        int _selectedWeekIndex = 0;
        /// <summary>
        /// Null until a week is picked. The setter skips loading for null.
        /// </summary>
        CalendarModel _selectedWeek = null;
        
        public EmpEarningHistoryViewModel()
        {
            // Starts on the weekly tab: status 1 makes the first week selection load weekly
            // earnings.
            EarningHistoryModel = new EarningHistoryForEmployeeModel(); Utility.status = 1;
        }

        /// <summary>
        /// The setter raises no change notification, so a view bound here keeps the instance
        /// assigned in the constructor.
        /// </summary>
        public EarningHistoryForEmployeeModel EarningHistoryModel
        {
            get => earningHistoryModel;
            set { earningHistoryModel = value; }
        }

        public bool WeeklyEarningdetails
        {
            get => weeklyEarningdetails;
            set
            {
                weeklyEarningdetails = value;
                OnPropertyChanged(nameof(WeeklyEarningdetails));
            }
        }

        public Color SelectedColor
        {
            get => selectedColor;
            set
            {
                selectedColor = value;
                OnPropertyChanged(nameof(SelectedColor));
            }
        }
        public Color MisPaySelected
        {
            get => misPaySelected;
            set
            {
                misPaySelected = value;
                OnPropertyChanged(nameof(MisPaySelected));
            }
        }
        
        public bool MiscellaneousVisiblePayList
        {
            get => miscellaneousVisiblePayList;
            set
            {
                miscellaneousVisiblePayList = value;
                OnPropertyChanged(nameof(MiscellaneousVisiblePayList));
            }
        }
        public bool MiscellaneousVisible
        {
            get => miscellaneousVisible;
            set
            {
                miscellaneousVisible = value;
                OnPropertyChanged(nameof(MiscellaneousVisible));
            }
        }

      
        [RelayCommand]
        public static void Back()
        {
            App.Current.MainPage.Navigation.PopAsync();
        }

        /// <summary>
        /// Clearing IsInnerOrder hides the detail panel that CommandEarningDetails opens.
        /// </summary>
        [RelayCommand]
        public void CloseEmpView()
        {
            EarningHistoryModel.IsInnerOrder = false;
        }
        public int SelectedYear
        {
            get => _selectedYear;
            set
            {
                _selectedYear = value;
                try
                {
                    // A zero year is skipped. Any other value rebuilds the week list and loads its
                    // first week through GetData.
                    if (_selectedYear != 0)
                    {
                        GetData();
                    }
                }
                catch (Exception ex)
                {
                    Crashes.TrackError(ex);
                }
                OnPropertyChanged(nameof(SelectedYear));
            }
        }
        public int SelectedWeekIndex
        {
            get => _selectedWeekIndex;
            set
            {
                _selectedWeekIndex = value;
                OnPropertyChanged(nameof(SelectedWeekIndex));
            }
        }
        public CalendarModel SelectedWeek
        {
            get => _selectedWeek;
            set
            {
                _selectedWeek = value;
                if (_selectedWeek != null)
                {

                    // An offline selection still stores the week, so a later tab command uses it.
                    if (Utility.CheckConnection())
                    {
                        EarningHistoryModel.Employeeid = Preferences.Get("UserId", string.Empty);
                        // Status 1 means the weekly tab is active, so the highlights and panels
                        // are reset to that tab before the job rows are loaded.
                        if (Utility.status == 1)
                        {
                            WeeklyEarningdetails = true;
                            MiscellaneousVisible = false;
                            SelectedColor = Color.FromArgb("#FFA500");
                            MisPaySelected = Color.FromArgb("#ffffff");
                            GetRecentEarningForEmployee(EarningHistoryModel.Employeeid, _selectedWeek.startDate, _selectedWeek.endDate).ConfigureAwait(true);
                        }
                        else if (Utility.status == 2)
                        {
                            // Status 2 reloads the miscellaneous list and the weekly totals, as
                            // MislenousPay does. The two requests start without waiting for each
                            // other.
                            GetMiscellaneousPay(EarningHistoryModel.Employeeid, _selectedWeek.startDate, _selectedWeek.endDate).ConfigureAwait(true);
                            GetRecentEarningForEmployee(EarningHistoryModel.Employeeid, _selectedWeek.startDate, _selectedWeek.endDate).ConfigureAwait(true);
                        }
                    }
                    else
                    {
                        Utility.AlertMethod(MELVAVEL.NetworkErrorText, MELVAVEL.NetworkErrorMessageText);
                    }
                }
                OnPropertyChanged(nameof(SelectedWeek));
            }
        }


        Command commandEarningDetails;
        /// <summary>
        /// Runs when a row is tapped; each row gets this command as its ViewOrderCommand when it is
        /// built. The parameter is the tapped EarningDetailModel, whose already formatted strings
        /// are copied into the page model for the detail panel. No request is made: the connection
        /// check only decides between filling the panel and showing a network alert.
        /// </summary>
        public Command CommandEarningDetails => commandEarningDetails ?? (commandEarningDetails = new Command((object req) =>
        {
            try
            {
                if (req != null)
                {
                    // The panel flag is set before the connection check, so it is raised in both
                    // branches.
                    EarningHistoryModel.IsInnerOrder = true;
                    EarningDetailModel details = req as EarningDetailModel;
                    if (Utility.CheckConnection())
                    {
                 
                        EarningHistoryModel.OrderDate = details.OrderDate;
                        EarningHistoryModel.CustomerName = details.CustomerName;
                        EarningHistoryModel.CompanyName = details.CompanyName;
                        EarningHistoryModel.Pieces = details.Pieces;
                        EarningHistoryModel.Size = details.Size;
                        EarningHistoryModel.NumberofSKU = details.NumberofSKU;
                        EarningHistoryModel.FlatRate = details.FlatRate;
                        EarningHistoryModel.SKUBonus = details.SkuBonus;
                        EarningHistoryModel.PieceBonus = details.PieceBonus;
                        EarningHistoryModel.WaitTimePay = details.WaitTimePay;
                        EarningHistoryModel.WaitTime = details.WaitTime;
                        EarningHistoryModel.MiscPay = details.MiscPay;
                        EarningHistoryModel.TotalPay = details.TotalPay;
                        EarningHistoryModel.Hours = details.Hours;
                        EarningHistoryModel.PerHour = details.PerHour;
                        EarningHistoryModel.PayRate = details.PayRate;
                        EarningHistoryModel.PerWeight = details.PerWeight;
                        EarningHistoryModel.PerPallet= details.PerPallet;
                        EarningHistoryModel.Pallet = details.Pallet;
                        EarningHistoryModel.Weight = details.Weight;



                    }
                    else
                    {
                        Utility.AlertMethod(MELVAVEL.NetworkErrorText, MELVAVEL.NetworkErrorMessageText);
                    }
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            finally
            {
                // Clears the loading flag even when the copy throws.
                EarningHistoryModel.IsLoading = false;
            }
        }));

        Command openSearchCommand;
        public Command OpenSearchCommand => openSearchCommand ?? (openSearchCommand = new Command((object req) =>
        {
            EarningHistoryModel.IsLoading = true;
            EarningHistoryModel.IsLoading = false;
        }));

        private Command commandExportToCSV;
        /// <summary>
        /// Writes the listed job rows of the loaded week as a CSV file and hands it to the device
        /// to open.
        /// </summary>
        public Command CommandExportToCSV => commandExportToCSV ?? (commandExportToCSV = new Command(async (object req) =>
        {
            var lines = new List<string>();
           
            // The header has 17 columns. Each row below writes the same fields in the same order,
            // so a new column must be added to both.
            var header = string.Format("{0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}, {12},{13}, {14}, {15}, {16}", "Customer Name", "Order Date", "Size", "Pieces", "Wait Time", "SKU#", "Pallets", "Weight", "Hours", "Flat Rate", "Piece Bonus", "SKU Bonus", "Wait Time Pay","Per Pallet", "Per Weight", "Per Hour", "Total Pay");
            lines.Add(header);

            foreach (var item in EarningHistoryModel.EarnHistoryList)
            {
                var line = string.Empty;
                // Money fields already carry the "$" that was added when the rows were built.
                // Fields are joined with bare commas.
                line = item.CustomerName + "," + item.OrderDate +"," + item.Size + "," + item.Pieces + "," + item.WaitTime + "," + item.NumberofSKU + "," + item.Pallet + "," + item.Weight  + "," + item.Hours + "," + item.FlatRate + "," + item.PieceBonus + "," + item.SkuBonus + "," + item.WaitTimePay + "," + item.PerPallet + "," + item.PerWeight + "," + item.PerHour + "," + item.TotalPay;
                lines.Add(line);
            }

            // The lines go to a file in the app's cache folder, which the phone is asked to open.
            var file = Path.Combine(Microsoft.Maui.Storage.FileSystem.CacheDirectory, "EarningHistory.csv");
            // WriteAllLines replaces any earlier export at the same path, so only the latest
            // export is kept.
            File.WriteAllLines(file, lines);
            await Microsoft.Maui.ApplicationModel.Launcher.OpenAsync(new Microsoft.Maui.ApplicationModel.OpenFileRequest("Earning History", new Microsoft.Maui.Storage.ReadOnlyFile(file)));
        }));

        /// <summary>
        /// Async void: SelectedYear's setter starts it without waiting, and its own catch handles
        /// its errors.
        /// </summary>
        public async void GetData()
        {
            try
            {
            
                if (Utility.CheckConnection())
                {
                    // An empty string is used when no "UserId" is stored, and it is passed to the
                    // service as is.
                    EarningHistoryModel.Employeeid = Preferences.Get("UserId", string.Empty);
                    EarningHistoryModel.IsLoading = true;

                    if (SelectedYear != 0)
                    {
                        // Rebuilds WeekCalender. That method's finally clears IsLoading, and the
                        // request below sets it again.
                        GetWeeksInYear(SelectedYear);
                    }
                    // Only a year with at least one week switches to the weekly tab and loads
                    // data.
                    if (EarningHistoryModel.WeekCalender.Count >0)
                    {
                        WeeklyEarningdetails = true;
                        MiscellaneousVisible = false;
                        SelectedColor = Color.FromArgb("#FFA500");
                        MisPaySelected = Color.FromArgb("#ffffff");
                        
                        // The year's weeks are new: its first (latest) week loads.
                        await GetRecentEarningForEmployee(EarningHistoryModel.Employeeid, EarningHistoryModel.WeekCalender[0].startDate, EarningHistoryModel.WeekCalender[0].endDate).ConfigureAwait(true);
                    }


                    // Points the week picker back at index 0, the latest week, which is the one
                    // just loaded.
                    SelectedWeekIndex = 0;
                    EarningHistoryModel.IsLoading = false;




                }
                else
                {
                    Utility.AlertMethod(MELVAVEL.NetworkErrorText, MELVAVEL.NetworkErrorMessageText);
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
                EarningHistoryModel.IsLoading = false;
            }
            finally
            {
                EarningHistoryModel.IsLoading = false;
            }
        }
        /// <summary>
        /// Command for the weekly tab. SelectedWeek must already be set; if it is null, reading its
        /// startDate throws, and the catch below reports the error.
        /// </summary>
        [RelayCommand]
        private void WeeklyPay()
        {
            try
            {
                Utility.status = 1;
                EarningHistoryModel.Employeeid = Preferences.Get("UserId", string.Empty);
                WeeklyEarningdetails = true;
                MiscellaneousVisible = false;
                SelectedColor = Color.FromArgb("#FFA500");
                MisPaySelected = Color.FromArgb("#ffffff");
                // Not awaited. The load catches and reports its own errors and clears IsLoading
                // itself.
                GetRecentEarningForEmployee(EarningHistoryModel.Employeeid, SelectedWeek.startDate, SelectedWeek.endDate).ConfigureAwait(true);

            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);

            }
        }
        /// <summary>
        /// Command for the miscellaneous tab. Status 2 is stored first, so later week changes
        /// reload both the list and the totals.
        /// </summary>
        [RelayCommand]
        private void MislenousPay()
        {
            try
            {
                Utility.status = 2;
                EarningHistoryModel.Employeeid = Preferences.Get("UserId", string.Empty);
                // The miscellaneous list fills the visible panel, and the weekly call that follows
                // refreshes the totals for the same week.
                GetMiscellaneousPay(EarningHistoryModel.Employeeid, SelectedWeek.startDate, SelectedWeek.endDate).ConfigureAwait(true);
                GetRecentEarningForEmployee(EarningHistoryModel.Employeeid, _selectedWeek.startDate, _selectedWeek.endDate).ConfigureAwait(true);
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);

            }
        }
        /// <summary>
        /// Fetches the miscellaneous pay records of one week into MiscellaneousPayList and shows
        /// the miscellaneous panel in place of the job list.
        /// </summary>
        public async Task GetMiscellaneousPay(string Employeeid, DateTime startDate, DateTime endDate)
        {
            try
            {
                // The highlights swap before the request, so the tab looks active even if the call
                // fails.
                MisPaySelected  = Color.FromArgb("#FFA500");
                SelectedColor = Color.FromArgb("#ffffff");
                EarningHistoryModel.IsLoading = true;
                
                if (Utility.CheckConnection())
                {
                    // Using .Date with the invariant culture drops the time part of a week end
                    // taken from the current time. It also keeps "/" as the separator under any
                    // device culture.
                    var result = await Utility.EmployeeEarningHistoryServiceProvider.GetMisPayList(Employeeid, startDate.Date.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture), endDate.Date.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture));

                    if (result != null)
                    {
                        switch (result.Code)
                        {
                            // On success the miscellaneous panel replaces the weekly one.
                            case 200:
                                MiscellaneousVisible = true;
                                WeeklyEarningdetails = false;
                                // A new collection on every load keeps the previous week's records
                                // out of the list.
                                EarningHistoryModel.MiscellaneousPayList = new System.Collections.ObjectModel.ObservableCollection<MiscellaneousPayListData>();
                                if (result.Data != null && result.Data.Count > 0)
                                {
                                    foreach (var item in result.Data)
                                    {
                                        var total = EarningHistoryModel.MiscellaneousPayList.Count;
                                        for (int i = total,j=0; j < i; j++)
                                        {
                                            item.Index = j;
                                            if (j % 2 == 0)
                                            {
                                                item.FrameColorBackGround = "#EAEAEA";
                                                item.BoxColor = "#000000";
                                            }
                                            else
                                            {
                                                item.FrameColorBackGround = "#ffffff";
                                                item.BoxColor = "#EAEAEA";
                                            }

                                        }
                                        EarningHistoryModel.MiscellaneousPayList.Add(item);

                                    }
                                  
                                }
                                // IsDashboard is true exactly when the list ended up empty.
                                EarningHistoryModel.IsDashboard = (EarningHistoryModel.MiscellaneousPayList.Count > 0) ? false : true;
                                break;
                            // On 401 the token is refreshed and the same request is run again.
                            case 401:
                                if (Utility.CheckConnection())
                                {
                                    LoginResponse obj = null;
                                    obj = await Utility.ServiceProvider.RefreshToken();
                                    if (obj != null)
                                    {
                                        switch (obj.Code)
                                        {
                                            case 200:
                                                // After a refresh the whole load runs again, so the
                                                // list is filled from the new response.
                                                await GetMiscellaneousPay(Employeeid, startDate, endDate);
                                                break;
                                            default:
                                                // Replacing MainPage with a new NavigationPage
                                                // discards the whole navigation stack.
                                                App.Current.MainPage = new NavigationPage(new View.LoginView.LoginPage());
                                                break;
                                        }
                                    }
                                    else
                                    {
                                        App.Current.MainPage = new NavigationPage(new View.LoginView.LoginPage());
                                    }
                                }
                                else
                                {
                                    Utility.AlertMethod(MELVAVEL.NetworkErrorText, MELVAVEL.NetworkErrorMessageText);
                                }
                                break;
                            default:
                                // Any other status code shows a generic alert and leaves the list
                                // as it was.
                                Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.DefaultMessage);
                                break;

                        }
                    }
                }
                else
                {
                    Utility.AlertMethod(MELVAVEL.NetworkErrorText, MELVAVEL.NetworkErrorMessageText);
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            finally
            {
                EarningHistoryModel.IsLoading = false;
            }
        }

        /// <summary>
        /// Fetches one week's earnings and fills EarnHistoryList, RecentItemLst and the WeeklyPay,
        /// RecentPay, MiscellaneousPay and TotalContainer labels.
        /// </summary>
        public async Task GetRecentEarningForEmployee(string Employeeid, DateTime startDate, DateTime endDate)
        {
            try
            {

                EarningHistoryModel.IsLoading = true;
                if (Utility.CheckConnection())
                {
                    // The totals are reset to "0" before the request. A failed call or a non-200
                    // response therefore leaves them at zero instead of showing the previous week,
                    // and a week without a miscellaneous record adds none of the previous one's.
                    Mispay = 0;
                    EarningHistoryModel.TotalContainer = "0";
                    EarningHistoryModel.WeeklyPay = "0";
                    EarningHistoryModel.RecentPay = "0";
                    var result = await Utility.EmployeeEarningHistoryServiceProvider.GetEarninghistoryEmployee(Employeeid, startDate.Date.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture), endDate.Date.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture));
                    if (result != null)
                    {
                        switch (result.Code)
                        {
                            case 200:
                                // totalPay sums the job rows. RecentPay sums only the rows on the
                                // latest order date.
                                double totalPay = 0, RecentPay = 0;
                                // Replaced on each load, so rows from the previous week never mix
                                // in.
                                EarningHistoryModel.EarnHistoryList = new ObservableCollection<EarningDetailModel>();
                                if (result.Data != null && result.Data.Count > 0)
                                {
                                    // A single row is taken as a week with no jobs. Its
                                    // miscellaneous earning becomes the whole weekly pay, for
                                    // example 25 gives WeeklyPay "$25". RecentPay shows "$0", the
                                    // container count is 0, and IsDashboard is true because no job
                                    // rows were added.
                                    if (result.Data.Count == 1)
                                    {
                                        foreach (var data in result.Data)
                                        {

                                            Mispay = data.MiscellaneousEarning;
                                            EarningHistoryModel.MiscellaneousPay = "$" + data.MiscellaneousEarning.ToString();
                                            var totalWeeklypay = totalPay + Mispay;
                                            EarningHistoryModel.WeeklyPay = "$" + totalWeeklypay.ToString();
                                            EarningHistoryModel.RecentPay = "$" + RecentPay.ToString();
                                            var totalOrder = result.Data.Count - 1;
                                            EarningHistoryModel.TotalContainer = totalOrder.ToString();
                                            EarningHistoryModel.IsDashboard = (EarningHistoryModel.EarnHistoryList.Count > 0) ? false : true;
                                            // The return inside the loop still runs the finally
                                            // block, so IsLoading is cleared.
                                            return;
                                        }
                                    }
                                    else
                                    {
                                        foreach (var data in result.Data)
                                        {
                                            // Only rows with a customer name become job rows. A
                                            // nameless row adds nothing to the list and only sets
                                            // the miscellaneous values.
                                            if (!string.IsNullOrEmpty(data.CustomerName))
                                            {
                                                if (result.Data != null)
                                                {
                                                    // Display values are formatted here. Numbers use
                                                    // ToString with the device culture, and money gets a
                                                    // "$" prefix.
                                                    EarningDetailModel EarningList = new EarningDetailModel
                                                    {
                                                        OrderDate = data.OrderDate.ToString("MM/dd/yyyy"),
                                                        OrderDateType = data.OrderDate,
                                                        CustomerName = data.CustomerName,
                                                        CompanyName = data.CompanyName,
                                                        Pieces = data.Pieces.ToString(),
                                                        Size = data.Size,
                                                        WaitTime = Convert.ToString(data.WaitTime),
                                                        NumberofSKU = data.NumberofSKU.ToString(),
                                                        FlatRate = "$" + data.FlatRate.ToString(),
                                                        SkuBonus = "$" + data.SkuBonus.ToString(),
                                                        PieceBonus = "$" + data.PieceBonus.ToString(),
                                                        WaitTimePay = "$" + data.WaitTimePay.ToString(),
                                                        MiscPay = "$" + data.MiscPay.ToString(),
                                                        TotalPay = "$" + data.TotalPay.ToString(),
                                                    };

                                                    // OrderDateType keeps the raw date so the latest day
                                                    // can be found below. OrderDate is the string shown
                                                    // on screen and written to the CSV.
                                                    EarningList.OrderDateType = data.OrderDate;
                                                    EarningList.Hours = Convert.ToString(data.Hours);
                                                    EarningList.PerHour = "$" + data.PerHour.ToString();
                                                    EarningList.PayRate = "$" + data.PayRate.ToString();
                                                    EarningList.PerWeight = "$" + data.PerWeight.ToString();
                                                    EarningList.PerPallet = "$" + data.PerPallet.ToString();
                                                    EarningList.Pallet = Convert.ToString(data.Pallet);
                                                    EarningList.Weight = Convert.ToString(data.Weight);
                                                    // totalPay adds up only the job rows. Miscellaneous
                                                    // pay is added once, to the weekly total below.
                                                    totalPay += data.TotalPay;
                                                    // RecentPay keeps the numeric TotalPay so the
                                                    // latest-day sum needs no parsing of the "$"
                                                    // strings.
                                                    EarningList.RecentPay = data.TotalPay;
                                                    EarningList.ViewOrderCommand = CommandEarningDetails;
                                                    EarningHistoryModel.EarnHistoryList.Add(EarningList);
                                                }
                                            }
                                            else
                                            {
                                                // This inner loop walks every row of the response,
                                                // so Mispay and its label end with the last row's
                                                // MiscellaneousEarning.
                                                foreach (var data1 in result.Data)
                                                {
                                                    Mispay = data1.MiscellaneousEarning;
                                                    EarningHistoryModel.MiscellaneousPay = "$" + data1.MiscellaneousEarning.ToString();
                                                }
                                            }
                                        }
                                        // Finds the latest order date among the listed job rows.
                                        var maxDate = EarningHistoryModel.EarnHistoryList.Where(x => x.OrderDateType != null == true).Max(w => w.OrderDateType);
                                        EarningHistoryModel.RecentItemLst = new ObservableCollection<EarningDetailModel>(EarningHistoryModel.EarnHistoryList.Where(x => x.OrderDateType == maxDate));

                                        foreach (var item in EarningHistoryModel.RecentItemLst)
                                        {
                                            // For example, rows of $50 on a Monday and $30 and $20
                                            // on a Wednesday give a RecentPay of 50.
                                            RecentPay = item.RecentPay + RecentPay;
                                        }
                                        var totalWeeklypay = totalPay + Mispay ;
                                        // Rounds to two places through a string, so 115.456
                                        // becomes 115.46. Converting back to a double drops
                                        // trailing zeros, so 115.5 shows as "$115.5". Both the
                                        // format and the parse use the device culture.
                                        var value1 = Convert.ToDouble(string.Format("{0:0.00}", totalWeeklypay));
                                        EarningHistoryModel.WeeklyPay = "$" + value1.ToString();
                                        // This label keeps the two-decimal string, so 120.5 shows
                                        // as $120.50. It is built from the pay of the rows on the
                                        // most recent order date.
                                        var strRecentPay = string.Format("{0:0.00}", RecentPay);
                                        var value = Convert.ToDouble(strRecentPay);
                                        EarningHistoryModel.RecentPay = "$" + strRecentPay;
                                        // The count is one less than the rows returned, so 5 rows
                                        // give "4".
                                        var totalOrder = result.Data.Count - 1;
                                        EarningHistoryModel.TotalContainer = totalOrder.ToString();
                                    }
                                }
                                EarningHistoryModel.IsDashboard = (EarningHistoryModel.EarnHistoryList.Count > 0) ? false : true;
                              
                                break;
                            // As in the miscellaneous loader, a 401 leads to a token refresh and
                            // then to a rerun or to the login page.
                            case 401:
                                if (Utility.CheckConnection())
                                {
                                    LoginResponse obj = null;
                                    obj = await Utility.ServiceProvider.RefreshToken();
                                    if (obj != null)
                                    {
                                        switch (obj.Code)
                                        {
                                            case 200:
                                                // As with the miscellaneous list, the whole load runs
                                                // again after the refresh.
                                                await GetRecentEarningForEmployee(Employeeid, startDate, endDate);
                                                break;
                                            default:
                                                App.Current.MainPage = new NavigationPage(new View.LoginView.LoginPage());
                                                break;
                                        }
                                    }
                                    else
                                    {
                                        App.Current.MainPage = new NavigationPage(new View.LoginView.LoginPage());
                                    }
                                }
                                else
                                {
                                    Utility.AlertMethod(MELVAVEL.NetworkErrorText, MELVAVEL.NetworkErrorMessageText);
                                }
                                break;
                            // Other codes alert, and the totals stay at the zeros set before the
                            // request.
                            default:
                                Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.DefaultMessage);
                                break;

                        }

                    }

                }
                else
                {
                    // Offline, the totals keep their previous values, because the reset happens
                    // only inside the connected branch.
                    Utility.AlertMethod(MELVAVEL.NetworkErrorText, MELVAVEL.NetworkErrorMessageText);
                    

                }

            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            finally
            {
                EarningHistoryModel.IsLoading = false;
            }
        }
        /// <summary>
        /// Fills the year picker with five entries: the current year first, then the four before
        /// it.
        /// </summary>
        public void Yearlist()
        {
            try
            {
                EarningHistoryModel.CalYear = new ObservableCollection<int>
             {
            DateTime.Now.Year,
            DateTime.Now.AddYears(-1).Year,
            DateTime.Now.AddYears(-2).Year,
            DateTime.Now.AddYears(-3).Year,
            DateTime.Now.AddYears(-4).Year,
             };

            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
               
            }
        }

        /// <summary>
        /// Builds WeekCalender for a year as Sunday-to-Saturday ranges, newest first. It counts
        /// down from the week of today (current year) or of the year's last day (past years) and
        /// steps back seven days each pass.
        /// </summary>
        public void GetWeeksInYear(int year)
        {
            try
            {


                // Week numbers follow the device culture's calendar, week rule and first day of
                // week, so the number of entries can vary by culture.
                DateTimeFormatInfo dfi = DateTimeFormatInfo.CurrentInfo;
                DateTime startDate = DateTime.Now;
                DateTime endDate;
                EarningHistoryModel.WeekCalender = new ObservableCollection<CalendarModel>();
                Calendar cal = dfi.Calendar;
                DateTime startOfTheYear = new DateTime(year, 1, 1);
                if (year == DateTime.Now.Year)
                {
                    startDate = DateTime.Now;

                }
                else
                {
                    startDate = new DateTime(year, 12, 31);
                }


                // The week number of the starting day sets how many entries the loop creates.
                var weeknum = cal.GetWeekOfYear(startDate, dfi.CalendarWeekRule, dfi.FirstDayOfWeek);

                // A week 53 is skipped by starting one week earlier, so the list then holds 52
                // entries.
                if (weeknum == 53)
                {
                    startDate = startDate.AddDays(-7);
                    weeknum--;
                }

                // Counting down keeps the newest week at index 0, the one GetData loads first. The
                // counter i is the number shown in each label.
                for (int i = weeknum; i > 0; i--)
                {
                    CalendarModel calendarModel = new CalendarModel();
                    // Moves a start that has passed into the previous year back to the year's
                    // first day, so the oldest entry is still the year's first week.
                    if (startDate < startOfTheYear)
                    {
                        startDate = new DateTime(year, 1, 1);
                    }

                    // endDate becomes the Saturday on or after startDate: Sunday adds 6 and Friday
                    // adds 1, while a Saturday is its own end. For example, a Wednesday adds 3.
                    if (startDate.DayOfWeek == DayOfWeek.Sunday)
                    {
                        endDate = startDate.AddDays(6);
                    }

                    else if (startDate.DayOfWeek == DayOfWeek.Monday)
                    {
                        endDate = startDate.AddDays(5);
                    }
                    else if (startDate.DayOfWeek == DayOfWeek.Tuesday)
                    {
                        endDate = startDate.AddDays(4);
                    }
                    else if (startDate.DayOfWeek == DayOfWeek.Wednesday)
                    {
                        endDate = startDate.AddDays(3);
                    }
                    else if (startDate.DayOfWeek == DayOfWeek.Thursday)
                    {
                        endDate = startDate.AddDays(2);
                    }
                    else if (startDate.DayOfWeek == DayOfWeek.Friday)
                    {
                        endDate = startDate.AddDays(1);
                    }
                    else
                    {
                        endDate = startDate;
                    }
                    // Value is the culture's week number of startDate, which can differ from the i
                    // shown in the label.
                    calendarModel.Value = cal.GetWeekOfYear(startDate, dfi.CalendarWeekRule, dfi.FirstDayOfWeek);
                    calendarModel.Name = "Week " + i.ToString() + " - Week Ending " + endDate.ToString("MMM dd");
                    // The range is always endDate minus 6 up to endDate. For the clamped first
                    // week, its start can therefore fall in the previous year.
                    calendarModel.startDate = endDate.AddDays(-6);
                    calendarModel.endDate = endDate;
                    EarningHistoryModel.WeekCalender.Add(calendarModel);
                    // Stepping back seven days keeps the same weekday, so every later endDate is
                    // exactly one week earlier.
                    startDate = startDate.AddDays(-7);
                }
                return;
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
                EarningHistoryModel.IsLoading =false;
            }
            finally
            {
                // Clears IsLoading whether the build finished or threw.
                EarningHistoryModel.IsLoading = false;
            }

        }

    }
}
