/*
 * Keeps the bindable state of a load-out detail view: assigned employees, attached images, header
 * text such as customer, department, order date and address, container and feet values, and two
 * notes. It also holds flags for loading, note viewing and an image popup. Every setter stores the
 * value and raises PropertyChanged through BindableObject, so a view bound to these names updates
 * on each assignment. The values are only text or flags, and no parsing or formatting is done
 * here.
 */
using BELVEVAN.APIServices.APIModels.ResponseModels;
using BELVEVAN.Models;
using Font = Microsoft.Maui.Font;
using System.Collections.ObjectModel;

namespace BELVEVAN.Model.EmployeeModel;

public class LoadOutDetailsModel : BindableObject
{
    private ObservableCollection<AssignedEmployee> loadOutDataList;

    public ObservableCollection<AssignedEmployee> LoadOutDataList { get => loadOutDataList; set { loadOutDataList = value; OnPropertyChanged(nameof(LoadOutDataList)); } }

    private ObservableCollection<ImageModel> imageList;

    public ObservableCollection<ImageModel> ImageList { get => imageList; set { imageList = value; OnPropertyChanged(nameof(ImageList)); } }

    private bool isLoading;

    public bool IsLoading { get => isLoading; set { isLoading = value; OnPropertyChanged(nameof(IsLoading)); } }

    private bool isViewNote;

    public bool IsViewNote { get => isViewNote; set { isViewNote = value; OnPropertyChanged(nameof(IsViewNote)); } }

    private string customer;

    public string Customer { get => customer; set { customer = value; OnPropertyChanged(nameof(Customer)); } }

    private string department;

    public string Department { get => department; set { department = value; OnPropertyChanged(nameof(Department)); } }

    private string orderDate;

    public string OrderDate { get => orderDate; set { orderDate = value; OnPropertyChanged(nameof(OrderDate)); } }

    private string fullAddress;

    public string FullAddress { get => fullAddress; set { fullAddress = value; OnPropertyChanged(nameof(FullAddress)); } }

    /// <summary>
    /// The field named time backs CheckInTime; the notification carries the property name, and that
    /// is what bindings use.
    /// </summary>
    private string time;

    public string CheckInTime { get => time; set { time = value; OnPropertyChanged(nameof(CheckInTime)); } }

    /// <summary>
    /// Note and EmployeeNote have separate fields, so setting one leaves the other unchanged.
    /// </summary>
    private string note;

    public string Note { get => note; set { note = value; OnPropertyChanged(nameof(Note)); } }

    private string container;

    public string Container { get => container; set { container = value; OnPropertyChanged(nameof(Container)); } }

    /// <summary>
    /// Container and ContainerNum are independent strings, and neither setter updates the other.
    /// </summary>
    private string containerNum;

    public string ContainerNum { get => containerNum; set { containerNum = value; OnPropertyChanged(nameof(ContainerNum)); } }

    private string feetLoadedOut;

    public string FeetLoadedOut { get => feetLoadedOut; set { feetLoadedOut = value; OnPropertyChanged(nameof(FeetLoadedOut)); } }

    private string employeeNote;

    public string EmployeeNote { get => employeeNote; set { employeeNote = value; OnPropertyChanged(nameof(EmployeeNote)); } }

    private bool isImagePopup;

    public bool IsImagePopup { get => isImagePopup; set { isImagePopup = value; OnPropertyChanged(nameof(IsImagePopup)); } }
}
