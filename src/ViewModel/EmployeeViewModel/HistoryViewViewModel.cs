/*
 * Drives an employee order-history screen: on construction it loads one order's header fields and
 * its container rows from the earning-history service into a shared EmployeeHistoryModel that the
 * page binds to. Each container row is given the two cached commands. One command fetches per-item
 * inner data into InnerDataList; the other fetches the completed-order details and opens a
 * check-out popup. CloseCommand hides both. All three loaders follow the same pattern: check
 * connectivity, call the service, branch on the response code, refresh the token and rerun
 * themselves on 401, and send any exception to AppCenter Crashes instead of rethrowing.
 */
using CommunityToolkit.Mvvm.Input;
using BELVEVAN.APIServices.APIModels.ResponseModels;
using BELVEVAN.Model.EmployeeModel;
using System.Collections.ObjectModel;
using System.Net;

namespace BELVEVAN.ViewModel.EmployeeViewModel
{
    public partial class HistoryViewViewModel
    {
        /// <summary>
        /// Backing store for the one model instance that every loader writes into and every command
        /// reads, so all bindings see the same state.
        /// </summary>
        private EmployeeHistoryModel empHistoryModel;
        /// <summary>
        /// Command fields stay null until their property getter first runs; after that the same
        /// instance is handed out on every read.
        /// </summary>
        private Command innerDataCommand;
        private Command orderDetailCommand;
        private Command commandClose;
        /// <summary>
        /// The model must exist before GetData runs, because the load writes into it straight away.
        /// GetData is async void, so the constructor returns before the data arrives and the page
        /// first shows an empty model.
        /// </summary>
        public HistoryViewViewModel()
        {
            EmpHistoryModel = new EmployeeHistoryModel();
            GetData();
        }
        public EmployeeHistoryModel EmpHistoryModel
        {
            get => empHistoryModel; set => empHistoryModel = value;
        }

        /// <summary>
        /// The CommunityToolkit source generator turns this method into a generated command
        /// property. That is why the class is declared partial.
        /// </summary>
        [RelayCommand]
        public void Back()
        {
            // The pop is started without being awaited, so Back returns before the navigation has
            // finished.
            Application.Current.MainPage.Navigation.PopAsync();
        }
        #region Command

        /// <summary>
        /// Bound as each container row's ViewInnerDataCommand; the row's ContainerDetails arrives
        /// as the command parameter.
        /// </summary>
        public Command ViewInnerDataCommand
        {
            get
            {
                // Created on first access and cached, so every row that is wired in
                // GetHistoryViewData shares this one instance.
                innerDataCommand ??= new Command(async (req) =>
                {
                    try
                    {
                        if (Helper.Utility.CheckConnection())
                        {
                            if (req != null)
                            {
                                // The `as` cast gives null for a parameter of any other type;
                                // reading OrderID then throws, and the catch below records it.
                                ContainerDetails order = req as ContainerDetails;
                                // The spinner is turned on here because GetOrderInnerData has no
                                // finally of its own; the finally below is the point where it is
                                // always cleared.
                                EmpHistoryModel.IsLoading = true;

                                await GetOrderInnerData(Convert.ToString(order.OrderID), Convert.ToString(order.OrderContainerItemID));

                                EmpHistoryModel.IsLoading = false;
                            }
                        }
                        else
                        {
                            Helper.Utility.AlertMethod(LanguageResources.MELVAVEL.NetworkErrorText, LanguageResources.MELVAVEL.NetworkErrorMessageText);
                        }
                    }
                    catch (Exception e)
                    {
                        Microsoft.AppCenter.Crashes.Crashes.TrackError(e);
                    }
                    finally
                    {
                        // Runs on success, on failure and when the parameter is null, so IsLoading
                        // never stays true after the command ends.
                        EmpHistoryModel.IsLoading = false;
                    }
                });
                return innerDataCommand;
            }
        }
        /// <summary>
        /// Bound as each row's ViewCommand. It loads the completed-order details for that row and,
        /// on success, opens the check-out popup.
        /// </summary>
        public Command OrderDetailCommand
        {
            get
            {
                orderDetailCommand ??= new Command(async (req) =>
                {
                    try
                    {
                        if (Helper.Utility.CheckConnection())
                        {
                            if (req != null)
                            {
                                ContainerDetails order = req as ContainerDetails;
                                EmpHistoryModel.IsLoading = true;
                                // The container number goes to the service and is also stored on
                                // the model as the popup's heading value.
                                await GetCompletedOrder(Convert.ToString(order.OrderID), Convert.ToString(order.OrderContainerItemID), order.ContainerNumber);
                                EmpHistoryModel.IsLoading = false;
                            }
                        }
                        else
                        {
                            Helper.Utility.AlertMethod(LanguageResources.MELVAVEL.NetworkErrorText, LanguageResources.MELVAVEL.NetworkErrorMessageText);
                        }
                    }
                    catch (Exception e)
                    {
                        Microsoft.AppCenter.Crashes.Crashes.TrackError(e);
                    }
                    finally
                    {
                        EmpHistoryModel.IsLoading = false;
                    }

                });
                return orderDetailCommand;
            }
        }
        /// <summary>
        /// Hides both overlays, the check-out popup and the inner-data view, whichever one is open.
        /// It does not clear their data, so the next load overwrites the old values.
        /// </summary>
        public Command CloseCommand
        {
            get
            {
                // A parameterless command that is cached in the same way as the other two.
                commandClose ??= new Command(() =>
                {
                    EmpHistoryModel.IsCheckOutItemPopup = false;
                    EmpHistoryModel.IsInnerEmpoyee = false;
                });
                return commandClose;
            }
        }
        #endregion

        #region Service Call
        /// <summary>
        /// An entry point that cannot be awaited and is called from the constructor. Any exception
        /// inside GetHistoryViewData is caught there, so none escapes from this async void method.
        /// </summary>
        public async void GetData()
        {
            if (Helper.Utility.CheckConnection())
            {
                EmpHistoryModel.IsLoading = true;
                // GetHistoryViewData sets and clears IsLoading itself as well; the outer pair only
                // frames the whole call.
                await GetHistoryViewData();
                EmpHistoryModel.IsLoading = false;
            }
            else
            {
                Helper.Utility.AlertMethod(LanguageResources.MELVAVEL.NetworkErrorText, LanguageResources.MELVAVEL.NetworkErrorMessageText);
            }
        }
        /// <summary>
        /// Loads the order header and its container rows. It can be awaited directly, and it calls
        /// itself once more after a token refresh succeeds.
        /// </summary>
        public async Task GetHistoryViewData()
        {
            try
            {
                EmpHistoryModel.IsLoading = true;
                if (Helper.Utility.CheckConnection())
                {
                    // The list is replaced before the call. A failed load therefore leaves an
                    // empty list rather than stale rows, and a retry after a refresh does not add
                    // the same rows twice.
                    EmpHistoryModel.OrderDataList = new ObservableCollection<ContainerDetails>();
                    // The first argument is an empty string, and the order id is read from a
                    // static member of HistoryView, so that value has to be set before this model
                    // is built.
                    var result = await Helper.Utility.EmployeeEarningHistoryServiceProvider.GetViewScreenData("", View.EmployeeView.HistoryView.ViewOrderId);
                    if (result != null)
                    {
                        switch (result.Code)
                        {
                            case (int)HttpStatusCode.OK:

                                // A 200 response with null Data, or with null OrderData or
                                // ContainerDetails, leaves those parts of the model untouched and
                                // raises no alert.
                                if (result.Data != null)
                                {
                                    if (result.Data.OrderData != null)
                                    {
                                        EmpHistoryModel.Customer = result.Data.OrderData.Customer;
                                        EmpHistoryModel.Department = result.Data.OrderData.Department;
                                        EmpHistoryModel.OrderDate = result.Data.OrderData.OrderDate;
                                        EmpHistoryModel.FullAddress = result.Data.OrderData.FullAddress;
                                        // Each part is turned into text and joined with a hyphen.
                                        // A null part adds nothing, so two null times show as a
                                        // lone "-".
                                        EmpHistoryModel.CheckInTime = result.Data.OrderData.StartTime + "-" + result.Data.OrderData.EndTime;
                                    }
                                    if (result.Data.ContainerDetails != null)
                                    {
                                        // Every row is given the shared commands before it is
                                        // added, so a tap on any row sends that row itself as the
                                        // command parameter.
                                        foreach (ContainerDetails cd in result.Data.ContainerDetails)
                                        {
                                            cd.ViewCommand = OrderDetailCommand;
                                            cd.ViewInnerDataCommand = ViewInnerDataCommand;
                                            // The scheduled times are converted with
                                            // ConvertUTCToLocal and then stored in separate
                                            // display fields; the raw UTC values are kept.
                                            cd.ScheduledStartTime = Helper.Utility.ConvertUTCToLocal(cd.ScheduledStartDateTime);
                                            cd.ScheduledEndTime = Helper.Utility.ConvertUTCToLocal(cd.ScheduledEndDateTime);
                                            EmpHistoryModel.OrderDataList.Add(cd);
                                        }

                                    }
                                }
                                break;
                            // On 401 the token is refreshed and the load runs again. A null
                            // refresh result or a non-200 refresh result sends the user to the
                            // login page.
                            case (int)HttpStatusCode.Unauthorized:
                                // Connectivity is checked again, because it may have dropped while
                                // the first request was running.
                                if (Helper.Utility.CheckConnection())
                                {
                                    LoginResponse rootObject = null;
                                    rootObject = await Helper.Utility.ServiceProvider.RefreshToken();
                                    if (rootObject != null)
                                    {
                                        if (rootObject.Code == (int)HttpStatusCode.OK)
                                        {
                                            // After a successful token refresh the whole load runs
                                            // again, so the retry asks for exactly the data the
                                            // first call did and fills the list from it.
                                            await GetHistoryViewData();
                                        }
                                        else
                                        {
                                            // Assigning MainPage replaces the whole page stack
                                            // with a fresh navigation root at the login page, so
                                            // Back cannot return here.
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
                                    Helper.Utility.AlertMethod(LanguageResources.MELVAVEL.NetworkErrorText, LanguageResources.MELVAVEL.NetworkErrorMessageText);
                                }
                                break;
                            // Error codes map to alerts as follows: 500 shows a fixed server-error
                            // text, 400 shows the server's own message, and any other code shows
                            // the default message.
                            case (int)HttpStatusCode.InternalServerError:
                                Helper.Utility.AlertMethod(LanguageResources.MELVAVEL.AlertText, LanguageResources.MELVAVEL.InternalServerErrorMessage);
                                break;
                            case (int)HttpStatusCode.BadRequest:
                                Helper.Utility.AlertMethod(LanguageResources.MELVAVEL.AlertText, result.Message);
                                break;
                            default:
                                Helper.Utility.AlertMethod(LanguageResources.MELVAVEL.AlertText, LanguageResources.MELVAVEL.DefaultMessage);
                                break;
                        }
                    }
                    else
                    {
                        // A null response is treated as a request that is still being processed,
                        // not as an error code.
                        Helper.Utility.AlertMethod(LanguageResources.MELVAVEL.AlertText, LanguageResources.MELVAVEL.ProcessingRequestText);
                    }
                }
                else
                {
                    Helper.Utility.AlertMethod(LanguageResources.MELVAVEL.NetworkErrorText, LanguageResources.MELVAVEL.NetworkErrorMessageText);
                }
            }
            catch (Exception e)
            {
                Microsoft.AppCenter.Crashes.Crashes.TrackError(e);
            }
            finally
            {
                // Clears the spinner even on a nested retry. The inner call's finally runs before
                // the outer one, so the spinner may go off a moment before the outer call returns.
                EmpHistoryModel.IsLoading = false;
            }

        }
        /// <summary>
        /// Loads the line items for one order container into InnerDataList and switches on the
        /// inner-data view. It is called from ViewInnerDataCommand, which controls the loading
        /// flag.
        /// </summary>
        public async Task GetOrderInnerData(string orderid, string orderContainerItemId)
        {
            try
            {
                if (Helper.Utility.CheckConnection())
                {
                    // As with OrderDataList, the list is reset up front so that failures and
                    // retries never show a mix of old and new items.
                    EmpHistoryModel.InnerDataList = new ObservableCollection<InnerData>();
                    var res = await Helper.Utility.EmployeeEarningHistoryServiceProvider.GetOrderInnerData(orderid, orderContainerItemId);
                    // A null response falls through without an alert here, unlike the history
                    // load.
                    if (res != null)
                    {
                        switch (res.Code)
                        {
                            case (int)HttpStatusCode.OK:
                                if (res.Data != null)
                                {
                                    // The view is switched on before the items are added. An empty
                                    // Data array still opens the view, with no rows.
                                    EmpHistoryModel.IsInnerEmpoyee = true;
                                    foreach (InnerData inner in res.Data)
                                    {
                                        // A null or empty PayType skips the switch, and the item
                                        // keeps whatever visibility flags it was deserialized
                                        // with.
                                        if (!string.IsNullOrEmpty(inner.PayType))
                                        {
                                            // The match is exact and case-sensitive. "Flat Rate"
                                            // and "Per Piece" both show pieces, "Per Weight" shows
                                            // weight, "Per Pallet" shows pallets, and "Per Sku"
                                            // shows only wait time and SKUs. All five show wait
                                            // time and SKUs.
                                            switch (inner.PayType)
                                            {
                                                case "Flat Rate":
                                                    inner.IsVisiblePieces = true;
                                                    inner.IsVisibleWeight = false;
                                                    inner.IsVisiblePallets = false;
                                                    inner.IsVisibleWaitTime = true;
                                                    inner.IsVisibleSkus = true;
                                                    break;
                                                case "Per Piece":
                                                    inner.IsVisiblePieces = true;
                                                    inner.IsVisibleWeight = false;
                                                    inner.IsVisiblePallets = false;
                                                    inner.IsVisibleWaitTime = true;
                                                    inner.IsVisibleSkus = true;
                                                    break;
                                                case "Per Weight":
                                                    inner.IsVisiblePieces = false;
                                                    inner.IsVisibleWeight = true;
                                                    inner.IsVisiblePallets = false;
                                                    inner.IsVisibleWaitTime = true;
                                                    inner.IsVisibleSkus = true;
                                                    break;
                                                case "Per Pallet":
                                                    inner.IsVisiblePieces = false;
                                                    inner.IsVisibleWeight = false;
                                                    inner.IsVisiblePallets = true;
                                                    inner.IsVisibleWaitTime = true;
                                                    inner.IsVisibleSkus = true;
                                                    break;
                                                case "Per Sku":
                                                    inner.IsVisiblePieces = false;
                                                    inner.IsVisibleWeight = false;
                                                    inner.IsVisiblePallets = false;
                                                    inner.IsVisibleWaitTime = true;
                                                    inner.IsVisibleSkus = true;
                                                    break;
                                                // Any other text hides every column. That includes
                                                // "Per Foot", which the completed-order popup
                                                // handles as a separate case.
                                                default:
                                                    inner.IsVisiblePieces = false;
                                                    inner.IsVisibleWeight = false;
                                                    inner.IsVisiblePallets = false;
                                                    inner.IsVisibleWaitTime = false;
                                                    inner.IsVisibleSkus = false;
                                                    break;

                                            }
                                        }
                                        // The image action is offered only when at least one
                                        // approved image exists: a count of 0 hides it and a count
                                        // of 3 shows it.
                                        inner.IsViewImage = inner.ApprovedImageCount > 0;
                                        EmpHistoryModel.InnerDataList.Add(inner);
                                    }

                                }
                                break;
                            // Same refresh-and-retry flow as the history load. The retry passes
                            // the same order and container ids and resets InnerDataList again.
                            case (int)HttpStatusCode.Unauthorized:
                                if (Helper.Utility.CheckConnection())
                                {
                                    LoginResponse rootObject = null;
                                    rootObject = await Helper.Utility.ServiceProvider.RefreshToken();
                                    if (rootObject != null)
                                    {
                                        if (rootObject.Code == (int)HttpStatusCode.OK)
                                        {
                                            await GetOrderInnerData(orderid, orderContainerItemId);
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
                                    Helper.Utility.AlertMethod(LanguageResources.MELVAVEL.NetworkErrorText, LanguageResources.MELVAVEL.NetworkErrorMessageText);
                                }
                                break;
                            case (int)HttpStatusCode.InternalServerError:
                                Helper.Utility.AlertMethod(LanguageResources.MELVAVEL.AlertText, LanguageResources.MELVAVEL.InternalServerErrorMessage);
                                break;
                            case (int)HttpStatusCode.BadRequest:
                                Helper.Utility.AlertMethod(LanguageResources.MELVAVEL.AlertText, res.Message);
                                break;
                            default:
                                Helper.Utility.AlertMethod(LanguageResources.MELVAVEL.AlertText, LanguageResources.MELVAVEL.DefaultMessage);
                                break;
                        }
                    }
                }
                else
                {
                    Helper.Utility.AlertMethod(LanguageResources.MELVAVEL.NetworkErrorText, LanguageResources.MELVAVEL.NetworkErrorMessageText);
                }
            }
            catch (Exception e)
            {
                // There is no finally here. IsLoading is cleared by the calling command's finally,
                // so a direct caller has to clear it itself.
                Microsoft.AppCenter.Crashes.Crashes.TrackError(e);
            }

        }
        /// <summary>
        /// Fetches one container's completed-order details and copies them into the model's popup
        /// fields. The popup is opened only after every field has been set.
        /// </summary>
        public async Task GetCompletedOrder(string orderid, string orderContainerItemId, string containerNumber)
        {
            try
            {
                if (Helper.Utility.CheckConnection())
                {
                    // The container number is sent to the service together with both ids, and the
                    // same value is shown in the popup.
                    var res = await Helper.Utility.EmployeeEarningHistoryServiceProvider.GetCompletedOrderDetails(orderid, orderContainerItemId, containerNumber);
                    if (res != null)
                    {
                        switch (res.Code)
                        {
                            case (int)HttpStatusCode.OK:
                                // Only Data is null-checked. A null OrderDetails throws on the
                                // next line, and the catch at the end of the method records the
                                // exception.
                                if (res.Data != null)
                                {
                                    // The raw pay type is stored for display before it is matched,
                                    // so an unmatched value is still shown as text.
                                    EmpHistoryModel.TypeName = res.Data.OrderDetails.PayType;
                                    // With a null or empty pay type the flags are not touched, so
                                    // they keep the values from the last popup that was shown.
                                    if (!string.IsNullOrEmpty(res.Data.OrderDetails.PayType))
                                    {
                                        switch (res.Data.OrderDetails.PayType)
                                        {
                                            case "Flat Rate":
                                                EmpHistoryModel.IsVisiblePieces = true;
                                                EmpHistoryModel.IsVisibleWeight = false;
                                                EmpHistoryModel.IsVisiblePallets = false;
                                                EmpHistoryModel.IsVisibleWaitTime = true;
                                                EmpHistoryModel.IsVisibleSkus = true;
                                                EmpHistoryModel.IsVisibleFoot = false;
                                                break;
                                            case "Per Piece":
                                                EmpHistoryModel.IsVisiblePieces = true;
                                                EmpHistoryModel.IsVisibleWeight = false;
                                                EmpHistoryModel.IsVisiblePallets = false;
                                                EmpHistoryModel.IsVisibleWaitTime = true;
                                                EmpHistoryModel.IsVisibleSkus = true;
                                                EmpHistoryModel.IsVisibleFoot = false;
                                                break;
                                            case "Per Weight":
                                                EmpHistoryModel.IsVisiblePieces = false;
                                                EmpHistoryModel.IsVisibleWeight = true;
                                                EmpHistoryModel.IsVisiblePallets = false;
                                                EmpHistoryModel.IsVisibleWaitTime = true;
                                                EmpHistoryModel.IsVisibleSkus = true;
                                                EmpHistoryModel.IsVisibleFoot = false;
                                                break;
                                            case "Per Pallet":
                                                EmpHistoryModel.IsVisiblePieces = false;
                                                EmpHistoryModel.IsVisibleWeight = false;
                                                EmpHistoryModel.IsVisiblePallets = true;
                                                EmpHistoryModel.IsVisibleWaitTime = true;
                                                EmpHistoryModel.IsVisibleSkus = true;
                                                EmpHistoryModel.IsVisibleFoot = false;
                                                break;
                                            case "Per Sku":
                                                EmpHistoryModel.IsVisiblePieces = false;
                                                EmpHistoryModel.IsVisibleWeight = false;
                                                EmpHistoryModel.IsVisiblePallets = false;
                                                EmpHistoryModel.IsVisibleWaitTime = true;
                                                EmpHistoryModel.IsVisibleSkus = true;
                                                EmpHistoryModel.IsVisibleFoot = false;
                                                break;
                                            // Only this case turns on the foot field. It also
                                            // shows pieces, wait time and SKUs, the same set as
                                            // "Per Piece".
                                            case "Per Foot":
                                                EmpHistoryModel.IsVisiblePieces = true;
                                                EmpHistoryModel.IsVisibleWeight = false;
                                                EmpHistoryModel.IsVisiblePallets = false;
                                                EmpHistoryModel.IsVisibleWaitTime = true;
                                                EmpHistoryModel.IsVisibleSkus = true;
                                                EmpHistoryModel.IsVisibleFoot = true;
                                                break;
                                            // An unknown pay type hides every optional field,
                                            // leaving the fields that have no flag here.
                                            default:
                                                EmpHistoryModel.IsVisiblePieces = false;
                                                EmpHistoryModel.IsVisibleWeight = false;
                                                EmpHistoryModel.IsVisiblePallets = false;
                                                EmpHistoryModel.IsVisibleWaitTime = false;
                                                EmpHistoryModel.IsVisibleSkus = false;
                                                EmpHistoryModel.IsVisibleFoot = false;
                                                break;
                                        }

                                    }
                                    // The container number comes from the caller, not from the
                                    // response, so it always matches the row that was tapped.
                                    EmpHistoryModel.CheckOutCtnNumber = containerNumber;
                                    EmpHistoryModel.WaitTime = res.Data.OrderDetails.WaitTime;
                                    EmpHistoryModel.SkuNumber = res.Data.OrderDetails.Sku;
                                    EmpHistoryModel.Note = res.Data.OrderDetails.Note;
                                    // Foot, weight and pallet are turned into text for binding.
                                    // Pieces and SKU are assigned as the service returns them.
                                    EmpHistoryModel.Foot = Convert.ToString(res.Data.OrderDetails.Foot);
                                    // Check-in and check-out times go through the same
                                    // UTC-to-local helper that is used for the row schedules.
                                    EmpHistoryModel.CheckIntime = Helper.Utility.ConvertUTCToLocal(res.Data.OrderDetails.StartTime);
                                    EmpHistoryModel.CheckOutTime = Helper.Utility.ConvertUTCToLocal(res.Data.OrderDetails.EndTime);
                                    EmpHistoryModel.Weight = Convert.ToString(res.Data.OrderDetails.Weight);
                                    EmpHistoryModel.Pallets = Convert.ToString(res.Data.OrderDetails.Pallet);
                                    EmpHistoryModel.Pieces = res.Data.OrderDetails.Pieces;
                                    // Set last, so the popup becomes visible only after all of its
                                    // fields have been filled.
                                    EmpHistoryModel.IsCheckOutItemPopup = true;

                                }
                                break;
                            // Same refresh-and-retry flow as above. A successful retry reloads the
                            // same container and opens the popup from there.
                            case (int)HttpStatusCode.Unauthorized:
                                if (Helper.Utility.CheckConnection())
                                {
                                    LoginResponse rootObject = null;
                                    rootObject = await Helper.Utility.ServiceProvider.RefreshToken();
                                    if (rootObject != null)
                                    {
                                        if (rootObject.Code == (int)HttpStatusCode.OK)
                                        {
                                            await GetCompletedOrder(orderid, orderContainerItemId, containerNumber);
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
                                    Helper.Utility.AlertMethod(LanguageResources.MELVAVEL.NetworkErrorText, LanguageResources.MELVAVEL.NetworkErrorMessageText);
                                }
                                break;
                            case (int)HttpStatusCode.InternalServerError:
                                Helper.Utility.AlertMethod(LanguageResources.MELVAVEL.AlertText, LanguageResources.MELVAVEL.InternalServerErrorMessage);
                                break;
                            case (int)HttpStatusCode.BadRequest:
                                Helper.Utility.AlertMethod(LanguageResources.MELVAVEL.AlertText, res.Message);
                                break;
                            default:
                                Helper.Utility.AlertMethod(LanguageResources.MELVAVEL.AlertText, LanguageResources.MELVAVEL.DefaultMessage);
                                break;
                        }
                    }
                }
                else
                {
                    Helper.Utility.AlertMethod(LanguageResources.MELVAVEL.NetworkErrorText, LanguageResources.MELVAVEL.NetworkErrorMessageText);
                }
            }
            catch (Exception e)
            {
                // Exceptions are only sent to Crashes; the popup stays closed and no alert is
                // shown.
                Microsoft.AppCenter.Crashes.Crashes.TrackError(e);
            }
        }


        #endregion
    }
}
