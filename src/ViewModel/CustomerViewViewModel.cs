/*
 * Drives a .NET MAUI customer order screen. On construction it loads an order summary and its
 * container rows. Each row gets commands that open either a detail popup for one container or a
 * list of inner entries with images. Almost every property raises OnPropertyChanged so bound views
 * update, and pay type strings decide which measurement fields are visible. Most server calls
 * follow one pattern: check the connection, call a service on Utility, branch on the returned Code
 * (OK fills state, Unauthorized refreshes the token and repeats, others show an alert), and log
 * exceptions to App Center Crashes. In the detail flow, OrderDetailCommand opens the popup,
 * GetCompletedOrder fills it, and CloseCommand switches to edit mode, validates and saves through
 * UpdateCompletedOrder, or approves through ApproveOrderContainerItem.
 */
using BELVEVAN.APIServices.APIModels.RequestModels;
using BELVEVAN.APIServices.APIModels.ResponseModels;
using BELVEVAN.Helper;
using BELVEVAN.LanguageResources;
using BELVEVAN.Models;
using Microsoft.AppCenter.Crashes;
using System.Collections.ObjectModel;
using System.Globalization;

namespace BELVEVAN.ViewModel
{
    /// <summary>
    /// Holds all state for one order view. Because the constructor starts the load, creating an
    /// instance triggers a network request right away.
    /// </summary>
    public class CustomerViewViewModel : BindableObject
    {

        /// <summary>
        /// Choices for the container picker in the detail popup. GetCompletedOrder replaces this
        /// with a fresh collection each time it opens a container, so entries from an earlier
        /// container never mix in.
        /// </summary>
        private ObservableCollection<ContainersList> containersLst;
        public ObservableCollection<ContainersList> ContainersLst
        {
            get { return containersLst; }
            set
            {
                containersLst = value;
                OnPropertyChanged(nameof(ContainersLst));
            }
        }

        private ObservableCollection<ContainerTypeList> containerTypePickerItemSource;
        public ObservableCollection<ContainerTypeList> ContainerTypePickerItemSource
        {
            get { return containerTypePickerItemSource; }
            set
            {
                containerTypePickerItemSource = value;
                OnPropertyChanged(nameof(ContainerTypePickerItemSource));
            }
        }


        private ContainerTypeList selectedType;
        /// <summary>
        /// Choosing a type also updates IsVisiblePieces. For example, a selected Value of 1 sets
        /// IsVisiblePieces false and a Value of 2 sets it true. A null value leaves IsVisiblePieces
        /// as it was and only raises the change for SelectedType.
        /// </summary>
        public ContainerTypeList SelectedType
        {
            get { return selectedType; }
            set
            {
                selectedType = value;
                if (value != null)
                {
                    if (value.Value == 1)
                        IsVisiblePieces = false;
                    else
                        IsVisiblePieces = true;
                }

                OnPropertyChanged(nameof(SelectedType));
            }
        }


        /// <summary>
        /// Set from two places: the SelectedType setter and the pay type switch in
        /// GetCompletedOrder. Whichever of them runs last decides the value.
        /// </summary>
        private bool isVisiblePieces;
        public bool IsVisiblePieces
        {
            get { return isVisiblePieces; }
            set
            {
                isVisiblePieces = value;
                OnPropertyChanged(nameof(IsVisiblePieces));
            }
        }

        /// <summary>
        /// Only the Per Foot pay type in GetCompletedOrder turns this on. The other named pay types
        /// in that switch turn it off.
        /// </summary>
        private bool isVisibleFoot;
        public bool IsVisibleFoot
        {
            get { return isVisibleFoot; }
            set
            {
                isVisibleFoot = value;
                OnPropertyChanged(nameof(IsVisibleFoot));
            }
        }

        /// <summary>
        /// Holds the raw pay type string loaded by GetCompletedOrder. UpdateCompletedOrder sends it
        /// back unchanged as request.PayType.
        /// </summary>
        private string typeName;
        public string TypeName
        {
            get { return typeName; }
            set
            {
                typeName = value;
                OnPropertyChanged(nameof(TypeName));
            }
        }

        /// <summary>
        /// This flag and the other visibility flags below follow the same pay type mapping that
        /// GetOrderInnerData applies to each inner item. Here they apply to the single container
        /// shown in the detail popup.
        /// </summary>
        private bool isVisibleSkus;
        public bool IsVisibleSkus
        {
            get { return isVisibleSkus; }
            set
            {
                isVisibleSkus = value;
                OnPropertyChanged(nameof(IsVisibleSkus));
            }
        }

        private bool isVisibleWaitTime;
        public bool IsVisibleWaitTime
        {
            get { return isVisibleWaitTime; }
            set
            {
                isVisibleWaitTime = value;
                OnPropertyChanged(nameof(IsVisibleWaitTime));
            }
        }

        private bool isVisibleWeight;
        public bool IsVisibleWeight
        {
            get { return isVisibleWeight; }
            set
            {
                isVisibleWeight = value;
                OnPropertyChanged(nameof(IsVisibleWeight));
            }
        }

        private bool isVisiblePallets;
        public bool IsVisiblePallets
        {
            get { return isVisiblePallets; }
            set
            {
                isVisiblePallets = value;
                OnPropertyChanged(nameof(IsVisiblePallets));
            }
        }

        /// <summary>
        /// Kept as text for binding. GetCompletedOrder fills it with Convert.ToString of the server
        /// value, and UpdateCompletedOrder sends the text back as it stands.
        /// </summary>
        private string weight;
        public string Weight
        {
            get { return weight; }
            set
            {
                weight = value;
                OnPropertyChanged(nameof(Weight));
            }
        }

        /// <summary>
        /// Like Weight, this stays text on both load and save, passing through Convert.ToString
        /// each way.
        /// </summary>
        private string pallets;
        public string Pallets
        {
            get { return pallets; }
            set
            {
                pallets = value;
                OnPropertyChanged(nameof(Pallets));
            }
        }

        /// <summary>
        /// Filled only inside the ContainersList check in GetCompletedOrder, so departments load
        /// only when the container list is present too.
        /// </summary>
        private ObservableCollection<DepartmentList> departmentsLst;
        public ObservableCollection<DepartmentList> DepartmentsLst
        {
            get { return departmentsLst; }
            set
            {
                departmentsLst = value;
                OnPropertyChanged(nameof(DepartmentsLst));
            }
        }

        /// <summary>
        /// Rows of the main list. GetCustomerDetails swaps in a new collection before each request,
        /// so after a failed call the list is empty and IsDashboard becomes true.
        /// </summary>
        private ObservableCollection<CustomerContainerDetails> customerList;
        public ObservableCollection<CustomerContainerDetails> CustomerList
        {
            get { return customerList; }
            set
            {
                customerList = value;
                OnPropertyChanged(nameof(CustomerList));
            }
        }

        /// <summary>
        /// GetOrderInnerData starts each load from a new empty collection, so entries from one
        /// container never stay behind for the next.
        /// </summary>
        private ObservableCollection<InnerData> innerDataList;
        public ObservableCollection<InnerData> InnerDataList
        {
            get { return innerDataList; }
            set
            {
                innerDataList = value;
                OnPropertyChanged(nameof(InnerDataList));
            }
        }

        /// <summary>
        /// Reset both before a fetch in GetContainerImage and by CloseImagePopupCommand, so images
        /// from one container never carry over to another.
        /// </summary>
        private ObservableCollection<ImageModel> imageList;
        public ObservableCollection<ImageModel> ImageList
        {
            get { return imageList; }
            set
            {
                imageList = value;
                OnPropertyChanged(nameof(ImageList));
            }
        }


        /// <summary>
        /// Found by matching each entry's Value against the server's CompanyContainerID.
        /// FirstOrDefault leaves it null when no entry matches. UpdateCompletedOrder reads its
        /// Value when building the request.
        /// </summary>
        private ContainersList companyContainersSelected;
        public ContainersList CompanyContainersSelected
        {
            get { return companyContainersSelected; }
            set
            {
                companyContainersSelected = value;
                OnPropertyChanged(nameof(CompanyContainersSelected));
            }
        }
        /// <summary>
        /// Found after converting ContainerDepartmentID with Convert.ToInt32. It is null when no
        /// department entry has that Value.
        /// </summary>
        private DepartmentList companyDepartmentSelected;
        public DepartmentList CompanyDepartmentSelected
        {
            get { return companyDepartmentSelected; }
            set
            {
                companyDepartmentSelected = value;
                OnPropertyChanged(nameof(CompanyDepartmentSelected));
            }
        }

        /// <summary>
        /// Raised around each awaited load. The command handlers also reset it in their finally
        /// blocks, so an exception thrown during a load cannot leave it on.
        /// </summary>
        private bool isLoading;
        public bool IsLoading
        {
            get { return isLoading; }
            set
            {
                isLoading = value;
                OnPropertyChanged(nameof(IsLoading));
            }
        }

        /// <summary>
        /// GetOrderInnerData turns this on as soon as data arrives, even when the data holds no
        /// items. Only CloseCommand with parameter 6 turns it off.
        /// </summary>
        private bool isInnerEmpoyee;
        public bool IsInnerEmpoyee
        {
            get { return isInnerEmpoyee; }
            set
            {
                isInnerEmpoyee = value;
                OnPropertyChanged(nameof(IsInnerEmpoyee));
            }
        }

        /// <summary>
        /// Loaded from OrderDetails.IsApproved, where it also sets IsShow to its inverse. It is
        /// sent back on save, and ClearItems resets it to false.
        /// </summary>
        private bool isApproved;
        public bool IsApproved
        {
            get { return isApproved; }
            set
            {
                isApproved = value;
                OnPropertyChanged(nameof(IsApproved));
            }
        }


        /// <summary>
        /// Backs IsCheckOutItemPopup, the detail popup flag. OrderDetailCommand and
        /// GetCompletedOrder set it. CloseCommand case 1 and a successful approval clear it.
        /// </summary>
        private bool isCheckOutPopup;
        public bool IsCheckOutItemPopup
        {
            get { return isCheckOutPopup; }
            set
            {
                isCheckOutPopup = value;
                OnPropertyChanged(nameof(IsCheckOutItemPopup));
            }
        }


        /// <summary>
        /// Edit mode for the popup. CloseCommand case 2 turns it on and swaps the Edit button for
        /// Save. A successful save, a confirmed approval, or closing the popup turns it off.
        /// </summary>
        private bool isEdit;
        public bool IsEdit
        {
            get { return isEdit; }
            set
            {
                isEdit = value;
                OnPropertyChanged(nameof(IsEdit));
            }
        }

        private bool isSaveButton;
        public bool IsSaveButton
        {
            get { return isSaveButton; }
            set
            {
                isSaveButton = value;
                OnPropertyChanged(nameof(IsSaveButton));
            }
        }

        private bool isEditButton;
        public bool IsEditButton
        {
            get { return isEditButton; }
            set
            {
                isEditButton = value;
                OnPropertyChanged(nameof(IsEditButton));
            }
        }


        /// <summary>
        /// Set at the end of GetCustomerDetails. It is true when the list ends up with no rows and
        /// false when it holds at least one.
        /// </summary>
        private bool isDashboard;
        public bool IsDashboard
        {
            get { return isDashboard; }
            set
            {
                isDashboard = value;
                OnPropertyChanged(nameof(IsDashboard));
            }
        }


        /// <summary>
        /// Set only by GetCompletedOrder, as the inverse of the loaded IsApproved. For example, an
        /// approved item gives IsShow false.
        /// </summary>
        private bool isShow;
        public bool IsShow
        {
            get { return isShow; }
            set
            {
                isShow = value;
                OnPropertyChanged(nameof(IsShow));
            }
        }

        /// <summary>
        /// GetContainerImage sets this true only once at least one image has been added.
        /// CloseImagePopupCommand sets it false again.
        /// </summary>
        private bool isImagePopup;
        public bool IsImagePopup
        {
            get { return isImagePopup; }
            set
            {
                isImagePopup = value;
                OnPropertyChanged(nameof(IsImagePopup));
            }
        }


        private string customer;
        public string Customer
        {
            get { return customer; }
            set
            {
                customer = value;
                OnPropertyChanged(nameof(Customer));
            }
        }

        /// <summary>
        /// Taken from the containerNumber argument of GetCompletedOrder, not from the response.
        /// CheckValidation requires it, and the save sends it as ContainerNumber.
        /// </summary>
        private string checkOutCtnNumber;
        public string CheckOutCtnNumber
        {
            get { return checkOutCtnNumber; }
            set
            {
                checkOutCtnNumber = value;
                OnPropertyChanged(nameof(CheckOutCtnNumber));
            }
        }

        private string payType;
        public string PayType
        {
            get { return payType; }
            set
            {
                payType = value;
                OnPropertyChanged(nameof(PayType));
            }
        }

        /// <summary>
        /// Stored as text and converted with Convert.ToInt32 on save. CheckValidation and
        /// ClearItems put "0" in when it is empty, so an empty field is saved as 0.
        /// </summary>
        private string waitTime;
        public string WaitTime
        {
            get { return waitTime; }
            set
            {
                waitTime = value;
                OnPropertyChanged(nameof(WaitTime));
            }
        }


        /// <summary>
        /// Parsed with Convert.ToDateTime from OrderDetails.CheckInDate. The save does not read it;
        /// it builds its dates from CheckInStart and CheckInEnd instead.
        /// </summary>
        private DateTime checkInDate;
        public DateTime CheckInDate
        {
            get { return checkInDate; }
            set
            {
                checkInDate = value;
                OnPropertyChanged(nameof(CheckInDate));
            }
        }

        private DateTime checkOutDate;
        public DateTime CheckOutDate
        {
            get { return checkOutDate; }
            set
            {
                checkOutDate = value;
                OnPropertyChanged(nameof(CheckOutDate));
            }
        }

        /// <summary>
        /// Stored as form text and converted with Convert.ToInt32 on save. CheckValidation checks
        /// first that it is present and passes Utility.IsValidNumber.
        /// </summary>
        private string skuNumber;
        public string SkuNumber
        {
            get { return skuNumber; }
            set
            {
                skuNumber = value;
                OnPropertyChanged(nameof(SkuNumber));
            }
        }

        /// <summary>
        /// CheckValidation requires this field to be non-empty. It is sent as text, not converted
        /// to a number.
        /// </summary>
        private string pieces;
        public string Pieces
        {
            get { return pieces; }
            set
            {
                pieces = value;
                OnPropertyChanged(nameof(Pieces));
            }
        }

        private string foot;
        public string Foot
        {
            get { return foot; }
            set
            {
                foot = value;
                OnPropertyChanged(nameof(Foot));
            }
        }


        private string note;
        public string Note
        {
            get { return note; }
            set
            {
                note = value;
                OnPropertyChanged(nameof(Note));
            }
        }

        /// <summary>
        /// Display text made by Utility.ConvertUTCToLocal from OrderDetails.StartTime. It is sent
        /// back as request.CheckInTime. The start timestamp itself comes from CheckInStart and
        /// _CheckInTime, not from this text.
        /// </summary>
        private string checkIntime;
        public string CheckIntime
        {
            get { return checkIntime; }
            set
            {
                checkIntime = value;
                OnPropertyChanged(nameof(CheckIntime));
            }
        }

        private string checkOutTime;
        public string CheckOutTime
        {
            get { return checkOutTime; }
            set
            {
                checkOutTime = value;
                OnPropertyChanged(nameof(CheckOutTime));
            }
        }

        /// <summary>
        /// Stored as text and converted with Convert.ToInt32 on save. CloseCommand case 3 also
        /// passes it to ApproveOrderContainerItem.
        /// </summary>
        private string orderContainerItemID;
        public string OrderContainerItemID
        {
            get { return orderContainerItemID; }
            set
            {
                orderContainerItemID = value;
                OnPropertyChanged(nameof(OrderContainerItemID));
            }
        }

        private string orderCheckInID;
        public string OrderCheckInID
        {
            get { return orderCheckInID; }
            set
            {
                orderCheckInID = value;
                OnPropertyChanged(nameof(OrderCheckInID));
            }
        }

        private string department;
        public string Department
        {
            get { return department; }
            set
            {
                department = value;
                OnPropertyChanged(nameof(Department));
            }
        }

        /// <summary>
        /// Header text of the form "start/end", built by GetCustomerDetails from OrderData. For
        /// example, StartTime "08:00" and EndTime "17:00" give "08:00/17:00".
        /// </summary>
        private string startTime;
        public string StartTime
        {
            get { return startTime; }
            set
            {
                startTime = value;
                OnPropertyChanged(nameof(StartTime));
            }
        }


        /// <summary>
        /// True only when OrderData.Status equals the MELVAVEL.InProgress text exactly.
        /// </summary>
        private bool isForcefullyCompleteBtnVisible;
        public bool IsForcefullyCompleteBtnVisible
        {
            get { return isForcefullyCompleteBtnVisible; }
            set
            {
                isForcefullyCompleteBtnVisible = value;
                OnPropertyChanged(nameof(IsForcefullyCompleteBtnVisible));
            }
        }

        private string endTime;
        public string EndTime
        {
            get { return endTime; }
            set
            {
                endTime = value;
                OnPropertyChanged(nameof(EndTime));
            }
        }

        private string orderDate;
        public string OrderDate
        {
            get { return orderDate; }
            set
            {
                orderDate = value;
                OnPropertyChanged(nameof(OrderDate));
            }
        }

        private string fullAddress;
        public string FullAddress
        {
            get { return fullAddress; }
            set
            {
                fullAddress = value;
                OnPropertyChanged(nameof(FullAddress));
            }
        }


        /// <summary>
        /// Read from response.Data itself rather than from OrderDetails, and sent back unchanged on
        /// save.
        /// </summary>
        private int orderStatusID;
        public int OrderStatusID
        {
            get { return orderStatusID; }
            set
            {
                orderStatusID = value;
                OnPropertyChanged(nameof(OrderStatusID));
            }
        }

        private TimeSpan _checkInTime;
        /// <summary>
        /// Time-of-day half of the start. UpdateCompletedOrder adds it to CheckInStart.Date, so
        /// changing it changes only the hour and minute of the saved start, never the day.
        /// </summary>
        public TimeSpan _CheckInTime
        {
         
            get { return _checkInTime; }
            set
            {
                _checkInTime = value;
                OnPropertyChanged(nameof(_CheckInTime));
            }
        }

        private TimeSpan _checkOutTime;
        /// <summary>
        /// Time-of-day half of the end. It is added to CheckInEnd.Date in the same way, so it moves
        /// only the clock time of the saved end.
        /// </summary>
        public TimeSpan _CheckOutTime
        {

            get { return _checkOutTime; }
            set
            {
                _checkOutTime = value;
                OnPropertyChanged(nameof(_CheckOutTime));
            }
        }

        private DateTime checkStartTime;
        /// <summary>
        /// Supplies the date half of the saved start. UpdateCompletedOrder uses only its .Date, so
        /// any time stored in it is ignored.
        /// </summary>
        public DateTime CheckInStart
        {

            get { return checkStartTime; }
            set
            {
                checkStartTime = value;
                OnPropertyChanged(nameof(CheckInStart));
            }
        }

        private DateTime checkInEndTime;
        /// <summary>
        /// Supplies the date half of the saved end. It is loaded from OrderDetails.EndTime, and
        /// only its .Date is used on save.
        /// </summary>
        public DateTime CheckInEnd
        {

            get { return checkInEndTime; }
            set
            {
                checkInEndTime = value;
                OnPropertyChanged(nameof(CheckInEnd));
            }
        }

        private DateTime compStartTime;
        /// <summary>
        /// Loaded from OrderDetails.StartTime and copied into request.StartTime first.
        /// UpdateCompletedOrder then overwrites that with the recombined date and time, so the
        /// value sent comes from CheckInStart and _CheckInTime.
        /// </summary>
        public DateTime CompStartTime
        {

            get { return compStartTime; }
            set
            {
                compStartTime = value;
                OnPropertyChanged(nameof(CompStartTime));
            }
        }

        private DateTime compEndTime;
        /// <summary>
        /// Loaded from OrderDetails.EndTime. On save it fills request.EndTime only until the
        /// recombined end replaces it.
        /// </summary>
        public DateTime CompEndTime
        {

            get { return compEndTime; }
            set
            {
                compEndTime = value;
                OnPropertyChanged(nameof(CompEndTime));
            }
        }

        /// <summary>
        /// GetData is async void, so the constructor returns before any data arrives. The view
        /// first sees IsLoading turn true, then the list fills in.
        /// </summary>
        public CustomerViewViewModel()
        {
            GetData();
        }
        /// <summary>
        /// Wraps GetCustomerDetails with the IsLoading flag. Because it is async void, callers such
        /// as UpdateCompletedOrder start a reload without waiting for it. GetCustomerDetails
        /// catches its own exceptions, so IsLoading is cleared once it returns.
        /// </summary>
        public async void GetData()
        {
            if (Utility.CheckConnection())
            {
                IsLoading = true;
                await GetCustomerDetails();
                IsLoading = false;
            }
            else
            {
                Utility.AlertMethod(MELVAVEL.NetworkErrorText, MELVAVEL.NetworkErrorMessageText);
            }
        }

        /// <summary>
        /// Loads the order summary and its container rows for View.CustomerView.OrderId. It wires
        /// each row to this view model's commands and finishes by setting IsDashboard from the row
        /// count.
        /// </summary>
        public async Task GetCustomerDetails()
        {
            try
            {
                if (Utility.CheckConnection())
                {

                    // A new collection replaces the old one before the request, so a failed call
                    // leaves an empty list rather than stale rows.
                    CustomerList = new ObservableCollection<CustomerContainerDetails>();

                    // The first argument is an empty string; the order itself is chosen by
                    // View.CustomerView.OrderId.
                    var response = await Utility.CustomerServiceProvider.GetCustomerViewData(string.Empty, View.CustomerView.OrderId);
                    if (response != null)
                    {
                        if (response.Code == (int)System.Net.HttpStatusCode.OK)
                        {
                            if (response.Data != null)
                            {
                                // Summary fields are copied only when OrderData is present;
                                // otherwise they keep their earlier values.
                                if (response.Data.OrderData != null)
                                {
                                    Customer = response.Data.OrderData.Customer;
                                    Department = response.Data.OrderData.Department;
                                    OrderDate = response.Data.OrderData.OrderDate;
                                    FullAddress = response.Data.OrderData.FullAddress;
                                    StartTime = response.Data.OrderData.StartTime + "/" + response.Data.OrderData.EndTime;
                                    // Compares against the localized MELVAVEL.InProgress text, so
                                    // the button shows only on an exact string match.
                                    IsForcefullyCompleteBtnVisible = response.Data.OrderData.Status == MELVAVEL.InProgress ? true : false;

                                }
                                if (response.Data.ContainerDetails != null)
                                {
                                    // Each row receives the shared command instances and the view
                                    // flag. Tapping a row's buttons runs OrderDetailCommand or
                                    // ViewInnerDataCommand, both of which expect the row object as
                                    // their parameter.
                                    foreach (var item in response.Data.ContainerDetails)
                                    {
                                        item.IsView = View.CustomerView.IsView;
                                        item.ViewOrderCommand = OrderDetailCommand;
                                        item.ViewInnerCommand = ViewInnerDataCommand;
                                        // Times arrive in UTC and are turned into local display
                                        // text. The end is converted only when ScheduledEndTime
                                        // has text; otherwise CheckOutTime keeps whatever value
                                        // the row came with.
                                        item.CheckInTime = Utility.ConvertUTCToLocal(item.ScheduledStartDateTime);
                                        if (!string.IsNullOrEmpty(item.ScheduledEndTime))
                                        {
                                            item.CheckOutTime = Utility.ConvertUTCToLocal(item.ScheduledEndDateTime);
                                        }
                                        CustomerList.Add(item);
                                    }
                                }
                            }
                        }
                        else if (response.Code == (int)System.Net.HttpStatusCode.BadRequest)
                        {
                            // A BadRequest shows the server's own message rather than a fixed
                            // text.
                            Utility.AlertMethod(MELVAVEL.AlertText, response.Message);
                        }
                        else if (response.Code == (int)System.Net.HttpStatusCode.Unauthorized)
                        {
                            // On an expired session the token is refreshed and the whole step runs
                            // again, so its result is shown.
                            if (Utility.CheckConnection())
                            {
                                LoginResponse access = null;
                                access = await Utility.ServiceProvider.RefreshToken();

                                if (access != null && access.Code == 200)
                                {
                                    await GetCustomerDetails();
                                }
                            }
                            else
                            {
                                Utility.AlertMethod(MELVAVEL.NetworkErrorText, MELVAVEL.NetworkErrorMessageText);
                            }
                        }
                        else
                        {
                            Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.ProcessingRequestText);
                        }
                    }
                    else
                    {
                        Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.ProcessingRequestText);
                    }

                    // Runs after every response branch, including errors and the token retry, so
                    // IsDashboard matches the list as it finally stands.
                    if (CustomerList.Count > 0)
                        IsDashboard = false;
                    else
                        IsDashboard = true;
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
           
        }

        /// <summary>
        /// Loads the inner entries for one container row and sets each entry's visible fields from
        /// its pay type. The list and IsInnerEmpoyee feed the inner-data view.
        /// </summary>
        public async Task GetOrderInnerData(string orderid, string orderContainerItemId)
        {
            try
            {
                if (Utility.CheckConnection())
                {

                    InnerDataList = new ObservableCollection<InnerData>();
                    var response = await Utility.CustomerServiceProvider.GetOrderInnerData(orderid, orderContainerItemId);
                    if (response != null)
                    {
                        if (response.Code == (int)System.Net.HttpStatusCode.OK)
                        {
                            if (response.Data != null)
                            {
                                // Set as soon as Data is non-null, even when it holds no entries.
                                IsInnerEmpoyee = true;

                                foreach (var item in response.Data)
                                {
                                    // A null or empty PayType skips the switch, so the item keeps
                                    // the visibility flags it arrived with.
                                    if (!string.IsNullOrEmpty(item.PayType))
                                    {
                                        // Flat Rate, Per Piece and Per Foot show pieces, Per
                                        // Weight shows weight, and Per Pallet shows pallets. Per
                                        // Sku shows neither of these. Every named type shows wait
                                        // time and SKUs. Any other string hides all five. Matching
                                        // is exact and case-sensitive, so "per piece" falls to the
                                        // default and hides everything.
                                        switch (item.PayType)
                                        {
                                            case "Flat Rate":
                                                item.IsVisiblePieces = true;
                                                item.IsVisibleWeight = false;
                                                item.IsVisiblePallets = false;
                                                item.IsVisibleWaitTime = true;
                                                item.IsVisibleSkus = true;
                                                break;
                                            case "Per Piece":
                                                item.IsVisiblePieces = true;
                                                item.IsVisibleWeight = false;
                                                item.IsVisiblePallets = false;
                                                item.IsVisibleWaitTime = true;
                                                item.IsVisibleSkus = true;
                                                break;
                                            case "Per Weight":
                                                item.IsVisiblePieces = false;
                                                item.IsVisibleWeight = true;
                                                item.IsVisiblePallets = false;
                                                item.IsVisibleWaitTime = true;
                                                item.IsVisibleSkus = true;
                                                break;
                                            case "Per Pallet":
                                                item.IsVisiblePieces = false;
                                                item.IsVisibleWeight = false;
                                                item.IsVisiblePallets = true;
                                                item.IsVisibleWaitTime = true;
                                                item.IsVisibleSkus = true;
                                                break;
                                            case "Per Sku":
                                                item.IsVisiblePieces = false;
                                                item.IsVisibleWeight = false;
                                                item.IsVisiblePallets = false;
                                                item.IsVisibleWaitTime = true;
                                                item.IsVisibleSkus = true;
                                                break;
                                            case "Per Foot":
                                                item.IsVisiblePieces = true;
                                                item.IsVisibleWeight = false;
                                                item.IsVisiblePallets = false;
                                                item.IsVisibleWaitTime = true;
                                                item.IsVisibleSkus = true;
                                                break;
                                            default:
                                                item.IsVisiblePieces = false;
                                                item.IsVisibleWeight = false;
                                                item.IsVisiblePallets = false;
                                                item.IsVisibleWaitTime = false;
                                                item.IsVisibleSkus = false;
                                                break;
                                        }
                                    }

                                    // The image button appears only when ApprovedImageCount is
                                    // above zero: 0 hides it and 3 shows it. ViewImage is bound to
                                    // the shared ViewImageCommand.
                                    item.IsViewImage = item.ApprovedImageCount > 0 ? true : false;
                                    item.ViewImage = ViewImageCommand;
                                    InnerDataList.Add(item);
                                }
                            }
                        }
                        else if (response.Code == (int)System.Net.HttpStatusCode.BadRequest)
                        {
                            Utility.AlertMethod(MELVAVEL.AlertText, response.Message);

                        }
                        else if (response.Code == (int)System.Net.HttpStatusCode.Created)
                        {
                            // Created is treated as a message to show, not as a success that fills
                            // the list.
                            Utility.AlertMethod(MELVAVEL.AlertText, response.Message);
                        }
                        else if (response.Code == (int)System.Net.HttpStatusCode.Unauthorized)
                        {
                            // On an expired session the token is refreshed and the whole step runs
                            // again, so its result is shown.
                            if (Utility.CheckConnection())
                            {
                                LoginResponse access = null;
                                access = await Utility.ServiceProvider.RefreshToken();

                                if (access != null && access.Code == 200)
                                {
                                    await GetOrderInnerData(orderid, orderContainerItemId);
                                }
                            }
                            else
                            {
                                Utility.AlertMethod(MELVAVEL.NetworkErrorText, MELVAVEL.NetworkErrorMessageText);
                            }
                        }
                        else
                        {
                            Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.ProcessingRequestText);
                        }
                    }
                    else
                    {
                        Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.ProcessingRequestText);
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
        }

        /// <summary>
        /// Fills the detail popup for one container: the picker lists, the fields visible for its
        /// pay type, and the editable values. It then selects the matching container and
        /// department.
        /// </summary>
        public async Task GetCompletedOrder(string orderid, string orderContainerItemId, string containerNumber)
        {
            try
            {
                if (Utility.CheckConnection())
                {
                    // Both picker sources are replaced before the call, so their contents always
                    // belong to this container.
                    ContainersLst = new ObservableCollection<ContainersList>();
                    DepartmentsLst = new ObservableCollection<DepartmentList>();

                    var response = await Utility.CustomerServiceProvider.GetCompletedOrderDetails(orderid, orderContainerItemId, containerNumber);
                    if (response != null)
                    {
                        if (response.Code == (int)System.Net.HttpStatusCode.OK)
                        {
                            if (response.Data != null)
                            {
                                if (response.Data.ContainersList != null)
                                {
                                    foreach (var item in response.Data.ContainersList)
                                    {
                                        ContainersLst.Add(item);
                                    }
                                    // This loop sits inside the ContainersList check, so
                                    // departments load only when the container list is present as
                                    // well.
                                    foreach (var depItem in response.Data.DepartmentsList)
                                    {
                                        DepartmentsLst.Add(depItem);
                                    }
                                }

                                if (response.Data.OrderDetails != null)
                                {
                                    TypeName = response.Data.OrderDetails.PayType;

                                    // Uses the same mapping as GetOrderInnerData, applied to this
                                    // view model's own flags. Here IsVisibleFoot is also set, and
                                    // only Per Foot turns it on.
                                    if (!string.IsNullOrEmpty(response.Data.OrderDetails.PayType))
                                    {
                                        switch (response.Data.OrderDetails.PayType)
                                        {
                                            case "Flat Rate":
                                                IsVisiblePieces = true;
                                                IsVisibleFoot = false;
                                                IsVisibleWeight = false;
                                                IsVisiblePallets = false;
                                                IsVisibleWaitTime = true;
                                                IsVisibleSkus = true;
                                                break;
                                            case "Per Piece":
                                                IsVisiblePieces = true;
                                                IsVisibleFoot = false;
                                                IsVisibleWeight = false;
                                                IsVisiblePallets = false;
                                                IsVisibleWaitTime = true;
                                                IsVisibleSkus = true;
                                                break;
                                            case "Per Weight":
                                                IsVisiblePieces = false;
                                                IsVisibleFoot = false;
                                                IsVisibleWeight = true;
                                                IsVisiblePallets = false;
                                                IsVisibleWaitTime = true;
                                                IsVisibleSkus = true;
                                                break;
                                            case "Per Pallet":
                                                IsVisiblePieces = false;
                                                IsVisibleFoot = false;
                                                IsVisibleWeight = false;
                                                IsVisiblePallets = true;
                                                IsVisibleWaitTime = true;
                                                IsVisibleSkus = true;
                                                break;
                                            case "Per Sku":
                                                IsVisiblePieces = false;
                                                IsVisibleFoot = false;
                                                IsVisibleWeight = false;
                                                IsVisiblePallets = false;
                                                IsVisibleWaitTime = true;
                                                IsVisibleSkus = true;
                                                break;
                                            case "Per Foot":
                                                IsVisiblePieces = true;
                                                IsVisibleFoot = true;
                                                IsVisibleWeight = false;
                                                IsVisiblePallets = false;
                                                IsVisibleWaitTime = true;
                                                IsVisibleSkus = true;
                                                break;
                                            default:
                                                IsVisiblePieces = false;
                                                IsVisibleWeight = false;
                                                IsVisiblePallets = false;
                                                IsVisibleWaitTime = false;
                                                IsVisibleSkus = false;
                                                break;
                                        }
                                    }

                                    OrderStatusID = response.Data.OrderStatusID;
                                    // The container number comes from the method argument, not
                                    // from the response.
                                    CheckOutCtnNumber = containerNumber;
                                    WaitTime = response.Data.OrderDetails.WaitTime;
                                    CheckInDate = Convert.ToDateTime(response.Data.OrderDetails.CheckInDate);
                                    CheckOutDate = Convert.ToDateTime(response.Data.OrderDetails.CheckOutDate);
                                    SkuNumber = response.Data.OrderDetails.Sku;
                                    // These strings are made local by Utility.ConvertUTCToLocal.
                                    // The TimeSpans and DateTimes below take StartTime and EndTime
                                    // exactly as received, and UpdateCompletedOrder rebuilds the
                                    // save times from those values.
                                    CheckIntime = Utility.ConvertUTCToLocal(response.Data.OrderDetails.StartTime);
                                    CheckOutTime = Utility.ConvertUTCToLocal(response.Data.OrderDetails.EndTime);

                                    // Each timestamp is split in two: the date goes to
                                    // CheckInStart or CheckInEnd, and the time of day goes to
                                    // _CheckInTime or _CheckOutTime. This lets the save recombine
                                    // them after either half has changed.
                                    _CheckInTime = response.Data.OrderDetails.StartTime.TimeOfDay;
                                    _CheckOutTime = response.Data.OrderDetails.EndTime.TimeOfDay;
                                    CheckInEnd = response.Data.OrderDetails.EndTime;
                                    CheckInStart =  response.Data.OrderDetails.StartTime;
                                    Pieces = response.Data.OrderDetails.Pieces;
                                    Foot= Convert.ToString(response.Data.OrderDetails.Foot);
                                    Note = response.Data.OrderDetails.Note;
                                    Weight = Convert.ToString(response.Data.OrderDetails.Weight);
                                    Pallets = Convert.ToString(response.Data.OrderDetails.Pallet);
                                    OrderContainerItemID = response.Data.OrderDetails.OrderContainerItemID;
                                    OrderCheckInID = response.Data.OrderDetails.OrderCheckInID;
                                    IsApproved = response.Data.OrderDetails.IsApproved;
                                    CompStartTime = response.Data.OrderDetails.StartTime;
                                    CompEndTime = response.Data.OrderDetails.EndTime;
                                    IsShow = response.Data.OrderDetails.IsApproved ? false : true;
                                    // Also set here so the popup is open even when this load was
                                    // not started from OrderDetailCommand.
                                    IsCheckOutItemPopup = true;

                                    // The matches run only after both lists are filled above.
                                    // FirstOrDefault gives null when the server's ID is not among
                                    // the entries.
                                    if (ContainersLst != null)
                                    {
                                        if (ContainersLst.Count > 0)
                                        {
                                            CompanyContainersSelected = ContainersLst.Where(a => a.Value == response.Data.OrderDetails.CompanyContainerID).FirstOrDefault();
                                        }
                                    }

                                    if (DepartmentsLst != null)
                                    {
                                        if (DepartmentsLst.Count > 0)
                                        {
                                            // ContainerDepartmentID is converted with
                                            // Convert.ToInt32 before comparing it with each
                                            // entry's Value.
                                            CompanyDepartmentSelected = DepartmentsLst.Where(a => a.Value == Convert.ToInt32(response.Data.OrderDetails.ContainerDepartmentID)).FirstOrDefault();
                                        }
                                    }
                                }
                            }
                        }
                        else if (response.Code == (int)System.Net.HttpStatusCode.BadRequest)
                        {
                            Utility.AlertMethod(MELVAVEL.AlertText, response.Message);
                            // A rejected load clears the editable fields, so the popup does not
                            // keep showing another container's values.
                            ClearItems();
                        }
                        else if (response.Code == (int)System.Net.HttpStatusCode.Created)
                        {
                            Utility.AlertMethod(MELVAVEL.AlertText, response.Message);
                            ClearItems();
                        }
                        else if (response.Code == (int)System.Net.HttpStatusCode.Unauthorized)
                        {
                            // On an expired session the token is refreshed and the whole step runs
                            // again, so its result is shown.
                            if (Utility.CheckConnection())
                            {
                                LoginResponse access = null;
                                access = await Utility.ServiceProvider.RefreshToken();

                                if (access != null && access.Code == 200)
                                {
                                    await GetCompletedOrder(orderid, orderContainerItemId, containerNumber);
                                }
                            }
                            else
                            {
                                Utility.AlertMethod(MELVAVEL.NetworkErrorText, MELVAVEL.NetworkErrorMessageText);
                            }
                        }
                        else
                        {
                            Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.ProcessingRequestText);
                        }
                    }
                    else
                    {
                        Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.ProcessingRequestText);
                        ClearItems();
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
        }

        /// <summary>
        /// Builds an UpdateContainerRequest from the popup fields and rebuilds start and end from
        /// their date and time halves. It rejects a start later than the end, then sends the
        /// update. On OK it leaves edit mode and reloads the list.
        /// </summary>
        public async Task UpdateCompletedOrder(string orderId)
        {
            try
            {
                if (Utility.CheckConnection())
                {
                    UpdateContainerRequest request = new UpdateContainerRequest();
                    request.Sku = Convert.ToInt32(SkuNumber);
                    request.Pieces = Convert.ToString(Pieces);
                    request.Weight = Convert.ToString(Weight);
                    request.Pallet = Convert.ToString(Pallets);
                    // These two values are provisional; a few lines down they are replaced by the
                    // recombined date and time.
                    request.StartTime = CompStartTime;
                    request.EndTime = CompEndTime;
                    // WaitTime is read as a whole number, e.g. "15" gives 15. CheckValidation has
                    // already turned an empty value into "0".
                    request.WaitTime = Convert.ToInt32(WaitTime);
                    request.Foot = Convert.ToDouble(Foot);
                    request.CheckInTime = CheckIntime;
                    request.Note = Note;
                    request.IsApproved = IsApproved;
                    request.CheckOutTime = CheckOutTime;
                    request.OrderContainerItemID = Convert.ToInt32(OrderContainerItemID);
                    request.OrderCheckInID = Convert.ToInt32(OrderCheckInID);
                    request.OrderID = Convert.ToInt32(orderId);
                    request.OrderStatusID = OrderStatusID;
                    request.ContainerNumber = CheckOutCtnNumber;
                    // Both picker selections are read by their Value. UpdateCompletedOrder doesn't
                    // check for null itself; CloseCommand case 4 runs CheckValidation first, which
                    // doesn't check the pickers either.
                    request.CompanyContainerID = Convert.ToInt32(CompanyContainersSelected.Value);
                    request.ContainerDepartmentID = Convert.ToInt32(CompanyDepartmentSelected.Value);
                    request.PayType = TypeName;

                    // Adds the time of day to the date, e.g. CheckInStart on a given day plus a
                    // _CheckInTime of 14:30 gives that day at 14:30. ToString and
                    // DateTimeOffset.Parse both use the current culture, and .DateTime takes back
                    // the clock time without an offset.
                    var startDateTime = CheckInStart.Date + _CheckInTime;
                    DateTimeOffset dateTimeOffset = DateTimeOffset.Parse(startDateTime.ToString());
                    request.StartTime = dateTimeOffset.DateTime;

                    var endDateTime = CheckInEnd.Date + _CheckOutTime;
                    DateTimeOffset dateTimeOffset1 = DateTimeOffset.Parse(endDateTime.ToString());
                    request.EndTime = dateTimeOffset1.DateTime;

                    // DateTime.Compare gives 1 or more only when the start is later than the end,
                    // so an equal start and end pass. A start of 15:00 and an end of 14:00 on the
                    // same day shows MELVAVEL.TextTimeValid and returns without sending anything.
                    if (DateTime.Compare(request.StartTime, request.EndTime) >= 1)
                    {
                        Utility.AlertMethod(string.Empty, MELVAVEL.TextTimeValid);
                        return;
                    }

                    // Dates are written as MM/dd/yyyy with the invariant culture, so the format
                    // does not depend on the device's region. They follow the recombined start and
                    // end, not CheckInDate and CheckOutDate.
                    request.CheckInDate = startDateTime.Date.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);
                    request.CheckOutDate = endDateTime.Date.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);
                    UpdateContResponse response = null;
                    response = await Utility.CustomerServiceProvider.UpdateContainerItem(request);
                    if (response != null)
                    {
                        if (response.Code == (int)System.Net.HttpStatusCode.OK)
                        {
                            Utility.AlertMethod(string.Empty, response.Message);
                            IsEdit = false;
                            IsEditButton = true;
                            IsSaveButton = false;
                            // GetData is not awaited, so the reload carries on after this method
                            // returns, and the caller clears IsLoading meanwhile.
                            GetData();
                        }
                        else if (response.Code == (int)System.Net.HttpStatusCode.Created)
                        {
                            Utility.AlertMethod(MELVAVEL.AlertText, response.Message);
                        }
                        else if (response.Code == (int)System.Net.HttpStatusCode.BadRequest)
                        {
                            Utility.AlertMethod(MELVAVEL.AlertText, response.Message);
                        }
                        else if (response.Code == (int)System.Net.HttpStatusCode.Unauthorized)
                        {
                            // On an expired session the token is refreshed and the whole step runs
                            // again, so its result is shown.
                            if (Utility.CheckConnection())
                            {
                                LoginResponse access = null;
                                access = await Utility.ServiceProvider.RefreshToken();

                                if (access != null && access.Code == 200)
                                {
                                    await UpdateCompletedOrder(orderId);
                                }
                            }
                            else
                            {
                                Utility.AlertMethod(MELVAVEL.NetworkErrorText, MELVAVEL.NetworkErrorMessageText);
                            }
                        }
                        else
                        {
                            Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.ProcessingRequestText);
                        }
                    }
                    else
                    {
                        Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.ProcessingRequestText);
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
                // A field that can't be read (no container or department chosen, an empty or
                // non-numeric count) stops the save: the user is told it was not saved.
                Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.ProcessingRequestText);
            }
        }

        /// <summary>
        /// Asks the server to approve one container item and closes the detail popup on OK. It is
        /// reached only through CloseCommand case 3, after the user confirms.
        /// </summary>
        public async Task ApproveOrderContainerItem(string orderId, string orderContainerItemId)
        {
            try
            {
                if (Utility.CheckConnection())
                {
                    ApprovedCustomerOrderResponse response = null;
                    // The order and item IDs are passed as strings exactly as the caller holds
                    // them.
                    response = await Utility.CustomerServiceProvider.ApproveContainerItme(orderId, orderContainerItemId);
                    if (response != null)
                    {
                        if (response.Code == (int)System.Net.HttpStatusCode.OK)
                        {
                            // A successful approval shows the server's message with no title and
                            // closes the popup.
                            Utility.AlertMethod(string.Empty, response.Message);
                            IsCheckOutItemPopup = false;
                        }
                        else if (response.Code == (int)System.Net.HttpStatusCode.Created)
                        {
                            Utility.AlertMethod(MELVAVEL.AlertText, response.Message);
                        }
                        else if (response.Code == (int)System.Net.HttpStatusCode.BadRequest)
                        {
                            Utility.AlertMethod(MELVAVEL.AlertText, response.Message);

                        }
                        else if (response.Code == (int)System.Net.HttpStatusCode.Unauthorized)
                        {
                            // On an expired session the token is refreshed and the whole step runs
                            // again, so its result is shown.
                            if (Utility.CheckConnection())
                            {
                                LoginResponse access = null;
                                access = await Utility.ServiceProvider.RefreshToken();

                                if (access != null && access.Code == 200)
                                {
                                    await ApproveOrderContainerItem(orderId, orderContainerItemId);
                                }
                            }
                            else
                            {
                                Utility.AlertMethod(MELVAVEL.NetworkErrorText, MELVAVEL.NetworkErrorMessageText);
                            }
                        }
                        else
                        {
                            Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.ProcessingRequestText);
                        }
                    }
                    else
                    {
                        Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.ProcessingRequestText);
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
        }

        /// <summary>
        /// Collects the names of missing or invalid fields. If there are any, it shows one alert
        /// listing them and returns false; otherwise it returns true.
        /// </summary>
        public bool CheckValidation()
        {
            bool ischeck = true;
            try
            {
                List<string> names = new List<string>();
                names.Clear();

                if (string.IsNullOrEmpty(CheckOutCtnNumber))
                {
                    names.Add(MELVAVEL.TextContainerNumber);
                }

                // An empty wait time is not an error: it is set to "0" here, which also updates
                // the bound field on screen.
                if (string.IsNullOrEmpty(WaitTime))
                {
                    WaitTime = "0";
                }
                else if (!Utility.IsValidNumber(WaitTime))
                {
                    names.Add(MELVAVEL.KeyValidWaitTime);
                }

                // SKU gets two different messages: one for an empty field and one for text that
                // fails Utility.IsValidNumber.
                if (string.IsNullOrEmpty(SkuNumber))
                {
                    names.Add(MELVAVEL.KeySkunumber);
                }
                else if (!Utility.IsValidNumber(SkuNumber))
                {
                    names.Add(MELVAVEL.KeyValidSkunumber);
                }

                if (string.IsNullOrEmpty(Pieces))
                {
                    names.Add(MELVAVEL.KeyPieces);
                }

                if (names.Count > 0)
                {
                    ischeck = false;
                    // Joins all names but the last with commas and puts " & " before the last one.
                    // Three names A, B and C give "A, B & C". A single name A gives just "A",
                    // because Take(0) is empty and the " & " is skipped.
                    string formattedString = string.Join(", ", names.Take(names.Count - 1))
                                  + (names.Count > 1 ? " & " : "")
                                  + names.LastOrDefault();

                    Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.PleaseEnterText + " " + formattedString + ".");
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return ischeck;
        }

        /// <summary>
        /// Resets the editable popup fields. WaitTime goes to "0", matching the default that
        /// CheckValidation uses.
        /// </summary>
        public void ClearItems()
        {
            try
            {
                CheckOutCtnNumber = string.Empty;
                WaitTime = "0";
                SkuNumber = string.Empty;
                Pieces = string.Empty;
                Foot = string.Empty;
                Note = string.Empty;
                OrderContainerItemID = string.Empty;
                OrderCheckInID = string.Empty;
                IsApproved = false;
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
        }

        /// <summary>
        /// Fetches the images for one container, identified by the string that ViewImageCommand
        /// received, and shows the image popup when any arrive.
        /// </summary>
        public async Task GetContainerImage(string orderidCheckinId)
        {
            try
            {
                if (Utility.CheckConnection())
                {
                    ImageList = new ObservableCollection<ImageModel>();

                    var response = await Utility.CustomerServiceProvider.GetContainerImage(orderidCheckinId, 0);
                    if (response != null)
                    {
                        if (response.Code == (int)System.Net.HttpStatusCode.OK)
                        {
                            if (response.Data != null)
                            {
                                foreach (var container in response.Data)
                                {
                                    ImageModel items = new ImageModel();
                                    // Id is the index the item is about to take, so images are
                                    // numbered 0, 1, 2 in arrival order.
                                    items.Id = ImageList.Count;
                                    items.Images = container.Image;
                                    items.ImageURL = container.Image;
                                    // No delete command is attached to these images. Tapping one
                                    // runs ImagePreviewCommand.
                                    items.DeleteImage = null;
                                    items.PreviewImage = ImagePreviewCommand;
                                    ImageList.Add(items);
                                    // Set inside the loop, so the popup opens only when at least
                                    // one image has been added.
                                    IsImagePopup = true;
                                }
                            }
                        }
                        else if (response.Code == (int)System.Net.HttpStatusCode.BadRequest)
                        {
                            Utility.AlertMethod(MELVAVEL.AlertText, response.Message);
                        }
                        else if (response.Code == (int)System.Net.HttpStatusCode.Created)
                        {
                            Utility.AlertMethod(MELVAVEL.AlertText, response.Message);

                        }
                        else if (response.Code == (int)System.Net.HttpStatusCode.Unauthorized)
                        {
                            // On an expired session the token is refreshed and the whole step runs
                            // again, so its result is shown.
                            if (Utility.CheckConnection())
                            {
                                LoginResponse access = null;
                                access = await Utility.ServiceProvider.RefreshToken();

                                if (access != null && access.Code == 200)
                                {
                                    await GetContainerImage(orderidCheckinId);
                                }
                            }
                            else
                            {
                                Utility.AlertMethod(MELVAVEL.NetworkErrorText, MELVAVEL.NetworkErrorMessageText);
                            }
                        }
                    }
                    else
                    {
                        Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.ProcessingRequestText);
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
        }

        /// <summary>
        /// Drops the loaded images as well as hiding the popup, so opening it again always fetches
        /// afresh.
        /// </summary>
        private Command commandCloseImagePopup;
        public Command CloseImagePopupCommand
        {
            get
            {
                return commandCloseImagePopup ?? (commandCloseImagePopup = new Command((() =>
                {
                    ImageList = new ObservableCollection<ImageModel>();
                    IsImagePopup = false;
                })));
            }
        }

        /// <summary>
        /// Bound to each row's ViewInnerCommand. The row is cast to CustomerContainerDetails, and
        /// its IDs are passed as strings to GetOrderInnerData. The finally block clears IsLoading
        /// even when the load throws.
        /// </summary>
        private Command innerDataCommand;
        public Command ViewInnerDataCommand
        {
            get
            {
                // Each command property creates its Command on first read and returns that cached
                // instance afterwards, so bindings and rows always hold the same object.
                return innerDataCommand ?? (innerDataCommand = new Command(async (object req) =>
                {
                    try
                    {
                        if (Utility.CheckConnection())
                        {
                            if (req != null)
                            {
                                var item = req as CustomerContainerDetails;
                                IsLoading = true;
                                await GetOrderInnerData(Convert.ToString(item.OrderID), Convert.ToString(item.OrderContainerItemID));
                                IsLoading = false;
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
                        IsLoading = false;
                    }

                }));
            }
        }

        /// <summary>
        /// Bound to each inner item's ViewImage. The parameter is turned into a string with
        /// Convert.ToString and used as the ID for GetContainerImage; a null parameter does
        /// nothing.
        /// </summary>
        private Command viewImageCommand;
        public Command ViewImageCommand
        {
            get
            {
                return viewImageCommand ?? (viewImageCommand = new Command(async (object req) =>
                {
                    try
                    {
                        if (Utility.CheckConnection())
                        {
                            if (req != null)
                            {
                                IsLoading = true;
                                await GetContainerImage(Convert.ToString(req));
                                IsLoading = false;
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
                        IsLoading = false;
                    }

                }));
            }
        }

        /// <summary>
        /// Pops the current page from the navigation stack of the app's MainPage; the PopAsync call
        /// is not awaited.
        /// </summary>
        private Command commandBack;
        public Command BackCommand
        {
            get
            {
                return commandBack ?? (commandBack = new Command((() =>
                 {
                     Microsoft.Maui.Controls.Application.Current.MainPage.Navigation.PopAsync();
                 })));
            }
        }

        private Command commandImagePreview;
        public Command ImagePreviewCommand
        {
            get
            {
                return commandImagePreview ?? (commandImagePreview = new Command((req =>
                {
                   
                })));
            }
        }

        /// <summary>
        /// Completes the current order on the server, using View.CustomerView.OrderId converted to
        /// an int. The message is shown for any non-null result, but the page closes only when
        /// result.data equals 1.
        /// </summary>
        private Command forcefullyCompleteOrderCommand;
        public Command ForcefullyCompleteOrderCommand
        {
            get
            {
                return forcefullyCompleteOrderCommand ?? (forcefullyCompleteOrderCommand = new Command((async () =>
                {
                    if (Utility.CheckConnection())
                    {
                        var result = await Utility.CustomerServiceProvider.CompleteOrderForcefully(Convert.ToInt32(View.CustomerView.OrderId));
                        if(result != null)
                        {
                            Utility.AlertMethod(MELVAVEL.AlertText, result.message);

                            if(result.data == 1)
                            {
                                await Microsoft.Maui.Controls.Application.Current.MainPage.Navigation.PopAsync();
                            }
                        }
                    }
                    else
                    {
                        Utility.AlertMethod(MELVAVEL.NetworkErrorText, MELVAVEL.NetworkErrorMessageText);
                    }
                })));
            }
        }

        

        /// <summary>
        /// The parameter picks the action: 1 closes the popup and clears fields, 2 switches to edit
        /// mode, 3 confirms and approves, 4 validates and saves, and 6 closes the inner-data view.
        /// Any other number does nothing. Convert.ToInt32 accepts both a number and a numeric
        /// string such as "4".
        /// </summary>
        private Command commandClose;
        public Command CloseCommand
        {
            get
            {
                return commandClose ?? (commandClose = new Command((async (object req) =>
                {
                    switch (Convert.ToInt32(req))
                    {
                        case 1:
                            // Closing the popup also leaves edit mode and empties the fields, so
                            // the next container opens clean.
                            IsCheckOutItemPopup = false;
                            IsEdit = false;
                            ClearItems();
                            break;
                        case 2:
                            // Entering edit mode swaps the visible Edit button for Save.
                            IsEdit = true;
                            IsEditButton = false;
                            IsSaveButton = true;
                            break;
                        case 3:
                            if (Utility.CheckConnection())
                            {
                                // Approval waits on a confirmation dialog; choosing Cancel leaves
                                // every flag as it was.
                                bool result = await Microsoft.Maui.Controls.Application.Current.MainPage.DisplayAlert(string.Empty, MELVAVEL.KeyApproveConf, MELVAVEL.YesText, MELVAVEL.TextCancel);
                                if (result)
                                {
                                    IsEdit = false;
                                    IsSaveButton = false;
                                    IsLoading = true;
                                    await ApproveOrderContainerItem(View.CustomerView.OrderId, OrderContainerItemID);
                                    IsLoading = false;
                                }
                            }
                            else
                            {
                                Utility.AlertMethod(MELVAVEL.NetworkErrorText, MELVAVEL.NetworkErrorMessageText);
                            }
                            break;
                        case 4:
                            if (Utility.CheckConnection())
                            {
                                // Validation runs first, so a missing container number, SKU or
                                // pieces value is reported before UpdateCompletedOrder converts
                                // anything.
                                if (CheckValidation())
                                {
                                    IsLoading = true;
                                    await UpdateCompletedOrder(View.CustomerView.OrderId);
                                    IsLoading = false;
                                }
                            }
                            else
                            {
                                Utility.AlertMethod(MELVAVEL.NetworkErrorText, MELVAVEL.NetworkErrorMessageText);
                            }
                            break;
                        case 6:
                            // Hides the inner-data view; InnerDataList itself keeps its items
                            // until the next load replaces them.
                            IsInnerEmpoyee = false;
                            break;
                       

                    }
                })));
            }
        }


        /// <summary>
        /// Bound to each row's ViewOrderCommand. It opens the popup in view mode, with Edit shown
        /// and Save hidden, before the load, so the popup is already open while GetCompletedOrder
        /// fetches.
        /// </summary>
        private Command orderDetailCommand;
        public Command OrderDetailCommand
        {
            get
            {
                return orderDetailCommand ?? (orderDetailCommand = new Command(async (object req) =>
                {
                    try
                    {
                        if (Utility.CheckConnection())
                        {
                            if (req != null)
                            {
                                CustomerContainerDetails list = req as CustomerContainerDetails;
                                IsCheckOutItemPopup = true;
                                IsEditButton = true;
                                IsSaveButton = false;
                                IsLoading = true;
                                await GetCompletedOrder(Convert.ToString(list.OrderID), Convert.ToString(list.OrderContainerItemID), list.ContainerNumber);
                                IsLoading = false;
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
                        IsLoading = false;
                    }

                }));
            }
        }

    }

}
