/*
 * Holds the bindable state of a load-out order form. This includes customer, department, container
 * and employee lists, feet-loaded-out choices, images, an uploaded byte array, the order date and
 * check-in range, times, a note and several UI flags. Most setters store their field and raise
 * PropertyChanged through BindableObject. OrderDate is the exception: setting it also copies the
 * same value into DateTimelocal, CheckInStart and CheckInEnd. Callers that want their own check-in
 * range must therefore assign it after OrderDate, not before.
 */
using BELVEVAN.APIServices.APIModels.ResponseModels;
using BELVEVAN.Models;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace BELVEVAN.Model.EmployeeModel;

public class LoadOutModel : BindableObject
{
    private ObservableCollection<CompaniesList> customerList;

    public ObservableCollection<CompaniesList> CustomerList { get => customerList; set { customerList = value; OnPropertyChanged(nameof(CustomerList)); } }

    private ObservableCollection<DepartmentList> departmentList;

    public ObservableCollection<DepartmentList> DepartmentList { get => departmentList; set { departmentList = value; OnPropertyChanged(nameof(DepartmentList)); } }
    
    private ObservableCollection<CompanyContainersList> companyContainersList;
    public ObservableCollection<CompanyContainersList> CompanyContainersList { get => companyContainersList; set { companyContainersList = value; OnPropertyChanged(nameof(CompanyContainersList)); } }

    private ObservableCollection<OrderEmployee> empList;

    public ObservableCollection<OrderEmployee> EmpList { get => empList; set { empList = value; OnPropertyChanged(nameof(EmpList)); } }

    /// <summary>
    /// Employee here is the class declared alongside InnerEmployeeModel in this namespace, and its
    /// properties do not notify.
    /// </summary>
    private ObservableCollection<Employee> employeesList;

    public ObservableCollection<Employee> EmployeesList { get => employeesList; set { employeesList = value; OnPropertyChanged(nameof(EmployeesList)); } }

    /// <summary>
    /// This is a List, not an ObservableCollection, so adding or removing items does not reach the
    /// view; only assigning a new list raises PropertyChanged. StartTimeLst1 behaves the same way.
    /// </summary>
    private List<FeetLoadedOutList> feetLoadedOutLst;

    public List<FeetLoadedOutList> FeetLoadedOutLst { get => feetLoadedOutLst; set { feetLoadedOutLst = value; OnPropertyChanged(nameof(FeetLoadedOutLst)); } }

    private ObservableCollection<ImageModel> imageList;

    public ObservableCollection<ImageModel> ImageList { get => imageList; set { imageList = value; OnPropertyChanged(nameof(ImageList)); } }

    /// <summary>
    /// Assigning a new array notifies the view, but writing into its elements does not.
    /// </summary>
    private byte[] uploadResume;

    public byte[] UploadResume { get => uploadResume; set { uploadResume = value; OnPropertyChanged(nameof(UploadResume)); } }

    /// <summary>
    /// The initialiser sets the field directly and bypasses the setter, so DateTimelocal,
    /// CheckInStart and CheckInEnd stay at DateTime.MinValue until OrderDate is first assigned.
    /// </summary>
    private DateTime orderDate = DateTime.Now;

    public DateTime OrderDate { get => orderDate; 
        set {
            orderDate = value; OnPropertyChanged(nameof(OrderDate));
            // Raises four notifications in this order: OrderDate, DateTimelocal, CheckInStart,
            // CheckInEnd. For example, assigning 10:30 on a given day makes all four hold that
            // same moment and overwrites any CheckInEnd chosen earlier.
            DateTimelocal = OrderDate;
            CheckInStart = OrderDate;
            CheckInEnd = OrderDate;
            
        } 
    }

    private DateTime checkStartTime;

    /// <summary>
    /// Setting CheckInStart or CheckInEnd directly changes only that value; the copy runs one way,
    /// from OrderDate outward.
    /// </summary>
    public DateTime CheckInStart { get => checkStartTime; set { checkStartTime = value; OnPropertyChanged(nameof(CheckInStart)); } }

    private DateTime checkInEndTime;

    public DateTime CheckInEnd { get => checkInEndTime; set { checkInEndTime = value; OnPropertyChanged(nameof(CheckInEnd)); } }

    private TimeSpan _checkInTime;

    /// <summary>
    /// TimeSpan values start at zero and are not linked to CheckInStart or CheckInEnd.
    /// </summary>
    public TimeSpan _CheckInTime { get => _checkInTime; set { _checkInTime = value; OnPropertyChanged(nameof(_CheckInTime)); } }
    private TimeSpan _checkOutTime;
    public TimeSpan _CheckOutTime { get => _checkOutTime; set { _checkOutTime = value; OnPropertyChanged(nameof(_CheckOutTime)); } }

    private bool isLoading;

    public bool IsLoading { get => isLoading; set { isLoading = value; OnPropertyChanged(nameof(IsLoading)); } }

    private List<string> startTimeLst1;

    public List<string> StartTimeLst1 { get => startTimeLst1; set { startTimeLst1 = value; OnPropertyChanged(nameof(StartTimeLst1)); } }

    private string loadOutContainer;

    public string LoadOutContainer { get => loadOutContainer; set { loadOutContainer = value; OnPropertyChanged(nameof(LoadOutContainer)); } }

    private string note;

    public string Note { get => note; set { note = value; OnPropertyChanged(nameof(Note)); } }

    private bool isAddNewContainer;

    public bool IsAddNewContainer { get => isAddNewContainer; set { isAddNewContainer = value; OnPropertyChanged(nameof(IsAddNewContainer)); } }

    private bool isFirstLoad;

    public bool IsFirstLoad { get => isFirstLoad; set { isFirstLoad = value; OnPropertyChanged(nameof(IsFirstLoad)); } }

    private bool isDateFirstLoad;

    public bool IsDateFirstLoad { get => isDateFirstLoad; set { isDateFirstLoad = value; OnPropertyChanged(nameof(IsDateFirstLoad)); } }

    private bool isDateIssue;

    public bool IsDateIssue { get => isDateIssue; set { isDateIssue = value; OnPropertyChanged(nameof(IsDateIssue)); } }

    /// <summary>
    /// A plain counter starting at 0; no setter here keeps it in step with CompanyContainersList.
    /// </summary>
    private int containerCount;

    public int ContainerCount { get => containerCount; set { containerCount = value; OnPropertyChanged(nameof(ContainerCount)); } }

    private DateTime dateTimelocal;

    public DateTime DateTimelocal { get => dateTimelocal; set { dateTimelocal = value; OnPropertyChanged(nameof(DateTimelocal)); } }

    private bool isEmp;

    public bool IsEmp { get => isEmp; set { isEmp = value; OnPropertyChanged(nameof(IsEmp)); } }
    private bool isCus;

    public bool IsCus { get => isCus; set { isCus = value; OnPropertyChanged(nameof(IsCus)); } }
    private bool isImagePopup;

    public bool IsImagePopup { get => isImagePopup; set { isImagePopup = value; OnPropertyChanged(nameof(IsImagePopup)); } }

    private int employeeListHeight;

    public int EmployeeListHeight { get => employeeListHeight; set { employeeListHeight = value; OnPropertyChanged(nameof(EmployeeListHeight)); } }

    private string btnText;

    public string BtnText { get => btnText; set { btnText = value; OnPropertyChanged(nameof(BtnText)); } }

    /// <summary>
    /// Kept as text, so no numeric check applies when it is set.
    /// </summary>
    private string loadOutOrderId;
    public string LoadOutOrderId { get => loadOutOrderId; set { loadOutOrderId = value; OnPropertyChanged(nameof(LoadOutOrderId)); } }
}
