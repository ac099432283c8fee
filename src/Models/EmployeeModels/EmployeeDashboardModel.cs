/*
 * Holds the bindable state behind an employee dashboard screen: collections for lists and pickers,
 * visibility and mode flags, date ranges, button colors, user text, and check-in, check-out and
 * container figures. DashboardItem describes one tile in DashboardItems, with a name, a value,
 * colors and a command. Both classes derive from BindableObject. Most property setters store the
 * value and then raise OnPropertyChanged with the property's own name, so bound controls read it
 * again. Only the LanguageChange setter does more: it also switches the culture on MELVAVEL and
 * Utility and saves the choice to Preferences.
 */
using Microsoft.AppCenter.Crashes;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Storage;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Net.NetworkInformation;
using BELVEVAN.APIServices.APIModels.ResponseModels;
using BELVEVAN.Helper;
using BELVEVAN.LanguageResources;
using BELVEVAN.Model.EmployeeModel;
using BELVEVAN.Views;

namespace BELVEVAN.Models.EmployeeModels
{
    /// <summary>
    /// One dashboard tile. Only ItemValue and SelectedColor raise change notifications. BgColor,
    /// Name, EarningDtlCommand and CmdParm are plain auto-properties, so a binding sees whatever
    /// value they hold when it reads them, and later assignments raise no event.
    /// </summary>
    public class DashboardItem : BindableObject
    {
        /// <summary>
        /// Backing field for ItemValue. Assign through the property so that PropertyChanged fires;
        /// writing the field directly leaves the view showing the old text.
        /// </summary>
        private string itemValue;
        public Color BgColor { get; set; }

        public string Name { get; set; }
        public string ItemValue
        {
            get { return itemValue; }
            // The setter does no comparison, so every assignment raises PropertyChanged, even one
            // that repeats the current string.
            set
            {
                itemValue = value;
                // nameof keeps the event's property name matched to the property through renames.
                // A mismatched string would leave bindings on ItemValue stale.
                OnPropertyChanged(nameof(ItemValue));
            }
        }
        /// <summary>
        /// Whatever builds the tile assigns this command. The class itself never creates or runs
        /// it.
        /// </summary>
        public Command EarningDtlCommand { get; set; }

        /// <summary>
        /// Plain integer with no change notification. Nothing in this class reads it.
        /// </summary>
        public int CmdParm { get; set; }
        private Color selectedColor;
        /// <summary>
        /// Unlike BgColor, this color notifies, so it can change while the tile is on screen and
        /// the view follows.
        /// </summary>
        public Color SelectedColor
        {
            get { return selectedColor; }
            set
            {
                selectedColor = value;
                OnPropertyChanged(nameof(SelectedColor));
            }
        }
    }
    /// <summary>
    /// Page-level state for the dashboard. Every field starts at its type's default (null, false,
    /// 0, DateTime.MinValue, TimeSpan.Zero) with two exceptions: isAllAndApprov starts true, and
    /// languageChange is computed from Preferences when the object is constructed.
    /// </summary>
    public class EmployeeDashboardModel : BindableObject
    {

        /// <summary>
        /// Backing fields. Each one belongs to the property with the matching name, except where
        /// noted at the property.
        /// </summary>
        private string hTMLSignedDocumentText;
        private ObservableCollection<ContainerList> containerPickerItemSource;
        private ObservableCollection<DepartmentList> departmentPickerItemSource;
        /// <summary>
        /// These TimeSpan fields are separate from the string fields checkIntime and checkOutTime.
        /// Setting one kind does not update the other.
        /// </summary>
        private TimeSpan _checkInTime;
        private TimeSpan _checkOutTime;
        /// <summary>
        /// Backs CheckInStart. No property is named after this field.
        /// </summary>
        private DateTime checkStartTime;
        private DateTime checkInEndTime;
        private DateTime compStartTime;
        private bool isEdit;
        private bool isApproved;
        private int orderStatusID;
        private DateTime compEndTime;
        private string checkIntime;
        private string checkOutTime;
        private string orderCheckInID;
        private string orderContainerItemID;
        private string updatedOrderId;
        private ObservableCollection<ContainersList> containersLst;
        private string note;
        private string typeName;
        private ObservableCollection<DepartmentList> departmentLst;
        private bool isExpanded;
        private bool isvisibleEmpoyeedocument;
        private bool isSocialFeatureVisible;
        private ObservableCollection<LanguagePreviewModel> languageList;
        private ObservableCollection<DashboardItem> dashboardItems;
        private bool isDashboard;
        private ObservableCollection<Employee> innerEmpList;
        private ObservableCollection<OrderModel> orderList;
        private ObservableCollection<CompanyData> customerListItemSource;
        private ObservableCollection<QuizDetails> quizTypeList;
        private int isMenuType;
        private string searchKey;
        private bool isMenuVisible;
        private bool isClicked;
        private bool isCustomerListVisibile;
        private bool isCompAndInProc;
        private string deptAddress;
        /// <summary>
        /// Starts true, so IsAllAndApprov reads true before anything assigns it. Every other bool
        /// field here starts false.
        /// </summary>
        private bool isAllAndApprov = true;
        private bool isCancelSubReasonVisible;
        private bool isUnreadMessageCountVisible;
        private bool isRedeemListVisible;
        private bool isAddContainerPopupVisible;
        private bool isCmpOrder;
        private bool isEmployee;
        private bool isInnerEmpoyee;
        private bool isSearchPopup;
        private bool isUnreadTextMessageCountVisible;
        private bool isInnerDataVisible;
        private bool isAddressPopupVisible;
        /// <summary>
        /// Backs SignDocumentLists. The property name is plural and the field name is singular.
        /// </summary>
        private ObservableCollection<SignDocument> signDocumentList;
        private bool isRefreshingViewAndSignDocument;
        private int selectedIdOfDocumentforSign;
        private bool isLoading;
        private string description;
        private bool isDate;
        private DateTime fromDate;
        private ObservableCollection<OrderUpdated> approvedOrderList;
        private bool isApprovedOrderListVisible;
        private ObservableCollection<InProcCompOrder> procCompOrders;
        private DateTime toDate;
        private Color todayBtnColor;
        private string userName;
        private Color tomorrowBtnColor;
        private ObservableCollection<Reason> subReasonLst;
        private int addContainerCount;
        private bool isSaveButton;
        private bool isEditButton;
        private bool isVisiblePieces;
        private bool isVisibleSkus;
        private bool isVisibleWaitTime;
        private bool isVisibleWeight;
        private bool isVisiblePallets;
        private string checkOutCtnNumber;
        private string waitTime;
        private string skuNumber;
        private string pieces;
        private string weight;
        private string pallets;
        private string foot;
        private string uINote;

        /// <summary>
        /// Stored as a string exactly as assigned. The model neither parses nor inspects the HTML.
        /// </summary>
        public string HTMLSignedDocumentText
        {
            get { return hTMLSignedDocumentText; }
            set
            {
                hTMLSignedDocumentText = value;
                OnPropertyChanged(nameof(HTMLSignedDocumentText));
            }
        }
        /// <summary>
        /// Replacing the collection raises PropertyChanged for this property. Adding or removing
        /// items in place is reported by the ObservableCollection's own CollectionChanged event, so
        /// a bound picker updates either way.
        /// </summary>
        public ObservableCollection<ContainerList> ContainerPickerItemSource
        {
            get { return containerPickerItemSource; }
            set
            {
                containerPickerItemSource = value;
                OnPropertyChanged(nameof(ContainerPickerItemSource));
            }
        }

        /// <summary>
        /// DepartmentPickerItemSource and DepartmentLst are two separate collections of the same
        /// element type. Filling one leaves the other untouched.
        /// </summary>
        public ObservableCollection<DepartmentList> DepartmentPickerItemSource
        {
            get { return departmentPickerItemSource; }
            set
            {
                departmentPickerItemSource = value;
                OnPropertyChanged(nameof(DepartmentPickerItemSource));
            }
        }
        /// <summary>
        /// Time of day as a TimeSpan, kept apart from the text in CheckIntime. The class never
        /// converts between the two.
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
        public TimeSpan _CheckOutTime
        {
            get { return _checkOutTime; }
            set
            {
                _checkOutTime = value;
                OnPropertyChanged(nameof(_CheckOutTime));
            }
        }
        /// <summary>
        /// Exposes checkStartTime under the name CheckInStart, so bindings must use CheckInStart.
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
        /// <summary>
        /// Each setter stores its value as given. Nothing here enforces an order between
        /// CheckInStart and CheckInEnd.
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
        /// <summary>
        /// CompStartTime and CompEndTime form another start and end pair, also stored without any
        /// ordering check.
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
        public bool IsEdit
        {
            get { return isEdit; }
            set
            {
                isEdit = value;
                OnPropertyChanged(nameof(IsEdit));
            }
        }
        /// <summary>
        /// IsApproved and IsEdit are independent flags. Setting one never changes the other.
        /// </summary>
        public bool IsApproved
        {
            get
            {
                return isApproved;
            }
            set
            {
                isApproved = value;
                OnPropertyChanged(nameof(IsApproved));
            }
        }
        /// <summary>
        /// The status is stored as a raw int. The class gives no meaning to particular values.
        /// </summary>
        public int OrderStatusID
        {
            get { return orderStatusID; }
            set
            {
                orderStatusID = value;
                OnPropertyChanged(nameof(OrderStatusID));
            }
        }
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
        /// Text form of the check-in time. It is independent of _CheckInTime, so both must be set
        /// if both are shown.
        /// </summary>
        public string CheckIntime
        {
            get { return checkIntime; }
            set
            {
                checkIntime = value;
                OnPropertyChanged(nameof(CheckIntime));
            }
        }
        /// <summary>
        /// CheckOutTime is a string and _CheckOutTime is a TimeSpan. The two names differ only in
        /// the leading underscore and in case.
        /// </summary>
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
        /// OrderCheckInID, OrderContainerItemID and UpdatedOrderId are held as strings and returned
        /// unchanged, with no parsing.
        /// </summary>
        public string OrderCheckInID
        {
            get { return orderCheckInID; }
            set
            {
                orderCheckInID = value;
                OnPropertyChanged(nameof(OrderCheckInID));
            }
        }

        public string OrderContainerItemID
        {
            get { return orderContainerItemID; }
            set
            {
                orderContainerItemID = value;
                OnPropertyChanged(nameof(OrderContainerItemID));
            }
        }
        public string UpdatedOrderId
        {
            get { return updatedOrderId; }
            set
            {
                updatedOrderId = value;
                OnPropertyChanged(nameof(UpdatedOrderId));
            }
        }
        /// <summary>
        /// ContainersLst holds ContainersList items, while ContainerPickerItemSource holds
        /// ContainerList items. These are two different element types.
        /// </summary>
        public ObservableCollection<ContainersList> ContainersLst
        {
            get { return containersLst; }
            set
            {
                containersLst = value;
                OnPropertyChanged(nameof(ContainersLst));
            }
        }
        public string Note
        {
            get { return note; }
            set
            {
                note = value;
                OnPropertyChanged(nameof(Note));
            }
        }
        public string TypeName
        {
            get { return typeName; }
            set
            {
                typeName = value;
                OnPropertyChanged(nameof(TypeName));
            }
        }
        public ObservableCollection<DepartmentList> DepartmentLst
        {
            get { return departmentLst; }
            set
            {
                departmentLst = value;
                OnPropertyChanged(nameof(DepartmentLst));
            }
        }
        /// <summary>
        /// IsEmployeeVisible, IsCompanyVisible and EmployeeID raise no notification. A view bound
        /// to them shows only the value present when it first reads them.
        /// </summary>
        public bool IsEmployeeVisible { get; set; }
        public bool IsCompanyVisible { get; set; }
        public int EmployeeID { get; set; }
        public bool IsExpanded
        {
            get { return isExpanded; }
            set
            {
                isExpanded = value;
                OnPropertyChanged(nameof(IsExpanded));
            }
        }
        public bool IsvisibleEmpoyeedocument
        {
            get { return isvisibleEmpoyeedocument; }
            set
            {
                isvisibleEmpoyeedocument = value;
                OnPropertyChanged(nameof(IsvisibleEmpoyeedocument));
            }
        }
        public bool IsSocialFeatureVisible
        {
            get { return isSocialFeatureVisible; }
            set
            {
                isSocialFeatureVisible = value;
                OnPropertyChanged(nameof(IsSocialFeatureVisible));
            }
        }
        /// <summary>
        /// The starting value is the opposite of the stored "LanguageChange" preference. "English"
        /// gives "French", and any other value, or no entry, gives "English". The initializer
        /// writes the field directly, so the culture switch in the setter does not run at
        /// construction.
        /// </summary>
        private string languageChange = Preferences.Get("LanguageChange", string.Empty).Equals("English") ? "French" : "English";
        public string LanguageChange
        {
            get { return languageChange; }
            set
            {
                // The field and its notification come first. If the culture lookup or the
                // Preferences write throws, the new text stays in place even though the culture
                // may not have switched.
                try
                {
                    languageChange = value;
                    OnPropertyChanged(nameof(LanguageChange));
                    // Takes the first neutral culture whose English name contains the value. For
                    // example, "French" matches the neutral French culture. If nothing matches,
                    // MELVAVEL.Culture is set to null.
                    MELVAVEL.Culture = CultureInfo.GetCultures(CultureTypes.NeutralCultures).ToList().FirstOrDefault(element => element.EnglishName.Contains(LanguageChange));
                    // Keeps Utility.cultureInfo the same as MELVAVEL.Culture, so both read the same
                    // culture afterwards.
                    Utility.cultureInfo = MELVAVEL.Culture;
                    // Saved under the key "Language", not the "LanguageChange" key read by the
                    // field initializer. The stored value is the English-name text that was
                    // assigned, not a culture code.
                    Preferences.Set("Language", LanguageChange);
                }
                catch (Exception ex)
                {
                    // The exception is reported to App Center Crashes and not rethrown, so code
                    // that assigns LanguageChange never sees a failure.
                    Crashes.TrackError(ex);
                }
            }
        }
        public ObservableCollection<LanguagePreviewModel> LanguageList
        {
            get { return languageList; }
            set
            {
                languageList = value;
                OnPropertyChanged(nameof(LanguageList));
            }
        }
        /// <summary>
        /// Holds the DashboardItem tiles. Each tile's ItemValue and SelectedColor notify on their
        /// own, without this property being replaced.
        /// </summary>
        public ObservableCollection<DashboardItem> DashboardItems
        {
            get { return dashboardItems; }
            set
            {
                dashboardItems = value;
                OnPropertyChanged(nameof(DashboardItems));
            }
        }
        public bool IsDashboard
        {
            get { return isDashboard; }
            set
            {
                isDashboard = value;
                OnPropertyChanged(nameof(IsDashboard));
            }
        }
        public ObservableCollection<Employee> InnerEmpList
        {
            get { return innerEmpList; }
            set
            {
                innerEmpList = value;
                OnPropertyChanged(nameof(InnerEmpList));
            }
        }
        public ObservableCollection<OrderModel> OrderList
        {
            get { return orderList; }
            set
            {
                orderList = value;
                OnPropertyChanged(nameof(OrderList));
            }
        }
        public ObservableCollection<CompanyData> CustomerListItemSource
        {
            get { return customerListItemSource; }
            set
            {
                customerListItemSource = value;
                OnPropertyChanged(nameof(CustomerListItemSource));
            }
        }
        public ObservableCollection<QuizDetails> QuizTypeList
        {
            get { return quizTypeList; }
            set
            {
                quizTypeList = value;
                OnPropertyChanged(nameof(QuizTypeList));
            }
        }
        /// <summary>
        /// Despite its Is prefix this is an int, not a bool. The class gives no meaning to its
        /// values.
        /// </summary>
        public int IsMenuType
        {
            get { return isMenuType; }
            set
            {
                isMenuType = value;
                OnPropertyChanged(nameof(IsMenuType));
            }
        }
        /// <summary>
        /// Auto-property with no notification. Changing it refreshes no binding.
        /// </summary>
        public int SelectedOrderID { get; set; }
        /// <summary>
        /// The search text is stored exactly as typed, without trimming or filtering.
        /// </summary>
        public string SearchKey
        {
            get { return searchKey; }
            set
            {
                searchKey = value;
                OnPropertyChanged(nameof(SearchKey));
            }
        }
        public bool IsMenuVisible
        {
            get { return isMenuVisible; }
            set
            {
                isMenuVisible = value;
                OnPropertyChanged(nameof(IsMenuVisible));
            }
        }
        public bool IsClicked
        {
            get { return isClicked; }
            set
            {
                isClicked = value;
                OnPropertyChanged(nameof(IsClicked));
            }
        }
        public bool IsCustomerListVisibile
        {
            get { return isCustomerListVisibile; }
            set
            {
                isCustomerListVisibile = value;
                OnPropertyChanged(nameof(IsCustomerListVisibile));
            }
        }
        public bool IsCompAndInProc
        {
            get { return isCompAndInProc; }
            set
            {
                isCompAndInProc = value;
                OnPropertyChanged(nameof(IsCompAndInProc));
            }
        }
        public string DeptAddress
        {
            get { return deptAddress; }
            set
            {
                deptAddress = value;
                OnPropertyChanged(nameof(DeptAddress));
            }
        }
        /// <summary>
        /// Reads true until something assigns it, unlike the other visibility flags.
        /// </summary>
        public bool IsAllAndApprov
        {
            get { return isAllAndApprov; }
            set
            {
                isAllAndApprov = value;
                OnPropertyChanged(nameof(IsAllAndApprov));
            }
        }

        public bool IsCancelSubReasonVisible
        {
            get { return isCancelSubReasonVisible; }
            set
            {
                isCancelSubReasonVisible = value;
                OnPropertyChanged(nameof(IsCancelSubReasonVisible));
            }
        }

        public bool IsUnreadMessageCountVisible
        {
            get { return isUnreadMessageCountVisible; }
            set
            {
                isUnreadMessageCountVisible = value;
                OnPropertyChanged(nameof(IsUnreadMessageCountVisible));
            }
        }

        public bool IsRedeemListVisible
        {
            get { return isRedeemListVisible; }
            set
            {
                isRedeemListVisible = value;
                OnPropertyChanged(nameof(IsRedeemListVisible));
            }
        }
        public bool IsAddContainerPopupVisible
        {
            get { return isAddContainerPopupVisible; }
            set
            {
                isAddContainerPopupVisible = value;
                OnPropertyChanged(nameof(IsAddContainerPopupVisible));
            }
        }
        public bool IsCmpOrder
        {
            get { return isCmpOrder; }
            set
            {
                isCmpOrder = value;
                OnPropertyChanged(nameof(IsCmpOrder));
            }
        }
        public bool IsEmployee
        {
            get { return isEmployee; }
            set
            {
                isEmployee = value;
                OnPropertyChanged(nameof(IsEmployee));
            }
        }
        public bool IsInnerEmpoyee
        {
            get { return isInnerEmpoyee; }
            set
            {
                isInnerEmpoyee = value;
                OnPropertyChanged(nameof(IsInnerEmpoyee));
            }
        }
        public bool IsSearchPopup
        {
            get { return isSearchPopup; }
            set
            {
                isSearchPopup = value;
                OnPropertyChanged(nameof(IsSearchPopup));
            }
        }
        public bool IsUnreadTextMessageCountVisible
        {
            get { return isUnreadTextMessageCountVisible; }
            set
            {
                isUnreadTextMessageCountVisible = value;
                OnPropertyChanged(nameof(IsUnreadTextMessageCountVisible));
            }
        }
        public bool IsInnerDataVisible
        {
            get { return isInnerDataVisible; }
            set
            {
                isInnerDataVisible = value;
                OnPropertyChanged(nameof(IsInnerDataVisible));
            }
           
        }
        public bool IsAddressPopupVisible
        {
            get { return isAddressPopupVisible; }
            set
            {
                isAddressPopupVisible = value;
                OnPropertyChanged(nameof(IsAddressPopupVisible));
            }
        }
        /// <summary>
        /// Backed by signDocumentList. Replacing the list notifies the view, and in-place edits are
        /// reported through CollectionChanged.
        /// </summary>
        public ObservableCollection<SignDocument> SignDocumentLists
        {
            get { return signDocumentList; }
            set
            {
                signDocumentList = value;
                OnPropertyChanged(nameof(SignDocumentLists));
            }
        }
        /// <summary>
        /// Raised on every assignment, with no check against the current value.
        /// </summary>
        public bool IsRefreshingViewAndSignDocument
        {
            get { return isRefreshingViewAndSignDocument; }
            set
            {
                isRefreshingViewAndSignDocument = value;
                OnPropertyChanged(nameof(IsRefreshingViewAndSignDocument));
            }
        }
        /// <summary>
        /// Holds 0 until a caller assigns a document id.
        /// </summary>
        public int SelectedIdOfDocumentforSign
        {
            get { return selectedIdOfDocumentforSign; }
            set
            {
                selectedIdOfDocumentforSign = value;
                OnPropertyChanged(nameof(SelectedIdOfDocumentforSign));
            }
        }
        public bool IsLoading
        {
            get { return isLoading; }
            set
            {
                isLoading = value;
                OnPropertyChanged(nameof(IsLoading));
            }
        }
        public string Description
        {
            get { return description; }
            set
            {
                description = value;
                OnPropertyChanged(nameof(Description));
            }
        }
        public bool IsDate
        {
            get { return isDate; }
            set
            {
                isDate = value;
                OnPropertyChanged(nameof(IsDate));
            }
        }
        /// <summary>
        /// FromDate and ToDate hold DateTime.MinValue until assigned. Nothing here checks that
        /// FromDate precedes ToDate.
        /// </summary>
        public DateTime FromDate
        {
            get { return fromDate; }
            set
            {
                fromDate = value;
                OnPropertyChanged(nameof(FromDate));
            }
        }
        public ObservableCollection<OrderUpdated> ApprovedOrderList
        {
            get { return approvedOrderList; }
            set
            {
                approvedOrderList = value;
                OnPropertyChanged(nameof(ApprovedOrderList));
            }
        }
        public bool IsApprovedOrderListVisible
        {
            get { return isApprovedOrderListVisible; }
            set
            {
                isApprovedOrderListVisible = value;
                OnPropertyChanged(nameof(IsApprovedOrderListVisible));
            }
        }
        /// <summary>
        /// Replacing ProcCompOrders notifies the view in the same way as ApprovedOrderList. The two
        /// collections hold different element types.
        /// </summary>
        public ObservableCollection<InProcCompOrder> ProcCompOrders
        {
            get { return procCompOrders; }
            set
            {
                procCompOrders = value;
                OnPropertyChanged(nameof(ProcCompOrders));
            }
        }
        public DateTime ToDate
        {
            get { return toDate; }
            set
            {
                toDate = value;
                OnPropertyChanged(nameof(ToDate));
            }
        }
        /// <summary>
        /// TodayBtnColor and TomorrowBtnColor are null until assigned. Neither setter changes the
        /// other color.
        /// </summary>
        public Color TodayBtnColor
        {
            get { return todayBtnColor; }
            set
            {
                todayBtnColor = value;
                OnPropertyChanged(nameof(TodayBtnColor));
            }
        }
        public string UserName
        {
            get { return userName; }
            set
            {
                userName = value;
                OnPropertyChanged(nameof(UserName));
            }
        }
        public Color TomorrowBtnColor
        {
            get { return tomorrowBtnColor; }
            set
            {
                tomorrowBtnColor = value;
                OnPropertyChanged(nameof(TomorrowBtnColor));
            }
        }
        public ObservableCollection<Reason> SubReasonLst
        {
            get { return subReasonLst; }
            set
            {
                subReasonLst = value;
                OnPropertyChanged(nameof(SubReasonLst));
            }
        }
        /// <summary>
        /// Stored as given. The setter sets no lower or upper bound.
        /// </summary>
        public int AddContainerCount
        {
            get { return addContainerCount; }
            set
            {
                addContainerCount = value;
                OnPropertyChanged(nameof(AddContainerCount));
            }
        }
        /// <summary>
        /// IsSaveButton and IsEditButton are independent. Setting one to true does not clear the
        /// other.
        /// </summary>
        public bool IsSaveButton
        {
            get { return isSaveButton; }
            set
            {
                isSaveButton = value;
                OnPropertyChanged(nameof(IsSaveButton));
            }
        }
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
        /// The IsVisible flags are independent of the text values Pieces, SkuNumber, WaitTime,
        /// Weight and Pallets. Assigning a text value does not change its flag.
        /// </summary>
        public bool IsVisiblePieces
        {
            get { return isVisiblePieces; }
            set
            {
                isVisiblePieces = value;
                OnPropertyChanged(nameof(IsVisiblePieces));
            }
        }
        public bool IsVisibleSkus
        {
            get { return isVisibleSkus; }
            set
            {
                isVisibleSkus = value;
                OnPropertyChanged(nameof(IsVisibleSkus));
            }

        }
        public bool IsVisibleWaitTime
        {
            get { return isVisibleWaitTime; }
            set
            {
                isVisibleWaitTime = value;
                OnPropertyChanged(nameof(IsVisibleWaitTime));
            }
        }
        public bool IsVisibleWeight
        {
            get { return isVisibleWeight; }
            set
            {
                isVisibleWeight = value;
                OnPropertyChanged(nameof(IsVisibleWeight));
            }
        }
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
        /// The entered figures are kept as strings with no parsing or validation, so "12.5" and
        /// "abc" are stored alike.
        /// </summary>
        public string CheckOutCtnNumber
        {
            get { return checkOutCtnNumber; }
            set
            {
                checkOutCtnNumber = value;
                OnPropertyChanged(nameof(CheckOutCtnNumber));
            }
        }
        public string WaitTime
        {
            get { return waitTime; }
            set
            {
                waitTime = value;
                OnPropertyChanged(nameof(WaitTime));
            }
        }
        public string SkuNumber
        {
            get { return skuNumber; }
            set
            {
                skuNumber = value;
                OnPropertyChanged(nameof(SkuNumber));
            }
        }
        public string Pieces
        {
            get { return pieces; }
            set
            {
                pieces = value;
                OnPropertyChanged(nameof(Pieces));
            }
        }
        public string Weight
        {
            get { return weight; }
            set
            {
                weight = value;
                OnPropertyChanged(nameof(Weight));
            }
        }
        public string Pallets
        {
            get { return pallets; }
            set
            {
                pallets = value;
                OnPropertyChanged(nameof(Pallets));
            }
        }
        public string Foot
        {
            get { return foot; }
            set
            {
                foot = value;
                OnPropertyChanged(nameof(Foot));
            }
        }

        /// <summary>
        /// UINote is a separate string from Note, and each raises its own notification.
        /// </summary>
        public string UINote
        {
            get { return uINote; }
            set
            {
                uINote = value;
                OnPropertyChanged(nameof(UINote));
            }
        }
    }
}
