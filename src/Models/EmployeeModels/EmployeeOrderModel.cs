/*
 * Holds the bindable state of an employee order screen: check-in and check-out times and dates,
 * container, department and employee lists, measurement text, popup and field visibility flags,
 * and list heights. Each setter stores its value and then raises OnPropertyChanged under its own
 * property name, so bound views refresh. Only two setters do more: _CheckInTime derives a
 * check-out time three hours later when Utility.NoShow is set, and _CheckOutTime moves CheckInEnd
 * to the day after CheckInStart when check-out is earlier in the day than check-in. That rule
 * reads those values, so set CheckInStart, CheckInEnd and _CheckInTime before _CheckOutTime.
 */
using BELVEVAN.APIServices.APIModels.ResponseModels;
using BELVEVAN.Helper;
using BELVEVAN.LanguageResources;
using BELVEVAN.Model.EmployeeModel;
using System.Collections.ObjectModel;

namespace BELVEVAN.Models.EmployeeModels
{
    /// <summary>
    /// Notices go through BindableObject.OnPropertyChanged. No setter compares the new value with
    /// the old one, so assigning an equal value still raises a notice, and null is stored as given.
    /// </summary>
    public class EmployeeOrderModel : BindableObject
    {
        private string? checkOutNote;
        /// <summary>
        /// The constructor sets nothing, so every collection, string and nullable property starts
        /// as null and every int, bool, DateTime and TimeSpan starts at its default. The one
        /// exception is CheckInEndtime, which its field initializer fills.
        /// </summary>
        public EmployeeOrderModel()
        {
        }

        public string? CheckOutNote
        {
            get => checkOutNote;
            set
            {
                checkOutNote = value;
                OnPropertyChanged(nameof(CheckOutNote));
            }
        }

        /// <summary>
        /// The setter keeps the reference it is given, so changing bytes inside the same array
        /// raises no notice; only assigning a new array does.
        /// </summary>
        private byte[]? uploadResume;
        public byte[]? UploadResume
        {
            get => uploadResume;
            set
            {
                uploadResume = value;
                OnPropertyChanged(nameof(UploadResume));
            }
        }

        private bool isCheckOutImagePopup;
        public bool IsCheckOutImagePopup
        {
            get => isCheckOutImagePopup;
            set
            {
                isCheckOutImagePopup = value;
                OnPropertyChanged(nameof(IsCheckOutImagePopup));
            }
        }

        /// <summary>
        /// Replacing the collection raises a notice for ImageList. Adding or removing items in the
        /// current collection is reported only by ObservableCollection's own CollectionChanged
        /// event, not by this class.
        /// </summary>
        private ObservableCollection<ImageModel> imageList;

        public ObservableCollection<ImageModel> ImageList
        {
            get => imageList;
            set
            {
                imageList = value;
                OnPropertyChanged(nameof(ImageList));
            }
        }

        /// <summary>
        /// ContainersLst, ContainerList and CheckedContainerList are three separate collections
        /// with different item types or roles. Nothing here copies items between them or keeps them
        /// in step.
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

        /// <summary>
        /// The field name differs from the property; the notice uses the property name
        /// CheckedInEmployeeList, which is the name bindings must use.
        /// </summary>
        private ObservableCollection<CheckedInEmployee> checkedInEmployee;

        public ObservableCollection<CheckedInEmployee> CheckedInEmployeeList
        {
            get { return checkedInEmployee; }
            set
            {
                checkedInEmployee = value;
                OnPropertyChanged(nameof(CheckedInEmployeeList));
            }
        }

        private int companyContainerID;

        public int CompanyContainerID
        {
            get => companyContainerID;
            set
            {
                companyContainerID = value;
                OnPropertyChanged(nameof(CompanyContainerID));
            }
        }


        private string containerNumber;

        public string ContainerNumber
        {
            get => containerNumber;
            set
            {
                containerNumber = value;
                OnPropertyChanged(nameof(ContainerNumber));
            }
        }

        /// <summary>
        /// A plain stored number. Nothing in this class works it out from the employee list's item
        /// count, so whoever fills CheckedInEmployeeList must also set this height.
        /// </summary>
        private int empListHeight;

        public int EmpListHeight
        {
            get => empListHeight;
            set
            {
                empListHeight = value;
                OnPropertyChanged(nameof(EmpListHeight));
            }
        }

        private bool isEmpList;

        public bool IsEmpList
        {
            get => isEmpList;
            set
            {
                isEmpList = value;
                OnPropertyChanged(nameof(IsEmpList));
            }
        }

        /// <summary>
        /// Backs CheckedInOrderList; the field and property names differ, and the notice uses the
        /// property name.
        /// </summary>
        private ObservableCollection<CheckedInOrderCtrModel> checkInOrderCtrModel;

        public ObservableCollection<CheckedInOrderCtrModel> CheckedInOrderList
        {
            get { return checkInOrderCtrModel; }
            set
            {
                checkInOrderCtrModel = value;
                OnPropertyChanged(nameof(CheckedInOrderList));
            }
        }


        private bool isCheckOutItem;

        public bool IsCheckOutItem
        {
            get => isCheckOutItem;
            set
            {
                isCheckOutItem = value;
                OnPropertyChanged(nameof(IsCheckOutItem));
            }
        }

        private ObservableCollection<DepartmentList> departmentLst;

        public ObservableCollection<DepartmentList> DepartmentLst
        {
            get { return departmentLst; }
            set
            {
                departmentLst = value;
                OnPropertyChanged(nameof(DepartmentLst));
            }
        }
        private bool isCheckInItem;

        public bool IsCheckInItem
        {
            get => isCheckInItem;
            set
            {
                isCheckInItem = value;
                OnPropertyChanged(nameof(IsCheckInItem));
            }
        }

        private string? customer;

        public string? Customer
        {
            get => customer;
            set
            {
                customer = value;
                OnPropertyChanged(nameof(Customer));
            }
        }

        private string? department;

        public string? Department
        {
            get => department;
            set
            {
                department = value;
                OnPropertyChanged(nameof(Department));
            }
        }

        private string? orderDate;

        public string? OrderDate
        {
            get => orderDate;
            set
            {
                orderDate = value;
                OnPropertyChanged(nameof(OrderDate));
            }
        }

        private string? fullAddress;

        public string? FullAddress
        {
            get => fullAddress;
            set
            {
                fullAddress = value;
                OnPropertyChanged(nameof(FullAddress));
            }
        }


        ObservableCollection<ContainerModel> containerList;

        public ObservableCollection<ContainerModel> ContainerList
        {
            get { return containerList; }
            set
            {
                containerList = value;
                OnPropertyChanged(nameof(ContainerList));
            }
        }


        /// <summary>
        /// IsEnabledMoreContainer and BgAddContainer are set independently. Nothing here keeps the
        /// button's enabled state and its background value consistent.
        /// </summary>
        private bool isEnabledMoreContainer;

        public bool IsEnabledMoreContainer
        {
            get => isEnabledMoreContainer;
            set
            {
                isEnabledMoreContainer = value;
                OnPropertyChanged(nameof(IsEnabledMoreContainer));
            }
        }

        private string? bgAddContainer;

        public string? BgAddContainer
        {
            get => bgAddContainer;
            set
            {
                bgAddContainer = value;
                OnPropertyChanged(nameof(BgAddContainer));
            }
        }

        /// <summary>
        /// ContainerListHeight, ContainerItemHeight and CheckedInItemHeight are separate values
        /// that callers set. None is derived from a collection's count in this class.
        /// </summary>
        private int containerListHeight;

        public int ContainerListHeight
        {
            get => containerListHeight;
            set
            {
                containerListHeight = value;
                OnPropertyChanged(nameof(ContainerListHeight));
            }
        }

        /// <summary>
        /// This string backs CheckInTime and is separate from the TimeSpan _CheckInTime. Setting
        /// one does not update the other.
        /// </summary>
        private string? time;

        public string? CheckInTime
        {
            get => time;
            set
            {
                time = value;
                OnPropertyChanged(nameof(CheckInTime));
            }
        }

        private int containerItemHeight;

        public int ContainerItemHeight
        {
            get => containerItemHeight;
            set
            {
                containerItemHeight = value;
                OnPropertyChanged(nameof(ContainerItemHeight));
            }
        }

        private bool isImagePopup;

        public bool IsImagePopup
        {
            get => isImagePopup;
            set
            {
                isImagePopup = value;
                OnPropertyChanged(nameof(IsImagePopup));
            }
        }

        private bool isNotesPopup;

        public bool IsNotesPopup
        {
            get => isNotesPopup;
            set
            {
                isNotesPopup = value;
                OnPropertyChanged(nameof(IsNotesPopup));
            }
        }

        private bool isAddContainerPopupVisible;

        public bool IsAddContainerPopupVisible
        {
            get => isAddContainerPopupVisible;
            set
            {
                isAddContainerPopupVisible = value;
                OnPropertyChanged(nameof(IsAddContainerPopupVisible));
            }
        }

        private bool isCheckoutPopUpVisible;

        public bool IsCheckoutPopUpVisible
        {
            get => isCheckoutPopUpVisible;
            set
            {
                isCheckoutPopUpVisible = value;
                OnPropertyChanged(nameof(IsCheckoutPopUpVisible));
            }
        }

        private string? checkOutDepartment;

        public string? CheckOutDepartment
        {
            get => checkOutDepartment;
            set
            {
                checkOutDepartment = value;
                OnPropertyChanged(nameof(CheckOutDepartment));
            }
        }
        /// <summary>
        /// The IsVisible flags below pair with the text fields Pieces, SkuNumber, WaitTime, Weight,
        /// Pallets and Foot. Hiding a field does not clear its text.
        /// </summary>
        private bool isVisiblePieces;

        public bool IsVisiblePieces
        {
            get => isVisiblePieces;
            set
            {
                isVisiblePieces = value;
                OnPropertyChanged(nameof(IsVisiblePieces));
            }
        }

        private bool isVisibleSkus;

        public bool IsVisibleSkus
        {
            get => isVisibleSkus;
            set
            {
                isVisibleSkus = value;
                OnPropertyChanged(nameof(IsVisibleSkus));
            }
        }

        private bool isVisibleWaitTime;

        public bool IsVisibleWaitTime
        {
            get => isVisibleWaitTime;
            set
            {
                isVisibleWaitTime = value;
                OnPropertyChanged(nameof(IsVisibleWaitTime));
            }
        }

        private bool isVisibleWeight;

        public bool IsVisibleWeight
        {
            get => isVisibleWeight;
            set
            {
                isVisibleWeight = value;
                OnPropertyChanged(nameof(IsVisibleWeight));
            }
        }


        private bool isVisiblePallets;

        public bool IsVisiblePallets
        {
            get => isVisiblePallets;
            set
            {
                isVisiblePallets = value;
                OnPropertyChanged(nameof(IsVisiblePallets));
            }
        }

        private string? checkOutCtnNumber;

        public string? CheckOutCtnNumber
        {
            get => checkOutCtnNumber;
            set
            {
                checkOutCtnNumber = value;
                OnPropertyChanged(nameof(CheckOutCtnNumber));
            }
        }

        private string? waitTime;

        public string? WaitTime
        {
            get => waitTime;
            set
            {
                waitTime = value;
                OnPropertyChanged(nameof(WaitTime));
            }
        }

        /// <summary>
        /// Quantities are kept as entered text. This class never parses them, so empty or
        /// non-numeric text is stored as it is.
        /// </summary>
        private string? skuNumber;

        public string? SkuNumber
        {
            get => skuNumber;
            set
            {
                skuNumber = value;
                OnPropertyChanged(nameof(SkuNumber));
            }
        }

        private string? pieces;

        public string? Pieces
        {
            get => pieces;
            set
            {
                pieces = value;
                OnPropertyChanged(nameof(Pieces));
            }
        }

        private string? weight;

        public string? Weight
        {
            get => weight;
            set
            {
                weight = value;
                OnPropertyChanged(nameof(Weight));
            }
        }

        private string? pallets;

        public string? Pallets
        {
            get => pallets;
            set
            {
                pallets = value;
                OnPropertyChanged(nameof(Pallets));
            }
        }

        private string? foot;

        public string? Foot
        {
            get => foot;
            set
            {
                foot = value;
                OnPropertyChanged(nameof(Foot));
            }
        }

        private string? uINote;

        public string? UINote
        {
            get => uINote;
            set
            {
                uINote = value;
                OnPropertyChanged(nameof(UINote));
            }
        }

        /// <summary>
        /// CheckInStart's date part is what the _CheckOutTime setter compares and adds a day to
        /// when check-out falls on the next day.
        /// </summary>
        DateTime checkStartTime;

        public DateTime CheckInStart
        {
            get => checkStartTime;
            set
            {
                checkStartTime = value;
                OnPropertyChanged(nameof(CheckInStart));
            }
        }

        /// <summary>
        /// A time of day. With the wrap applied below, a derived value stays under 24 hours.
        /// </summary>
        private TimeSpan _checkInTime;

        /// <summary>
        /// The notice for _CheckInTime is raised before the derived check-out time is set. A
        /// handler for it therefore still sees the old _CheckOutTime and CheckInEnd.
        /// </summary>
        public TimeSpan _CheckInTime
        {
            get => _checkInTime;
            set
            {
                _checkInTime = value;
                OnPropertyChanged(nameof(_CheckInTime));
                // Utility.NoShow is read on every assignment. When it is false, setting check-in
                // leaves _CheckOutTime and CheckInEnd untouched.
                if (Utility.NoShow)
                {
                    TimeSpan addTime = TimeSpan.FromHours(3);
                    // Reads back through the getter, so it equals the value just stored. For
                    // example, 09:15 plus three hours gives 12:15, and the modulo leaves it
                    // unchanged.
                    TimeSpan newtime = _CheckInTime;
                    // The sum is wrapped at 24 hours. For example, 22:30 plus three hours
                    // gives 01:30, which compares less than 22:30. This path therefore
                    // triggers the next-day rule in _CheckOutTime.
                    var addedTime = TimeSpan.FromTicks(newtime.Add(addTime).Ticks % TimeSpan.TicksPerDay);
                    // Assigning through the property runs the _CheckOutTime setter. The next-day
                    // comparison and its notice therefore happen as part of setting check-in.
                    _CheckOutTime = addedTime;
                }
            }
        }

        DateTime pauseTime;

        public DateTime PauseTime
        {
            get => pauseTime;
            set
            {
                pauseTime = value;
                OnPropertyChanged(nameof(PauseTime));
            }
        }

        private TimeSpan _checkOutTime;

        /// <summary>
        /// The field is written before the comparison, so the comparison uses the new check-out
        /// time.
        /// </summary>
        public TimeSpan _CheckOutTime
        {
            get => _checkOutTime;
            set
            {
                _checkOutTime = value;
                // TimeSpan compares time of day only, and equal times do not count. For example,
                // check-in 20:00 and check-out 02:00 give 20:00 > 02:00, so the shift is treated
                // as ending the next day. Check-in 08:00 and check-out 17:00 leave CheckInEnd
                // alone.
                if (_CheckInTime > _CheckOutTime)
                {
                    // CheckInEnd is moved only when its date is not already after the start date.
                    // For example, start on day D and end on D becomes D+1, but an end already on
                    // D+1 or later is kept. Repeated assignments therefore never push it further.
                    if (CheckInEnd.Date <= CheckInStart.Date)
                    {
                        // AddDays(1) keeps CheckInStart's time of day, so CheckInEnd gets the
                        // start's clock time one day later, not the check-out time. Going through
                        // the property raises CheckInEnd's notice before the _CheckOutTime notice
                        // below.
                        CheckInEnd = CheckInStart.AddDays(1);
                    }
                }
                // Raised last, so handlers of this notice see CheckInEnd already adjusted.
                OnPropertyChanged(nameof(_CheckOutTime));
            }
        }

        /// <summary>
        /// Besides callers, only the _CheckOutTime setter writes this date.
        /// </summary>
        private DateTime checkInEndTime;

        public DateTime CheckInEnd
        {
            get => checkInEndTime;
            set
            {
                checkInEndTime = value;
                OnPropertyChanged(nameof(CheckInEnd));
            }
        }


        /// <summary>
        /// Filled once, when the instance is created, by formatting the current local time with
        /// MELVAVEL.TextTimeFormat. It does not follow the clock afterwards, and CheckInEnd changes
        /// do not update it.
        /// </summary>
        private string? checkInEndtime = string.Format(MELVAVEL.TextTimeFormat, DateTime.Now);

        public string? CheckInEndtime
        {
            get => checkInEndtime;
            set
            {
                checkInEndtime = value;
                OnPropertyChanged(nameof(CheckInEndtime));
            }
        }

        private string? checkInStarttime;

        public string? CheckInStarttime
        {
            get => checkInStarttime;
            set
            {
                checkInStarttime = value;
                OnPropertyChanged(nameof(CheckInStarttime));
            }
        }
        private string? pausedate;

        public string? Pausedate
        {
            get => pausedate;
            set
            {
                pausedate = value;
                OnPropertyChanged(nameof(Pausedate));
            }
        }

        private bool isFilledByOther;

        public bool IsFilledByOther
        {
            get => isFilledByOther;
            set
            {
                isFilledByOther = value;
                OnPropertyChanged(nameof(IsFilledByOther));
            }
        }

        private bool isVisibleFoot;

        public bool IsVisibleFoot
        {
            get => isVisibleFoot;
            set
            {
                isVisibleFoot = value;
                OnPropertyChanged(nameof(IsVisibleFoot));
            }
        }

        private string? typeName;

        public string? TypeName
        {
            get => typeName;
            set
            {
                typeName = value;
                OnPropertyChanged(nameof(TypeName));
            }
        }

        private bool isCheckOutNoteVisible;

        public bool IsCheckOutNoteVisible
        {
            get => isCheckOutNoteVisible;
            set
            {
                isCheckOutNoteVisible = value;
                OnPropertyChanged(nameof(IsCheckOutNoteVisible));
            }
        }


        private bool isCheckoutPointsPopUpVisible;

        public bool IsCheckoutPointsPopUpVisible
        {
            get => isCheckoutPointsPopUpVisible;
            set
            {
                isCheckoutPointsPopUpVisible = value;
                OnPropertyChanged(nameof(IsCheckoutPointsPopUpVisible));
            }
        }


        /// <summary>
        /// Starts null, like the other collections. A caller must assign a collection before items
        /// can be added.
        /// </summary>
        private ObservableCollection<ContainerModel> checkedContainerList;
        public ObservableCollection<ContainerModel> CheckedContainerList
        {
            get => checkedContainerList;
            set
            {
                checkedContainerList = value;
                OnPropertyChanged(nameof(CheckedContainerList));
            }
        }

        private int checkedInItemHeight;
        public int CheckedInItemHeight
        {
            get => checkedInItemHeight;
            set
            {
                checkedInItemHeight = value;
                OnPropertyChanged(nameof(CheckedInItemHeight));
            }
        }

        /// <summary>
        /// Here the field has the capitalized name and the property the lower-case one. Bindings
        /// and notices must use containerModel.
        /// </summary>
        ContainerModel ContainerModel;

        public ContainerModel containerModel
        {
            get => ContainerModel;
            set
            {
                ContainerModel = value;
                OnPropertyChanged(nameof(containerModel));
            }
        }

        /// <summary>
        /// NoOfContainerPopup, PendingPopup, CheckInPopup, CheckOutPopup and CompletedPopup are
        /// independent counts. Nothing here makes them add up to NoOfContainer.
        /// </summary>
        private int noOfContainerPopup;
        public int NoOfContainerPopup
        {
            get => noOfContainerPopup;
            set
            {
                noOfContainerPopup = value;
                OnPropertyChanged(nameof(NoOfContainerPopup));
            }
        }

        private int pendingPopup;

        public int PendingPopup
        {
            get => pendingPopup;
            set
            {
                pendingPopup = value;
                OnPropertyChanged(nameof(PendingPopup));
            }
        }

        private bool isLoading;

        public bool IsLoading
        {
            get => isLoading;
            set
            {
                isLoading = value;
                OnPropertyChanged(nameof(IsLoading));
            }
        }

        private int orderId;
        public int OrderId
        {
            get => orderId;
            set
            {
                orderId = value;
                OnPropertyChanged(nameof(OrderId));
            }
        }

        /// <summary>
        /// Backs CheckInPopup. The field name differs from the property, and the notice uses
        /// CheckInPopup.
        /// </summary>
        private int checkIn;

        public int CheckInPopup
        {
            get => checkIn;
            set
            {
                checkIn = value;
                OnPropertyChanged(nameof(CheckInPopup));
            }
        }

        /// <summary>
        /// Backs CheckOutPopup. It is an int, separate from the bool popup flags such as
        /// IsCheckOutItemPopup.
        /// </summary>
        private int checkOut;

        public int CheckOutPopup
        {
            get => checkOut;
            set
            {
                checkOut = value;
                OnPropertyChanged(nameof(CheckOutPopup));
            }
        }

        private string companyContainerPopup;

        public string CompanyContainerPopup
        {
            get => companyContainerPopup;
            set
            {
                companyContainerPopup = value;
                OnPropertyChanged(nameof(CompanyContainerPopup));
            }
        }

        private int completedPopup;

        public int CompletedPopup
        {
            get => completedPopup;
            set
            {
                completedPopup = value;
                OnPropertyChanged(nameof(CompletedPopup));
            }
        }

        /// <summary>
        /// The property is declared non-nullable, but the getter returns null until a value is
        /// assigned.
        /// </summary>
        private string? departmentName;

        public string DepartmentName
        {
            get => departmentName;
            set
            {
                departmentName = value;
                OnPropertyChanged(nameof(DepartmentName));
            }
        }

        private bool isCheckInPopup;
        public bool IsCheckInPopup
        {
            get => isCheckInPopup;
            set
            {
                isCheckInPopup = value;
                OnPropertyChanged(nameof(IsCheckInPopup));
            }
        }

        private int orderContainerId;

        public int OrderContainerId
        {
            get => orderContainerId;
            set
            {
                orderContainerId = value;
                OnPropertyChanged(nameof(OrderContainerId));
            }
        }

        /// <summary>
        /// Backs IsCheckOutItemPopup, which is separate from IsCheckoutPopUpVisible and
        /// IsCheckOutImagePopup.
        /// </summary>
        private bool isCheckOutPopup;

        public bool IsCheckOutItemPopup
        {
            get => isCheckOutPopup;
            set
            {
                isCheckOutPopup = value;
                OnPropertyChanged(nameof(IsCheckOutItemPopup));
            }
        }

        /// <summary>
        /// Nullable, so null stands for no resume time having been set. Nothing in this class
        /// relates it to PauseTime.
        /// </summary>
        private DateTime? resumeDateAndTime;
        /// <summary>
        /// Data bind resume Date And Time
        /// </summary>
        public DateTime? ResumeDateAndTime
        {
            get => resumeDateAndTime;
            set
            {
                resumeDateAndTime = value;
                OnPropertyChanged(nameof(ResumeDateAndTime));
            }
        }

        /// <summary>
        /// Stored as given. It is not derived from the count of ContainerList or any other
        /// collection here.
        /// </summary>
        private int noOfContainer;
        public int NoOfContainer
        {
            get => noOfContainer;
            set
            {
                noOfContainer = value;
                OnPropertyChanged(nameof(NoOfContainer));
            }
        }

        /// <summary>
        /// A string separate from CheckOutCtnNumber. Setting one does not change the other.
        /// </summary>
        private string checkOutn;
        public string CheckOutn
        {
            get => checkOutn;
            set
            {
                checkOutn = value;
                OnPropertyChanged(nameof(CheckOutn));
            }
        }

        /// <summary>
        /// CheckInTimeForPause and TimeForPause are plain strings, set independently of
        /// CheckInTime, PauseTime and Pausedate.
        /// </summary>
        private string checkInTimeForPause;
        public string CheckInTimeForPause
        {
            get => checkInTimeForPause;
            set
            {
                checkInTimeForPause = value;
                OnPropertyChanged(nameof(CheckInTimeForPause));
            }
        }

        private string timeForPause;
        public string TimeForPause
        {
            get => timeForPause;
            set
            {
                timeForPause = value;
                OnPropertyChanged(nameof(TimeForPause));
            }
        }
    }
}
