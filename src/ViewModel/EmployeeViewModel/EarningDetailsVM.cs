/*
 * Fills an earnings screen for the signed-in employee with either a weekly list or the most recent
 * order's pay breakdown. GetData picks the mode from the static PageType on EarningDetails. It
 * then sets the IsWeekly and IsRecent flags and the IsLoading indicator on the shared
 * EmpEarningModel and awaits one of the two loaders. Each loader calls the employee dashboard
 * service, writes dollar-prefixed money strings onto the model, and maps response codes to alerts.
 * A 401 triggers a token refresh followed by a retry of the same loader, or a return to the login
 * page when the refresh fails.
 */
using CommunityToolkit.Mvvm.Input;
using BELVEVAN.APIServices.APIModels.ResponseModels;
using BELVEVAN.Helper;
using BELVEVAN.Model.EmployeeModel;
using BELVEVAN.View.EmployeeView;
using Microsoft.AppCenter.Crashes;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using System;
using System.Threading.Tasks;
namespace BELVEVAN.ViewModel.EmployeeViewModel
{
    public partial class EarningDetailsVM : BindableObject
    {
        /// <summary>
        /// A single model instance is shared by the view and both loaders, and every result is
        /// written into it.
        /// </summary>
        private EmployeeEarningDetailsModel empEarningModel;
        public EarningDetailsVM()
        {
            EmpEarningModel = new EmployeeEarningDetailsModel();
        }
        /// <summary>
        /// Assigning a new model raises no change notification from this view model.
        /// </summary>
        public EmployeeEarningDetailsModel EmpEarningModel
        {
            get { return empEarningModel; }
            set { empEarningModel = value; }
        }

        /// <summary>
        /// Generates a BackCommand property for the view. Only exceptions that PopAsync throws
        /// synchronously reach this catch, because the task it returns is not awaited.
        /// </summary>
        [RelayCommand]
        public void Back()
        {
            try
            {
                Application.Current.MainPage.Navigation.PopAsync();
            }
            catch(Exception ex)
            {
                Crashes.TrackError(ex);
            }
        }
        /// <summary>
        /// Because this method is async void, callers cannot await it or learn when loading ends.
        /// Both loaders catch their own exceptions, so an error inside them does not stop IsLoading
        /// from being reset below.
        /// </summary>
        public async void GetData()
        {
            // The connection is checked here and again inside each loader. When offline, the mode
            // flags and IsLoading are left untouched.
            if (Helper.Utility.CheckConnection())
            {
                EmpEarningModel.IsLoading = true;
                // A PageType of 1 selects the weekly list. Any other value, such as 0 or 2, shows
                // the recent-order breakdown instead.
                if (EarningDetails.PageType == 1)
                {
                    EmpEarningModel.IsWeekly = true;
                    EmpEarningModel.IsRecent = false;
                    await GetWeeklyEarning();
                }
                else
                {
                    EmpEarningModel.IsWeekly = false;
                    EmpEarningModel.IsRecent = true;
                    await GetRecentEarning();
                }
                // IsLoading is cleared only after the chosen loader has finished, including any
                // token-refresh retry it ran.
                EmpEarningModel.IsLoading = false;
            }
            else
            {
                Utility.AlertMethod(LanguageResources.MELVAVEL.NetworkErrorText, LanguageResources.MELVAVEL.NetworkErrorMessageText);
            }
        }
        public async Task GetRecentEarning()
        {
            try
            {
                if (Helper.Utility.CheckConnection())
                {
                    var recentModel = await Helper.Utility.EmployeeDashboardServiceProvider.GetRecentEarning(string.Empty);
                    if (recentModel != null)
                    {
                        switch (recentModel.Code)
                        {
                            case 200:
                                {
                                    if(recentModel.Data!=null)
                                    {
                                        // Only the first record is shown and later entries in Data
                                        // are ignored. An empty or null list leaves the previously
                                        // shown values in place.
                                        if(recentModel.Data.Count>0)
                                        {
                                            EmpEarningModel.OrderDate = recentModel.Data[0].OrderDate;
                                            EmpEarningModel.CustomerName = recentModel.Data[0].CustomerName;
                                            EmpEarningModel.Container = recentModel.Data[0].ContainerNumber;
                                            // Each amount is formatted with its default ToString
                                            // and a leading dollar sign, so a ContainerPay of 45
                                            // becomes "$45". PalletPay, HourlyPay and WeightPay
                                            // are filled from PerPallet, PerHour and PerWeight.
                                            EmpEarningModel.ContainerPay = "$" + recentModel.Data[0].ContainerPay.ToString();
                                            EmpEarningModel.SKUBonus = "$" + recentModel.Data[0].SkuBonus.ToString();
                                            EmpEarningModel.PieceBonus = "$" + recentModel.Data[0].PieceBonus.ToString();
                                            EmpEarningModel.WaitTimePay = "$" + recentModel.Data[0].WaitTimePay.ToString();
                                            EmpEarningModel.PalletPay = "$" + recentModel.Data[0].PerPallet.ToString();
                                            EmpEarningModel.HourlyPay = "$" + recentModel.Data[0].PerHour.ToString();
                                            EmpEarningModel.WeightPay = "$" + recentModel.Data[0].PerWeight.ToString();
                                            EmpEarningModel.MiscPay = "$" + recentModel.Data[0].MiscPay.ToString();
                                            EmpEarningModel.TotalPay = "$" + recentModel.Data[0].TotalPay.ToString();
                                        }
                                    }
                                    break;
                                }
                            // On an expired session, the token is refreshed and this method
                            // reruns, which repeats the whole request. A null refresh response or
                            // a non-200 refresh code replaces the main page with a new navigation
                            // stack rooted at the login page.
                            case 401:
                                {
                                    if (Helper.Utility.CheckConnection())
                                    {
                                        LoginResponse loginResponse = null;
                                        loginResponse = await Helper.Utility.ServiceProvider.RefreshToken();
                                        if (loginResponse != null)
                                        {
                                            if (loginResponse.Code == 200)
                                            {
                                                // The retry can receive 401 again, so the
                                                // refresh-and-retry cycle repeats for as long as
                                                // each refresh succeeds.
                                                await GetRecentEarning();
                                            }
                                            else
                                            {
                                                Application.Current.MainPage = new NavigationPage(new View.LoginView.LoginPage());
                                            }
                                        }
                                        else
                                        {
                                            Application.Current.MainPage = new NavigationPage(new View.LoginView.LoginPage());
                                        }
                                    }
                                    else
                                    {
                                        Utility.AlertMethod(LanguageResources.MELVAVEL.NetworkErrorText, LanguageResources.MELVAVEL.NetworkErrorMessageText);
                                    }
                                    break;
                                }
                            case 500:
                                {
                                    Utility.AlertMethod(LanguageResources.MELVAVEL.AlertText, LanguageResources.MELVAVEL.InternalServerErrorMessage);
                                    break;
                                }
                            case 400:
                                {
                                    // For a 400, the server's own Message text is shown instead of
                                    // a fixed resource string.
                                    Utility.AlertMethod(LanguageResources.MELVAVEL.AlertText, recentModel.Message);
                                    break;
                                }
                            default:
                                {
                                    Utility.AlertMethod(LanguageResources.MELVAVEL.AlertText, LanguageResources.MELVAVEL.DefaultMessage);
                                    break;
                                }
                        }
                    }
                    else
                    {
                        // A null response gets the same generic alert as an unrecognised status
                        // code.
                        Utility.AlertMethod(LanguageResources.MELVAVEL.AlertText, LanguageResources.MELVAVEL.DefaultMessage);
                    }
                }
                else
                {
                    Utility.AlertMethod(LanguageResources.MELVAVEL.NetworkErrorText, LanguageResources.MELVAVEL.NetworkErrorMessageText);
                }

            }
            catch(Exception ex)
            {
                Crashes.TrackError(ex);
            }
        }
        public async Task GetWeeklyEarning()
        {
            try
            {
                if (Helper.Utility.CheckConnection())
                {
                    // The list is replaced before the request, so rows from an earlier load never
                    // remain, even when the call fails or returns an error code. A 401 retry
                    // replaces it again.
                    EmpEarningModel.WeeklyDetailsList = new();
                    var weeklyModel = await Helper.Utility.EmployeeDashboardServiceProvider.GetWeeklyEarning(string.Empty);
                    if (weeklyModel != null)
                    {
                        switch (weeklyModel.Code)
                        {
                            case 200:
                                {
                                    // Data is read here without a null check. A null list throws,
                                    // the catch below records the exception, and the list stays
                                    // empty.
                                    if (weeklyModel.Data.Count > 0)
                                    {
                                        foreach (var item in weeklyModel.Data)
                                        {
                                            // TotalPay is a string here and is prefixed in place
                                            // on the returned item. For example, "120.50" becomes
                                            // "$120.50".
                                            item.TotalPay = "$" + item.TotalPay;
                                            EmpEarningModel.WeeklyDetailsList.Add(item);
                                        }
                                    }
                                    break;
                                }
                            // Uses the same refresh-and-retry handling as GetRecentEarning,
                            // rerunning this method when the refresh succeeds.
                            case 401:
                                {
                                    if (Helper.Utility.CheckConnection())
                                    {
                                        LoginResponse loginResponse = null;
                                        loginResponse = await Helper.Utility.ServiceProvider.RefreshToken();
                                        if (loginResponse != null)
                                        {
                                            if (loginResponse.Code == 200)
                                            {
                                                await GetWeeklyEarning();
                                            }
                                            else
                                            {
                                                Application.Current.MainPage = new NavigationPage(new View.LoginView.LoginPage());
                                            }
                                        }
                                        else
                                        {
                                            Application.Current.MainPage = new NavigationPage(new View.LoginView.LoginPage());
                                        }
                                    }
                                    else
                                    {
                                        Utility.AlertMethod(LanguageResources.MELVAVEL.NetworkErrorText, LanguageResources.MELVAVEL.NetworkErrorMessageText);
                                    }
                                    break;
                                }
                            case 500:
                                {
                                    Utility.AlertMethod(LanguageResources.MELVAVEL.AlertText, LanguageResources.MELVAVEL.InternalServerErrorMessage);
                                    break;
                                }
                            case 400:
                                {
                                    Utility.AlertMethod(LanguageResources.MELVAVEL.AlertText, weeklyModel.Message);
                                    break;
                                }
                            default:
                                {
                                    Utility.AlertMethod(LanguageResources.MELVAVEL.AlertText, LanguageResources.MELVAVEL.DefaultMessage);
                                    break;
                                }
                        }
                    }
                    else
                    {
                        Utility.AlertMethod(LanguageResources.MELVAVEL.AlertText, LanguageResources.MELVAVEL.DefaultMessage);
                    }
                }
                else
                {
                    Utility.AlertMethod(LanguageResources.MELVAVEL.NetworkErrorText, LanguageResources.MELVAVEL.NetworkErrorMessageText);
                }

            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
        }



    }
}
