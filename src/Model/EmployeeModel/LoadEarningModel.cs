/*
 * Holds bindable state for a load-out order history screen: a paged list of load-out orders, a
 * customer list, dashboard items, a date range, search and menu flags, and paging counters. Each
 * property writes its field and raises PropertyChanged through BindableObject on every set,
 * whether or not the value changed. No paging or filtering happens here; callers set PageIndex,
 * TotalCount and the lists, and the view binds to them.
 */
using BELVEVAN.APIServices.APIModels.ResponseModels;
using BELVEVAN.Models.EmployeeModels;
using System;
using System.Collections.ObjectModel;

namespace BELVEVAN.Model.EmployeeModel;

public class LoadEarningModel: BindableObject
{
    private ObservableCollection<LoadOutOrder> loadOuthistoryList;

    public ObservableCollection<LoadOutOrder> LoadOuthistoryList { get => loadOuthistoryList; set { loadOuthistoryList = value; OnPropertyChanged(nameof(LoadOuthistoryList)); } }

    private ObservableCollection<CompanyData> customerListItemSource;

    public ObservableCollection<CompanyData> CustomerListItemSource { get => customerListItemSource; set { customerListItemSource = value; OnPropertyChanged(nameof(CustomerListItemSource)); } }

    private bool isJoinLoadOutVisible;

    public bool IsJoinLoadOutVisible { get => isJoinLoadOutVisible; set { isJoinLoadOutVisible = value; OnPropertyChanged(nameof(IsJoinLoadOutVisible)); } }

    private bool isCustomerListVisibile;

    public bool IsCustomerListVisibile { get => isCustomerListVisibile; set { isCustomerListVisibile = value; OnPropertyChanged(nameof(IsCustomerListVisibile)); } }

    /// <summary>
    /// Assigning a new collection notifies by property name, while edits to its items rely on
    /// ObservableCollection events.
    /// </summary>
    private ObservableCollection<DashboardItem> dashboardItems;

    public ObservableCollection<DashboardItem> DashboardItems { get => dashboardItems; set { dashboardItems = value; OnPropertyChanged(nameof(DashboardItems)); } }

    private bool isLoading;

    public bool IsLoading { get => isLoading; set { isLoading = value; OnPropertyChanged(nameof(IsLoading)); } }

    /// <summary>
    /// FromDate and ToDate have no initialiser, so both read DateTime.MinValue until a caller sets
    /// them, unlike JoinLoadOutModel.ToDate, which starts at the current time.
    /// </summary>
    private DateTime fromDate;

    public DateTime FromDate { get => fromDate; set { fromDate = value; OnPropertyChanged(nameof(FromDate)); } }

    private DateTime toDate;

    public DateTime ToDate { get => toDate; set { toDate = value; OnPropertyChanged(nameof(ToDate)); } }

    private bool isSearchPopup;

    public bool IsSearchPopup { get => isSearchPopup; set { isSearchPopup = value; OnPropertyChanged(nameof(IsSearchPopup)); } }

    private string searchKey;

    public string SearchKey { get => searchKey; set { searchKey = value; OnPropertyChanged(nameof(SearchKey)); } }

    private bool isClicked;

    public bool IsClicked { get => isClicked; set { isClicked = value; OnPropertyChanged(nameof(IsClicked)); } }

    /// <summary>
    /// Zero until set. It is only stored here and is never compared with PageIndex or with the
    /// length of any list.
    /// </summary>
    private int totalCount;

    public int TotalCount { get => totalCount; set {  totalCount = value; OnPropertyChanged(nameof(TotalCount)); } }

    /// <summary>
    /// Starts at 1, so the first page is numbered 1 rather than 0. Moving on one page means
    /// assigning PageIndex + 1, which raises PropertyChanged once.
    /// </summary>
    private int pageIndex = 1;

    public int PageIndex
    {
        get => pageIndex; set
        {
            pageIndex = value;
            OnPropertyChanged(nameof(PageIndex));
        }
    }

    private bool isAddLoadOut;

    public bool IsAddLoadOut { get => isAddLoadOut; set { isAddLoadOut = value; OnPropertyChanged(nameof(IsAddLoadOut)); } }

    private int itemId;

    public int ItemId { get => itemId; set { itemId = value; OnPropertyChanged(nameof(ItemId)); } }


    private bool isMenuVisible;

    public bool IsMenuVisible { get => isMenuVisible; set { 
            isMenuVisible = value; 
            OnPropertyChanged(nameof(IsMenuVisible));
        } }


    private bool isPage;

    public bool IsPage
    {
        get => isPage; set
        {
            isPage = value;
            OnPropertyChanged(nameof(IsPage));
        }
    }
    private int countType;

    public int CountType { get => countType; set { countType = value; OnPropertyChanged(nameof(CountType)); } }

    private bool isHistoryData;

    public bool IsHistoryData { get => isHistoryData; set { isHistoryData = value; OnPropertyChanged(nameof(IsHistoryData)); } }

}
