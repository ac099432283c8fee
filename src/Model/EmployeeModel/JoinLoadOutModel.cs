/*
 * Keeps the bindable state of a join-load-out screen: customer, department and existing load-out
 * order lists, attached images, a search popup with its key and icon, a note popup and a target
 * date. Each setter writes its field and then raises PropertyChanged through BindableObject, with
 * no equality check or validation. As a result, the order in which callers assign properties is
 * the order in which the view receives notifications.
 */
using BELVEVAN.APIServices.APIModels.ResponseModels;
using BELVEVAN.Models;
using Microsoft.Maui.Controls;
using System;
using System.Collections.ObjectModel;

namespace BELVEVAN.Model.EmployeeModel;

public class JoinLoadOutModel :BindableObject
{
    private ObservableCollection<CompaniesList> customerList;

    public ObservableCollection<CompaniesList> CustomerList { get => customerList; set { customerList = value; OnPropertyChanged(nameof(CustomerList)); } }

    private ObservableCollection<ExitingLoadOutOrder> exitingLoadOutOrders;

    public ObservableCollection<ExitingLoadOutOrder> ExitingLoadOutOrders { get => exitingLoadOutOrders; set { exitingLoadOutOrders = value; OnPropertyChanged(nameof(ExitingLoadOutOrders)); } }

    private ObservableCollection<DepartmentList> departmentList;

    public ObservableCollection<DepartmentList> DepartmentList { get => departmentList; set { departmentList = value; OnPropertyChanged(nameof(DepartmentList)); } }

    private ObservableCollection<ImageModel> imageList;

    public ObservableCollection<ImageModel> ImageList { get => imageList; set { imageList = value; OnPropertyChanged(nameof(ImageList)); } }

    private bool isSearchPopup;

    public bool IsSearchPopup { get => isSearchPopup; set { isSearchPopup = value; OnPropertyChanged(nameof(IsSearchPopup)); } }

    /// <summary>
    /// Starts as the image file name searchicon.png, so the view shows that icon until code assigns
    /// another.
    /// </summary>
    private string searchIcon = "searchicon.png";

    public string SearchIcon { get => searchIcon; set { searchIcon = value; OnPropertyChanged(nameof(SearchIcon)); } }

    private string loadOutContainer;

    public string LoadOutContainer { get => loadOutContainer; set { loadOutContainer = value; OnPropertyChanged(nameof(LoadOutContainer)); } }

    private string searchKey;

    public string SearchKey { get => searchKey; set { searchKey = value; OnPropertyChanged(nameof(SearchKey)); } }

    private string note;

    public string Note { get => note; set { note = value; OnPropertyChanged(nameof(Note)); } }

    private bool isClicked;

    public bool IsClicked { get => isClicked; set { isClicked = value; OnPropertyChanged(nameof(IsClicked)); } }

    private bool isLoading;

    public bool IsLoading { get => isLoading; set { isLoading = value; OnPropertyChanged(nameof(IsLoading)); } }

    private bool isNoteAddPopUp;

    public bool IsNoteAddPopUp { get => isNoteAddPopUp; set { isNoteAddPopUp = value; OnPropertyChanged(nameof(IsNoteAddPopUp)); } }

    private bool isImagePopup;

    public bool IsImagePopup { get => isImagePopup; set { isImagePopup = value; OnPropertyChanged(nameof(IsImagePopup)); } }

    /// <summary>
    /// Set once, when the instance is constructed, to the current local date and time including the
    /// time of day. This initial value does not pass through the setter, so no PropertyChanged is
    /// raised for it.
    /// </summary>
    private DateTime toDate = DateTime.Now;

    public DateTime ToDate { get => toDate; set { toDate = value; OnPropertyChanged(nameof(ToDate)); } }
}
