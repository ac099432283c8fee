/*
 * Loads one load-out order's details and its assigned employees into a shared LoadOutDetailsModel
 * for binding, and lets the user open an employee's note or uploaded images in popups.
 * Construction starts GetData, which takes the order id from a static on the LoadOutDetails view
 * and awaits GetLoadOutViewScreenData. That method copies the response into the model, tunes each
 * employee row's visibility flags and attaches the two popup commands to each row. A 401 response
 * triggers a token refresh and a retry, or a return to the login page. The popup commands and
 * Close all read and write the same model.
 */
using CommunityToolkit.Mvvm.Input;
using BELVEVAN.APIServices.APIModels.ResponseModels;
using BELVEVAN.Helper;
using BELVEVAN.Model.EmployeeModel;
using BELVEVAN.Models;
using BELVEVAN.View.LoginView;
using Microsoft.AppCenter.Crashes;
using System.Collections.ObjectModel;

namespace BELVEVAN.ViewModel.EmployeeViewModel
{
    public partial class LoadOutDetailsViewModel : BindableObject
    {
        /// <summary>
        /// Holds all screen state: order fields, the employee list, popup flags and IsLoading.
        /// </summary>
        private LoadOutDetailsModel empLoadOutdetailsModel;
        private Microsoft.Maui.IView imageListView;

        public LoadOutDetailsViewModel()
        {
            // The model and its list must exist before GetData runs, because the fetch appends
            // rows to LoadOutDataList rather than replacing it.
            EmpLoadOutdetailsModel = new LoadOutDetailsModel();
            EmpLoadOutdetailsModel.LoadOutDataList = new ObservableCollection<AssignedEmployee>();
            // GetData is async void, so the constructor returns before any data arrives; the list
            // fills in later through its collection notifications.
            GetData();
        }
        public LoadOutDetailsModel EmpLoadOutdetailsModel
        {
            get => empLoadOutdetailsModel;
            set
            {
                empLoadOutdetailsModel = value;
            }
        }

        public Microsoft.Maui.IView ImageListView
        {
            get => imageListView;
            set
            {
                imageListView = value;
                OnPropertyChanged(nameof(ImageListView));
            }
        }

        [RelayCommand]
        public async Task Back()
        {
            await Application.Current.MainPage.Navigation.PopAsync();
        }

        /// <summary>
        /// Shows the note the employee left on the load-out.
        /// </summary>
        public Command NoteViewCommand => new Command(req =>
        {
            // The command parameter is the row's AssignedEmployee; if it is anything else, the
            // note becomes null but the popup still opens.
            EmpLoadOutdetailsModel.EmployeeNote = (req as AssignedEmployee)?.Notes;
            // Close clears this flag again.
            EmpLoadOutdetailsModel.IsViewNote = true;
        });

        /// <summary>
        /// Shows the photos the employee uploaded for the load-out.
        /// </summary>
        public Command ImageViewCommand => new Command(async req =>
        {
            try
            {
                EmpLoadOutdetailsModel.IsLoading = true;
                // The row's assigned-employee id is sent as a string to the customer service
                // provider's container-image call.
                var response = await Utility.CustomerServiceProvider.GetContainerImage(Convert.ToString((req as AssignedEmployee)?.LoadOutAssignedEmployeeID), 1);
                // Only a 200 response with non-null data builds the gallery; a null response,
                // another code or missing data falls through to the alert.
                if (response?.Code == 200 && response.Data != null)
                {
                    // Each server image becomes an ImageModel keyed by OrderImageID; a new
                    // collection replaces any earlier row's images.
                    EmpLoadOutdetailsModel.ImageList = new ObservableCollection<ImageModel>(response.Data.Select(image => new ImageModel { Id = image.OrderImageID, ImageURL = image.Image }));
                    EmpLoadOutdetailsModel.IsImagePopup = true;
                }
                else
                {
                    // The server's message is shown when present; otherwise a generic processing
                    // text is shown.
                    Utility.AlertMethod(LanguageResources.MELVAVEL.AlertText, response?.Message ?? LanguageResources.MELVAVEL.ProcessingRequestText);
                }
            }
            catch (Exception ex)
            {
                // Errors are reported to App Center and swallowed, so the finally block still
                // clears the loading flag.
                Crashes.TrackError(ex);
            }
            finally
            {
                EmpLoadOutdetailsModel.IsLoading = false;
            }
        });

        [RelayCommand]
        public void Close()
        {
            // Clears both popup flags at once, so whichever popup is open closes.
            EmpLoadOutdetailsModel.IsViewNote = false;
            EmpLoadOutdetailsModel.IsImagePopup = false;
        }

        public async void GetData()
        {
            try
            {
                // GetLoadOutViewScreenData checks the connection again; this first check only
                // decides which path runs.
                bool checkInternet = Utility.CheckConnection();
                if (checkInternet)
                {
                    EmpLoadOutdetailsModel.IsLoading = true;
                    // GetLoadOutViewScreenData sets IsLoading but never clears it; the finally
                    // block here clears it after the awaited fetch.
                    await GetLoadOutViewScreenData(View.EmployeeView.LoadOutDetails.loadOrderId);
                    
                }
                else
                {
                    Utility.AlertMethod(LanguageResources.MELVAVEL.NetworkErrorText, LanguageResources.MELVAVEL.NetworkErrorMessageText);
                }
            }
            catch (Exception ex)
            {
                // Because this method is async void, exceptions are handled here; otherwise they
                // could not reach a caller.
                Crashes.TrackError(ex);
            }
            finally
            {
                EmpLoadOutdetailsModel.IsLoading = false;
            }
        }

        public async Task GetLoadOutViewScreenData(int loadOutOrder)
        {
            try
            {
                // The flag stays set when this method returns; its caller must reset it.
                EmpLoadOutdetailsModel.IsLoading = true;
                bool checkInternet = Utility.CheckConnection();
                if (checkInternet)
                {
                    var loadOutViewResponse = await Utility.EmployeeLoadOutProvider.GetLoadOutViewData(loadOutOrder);
                    if (loadOutViewResponse != null)
                    {
                        if (loadOutViewResponse.Code == 200)

                        {

                            if (loadOutViewResponse.Data != null)
                            {
                                if (loadOutViewResponse.Data.LoadOutOrderData != null)
                                {
                                    EmpLoadOutdetailsModel.Customer = loadOutViewResponse.Data.LoadOutOrderData.Customer;
                                    EmpLoadOutdetailsModel.Department = loadOutViewResponse.Data.LoadOutOrderData.Department;
                                    EmpLoadOutdetailsModel.FullAddress = loadOutViewResponse.Data.LoadOutOrderData.FullAddress;
                                    EmpLoadOutdetailsModel.OrderDate = loadOutViewResponse.Data.LoadOutOrderData.OrderDate;
                                    // Joins the start and end times with a dash, so "08:00" and
                                    // "12:00" show as "08:00-12:00".
                                    EmpLoadOutdetailsModel.CheckInTime = loadOutViewResponse.Data.LoadOutOrderData.StartTime + "-" + loadOutViewResponse.Data.LoadOutOrderData.EndTime;
                                    // Employee logins see a blank order note; other logins see the
                                    // server's note.
                                    EmpLoadOutdetailsModel.Note = Utility.IsEmployeeLogin ?  string.Empty : loadOutViewResponse.Data.LoadOutOrderData.Note;
                                    // The number is stored as text for display.
                                    EmpLoadOutdetailsModel.FeetLoadedOut = (Convert.ToString(loadOutViewResponse.Data.LoadOutOrderData.FeetLoadedOut));
                                    EmpLoadOutdetailsModel.Container = loadOutViewResponse.Data.LoadOutOrderData.Container;
                                    EmpLoadOutdetailsModel.ContainerNum = loadOutViewResponse.Data.LoadOutOrderData.ContainerNumber;
                                }
                                if (loadOutViewResponse.Data.AssignedEmployees != null)
                                {
                                    // Rows are appended without clearing the list, so each
                                    // successful call adds the full set again.
                                    foreach (var item in loadOutViewResponse.Data.AssignedEmployees)
                                    {
                                        if (Utility.IsEmployeeLogin)
                                        {
                                            // IsNa and IsImage set here are overwritten below by
                                            // values taken from ApprovedImageCount.
                                            item.IsNa = true;
                                            item.IsImage = false;
                                            item.IsNoteHeaderVisible = true;
                                            // The note link shows only when the employee left a
                                            // non-empty note.
                                            item.IsNote = string.IsNullOrEmpty(item.Notes) ? false : true;
                                            // For example, ApprovedImageCount 3 gives IsImage true
                                            // and IsNa false; a count of 0 gives IsImage false and
                                            // IsNa true, so the row shows the placeholder.
                                            item.IsImage = item.ApprovedImageCount > 0 ? true : false;
                                            item.IsNa = !item.IsImage;
                                        } else
                                        {
                                            item.IsImage = item.ApprovedImageCount > 0 ? true : false;
                                            item.IsNa = !item.IsImage;
                                            // Other logins never see the note column or the note
                                            // link.
                                            item.IsNote = false;
                                            item.IsNoteHeaderVisible = false;
                                        }
                                           
                                        // Each read of these properties builds a new Command, so
                                        // every row gets its own instance, though all of them
                                        // write into the same model.
                                        item.NoteView = NoteViewCommand;
                                        item.ImageView = ImageViewCommand;
                                        EmpLoadOutdetailsModel.LoadOutDataList.Add(item);
                                    }
                                }
                                
                            }
                        }
                        else if (loadOutViewResponse.Code == 400)
                        {
                            // A 400 response shows the server's own message.
                            Utility.AlertMethod(LanguageResources.MELVAVEL.AlertText, loadOutViewResponse.Message);
                        }

                        //401 token expired
                        else if (loadOutViewResponse.Code == 401)
                        {
                            bool isInternet = Utility.CheckConnection();

                            if (isInternet)
                            {
                                LoginResponse? result = null;
                                // The refresh runs only when the connection check passes; a null
                                // result is handled like a failed refresh.
                                result = await Utility.ServiceProvider.RefreshToken();
                                if (result != null)
                                {
                                    if (result.Code == 200)
                                    {
                                        // Repeats the request so its result fills the model.
                                        await GetLoadOutViewScreenData(loadOutOrder);
                                    }
                                    else
                                    {
                                        // A failed refresh replaces the whole page stack with a
                                        // new login page, so Back cannot return here.
                                        Application.Current.MainPage = new NavigationPage(new LoginPage());
                                    }
                                }
                                else
                                {
                                    Application.Current.MainPage = new NavigationPage(new LoginPage());
                                }
                            }
                            else
                            {
                                Utility.AlertMethod(LanguageResources.MELVAVEL.NetworkErrorText, LanguageResources.MELVAVEL.NetworkErrorMessageText);
                            }
                        }

                        else
                        {
                            // Covers every response code other than 200, 400 and 401.
                            Utility.AlertMethod(LanguageResources.MELVAVEL.AlertText, LanguageResources.MELVAVEL.ProcessingRequestText);
                        }
                    }
                    else
                    {
                        // A null response from the provider gets the same generic alert.
                        Utility.AlertMethod(LanguageResources.MELVAVEL.AlertText, LanguageResources.MELVAVEL.ProcessingRequestText);
                    }
                }
                else
                {
                    Utility.AlertMethod(LanguageResources.MELVAVEL.NetworkErrorText, LanguageResources.MELVAVEL.NetworkErrorMessageText);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, so the caller's await finishes normally and
                // its finally block still runs.
                Crashes.TrackError(ex);
            }
        }
    }
}
