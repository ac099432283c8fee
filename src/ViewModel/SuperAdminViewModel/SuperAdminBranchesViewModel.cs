/*
 * Drives two super admin list screens: the branch list and the admin list of one branch, each
 * bound to its own instance. Loads go through Utility.BranchServicesProvider, replace the whole
 * bound collection on a 200 response, and set a flag that shows an empty-state label when nothing
 * came back. Delete commands confirm with an alert, call the matching delete method, and on
 * success reload the list the item came from. Changing a password takes two steps: PasswordCommand
 * fills Username and opens the popup, then ChangePasswordCommand sends Username and Password
 * through ChangePassword. Every network method checks connectivity first, sets IsLoading around
 * the call, and reports exceptions to App Center instead of rethrowing.
 */
using BELVEVAN.APIServices.APIModels.ResponseModels;
using BELVEVAN.Helper;
using BELVEVAN.View.CommonView;
using BELVEVAN.View.SuperAdminView;
using Microsoft.AppCenter.Crashes;
using System.Collections.ObjectModel;

namespace BELVEVAN.ViewModel.SuperAdminViewModel
{
    /// <summary>
    /// Backs the super admin's branch list (SuperAdminBranches) and the admins of one branch
    /// (BranchAdminDetailsPage). Each page creates its own instance; an instance that was given a
    /// branch through GetBranchAdminDetails refreshes that branch's admins, any other refreshes the
    /// branches.
    /// </summary>
    public class SuperAdminBranchesViewModel : BindableObject
    {
        #region Properties
        /// <summary>
        /// The branch whose admins are listed; 0 until GetBranchAdminDetails is called.
        /// </summary>
        public int LocationId { get; set; }

        ObservableCollection<BranchesListModel> branchesList;
        /// <summary>
        /// Each successful load assigns a new collection and never adds to the old one, so this
        /// setter's OnPropertyChanged is what makes the bound list show new data.
        /// </summary>
        public ObservableCollection<BranchesListModel> BranchesList
        {
            get => branchesList;
            set
            {
                branchesList = value;
                OnPropertyChanged();
            }
        }

        ObservableCollection<BranchAdminListModel> branchAdminList;
        /// <summary>
        /// Like BranchesList, this is replaced as a whole on each load, and the setter's
        /// notification tells the view to rebind.
        /// </summary>
        public ObservableCollection<BranchAdminListModel> BranchAdminList
        {
            get => branchAdminList;
            set
            {
                branchAdminList = value;
                OnPropertyChanged();
            }
        }

        string branchSearchTextComm;
        public string BranchSearchTextComm
        {
            get => branchSearchTextComm;
            set
            {
                branchSearchTextComm = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Filled from the tapped admin's userName in PasswordCommand and sent to the service by
        /// ChangePassword. ChangePasswordCommand will not proceed while it is null or empty.
        /// </summary>
        string username;
        public string Username
        {
            get => username;
            set
            {
                username = value;
                OnPropertyChanged();
            }
        }

        string password;
        /// <summary>
        /// Cleared when the popup opens, when it closes and after a successful change, so text
        /// typed for one admin never carries over to the next.
        /// </summary>
        public string Password
        {
            get => password;
            set
            {
                password = value;
                OnPropertyChanged();
            }
        }

        bool isRefreshing;
        /// <summary>
        /// Only RefreshCommand sets this flag. The load methods it calls also set IsLoading, so
        /// both indicators can be on during a pull to refresh.
        /// </summary>
        public bool IsRefreshing
        {
            get => isRefreshing;
            set
            {
                isRefreshing = value;
                OnPropertyChanged();
            }
        }

        bool isLoading;
        /// <summary>
        /// Several commands and methods share this flag. When one awaits another, as DeleteBranch
        /// awaits GetAllBranchesDetails, the inner finally clears it first and the outer finally
        /// clears it again. No work runs between the two.
        /// </summary>
        public bool IsLoading
        {
            get => isLoading;
            set
            {
                isLoading = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Shows the branch page's "no record" label.
        /// </summary>
        bool isEmployee;
        public bool IsEmployee
        {
            get => isEmployee;
            set
            {
                isEmployee = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Shows the admin page's "no record" label.
        /// </summary>
        bool isBranchAdminDataVisible;
        public bool IsBranchAdminDataVisible
        {
            get => isBranchAdminDataVisible;
            set
            {
                isBranchAdminDataVisible = value;
                OnPropertyChanged();
            }
        }

        bool isVisiblePasswordChangePopup;
        /// <summary>
        /// PasswordCommand sets this to true. ClosePopupCommand and a 200 result in ChangePassword
        /// set it back to false.
        /// </summary>
        public bool IsVisiblePasswordChangePopup
        {
            get => isVisiblePasswordChangePopup;
            set
            {
                isVisiblePasswordChangePopup = value;
                OnPropertyChanged();
            }
        }
        #endregion

        #region Commands
        /// <summary>
        /// Pops the current page and keeps IsLoading true while the pop is awaited.
        /// </summary>
        public Command BackCommand => new Command(async () =>
        {
            IsLoading = true;
            await Application.Current.MainPage.Navigation.PopAsync();
            IsLoading = false;
        });

        Command refreshCommand;
        /// <summary>
        /// Built once and cached through the ??= pattern, so the view gets the same Command
        /// instance on every read.
        /// </summary>
        public Command RefreshCommand => refreshCommand = refreshCommand ?? new Command(async () =>
        {
            try
            {
                IsRefreshing = true;
                // LocationId picks the mode. It is nonzero only after GetBranchAdminDetails has
                // run on this instance. For example, after GetBranchAdminDetails(7), a refresh
                // reloads branch 7's admins, while an instance still at the default 0 reloads all
                // branches.
                if (LocationId != 0)
                {
                    await GetBranchAdminDetails(LocationId);
                }
                else
                {
                    await GetAllBranchesDetails();
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            finally
            {
                // Stops the refresh spinner whether the load succeeded, showed an alert or threw.
                IsRefreshing = false;
            }
        });

        /// <summary>
        /// Opens the admins of the tapped branch.
        /// </summary>
        public Command ViewBranchAdminsCommand => new Command(async (object param) =>
        {
            try
            {
                // A parameter of any other type, including null, does nothing.
                if (param is BranchesListModel item)
                {
                    IsLoading = true;
                    // The new page gets the branch's locationID. The finally clears IsLoading once
                    // PushAsync returns.
                    await Application.Current.MainPage.Navigation.PushAsync(new BranchAdminDetailsPage(item.locationID));
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            finally
            {
                IsLoading = false;
            }
        });

        /// <summary>
        /// Opens the super admin's customer page.
        /// </summary>
        public Command ViewCustomerCommand => new Command(async (object param) =>
        {
            try
            {
                IsLoading = true;
                await Application.Current.MainPage.Navigation.PushAsync(new CustomerPage());
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            finally
            {
                IsLoading = false;
            }
        });

        public Command DeleteBranchCommand => new Command(async (object param) =>
        {
            try
            {
                if (param is BranchesListModel item)
                {
                    // DisplayAlert returns true only for the OK button, so Cancel or dismissing
                    // the alert leaves the branch untouched.
                    bool IsAgree = await Application.Current.MainPage.DisplayAlert(LanguageResources.MELVAVEL.AlertText, "Are you sure you want to delete this branch?", LanguageResources.MELVAVEL.OKText, LanguageResources.MELVAVEL.TextCancel);
                    if (IsAgree)
                    {
                        // On success DeleteBranch reloads the branch list itself, so nothing more
                        // is needed here.
                        await DeleteBranch(item.locationID);
                    }
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
        });

        public Command DeleteBranchAdminCommand => new Command(async (object param) =>
        {
            try
            {
                if (param is BranchAdminListModel item)
                {
                    bool IsAgree = await Application.Current.MainPage.DisplayAlert(LanguageResources.MELVAVEL.AlertText, "Are you sure you want to delete this branch admin?", LanguageResources.MELVAVEL.OKText, LanguageResources.MELVAVEL.TextCancel);
                    if (IsAgree)
                    {
                        // DeleteBranchAdmin reloads using this instance's LocationId, not the
                        // admin's own data. The list therefore depends on GetBranchAdminDetails
                        // having set LocationId earlier.
                        await DeleteBranchAdmin(item.locationAdminID);
                    }
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
        });

        /// <summary>
        /// Opens the change password popup for the tapped admin.
        /// </summary>
        Command passwordCommand;
        public Command PasswordCommand => passwordCommand = passwordCommand ?? new Command((object param) =>
        {
            try
            {
                // The popup opens only while online. When offline, the network alert is shown
                // instead and Username is left as it was.
                if (Utility.CheckConnection())
                {
                    if (param is BranchAdminListModel item)
                    {
                        // Clears the previous entry before showing the popup for this admin.
                        Password = string.Empty;
                        Username = item.userName;
                        IsVisiblePasswordChangePopup = true;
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
        });

        Command changePasswordCommand;
        public Command ChangePasswordCommand => changePasswordCommand = changePasswordCommand ?? new Command(async () =>
        {
            try
            {
                if (Utility.CheckConnection())
                {
                    // Only null and empty are rejected here. A password of spaces passes this
                    // check and its acceptance is left to the service response handled in
                    // ChangePassword.
                    if (!string.IsNullOrEmpty(Username) && !string.IsNullOrEmpty(Password))
                    {
                        await ChangePassword();
                    }
                    else
                    {
                        // The message is PleaseEnterText and TextPassword joined by a space. It
                        // names only the password because Username is filled by code rather than
                        // typed.
                        Utility.AlertMethod(LanguageResources.MELVAVEL.AlertText, LanguageResources.MELVAVEL.PleaseEnterText + " " + LanguageResources.MELVAVEL.TextPassword);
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
        });

        /// <summary>
        /// Closes the change password popup; the close icon passes "0", the Cancel button nothing.
        /// </summary>
        Command closePopupCommand;
        public Command ClosePopupCommand => closePopupCommand = closePopupCommand ?? new Command(() =>
        {
            // Username is kept. The next PasswordCommand overwrites it before the popup opens
            // again.
            Password = string.Empty;
            IsVisiblePasswordChangePopup = false;
        });
        #endregion

        #region Methods
        /// <summary>
        /// Loads every branch into BranchesList.
        /// </summary>
        public async Task GetAllBranchesDetails()
        {
            try
            {
                // When offline, the method only shows an alert. IsLoading is not raised and the
                // current list stays as it is.
                if (Utility.CheckConnection())
                {
                    IsLoading = true;
                    var result = await Utility.BranchServicesProvider.GetAllBranchdetails();
                    // A null result or any code other than 200 keeps the previous BranchesList and
                    // shows the generic processing alert.
                    if (result != null && result.code == 200)
                    {
                        // A missing data or inner data falls back to an empty list, so
                        // BranchesList is never null after a 200 response.
                        BranchesList = new ObservableCollection<BranchesListModel>(result.data?.data ?? new List<BranchesListModel>());
                        // For example, zero branches sets this to true and shows the label, while
                        // three branches sets it to false.
                        IsEmployee = BranchesList.Count == 0;
                    }
                    else
                    {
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
                Crashes.TrackError(ex);
            }
            finally
            {
                IsLoading = false;
            }
        }

        /// <summary>
        /// Loads the admins of one branch into BranchAdminList and remembers the branch for
        /// refresh. Admins with a confirmed e-mail get the password icon.
        /// </summary>
        public async Task GetBranchAdminDetails(int locationId)
        {
            try
            {
                // Assigned before the connectivity check, so even a call made while offline moves
                // RefreshCommand into admin mode for this branch.
                LocationId = locationId;
                if (Utility.CheckConnection())
                {
                    IsLoading = true;
                    var result = await Utility.BranchServicesProvider.GetallBranchAdminByLocationId(locationId);
                    if (result != null && result.code == 200)
                    {
                        BranchAdminList = new ObservableCollection<BranchAdminListModel>(result.data?.data ?? new List<BranchAdminListModel>());
                        // Every load builds fresh items from the response, so the icon flag must
                        // be copied again on each load. It runs before the empty-state flag is
                        // set.
                        foreach (var item in BranchAdminList)
                        {
                            item.IsvisiblePasswordIcon = item.isEmailConfirmed;
                        }
                        // True only when the branch returned no admins.
                        IsBranchAdminDataVisible = BranchAdminList.Count == 0;
                    }
                    else
                    {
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
                Crashes.TrackError(ex);
            }
            finally
            {
                IsLoading = false;
            }
        }

        public async Task DeleteBranch(int locationId)
        {
            try
            {
                if (Utility.CheckConnection())
                {
                    IsLoading = true;
                    var result = await Utility.BranchServicesProvider.DeleteBranch(locationId);
                    // Delete responses are read through Code and Message, while load responses are
                    // read through code and data.
                    if (result != null && result.Code == 200)
                    {
                        // The server's own Message is shown. The branch list is then reloaded so
                        // the deleted branch drops out of the view.
                        Utility.AlertMethod(LanguageResources.MELVAVEL.TextThankyou, result.Message);
                        await GetAllBranchesDetails();
                    }
                    else
                    {
                        // Shows the server's message when a response arrived and the generic text
                        // when the result is null.
                        Utility.AlertMethod(LanguageResources.MELVAVEL.AlertText, result?.Message ?? LanguageResources.MELVAVEL.ProcessingRequestText);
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
            finally
            {
                IsLoading = false;
            }
        }

        public async Task DeleteBranchAdmin(int locationAdminId)
        {
            try
            {
                if (Utility.CheckConnection())
                {
                    IsLoading = true;
                    var result = await Utility.BranchServicesProvider.DeleteBranchAdmin(locationAdminId);
                    if (result != null && result.Code == 200)
                    {
                        Utility.AlertMethod(LanguageResources.MELVAVEL.TextThankyou, result.Message);
                        // Reloads the branch remembered in LocationId. If that is still 0, the
                        // reload asks for branch 0.
                        await GetBranchAdminDetails(LocationId);
                    }
                    else
                    {
                        Utility.AlertMethod(LanguageResources.MELVAVEL.AlertText, result?.Message ?? LanguageResources.MELVAVEL.ProcessingRequestText);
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
            finally
            {
                IsLoading = false;
            }
        }

        /// <summary>
        /// Sets the new password of the admin in Username (POST /api/UpdatePassword).
        /// </summary>
        public async Task ChangePassword()
        {
            try
            {
                // There is no connectivity check here because ChangePasswordCommand performs it
                // before calling.
                IsLoading = true;
                // Only the Code of the result is read. Success and failure messages come from
                // local resources, not from the response.
                var result = await Utility.CustomerServiceProvider.ValidateEmial(Username, Password);
                if (result != null)
                {
                    if (result.Code == 200)
                    {
                        Utility.AlertMethod(LanguageResources.MELVAVEL.TextThankyou, LanguageResources.MELVAVEL.Passupdatedtext);
                        // Closes the popup and clears Password on success. Username stays until
                        // the next PasswordCommand replaces it.
                        IsVisiblePasswordChangePopup = false;
                        Password = string.Empty;
                    }
                    else if (result.Code == 400)
                    {
                        // A 400 response is reported with the PassRegexmessage text and leaves the
                        // popup open, so the user can type another password.
                        Utility.AlertMethod(LanguageResources.MELVAVEL.AlertText, LanguageResources.MELVAVEL.PassRegexmessage);
                    }
                    else
                    {
                        // Any other code gets the generic processing alert, and the popup stays
                        // open.
                        Utility.AlertMethod(LanguageResources.MELVAVEL.AlertText, LanguageResources.MELVAVEL.ProcessingRequestText);
                    }
                }
                else
                {
                    Utility.AlertMethod(LanguageResources.MELVAVEL.AlertText, LanguageResources.MELVAVEL.ProcessingRequestText);
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            finally
            {
                IsLoading = false;
            }
        }
        #endregion
    }
}
