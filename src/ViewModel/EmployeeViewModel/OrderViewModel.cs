/*
 * Runs one order's check-in and check-out screen for one employee, and keeps all screen state in
 * one EmployeeOrderModel that the view binds to. The constructor fills that model with empty
 * collections and starts GetOrderData. GetOrderData builds the container rows, which carry the
 * check-in and check-out commands. Those commands open popups whose rows carry further commands,
 * through check-in, join, the check-out form, photo upload and final check-out.
 * EmpOrderModel.containerModel, OrderContainerId and the field orderCheckInId are set by the
 * loading methods and read by the later steps, so the steps must run in that order. Every service
 * call checks the network, sets IsLoading, calls, refreshes the token and retries once on 401,
 * passes the reply through IsOk, and clears IsLoading in finally.
 */
using System.Collections.ObjectModel;
using System.Globalization;
using System.Net;
using BELVEVAN.APIServices.APIModels.RequestModels;
using BELVEVAN.APIServices.APIModels.ResponseModels;
using BELVEVAN.Helper;
using BELVEVAN.LanguageResources;
using BELVEVAN.Model.EmployeeModel;
using BELVEVAN.Models;
using BELVEVAN.Models.EmployeeModels;
using BELVEVAN.View.LoginView;
using CommunityToolkit.Mvvm.Input;
using Microsoft.AppCenter.Crashes;

namespace BELVEVAN.ViewModel.EmployeeViewModel
{
    /// <summary>
    /// View model for the employee's check-in/check-out screen (OrderView), opened modally from the
    /// dashboard once the order may be checked into. It lists the order's containers; a container
    /// row opens the check-in popup (new check-in or joining a colleague's container item) or the
    /// list of the employee's checked-in items, whose rows open the check-out form (counts asked by
    /// the pay type), the photo upload and the final check-out.
    /// </summary>
    public partial class OrderViewModel : BindableObject
    {
        /// <summary>
        /// Row heights of the popup lists, whose height the view model sets from their row count.
        /// </summary>
        private const int EmployeeRowHeight = 100;
        /// <summary>
        /// With 170 per row and at most three rows visible, GetCheckedInData sizes the list to 170,
        /// 340 or 510, so 5 items give 510 and the list scrolls.
        /// </summary>
        private const int CheckedInRowHeight = 170;
        /// <summary>
        /// Kept as the raw string because the query-style calls (GetOrderDataByOrderId,
        /// GetCheckInDetails, GetCheckedInData, GetCheckOutData) take it unchanged, while request
        /// bodies use the parsed EmpOrderModel.OrderId.
        /// </summary>
        private readonly string orderId;
        /// <summary>
        /// Sent with every load and every request body, so all data is scoped to this employee.
        /// </summary>
        private readonly int employeeId;
        /// <summary>
        /// Check-in id of the item whose check-out form or photo popup is open.
        /// </summary>
        private string orderCheckInId = string.Empty;
        /// <summary>
        /// The one object the view binds to; the methods below change its members and swap its
        /// collections, but never replace the model itself after the constructor.
        /// </summary>
        private EmployeeOrderModel empOrderModel;
        private ContainersList containerSelected;
        private DepartmentList departmentSelected;
        private ImageSource previewImageSource;

        /// <summary>
        /// Each command is built on first read of its property with ??=, so every row that gets a
        /// command shares the same instance, and the handlers receive the tapped row as parameter.
        /// </summary>
        private Command checkInCommand;
        private Command checkOutCommand;
        private Command addContainerCommand;
        private Command containerCheckInCommand;
        private Command joinCommand;
        private Command checkOutItemCommand;
        private Command checkedOutCommand;
        private Command uploadCheckOutImageCommand;
        private Command addImageCommand;
        private Command previewImageCommand;
        private Command deleteImageCommand;
        private Command uploadImagesCommand;
        private Command finalCheckOutCommand;
        private Command closePopupCommand;

        #region Constructor
        /// <summary>
        /// Starts loading the order at once, as the page is pushed right after.
        /// </summary>
        public OrderViewModel(string orderId, int employeeId)
        {
            this.orderId = orderId;
            this.employeeId = employeeId;
            EmpOrderModel = new EmployeeOrderModel();
            // An order id that is not a number becomes 0 in request bodies, while the loads still
            // send the original string.
            EmpOrderModel.OrderId = int.TryParse(orderId, out int id) ? id : 0;
            // All collections exist before the first load, so bindings and ImageList.Add never
            // meet null while GetOrderData is still running.
            EmpOrderModel.ContainerList = new ObservableCollection<ContainerModel>();
            EmpOrderModel.CheckedContainerList = new ObservableCollection<ContainerModel>();
            EmpOrderModel.CheckedInOrderList = new ObservableCollection<CheckedInOrderCtrModel>();
            EmpOrderModel.CheckedInEmployeeList = new ObservableCollection<CheckedInEmployee>();
            EmpOrderModel.ContainersLst = new ObservableCollection<ContainersList>();
            EmpOrderModel.DepartmentLst = new ObservableCollection<DepartmentList>();
            EmpOrderModel.ImageList = new ObservableCollection<ImageModel>();
            // GetData is async void, so the constructor returns before the order is loaded;
            // GetOrderData catches its own exceptions, which therefore never reach the caller.
            GetData();
        }
        #endregion

        #region Properties
        public EmployeeOrderModel EmpOrderModel
        {
            get => empOrderModel;
            set
            {
                empOrderModel = value;
                // Only the constructor assigns this property, so the notification fires once;
                // later updates change members of the model instead.
                OnPropertyChanged(nameof(EmpOrderModel));
            }
        }

        /// <summary>
        /// Container type picked in the add-container popup.
        /// </summary>
        public ContainersList ContainerSelected
        {
            get => containerSelected;
            set
            {
                containerSelected = value;
                // Value is a string, so "12" sets CompanyContainerID to 12; a null selection or a
                // non-numeric value leaves the id that GetCheckInDetails set, and that id is what
                // ContainerCheckIn sends.
                if (value != null && int.TryParse(value.Value, out int companyContainerId))
                {
                    EmpOrderModel.CompanyContainerID = companyContainerId;
                }
                OnPropertyChanged(nameof(ContainerSelected));
            }
        }

        /// <summary>
        /// Department picked in the add-container popup.
        /// </summary>
        public DepartmentList DepartmentSelected
        {
            get => departmentSelected;
            set
            {
                departmentSelected = value;
                // Only the selection is stored; ContainerCheckIn reads DepartmentSelected.Value
                // and falls back to the row's department id when nothing is picked.
                OnPropertyChanged(nameof(DepartmentSelected));
            }
        }

        /// <summary>
        /// Photo shown full size in the image preview popup.
        /// </summary>
        public ImageSource PreviewImageSource
        {
            get => previewImageSource;
            set
            {
                previewImageSource = value;
                OnPropertyChanged(nameof(PreviewImageSource));
            }
        }
        #endregion

        #region Commands
        /// <summary>
        /// Closes the modal screen.
        /// </summary>
        [RelayCommand]
        public async Task Back()
        {
            try
            {
                // The page is shown modally, so popping the modal stack returns to the dashboard.
                await Application.Current.MainPage.Navigation.PopModalAsync();
            }
            catch (Exception ex)
            {
                // A navigation failure is only tracked; the user stays on the page with no alert.
                Crashes.TrackError(ex);
            }
        }

        /// <summary>
        /// Container row: opens the check-in popup of that container.
        /// </summary>
        public Command CheckInCommand
        {
            get
            {
                checkInCommand ??= new Command(async (req) =>
                {
                    if (req is ContainerModel container)
                    {
                        // The row's check-in flag stays off for the whole load, and the finally
                        // turns it back on even if GetCheckInDetails returns early on a network or
                        // reply error.
                        container.IsCheckInEnable = false;
                        try
                        {
                            await GetCheckInDetails(container);
                        }
                        finally
                        {
                            container.IsCheckInEnable = true;
                        }
                    }
                });
                return checkInCommand;
            }
        }

        /// <summary>
        /// Container row: opens the list of the employee's checked-in items of that container.
        /// </summary>
        public Command CheckOutCommand
        {
            get
            {
                checkOutCommand ??= new Command(async (req) =>
                {
                    if (req is ContainerModel container)
                    {
                        // Same guard as the check-in button, here around loading the checked-in
                        // list of the row.
                        container.IsCheckOutEnable = false;
                        try
                        {
                            await GetCheckedInData(container);
                        }
                        finally
                        {
                            container.IsCheckOutEnable = true;
                        }
                    }
                });
                return checkOutCommand;
            }
        }

        /// <summary>
        /// Check-in popup: opens the form for checking in one more container.
        /// </summary>
        public Command AddContainerCommand
        {
            get
            {
                addContainerCommand ??= new Command(() =>
                {
                    // The number field is cleared for a new entry, and the start time is only
                    // shown; ContainerCheckIn stamps the real start time when the request is sent,
                    // which may be minutes later.
                    EmpOrderModel.ContainerNumber = string.Empty;
                    EmpOrderModel.CheckInStarttime = string.Format(MELVAVEL.TextTimeFormat, DateTime.Now);
                    EmpOrderModel.IsAddContainerPopupVisible = true;
                });
                return addContainerCommand;
            }
        }

        /// <summary>
        /// Add-container popup: checks the employee in to the entered container now.
        /// </summary>
        public Command ContainerCheckInCommand
        {
            get
            {
                // Takes no parameter; it works on the values GetCheckInDetails and the
                // add-container popup left in EmpOrderModel.
                containerCheckInCommand ??= new Command(async () => await ContainerCheckIn());
                return containerCheckInCommand;
            }
        }

        /// <summary>
        /// Check-in popup row: joins the container item another employee checked in.
        /// </summary>
        public Command JoinCommand
        {
            get
            {
                joinCommand ??= new Command(async (req) =>
                {
                    // Colleague rows get this command in GetCheckInDetails, so the parameter is
                    // the tapped CheckedInEmployee; any other parameter does nothing.
                    if (req is CheckedInEmployee employee)
                    {
                        await JoinContainer(employee);
                    }
                });
                return joinCommand;
            }
        }

        /// <summary>
        /// Checked-in row: opens the check-out form of that item.
        /// </summary>
        public Command CheckOutItemCommand
        {
            get
            {
                checkOutItemCommand ??= new Command(async (req) =>
                {
                    if (req is CheckedInOrderCtrModel item)
                    {
                        // true opens the form editable with the final check-out button;
                        // CheckedOutCommand uses the same load with false.
                        await GetCheckOutData(item, true);
                    }
                });
                return checkOutItemCommand;
            }
        }

        /// <summary>
        /// Checked-out row: shows what was entered at check-out, read only.
        /// </summary>
        public Command CheckedOutCommand
        {
            get
            {
                checkedOutCommand ??= new Command(async (req) =>
                {
                    if (req is CheckedInOrderCtrModel item)
                    {
                        // Passing false makes GetCheckOutData mark the fields read only and hide
                        // the check-out action, so a finished item can be viewed but not sent
                        // again.
                        await GetCheckOutData(item, false);
                    }
                });
                return checkedOutCommand;
            }
        }

        /// <summary>
        /// Opens the photo popup: from a checked-in row for that item, from the check-out form (no
        /// parameter) for the item of the form.
        /// </summary>
        public Command UploadCheckOutImageCommand
        {
            get
            {
                uploadCheckOutImageCommand ??= new Command((req) =>
                {
                    if (req is CheckedInOrderCtrModel item)
                    {
                        // Only a row parameter changes orderCheckInId; when opened from the
                        // check-out form the id already set by GetCheckOutData is kept, so the
                        // photos go to the item of the form.
                        orderCheckInId = Convert.ToString(item.OrderCheckInID);
                    }
                    // Photos and note from an earlier opening are dropped, so each upload starts
                    // empty.
                    EmpOrderModel.ImageList = new ObservableCollection<ImageModel>();
                    EmpOrderModel.CheckOutNote = string.Empty;
                    EmpOrderModel.IsCheckOutImagePopup = true;
                });
                return uploadCheckOutImageCommand;
            }
        }

        /// <summary>
        /// Photo popup: takes a photo with the camera or picks one from the gallery.
        /// </summary>
        public Command AddImageCommand
        {
            get
            {
                addImageCommand ??= new Command(async () =>
                {
                    try
                    {
                        // Cancelling or dismissing the sheet gives a result matching neither key,
                        // so imageBytes stays null and nothing is added.
                        string action = await Application.Current.MainPage.DisplayActionSheet(MELVAVEL.SelectImageFromText, MELVAVEL.TextCancel, null, Constants.KeyCamera, Constants.KeyGallery);
                        byte[] imageBytes = null;
                        if (action == Constants.KeyCamera)
                        {
                            imageBytes = await Utility.TakePhoto();
                        }
                        else if (action == Constants.KeyGallery)
                        {
                            imageBytes = await Utility.ChoosePhoto();
                        }
                        if (imageBytes != null)
                        {
                            // Ids are one more than the highest present, not the count, so they
                            // stay unique after deletions: with ids 1, 2 and 3, deleting 2 and
                            // adding gives 4, where the count plus one would repeat 3.
                            EmpOrderModel.ImageList.Add(new ImageModel
                            {
                                Id = EmpOrderModel.ImageList.Count == 0 ? 1 : EmpOrderModel.ImageList.Max(image => image.Id) + 1,
                                Images = ImageSource.FromStream(() => new MemoryStream(imageBytes)),
                                ImageData = imageBytes,
                                ImageExtn = Constants.jpgText,
                                PreviewImage = PreviewImageCommand,
                                DeleteImage = DeleteImageCommand
                            });
                        }
                    }
                    catch (Exception ex)
                    {
                        Crashes.TrackError(ex);
                    }
                });
                return addImageCommand;
            }
        }

        /// <summary>
        /// Given to every ImageModel; it shows the tapped photo in the preview popup, which the
        /// "Preview" case of ClosePopupCommand closes and clears.
        /// </summary>
        public Command PreviewImageCommand
        {
            get
            {
                previewImageCommand ??= new Command((req) =>
                {
                    if (req is ImageModel image)
                    {
                        PreviewImageSource = image.Images;
                        EmpOrderModel.IsImagePopup = true;
                    }
                });
                return previewImageCommand;
            }
        }

        /// <summary>
        /// Given to every ImageModel; the photo is removed only after the user confirms.
        /// </summary>
        public Command DeleteImageCommand
        {
            get
            {
                deleteImageCommand ??= new Command(async (req) =>
                {
                    try
                    {
                        // DisplayAlert returns true only for the accept button, so No or dismissal
                        // keeps the photo.
                        if (req is ImageModel image && await Application.Current.MainPage.DisplayAlert(MELVAVEL.AlertText, MELVAVEL.TextDeleteAttachment, MELVAVEL.YesText, MELVAVEL.NoText))
                        {
                            EmpOrderModel.ImageList.Remove(image);
                        }
                    }
                    catch (Exception ex)
                    {
                        Crashes.TrackError(ex);
                    }
                });
                return deleteImageCommand;
            }
        }

        /// <summary>
        /// Photo popup: uploads the photos and the note of the item.
        /// </summary>
        public Command UploadImagesCommand
        {
            get
            {
                // UploadImages sends to whatever orderCheckInId holds at the moment of the tap.
                uploadImagesCommand ??= new Command(async () => await UploadImages());
                return uploadImagesCommand;
            }
        }

        /// <summary>
        /// Check-out form: final check-out of the item with the entered counts and times.
        /// </summary>
        public Command FinalCheckOutCommand
        {
            get
            {
                // FinalCheckOut relies on the form fields and orderCheckInId left by
                // GetCheckOutData.
                finalCheckOutCommand ??= new Command(async () => await FinalCheckOut());
                return finalCheckOutCommand;
            }
        }

        /// <summary>
        /// Closes the popup named by the parameter: CheckIn, AddContainer, CheckedIn, CheckOut,
        /// Image or Preview.
        /// </summary>
        public Command ClosePopupCommand
        {
            get
            {
                closePopupCommand ??= new Command((req) =>
                {
                    // Convert.ToString turns a null parameter into an empty string, so a missing
                    // or unknown name matches no case and closes nothing.
                    switch (Convert.ToString(req))
                    {
                        case "CheckIn":
                            // The add-container popup is opened from the check-in popup, so
                            // closing the check-in popup hides it as well.
                            EmpOrderModel.IsAddContainerPopupVisible = false;
                            EmpOrderModel.IsCheckInPopup = false;
                            break;
                        case "AddContainer":
                            EmpOrderModel.IsAddContainerPopupVisible = false;
                            break;
                        case "CheckedIn":
                            EmpOrderModel.IsCheckOutItem = false;
                            break;
                        case "CheckOut":
                            EmpOrderModel.IsCheckOutItemPopup = false;
                            break;
                        case "Image":
                            // Unsent photos are discarded on close, so they are not uploaded for
                            // another item later.
                            EmpOrderModel.ImageList = new ObservableCollection<ImageModel>();
                            EmpOrderModel.IsCheckOutImagePopup = false;
                            break;
                        case "Preview":
                            EmpOrderModel.IsImagePopup = false;
                            // Clearing the source releases the shown image once the preview is
                            // hidden.
                            PreviewImageSource = null;
                            break;
                    }
                });
                return closePopupCommand;
            }
        }
        #endregion

        #region Service Call
        /// <summary>
        /// async void because the constructor starts it.
        /// </summary>
        public async void GetData()
        {
            // Kept separate from GetOrderData so the awaitable version can be reused after
            // check-in, join and check-out.
            await GetOrderData();
        }

        /// <summary>
        /// Loads the order header and its containers.
        /// </summary>
        public async Task GetOrderData()
        {
            try
            {
                // Without a connection the alert shows and the current rows are kept; IsLoading is
                // not touched because it is set only after this check.
                if (!Utility.CheckConnection())
                {
                    Utility.AlertMethod(MELVAVEL.NetworkErrorText, MELVAVEL.NetworkErrorMessageText);
                    return;
                }
                EmpOrderModel.IsLoading = true;
                var response = await Utility.EmployeeDashboardServiceProvider.GetOrderDataByOrderId(orderId, employeeId);
                // A 401 triggers one token refresh and one retry; a second 401 falls through to
                // IsOk, which shows its default alert.
                if (response?.Code == (int)HttpStatusCode.Unauthorized)
                {
                    if (!await RefreshToken())
                    {
                        // RefreshToken has already shown the network alert or moved the app to the
                        // login page, so nothing more is shown here.
                        return;
                    }
                    response = await Utility.EmployeeDashboardServiceProvider.GetOrderDataByOrderId(orderId, employeeId);
                }
                // IsOk shows the alert for a null reply or a non-200 code; a 200 reply without
                // Data returns silently. response.Data is read only after IsOk passed, which needs
                // a non-null response.
                if (!IsOk(response?.Code, response?.Message, response != null) || response.Data == null)
                {
                    return;
                }
                if (response.Data.OrderDetails != null)
                {
                    EmpOrderModel.Customer = response.Data.OrderDetails.Customer;
                    EmpOrderModel.Department = response.Data.OrderDetails.Department;
                    EmpOrderModel.OrderDate = response.Data.OrderDetails.OrderDate;
                    EmpOrderModel.FullAddress = response.Data.OrderDetails.FullAddress;
                    // Start and end time are joined with a hyphen into one display string.
                    EmpOrderModel.CheckInTime = response.Data.OrderDetails.StartTime + "-" + response.Data.OrderDetails.EndTime;
                }
                // The rows are built into a new collection and assigned once, so the view swaps
                // lists in one step; a reply without ContainerItems leaves the screen with no
                // rows.
                var containers = new ObservableCollection<ContainerModel>();
                if (response.Data.ContainerItems != null)
                {
                    foreach (ContainerItem item in response.Data.ContainerItems)
                    {
                        containers.Add(ToContainerModel(item));
                    }
                }
                EmpOrderModel.ContainerList = containers;
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            finally
            {
                EmpOrderModel.IsLoading = false;
            }
        }

        /// <summary>
        /// Loads the counts, the colleagues checked in to the container (to join) and the
        /// container and department lists, then opens the check-in popup.
        /// </summary>
        public async Task GetCheckInDetails(ContainerModel container)
        {
            try
            {
                if (!Utility.CheckConnection())
                {
                    Utility.AlertMethod(MELVAVEL.NetworkErrorText, MELVAVEL.NetworkErrorMessageText);
                    return;
                }
                EmpOrderModel.IsLoading = true;
                // Stored for later steps: ContainerCheckIn uses its department id as fallback, and
                // GetCheckOutData and FinalCheckOut read it after the check-out list is opened.
                EmpOrderModel.containerModel = container;
                string containerId = Convert.ToString(container.OrderContainerID);
                var response = await Utility.EmployeeOrderServiceProvider.GetCheckInDetails(containerId, orderId, employeeId);
                if (response?.Code == (int)HttpStatusCode.Unauthorized)
                {
                    if (!await RefreshToken())
                    {
                        return;
                    }
                    response = await Utility.EmployeeOrderServiceProvider.GetCheckInDetails(containerId, orderId, employeeId);
                }
                if (!IsOk(response?.Code, response?.Message, response != null) || response.Data == null)
                {
                    return;
                }
                ContainerItem item = response.Data.ContainerItem;
                EmpOrderModel.OrderContainerId = container.OrderContainerID;
                // Each popup value prefers the reply's ContainerItem and falls back to the tapped
                // row when the reply has none, so the popup still opens with the row's counts.
                EmpOrderModel.CompanyContainerID = item?.CompanyContainerID ?? container.CompanyContainerID;
                EmpOrderModel.NoOfContainer = item?.NoOfContainer ?? container.NoOfContainer;
                EmpOrderModel.CompanyContainerPopup = item?.CompanyContainer ?? container.CompanyContainer;
                // The department is the item's ContainerDepartment when not empty, else the item's
                // DepartmentName, else the row's department; a null item always leads to the row's
                // value.
                EmpOrderModel.DepartmentName = !string.IsNullOrEmpty(item?.ContainerDepartment) ? item.ContainerDepartment : item?.DepartmentName ?? container.ContainerDepartment;
                // The popup keeps its own copy of the count, while NoOfContainer is the value sent
                // by ContainerCheckIn and JoinContainer.
                EmpOrderModel.NoOfContainerPopup = EmpOrderModel.NoOfContainer;
                EmpOrderModel.PendingPopup = item?.Pending ?? container.Pending;
                EmpOrderModel.CheckInPopup = item?.CheckedIn ?? container.CheckedIn;
                EmpOrderModel.CheckOutPopup = item?.CheckedOut ?? container.CheckedOut;
                EmpOrderModel.CompletedPopup = item?.Completed ?? container.Completed;
                // A new container can be checked in only while some are still pending.
                EmpOrderModel.IsEnabledMoreContainer = EmpOrderModel.PendingPopup > 0;
                // The add-container button is yellow while pending containers remain and grey
                // otherwise.
                EmpOrderModel.BgAddContainer = EmpOrderModel.IsEnabledMoreContainer ? MELVAVEL.TextYellowHexCode : Constants.GreyColor;

                var employees = new ObservableCollection<CheckedInEmployee>();
                if (response.Data.CheckedInEmployees != null)
                {
                    foreach (CheckedInEmployee employee in response.Data.CheckedInEmployees)
                    {
                        // Each colleague row carries JoinCommand, so a tap passes that row to
                        // JoinContainer, which sends its OrderContainerItemID.
                        employee.JoinCommand = JoinCommand;
                        employees.Add(employee);
                    }
                }
                EmpOrderModel.CheckedInEmployeeList = employees;
                EmpOrderModel.IsEmpList = employees.Count > 0;
                // The list shows up to three rows at once and scrolls the rest.
                EmpOrderModel.EmpListHeight = Math.Min(employees.Count, 3) * EmployeeRowHeight;

                // Null lists from the reply become empty pickers instead of null.
                EmpOrderModel.ContainersLst = new ObservableCollection<ContainersList>(response.Data.Containers ?? new List<ContainersList>());
                EmpOrderModel.DepartmentLst = new ObservableCollection<DepartmentList>(response.Data.Departments ?? new List<DepartmentList>());
                int departmentId = item?.ContainerDepartmentID ?? container.ContainerDepartmentID;
                // Picker values are strings, so the current CompanyContainerID is compared as
                // text; with no match the selection is null and ContainerCheckIn will ask for a
                // container type.
                ContainerSelected = EmpOrderModel.ContainersLst.FirstOrDefault(c => c.Value == Convert.ToString(EmpOrderModel.CompanyContainerID));
                // Department values are compared as ints with the item's department id, else the
                // row's; with no match the selection stays empty.
                DepartmentSelected = EmpOrderModel.DepartmentLst.FirstOrDefault(d => d.Value == departmentId);

                // The add-container form is hidden so the check-in popup always opens on its main
                // view.
                EmpOrderModel.IsAddContainerPopupVisible = false;
                EmpOrderModel.IsCheckInPopup = true;
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            finally
            {
                EmpOrderModel.IsLoading = false;
            }
        }

        /// <summary>
        /// Checks the employee in to the entered container; the check-in time is now.
        /// </summary>
        public async Task ContainerCheckIn()
        {
            try
            {
                // Input is checked before the network, so a blank or whitespace-only number alerts
                // even offline; the number is trimmed when sent.
                if (string.IsNullOrWhiteSpace(EmpOrderModel.ContainerNumber))
                {
                    Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.PleaseEnterText + " " + MELVAVEL.TextContainerNumber + ".");
                    return;
                }
                if (ContainerSelected == null)
                {
                    Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.KeySelectContainer);
                    return;
                }
                if (!Utility.CheckConnection())
                {
                    Utility.AlertMethod(MELVAVEL.NetworkErrorText, MELVAVEL.NetworkErrorMessageText);
                    return;
                }
                EmpOrderModel.IsLoading = true;
                // The department falls back from the picked one to the row's id and then to 0;
                // StartTime is the moment of sending, with its Kind set to Unspecified, not the
                // time shown when the form opened.
                var request = new CheckedInRequest
                {
                    OrderID = EmpOrderModel.OrderId,
                    OrderContainerID = EmpOrderModel.OrderContainerId,
                    ContainerNumber = EmpOrderModel.ContainerNumber.Trim(),
                    NoOfContainer = EmpOrderModel.NoOfContainer,
                    CompanyContainerID = EmpOrderModel.CompanyContainerID,
                    ContainerDepartmentID = DepartmentSelected?.Value ?? EmpOrderModel.containerModel?.ContainerDepartmentID ?? 0,
                    StartTime = DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Unspecified),
                    EmployeeId = employeeId
                };
                var response = await Utility.EmployeeOrderServiceProvider.ContainerCheckIn(request);
                if (response?.Code == (int)HttpStatusCode.Unauthorized)
                {
                    if (!await RefreshToken())
                    {
                        return;
                    }
                    response = await Utility.EmployeeOrderServiceProvider.ContainerCheckIn(request);
                }
                // Only the message of the reply is used, so no Data check is needed here.
                if (!IsOk(response?.Code, response?.Message, response != null))
                {
                    return;
                }
                Utility.AlertMethod(MELVAVEL.KeySuccessfull, response.Message);
                EmpOrderModel.IsAddContainerPopupVisible = false;
                EmpOrderModel.IsCheckInPopup = false;
                // Both popups are closed first and the order is reloaded, so the counts and
                // buttons of the rows reflect the new check-in; GetOrderData's own finally already
                // clears IsLoading.
                await GetOrderData();
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            finally
            {
                EmpOrderModel.IsLoading = false;
            }
        }

        /// <summary>
        /// Joins the container item the given colleague is checked in to; the start time is now.
        /// </summary>
        public async Task JoinContainer(CheckedInEmployee employee)
        {
            try
            {
                if (!Utility.CheckConnection())
                {
                    Utility.AlertMethod(MELVAVEL.NetworkErrorText, MELVAVEL.NetworkErrorMessageText);
                    return;
                }
                EmpOrderModel.IsLoading = true;
                // NoOfContainer and CompanyContainerID come from the last GetCheckInDetails, so
                // joining only fits the container whose check-in popup is open, which is the only
                // place the join rows appear.
                var request = new JoinContainerRequest
                {
                    OrderID = EmpOrderModel.OrderId,
                    OrderContainerItemId = employee.OrderContainerItemID,
                    NoOfContainer = EmpOrderModel.NoOfContainer,
                    CompanyContainerID = EmpOrderModel.CompanyContainerID,
                    StartTime = DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Unspecified),
                    EmployeeId = employeeId
                };
                var response = await Utility.EmployeeOrderServiceProvider.JoinContainerCheckIn(request);
                if (response?.Code == (int)HttpStatusCode.Unauthorized)
                {
                    if (!await RefreshToken())
                    {
                        return;
                    }
                    response = await Utility.EmployeeOrderServiceProvider.JoinContainerCheckIn(request);
                }
                if (!IsOk(response?.Code, response?.Message, response != null))
                {
                    return;
                }
                Utility.AlertMethod(MELVAVEL.KeySuccessfull, response.Message);
                EmpOrderModel.IsAddContainerPopupVisible = false;
                EmpOrderModel.IsCheckInPopup = false;
                // Same close-and-reload as after a new check-in.
                await GetOrderData();
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            finally
            {
                EmpOrderModel.IsLoading = false;
            }
        }

        /// <summary>
        /// Loads the employee's checked-in items of the container and opens their list.
        /// </summary>
        public async Task GetCheckedInData(ContainerModel container)
        {
            try
            {
                if (!Utility.CheckConnection())
                {
                    Utility.AlertMethod(MELVAVEL.NetworkErrorText, MELVAVEL.NetworkErrorMessageText);
                    return;
                }
                EmpOrderModel.IsLoading = true;
                // Both are set before the call, so GetCheckOutData later uses this container's id
                // and count even if this load fails.
                EmpOrderModel.containerModel = container;
                EmpOrderModel.OrderContainerId = container.OrderContainerID;
                string containerId = Convert.ToString(container.OrderContainerID);
                var response = await Utility.EmployeeOrderServiceProvider.GetCheckedInData(containerId, orderId, employeeId);
                if (response?.Code == (int)HttpStatusCode.Unauthorized)
                {
                    if (!await RefreshToken())
                    {
                        return;
                    }
                    response = await Utility.EmployeeOrderServiceProvider.GetCheckedInData(containerId, orderId, employeeId);
                }
                if (!IsOk(response?.Code, response?.Message, response != null) || response.Data == null)
                {
                    return;
                }
                // The header is a one-row list: the reply's fresh container when given, else the
                // tapped row.
                EmpOrderModel.CheckedContainerList = new ObservableCollection<ContainerModel>
                {
                    response.Data.ContainerItem != null ? ToContainerModel(response.Data.ContainerItem) : container
                };
                var items = new ObservableCollection<CheckedInOrderCtrModel>();
                if (response.Data.CheckedInOrderContainer != null)
                {
                    foreach (CheckedInOrderContainer checkedIn in response.Data.CheckedInOrderContainer)
                    {
                        // IsCheckedOut and IsCheckOutItem are opposites, so each row offers either
                        // the read-only view of its check-out or the check-out action; the time
                        // text is the date format followed by the time format of the same check-in
                        // moment.
                        items.Add(new CheckedInOrderCtrModel
                        {
                            OrderContainerItemID = checkedIn.OrderContainerItemID,
                            ContainerNumber = checkedIn.ContainerNumber,
                            IsCompleted = checkedIn.IsCompleted,
                            IsCheckOut = checkedIn.IsCheckOut,
                            CheckInTime = checkedIn.CheckInTime,
                            CheckInTimeWithDate = checkedIn.CheckInDateTime.ToString(MELVAVEL.TextDateFormat) + " " + string.Format(MELVAVEL.TextTimeFormat, checkedIn.CheckInDateTime),
                            Note = checkedIn.Note,
                            OrderCheckInID = checkedIn.OrderCheckInID,
                            IsCheckedOut = checkedIn.IsCheckOut,
                            IsCheckOutItem = !checkedIn.IsCheckOut,
                            CheckedOutCommand = CheckedOutCommand,
                            CheckOutItemCommand = CheckOutItemCommand,
                            UploadCheckOutImageCommand = UploadCheckOutImageCommand
                        });
                    }
                }
                EmpOrderModel.CheckedInOrderList = items;
                // Heights follow the same three-row rule as the colleague list: 2 items give 340.
                EmpOrderModel.CheckedInItemHeight = Math.Min(items.Count, 3) * CheckedInRowHeight;
                // The list opens only after the reply was applied; on any early return it stays
                // closed.
                EmpOrderModel.IsCheckOutItem = true;
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            finally
            {
                EmpOrderModel.IsLoading = false;
            }
        }

        /// <summary>
        /// Loads the check-out data of a checked-in item into the check-out form: the counts its pay
        /// type asks, and the check-in and check-out times. canCheckOut false shows a finished
        /// check-out read only.
        /// </summary>
        public async Task GetCheckOutData(CheckedInOrderCtrModel item, bool canCheckOut)
        {
            try
            {
                if (!Utility.CheckConnection())
                {
                    Utility.AlertMethod(MELVAVEL.NetworkErrorText, MELVAVEL.NetworkErrorMessageText);
                    return;
                }
                EmpOrderModel.IsLoading = true;
                // The container id and count come from the container whose list was opened;
                // without a stored container the count is sent as "0".
                string containerId = Convert.ToString(EmpOrderModel.OrderContainerId);
                string count = Convert.ToString(EmpOrderModel.containerModel?.NoOfContainer ?? 0);
                string itemId = Convert.ToString(item.OrderContainerItemID);
                string checkInId = Convert.ToString(item.OrderCheckInID);
                // Only the check-in time goes through CustomerServices.EscapeQueryValue; the other
                // values are passed as they are, on the first call and on the retry.
                string checkInTime = APIServices.Services.CustomerServices.EscapeQueryValue(item.CheckInTime);
                var response = await Utility.EmployeeOrderServiceProvider.GetCheckOutData(containerId, orderId, count, item.ContainerNumber, itemId, checkInId, checkInTime, employeeId);
                if (response?.Code == (int)HttpStatusCode.Unauthorized)
                {
                    if (!await RefreshToken())
                    {
                        return;
                    }
                    response = await Utility.EmployeeOrderServiceProvider.GetCheckOutData(containerId, orderId, count, item.ContainerNumber, itemId, checkInId, checkInTime, employeeId);
                }
                if (!IsOk(response?.Code, response?.Message, response != null) || response.Data == null)
                {
                    return;
                }
                ContainerItemDetails container = response.Data.ContainerItemDetails;
                ItemCheckoutDetails details = response.Data.ItemCheckoutDetails;
                // The id of the reply wins when not empty, else the row's check-in id; this is the
                // id UploadImages and FinalCheckOut later send.
                orderCheckInId = !string.IsNullOrEmpty(details?.OrderCheckInID) ? details.OrderCheckInID : checkInId;
                EmpOrderModel.CheckOutCtnNumber = !string.IsNullOrEmpty(details?.ContainerNumber) ? details.ContainerNumber : item.ContainerNumber;
                EmpOrderModel.CheckOutDepartment = container?.DepartmentName;
                EmpOrderModel.TypeName = container?.PayTypeName;
                // Visibility is set from the pay type before the values, and CheckValidation later
                // checks only the visible fields.
                SetVisibleFields(container?.PayTypeName);
                EmpOrderModel.SkuNumber = details?.Sku;
                EmpOrderModel.Pieces = details?.Pieces;
                EmpOrderModel.Weight = details?.Weight;
                EmpOrderModel.Pallets = details?.Pallet;
                // A foot of 0 shows as an empty field, so for a Per Foot item the check-out cannot
                // pass validation until a number is entered.
                EmpOrderModel.Foot = details == null || details.Foot == 0 ? string.Empty : Convert.ToString(details.Foot);
                // Without details the wait time shows as "0".
                EmpOrderModel.WaitTime = Convert.ToString(details?.WaitTime ?? 0);
                EmpOrderModel.UINote = details?.Note;
                // Counts already entered by a colleague on the same item are shown read only.
                EmpOrderModel.IsFilledByOther = !canCheckOut || (details?.IsCheckedOutByOther ?? false);
                EmpOrderModel.IsCheckOutNoteVisible = true;

                // The start and end dates are set before the times, so the next-day rule of the
                // check-out time compares against this item's check-in.
                DateTime start = details != null && details.StartTime != DateTime.MinValue ? details.StartTime : DateTime.Now;
                // DateTime.MinValue means not set, so an open item takes now as its end; with a
                // check-in at 22:30 the day before, the end date is today and the check-out lands
                // on the next day.
                DateTime end = details != null && details.EndTime != DateTime.MinValue ? details.EndTime : DateTime.Now;
                EmpOrderModel.CheckInStart = start;
                EmpOrderModel.CheckInEnd = end;
                // Seconds are dropped so the pickers hold hours and minutes; FinalCheckOut joins
                // these times back to the dates of CheckInStart and CheckInEnd.
                EmpOrderModel._CheckInTime = new TimeSpan(start.Hour, start.Minute, 0);
                EmpOrderModel._CheckOutTime = new TimeSpan(end.Hour, end.Minute, 0);

                // false hides the check-out action, so the read-only view from CheckedOutCommand
                // cannot submit.
                EmpOrderModel.IsCheckoutPopUpVisible = canCheckOut;
                EmpOrderModel.IsCheckOutItemPopup = true;
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            finally
            {
                EmpOrderModel.IsLoading = false;
            }
        }

        /// <summary>
        /// Uploads the photos taken for the item with the note.
        /// </summary>
        public async Task UploadImages()
        {
            try
            {
                // The empty-list check comes before the network check, so an empty upload alerts
                // even offline.
                if (EmpOrderModel.ImageList == null || EmpOrderModel.ImageList.Count == 0)
                {
                    Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.Pleaseuploadimage);
                    return;
                }
                if (!Utility.CheckConnection())
                {
                    Utility.AlertMethod(MELVAVEL.NetworkErrorText, MELVAVEL.NetworkErrorMessageText);
                    return;
                }
                EmpOrderModel.IsLoading = true;
                // A copy of the photos is taken once, so the retry after a token refresh sends the
                // same photos as the first try.
                List<ImageModel> images = EmpOrderModel.ImageList.ToList();
                // A missing note is sent as an empty string.
                string note = EmpOrderModel.CheckOutNote ?? string.Empty;
                var response = await Utility.EmployeeOrderServiceProvider.UploadImage(orderCheckInId, images, note);
                if (response?.Code == (int)HttpStatusCode.Unauthorized)
                {
                    if (!await RefreshToken())
                    {
                        return;
                    }
                    response = await Utility.EmployeeOrderServiceProvider.UploadImage(orderCheckInId, images, note);
                }
                if (!IsOk(response?.Code, response?.Message, response != null))
                {
                    return;
                }
                // Data is the server's success flag; false shows the processing alert and keeps
                // the popup open with the photos, so the user can try again.
                if (!response.Data)
                {
                    Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.ProcessingRequestText);
                    return;
                }
                Utility.AlertMethod(MELVAVEL.KeySuccessfull, response.Message);
                // Photos and note are cleared only after a confirmed upload.
                EmpOrderModel.ImageList = new ObservableCollection<ImageModel>();
                EmpOrderModel.CheckOutNote = string.Empty;
                EmpOrderModel.IsCheckOutImagePopup = false;
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            finally
            {
                EmpOrderModel.IsLoading = false;
            }
        }

        /// <summary>
        /// Final check-out of the item of the form; then the lists are reloaded.
        /// </summary>
        public async Task FinalCheckOut()
        {
            try
            {
                // Validation is skipped when the fields are read only, because filled by a
                // colleague or opened read only, since the user cannot change them.
                if (!EmpOrderModel.IsFilledByOther && !CheckValidation())
                {
                    return;
                }
                // Times are sent as local wall-clock values without an offset, as at check-in.
                DateTime start = DateTime.SpecifyKind(EmpOrderModel.CheckInStart.Date + EmpOrderModel._CheckInTime, DateTimeKind.Unspecified);
                // Each date is joined with its picked time, so a check-in on day D at 22:00 and a
                // check-out on day D plus one at 06:00 give 8 hours.
                DateTime end = DateTime.SpecifyKind(EmpOrderModel.CheckInEnd.Date + EmpOrderModel._CheckOutTime, DateTimeKind.Unspecified);
                // Compare is positive only when the start is after the end, so that case is
                // rejected, while equal times pass with 0 hours.
                if (DateTime.Compare(start, end) >= 1)
                {
                    Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.TextTimeValid);
                    return;
                }
                if (!Utility.CheckConnection())
                {
                    Utility.AlertMethod(MELVAVEL.NetworkErrorText, MELVAVEL.NetworkErrorMessageText);
                    return;
                }
                EmpOrderModel.IsLoading = true;
                // Hours are rounded to two places and written with the invariant culture, so 09:15
                // to 17:45 gives "8.5" with a dot in every locale; a foot that is not a number is
                // sent as 0.
                var request = new CheckOutRequest
                {
                    SKU = EmpOrderModel.SkuNumber,
                    Pieces = EmpOrderModel.Pieces,
                    Foot = double.TryParse(EmpOrderModel.Foot, out double foot) ? foot : 0,
                    StartTime = start,
                    EndTime = end,
                    WaitTime = EmpOrderModel.WaitTime,
                    Weight = EmpOrderModel.Weight,
                    Pallet = EmpOrderModel.Pallets,
                    Hours = Math.Round((end - start).TotalHours, 2).ToString(CultureInfo.InvariantCulture),
                    Note = EmpOrderModel.UINote,
                    OrderCheckInID = orderCheckInId,
                    EmployeeId = employeeId
                };
                var response = await Utility.EmployeeOrderServiceProvider.FinalCheckOutItem(request);
                if (response?.Code == (int)HttpStatusCode.Unauthorized)
                {
                    if (!await RefreshToken())
                    {
                        return;
                    }
                    response = await Utility.EmployeeOrderServiceProvider.FinalCheckOutItem(request);
                }
                if (!IsOk(response?.Code, response?.Message, response != null))
                {
                    return;
                }
                Utility.AlertMethod(MELVAVEL.KeySuccessfull, response.Message);
                // The form closes, then the checked-in list reloads so the row shows as checked
                // out, and the order reloads so the container counts update.
                EmpOrderModel.IsCheckOutItemPopup = false;
                if (EmpOrderModel.containerModel != null)
                {
                    await GetCheckedInData(EmpOrderModel.containerModel);
                }
                await GetOrderData();
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            finally
            {
                EmpOrderModel.IsLoading = false;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Checks the counts the pay type asks; one alert lists every missing or invalid field.
        /// An empty wait time counts as 0.
        /// </summary>
        public bool CheckValidation()
        {
            // Starts valid and becomes false only when at least one field name was collected.
            bool isValid = true;
            try
            {
                List<string> names = new List<string>();
                if (EmpOrderModel.IsVisibleWaitTime)
                {
                    if (string.IsNullOrEmpty(EmpOrderModel.WaitTime))
                    {
                        // An empty wait time is written back as "0", so the field shows it and
                        // FinalCheckOut sends it.
                        EmpOrderModel.WaitTime = "0";
                    }
                    else if (!Utility.IsValidNumber(EmpOrderModel.WaitTime))
                    {
                        names.Add(MELVAVEL.KeyValidWaitTime);
                    }
                }
                if (EmpOrderModel.IsVisibleSkus)
                {
                    if (string.IsNullOrEmpty(EmpOrderModel.SkuNumber))
                    {
                        names.Add(MELVAVEL.KeySkunumber);
                    }
                    else if (!Utility.IsValidNumber(EmpOrderModel.SkuNumber))
                    {
                        names.Add(MELVAVEL.KeyValidSkunumber);
                    }
                }
                // Pieces, weight and pallets are only checked for being empty, not for being
                // numbers.
                if (EmpOrderModel.IsVisiblePieces && string.IsNullOrEmpty(EmpOrderModel.Pieces))
                {
                    names.Add(MELVAVEL.KeyPieces);
                }
                if (EmpOrderModel.IsVisibleWeight && string.IsNullOrEmpty(EmpOrderModel.Weight))
                {
                    names.Add(MELVAVEL.KeyWeight);
                }
                if (EmpOrderModel.IsVisiblePallets && string.IsNullOrEmpty(EmpOrderModel.Pallets))
                {
                    names.Add(MELVAVEL.KeyPallet);
                }
                // Foot must parse as a double, so an empty field fails too, unlike wait time.
                if (EmpOrderModel.IsVisibleFoot && !double.TryParse(EmpOrderModel.Foot, out _))
                {
                    names.Add("Foot");
                }
                if (names.Count > 0)
                {
                    isValid = false;
                    // "A, B & C" for three names, "A" for one.
                    string formattedString = string.Join(", ", names.Take(names.Count - 1))
                                  + (names.Count > 1 ? " & " : "")
                                  + names.LastOrDefault();
                    // The alert joins PleaseEnterText, the joined names and a period into one
                    // message, so all problems show at once.
                    Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.PleaseEnterText + " " + formattedString + ".");
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return isValid;
        }

        /// <summary>
        /// Shows the check-out fields the pay type asks for.
        /// </summary>
        private void SetVisibleFields(string payType)
        {
            // Pay types are matched as exact, case-sensitive strings; a null or other type hides
            // every field, and CheckValidation then requires nothing.
            EmpOrderModel.IsVisiblePieces = payType is "Flat Rate" or "Per Piece" or "Per Foot";
            EmpOrderModel.IsVisibleWeight = payType is "Per Weight";
            EmpOrderModel.IsVisiblePallets = payType is "Per Pallet";
            EmpOrderModel.IsVisibleFoot = payType is "Per Foot";
            EmpOrderModel.IsVisibleWaitTime = payType is "Flat Rate" or "Per Piece" or "Per Weight" or "Per Pallet" or "Per Sku" or "Per Foot";
            // SKUs show for exactly the pay types that show the wait time, so "Per Sku" gives the
            // SKU and wait-time fields only.
            EmpOrderModel.IsVisibleSkus = EmpOrderModel.IsVisibleWaitTime;
        }

        /// <summary>
        /// A container row of the order; a row is either completed, or offers check-in, and also
        /// check-out while the employee has items of it checked in.
        /// </summary>
        private ContainerModel ToContainerModel(ContainerItem item)
        {
            // A row is completed only when it has containers and all are done: 3 of 3 completes
            // it, while a row with 0 containers never completes and keeps offering check-in.
            bool isCompleted = item.NoOfContainer > 0 && item.Completed >= item.NoOfContainer;
            return new ContainerModel
            {
                OrderID = item.OrderID,
                CompanyContainerID = item.CompanyContainerID,
                CompanyContainer = item.CompanyContainer,
                ContainerDepartment = !string.IsNullOrEmpty(item.ContainerDepartment) ? item.ContainerDepartment : item.DepartmentName,
                NoOfContainer = item.NoOfContainer,
                Pending = item.Pending,
                Completed = item.Completed,
                CheckedIn = item.CheckedIn,
                CheckedOut = item.CheckedOut,
                ContainerNumber = item.ContainerNumber,
                EmployeeID = item.EmployeeID,
                OrderContainerID = item.OrderContainerID,
                ContainerCompleted = item.ContainerCompleted,
                Department = item.DepartmentName,
                ContainerDepartmentID = item.ContainerDepartmentID,
                IsCheckOutCompleted = isCompleted,
                IsCheckInPending = !isCompleted,
                IsCheckOutPending = item.CheckedIn > item.CheckedOut,
                CheckInCommand = CheckInCommand,
                CheckOutCommand = CheckOutCommand
            };
        }

        /// <summary>
        /// True for code 200; otherwise shows the alert for the code (a null reply included).
        /// </summary>
        private static bool IsOk(int? code, string message, bool hasResponse)
        {
            // A null reply gets the processing alert before the code is looked at.
            if (!hasResponse)
            {
                Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.ProcessingRequestText);
                return false;
            }
            switch (code)
            {
                // Only 200 counts as success; 500 and every other code show fixed texts, and only
                // 400 shows the server's own message.
                case (int)HttpStatusCode.OK:
                    return true;
                case (int)HttpStatusCode.InternalServerError:
                    Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.InternalServerErrorMessage);
                    break;
                case (int)HttpStatusCode.BadRequest:
                    Utility.AlertMethod(MELVAVEL.AlertText, message);
                    break;
                // A 401 that is still there after the retry ends up here as well.
                default:
                    Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.DefaultMessage);
                    break;
            }
            return false;
        }

        /// <summary>
        /// Renews the access token after a 401; when that fails the app returns to the login page.
        /// </summary>
        private static async Task<bool> RefreshToken()
        {
            // Offline, the refresh is not tried, the network alert shows, and the caller gives up
            // on its request.
            if (!Utility.CheckConnection())
            {
                Utility.AlertMethod(MELVAVEL.NetworkErrorText, MELVAVEL.NetworkErrorMessageText);
                return false;
            }
            LoginResponse result = await Utility.ServiceProvider.RefreshToken();
            // A null reply or any code but 200 replaces the main page with a new login navigation
            // page, which leaves this modal screen behind.
            if (result != null && result.Code == (int)HttpStatusCode.OK)
            {
                return true;
            }
            Application.Current.MainPage = new NavigationPage(new LoginPage());
            return false;
        }
        #endregion
    }
}
