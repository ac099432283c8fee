/*
 * Holds the bindable state of a screen that shows one order's history. The state covers header
 * text, container and inner-data lists, switches that show or hide individual figures, and a
 * check-out popup with its input values. Every property stores its value in a private field and
 * then raises PropertyChanged through BindableObject, so a bound view refreshes after each
 * assignment, even when the new value equals the old one. Nothing here loads or computes data:
 * callers fill the properties and the view reads them.
 */
using BELVEVAN.APIServices.APIModels.ResponseModels;
using System.Collections.ObjectModel;

namespace BELVEVAN.Model.EmployeeModel;

public class EmployeeHistoryModel : BindableObject
{
    /// <summary>
    /// Assigning a whole new collection notifies the view through OrderDataList, while adding or
    /// removing items relies on ObservableCollection's own change events. The field is null until a
    /// caller assigns it.
    /// </summary>
    private ObservableCollection<ContainerDetails> orderDataList;

    public ObservableCollection<ContainerDetails> OrderDataList { get => orderDataList; set { orderDataList = value; OnPropertyChanged(nameof(OrderDataList)); } }

    private ObservableCollection<InnerData> innerDataList;

    public ObservableCollection<InnerData> InnerDataList { get => innerDataList; set { innerDataList = value; OnPropertyChanged(nameof(InnerDataList)); } }

    private bool isLoading;

    public bool IsLoading { get => isLoading; set { isLoading = value; OnPropertyChanged(nameof(IsLoading)); } }

    private string customer;

    public string Customer { get => customer; set { customer = value; OnPropertyChanged(nameof(Customer)); } }

    private string department;

    public string Department { get => department; set { department = value; OnPropertyChanged(nameof(Department)); } }

    /// <summary>
    /// Dates, times and measurements in this class are kept as text, so it does no formatting or
    /// parsing and the caller supplies ready display strings.
    /// </summary>
    private string orderDate;

    public string OrderDate { get => orderDate; set { orderDate = value; OnPropertyChanged(nameof(OrderDate)); } }

    private string fullAddress;

    public string FullAddress { get => fullAddress; set { fullAddress = value; OnPropertyChanged(nameof(FullAddress)); } }
    private string typeName;

    public string TypeName { get => typeName; set { typeName = value; OnPropertyChanged(nameof(TypeName)); } }

    /// <summary>
    /// Nullable, so it has three states, and null, its starting value, is not the same as false in
    /// any binding or test that checks for it.
    /// </summary>
    private bool? isVisibleFoot;

    public bool? IsVisibleFoot { get => isVisibleFoot; set { isVisibleFoot = value; OnPropertyChanged(nameof(IsVisibleFoot)); } }

    private bool isVisibleSkus;

    public bool IsVisibleSkus { get => isVisibleSkus; set { isVisibleSkus = value; OnPropertyChanged(nameof(IsVisibleSkus)); } }

    private bool isVisibleWaitTime;

    public bool IsVisibleWaitTime { get => isVisibleWaitTime; set { isVisibleWaitTime = value; OnPropertyChanged(nameof(IsVisibleWaitTime)); } }

    private bool isVisiblePieces;

    public bool IsVisiblePieces { get => isVisiblePieces; set { isVisiblePieces = value; OnPropertyChanged(nameof(IsVisiblePieces)); } }

    private bool isVisibleWeight;

    public bool IsVisibleWeight { get => isVisibleWeight; set { isVisibleWeight = value; OnPropertyChanged(nameof(IsVisibleWeight)); } }

    private bool isVisiblePallets;

    public bool IsVisiblePallets { get => isVisiblePallets; set { isVisiblePallets = value; OnPropertyChanged(nameof(IsVisiblePallets)); } }
    /// <summary>
    /// Backs CheckInTime, which is separate from CheckIntime further down. The two names differ
    /// only in letter case, each keeps its own value, and a binding must name the exact one.
    /// </summary>
    private string time;

    public string CheckInTime { get => time; set { time = value; OnPropertyChanged(nameof(CheckInTime)); } }

    private string checkInEndtime;

    public string CheckInEndtime { get => checkInEndtime; set { checkInEndtime = value; OnPropertyChanged(nameof(CheckInEndtime)); } }

    private bool isCheckOutPopup;

    /// <summary>
    /// The field is named isCheckOutPopup but the notification carries the property name, and that
    /// is the name bindings resolve.
    /// </summary>
    public bool IsCheckOutItemPopup { get => isCheckOutPopup; set { isCheckOutPopup = value; OnPropertyChanged(nameof(IsCheckOutItemPopup)); } }

    private string checkOutCtnNumber;

    public string CheckOutCtnNumber { get => checkOutCtnNumber; set { checkOutCtnNumber = value; OnPropertyChanged(nameof(CheckOutCtnNumber)); } }

    private string waitTime;

    public string WaitTime { get => waitTime; set { waitTime = value; OnPropertyChanged(nameof(WaitTime)); } }

    private string foot;

    public string Foot { get => foot; set { foot = value; OnPropertyChanged(nameof(Foot)); } }

    private string skuNumber;

    public string SkuNumber { get => skuNumber; set { skuNumber = value; OnPropertyChanged(nameof(SkuNumber)); } }

    private string pieces;

    public string Pieces { get => pieces; set { pieces = value; OnPropertyChanged(nameof(Pieces)); } }

    private string weight;

    public string Weight { get => weight; set { weight = value; OnPropertyChanged(nameof(Weight)); } }

    private string pallets;

    public string Pallets { get => pallets; set { pallets = value; OnPropertyChanged(nameof(Pallets)); } }
    private string checkIntime;

    public string CheckIntime { get => checkIntime; set { checkIntime = value; OnPropertyChanged(nameof(CheckIntime)); } }

    private string checkOutTime;

    public string CheckOutTime { get => checkOutTime; set { checkOutTime = value; OnPropertyChanged(nameof(CheckOutTime)); } }

    private  bool isInnerEmpoyee;

    public bool IsInnerEmpoyee { get => isInnerEmpoyee; set { isInnerEmpoyee = value; OnPropertyChanged(nameof(IsInnerEmpoyee)); } }

    private string note;

    public string Note { get => note; set { note = value; OnPropertyChanged(nameof(Note));  } }
}
