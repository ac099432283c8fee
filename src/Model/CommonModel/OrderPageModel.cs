/*
 * Holds the bindable state of an order list screen: customer and order collections, a search key,
 * a from/to date range, colours for the today and tomorrow buttons, and flags for loading, the add
 * button, the customer list, the search popup, the dashboard and the menu. Each property except
 * InnerListForPermission writes its field and then raises OnPropertyChanged under its own name, so
 * bound views refresh. Values are stored as given, with no checks between related fields.
 */
using BELVEVAN.APIServices.APIModels.ResponseModels;
using System.Collections.ObjectModel;

namespace BELVEVAN.Model.CommonModel
{
    public class OrderPageModel:BindableObject
    {
        private ObservableCollection<CompanyData> customerListItemSource;
        private ObservableCollection<CustomerOrder> orderList;
        private List<string> innerListForPermission;
        private bool isLoading;
        private Color tomorrowBtnColor;
        /// <summary>
        /// FromDate and ToDate read as DateTime.MinValue until assigned. Setting one never adjusts
        /// or checks the other, so a range with ToDate before FromDate is stored as given.
        /// </summary>
        private DateTime fromDate;
        private string searchKey;
        private DateTime toDate;
        private string userName;
        private Color todayBtnColor;
        private bool isDate;
        /// <summary>
        /// Starts true, so the add button shows before any code sets it; every other bool flag here
        /// starts false.
        /// </summary>
        private bool isAddButtonVisible = true;
        private bool isCustomerListVisibile;
        private bool isSearchPopup;
        private bool isDashboard;
        private bool isMenuVisible;
        public ObservableCollection<CompanyData> CustomerListItemSource
        {
            get
            {
                return customerListItemSource;
            }
            set
            {
                customerListItemSource = value;
                OnPropertyChanged("CustomerListItemSource");
            }
        }

        /// <summary>
        /// Assigning a new collection raises "OrderList". Items added to or removed from the
        /// existing collection are announced by that collection's CollectionChanged event, so a
        /// refresh can either replace the list or change it in place.
        /// </summary>
        public ObservableCollection<CustomerOrder> OrderList 
        { 
            get
            {
                return orderList;
            }
            set
            {
                orderList = value;
                OnPropertyChanged("OrderList");
            }
        }

        /// <summary>
        /// The setter only stores the list and raises no notification, so a view bound to it does
        /// not see a replacement. Because List&lt;string&gt; is not observable, adding or removing
        /// entries notifies nothing either, so readers must fetch the current value themselves.
        /// </summary>
        public List<string> InnerListForPermission
        {
            get
            {
                return innerListForPermission;
            }
            set
            {
                innerListForPermission = value;
            }
        }

        public bool IsLoading
        {
            get
            {
                return isLoading;
            }
            set
            {
                isLoading = value;
                OnPropertyChanged("IsLoading");
            }
        }

        /// <summary>
        /// TomorrowBtnColor and TodayBtnColor are set independently; nothing here changes one when
        /// the other changes, so code that highlights one button must also reset the other.
        /// </summary>
        public Color TomorrowBtnColor
        {
            get
            {
                return tomorrowBtnColor;
            }
            set
            {
                tomorrowBtnColor = value;
                OnPropertyChanged("TomorrowBtnColor");
            }
        }

        public DateTime FromDate
        {
            get
            {
                return fromDate;
            }
            set
            {
                fromDate = value;
                OnPropertyChanged("FromDate");
            }
        }

        public string SearchKey
        {
            get
            {
                return searchKey;
            }
            set
            {
                searchKey = value;
                OnPropertyChanged("SearchKey");
            }
        }

        public DateTime ToDate
        {
            get
            {
                return toDate;
            }
            set
            {
                toDate = value;
                OnPropertyChanged("ToDate");
            }
        }

        public string UserName
        {
            get
            {
                return userName;
            }
            set
            {
                userName = value;
                OnPropertyChanged("UserName");
            }
        }

        public Color TodayBtnColor
        {
            get
            {
                return todayBtnColor;
            }
            set
            {
                todayBtnColor = value;
                OnPropertyChanged("TodayBtnColor");
            }
        }

        public bool IsDate
        {
            get
            {
                return isDate;
            }
            set
            {
                isDate = value;
                OnPropertyChanged("IsDate");
            }
        }

        public bool IsAddButtonVisible
        {
            get
            {
                return isAddButtonVisible;
            }
            set
            {
                isAddButtonVisible = value;
                OnPropertyChanged("IsAddButtonVisible");
            }
        }

        public bool IsCustomerListVisibile
        {
            get
            {
                return isCustomerListVisibile;
            }
            set
            {
                isCustomerListVisibile = value;
                OnPropertyChanged("IsCustomerListVisibile");
            }
        }

        public bool IsSearchPopup
        {
            get
            {
                return isSearchPopup;
            }
            set
            {
                isSearchPopup = value;
                OnPropertyChanged("IsSearchPopup");
            }
        }

        public bool IsDashboard
        {
            get
            {
                return isDashboard;
            }
            set
            {
                isDashboard = value;
                OnPropertyChanged("IsDashboard");
            }
        }
        public bool IsMenuVisible
        {
            get
            {
                return isMenuVisible;
            }
            set
            {
                isMenuVisible = value;
                OnPropertyChanged("IsMenuVisible");
            }
        }
    }
}
