/*
 * Holds the state of an employee order-history list: the order collection, a list of inner
 * employees, paging numbers, the user name and several visibility flags. The notifying properties
 * keep private fields and raise PropertyChanged through BindableObject on every set.
 * IsRunningTimer, time and count are plain public fields that raise nothing and are not read
 * anywhere in this class. The paging values are only stored; nothing here checks PageIndex against
 * TotalCount or resets either one when OrderList is replaced.
 */
using BELVEVAN.APIServices.APIModels.ResponseModels;
using System.Collections.ObjectModel;

namespace BELVEVAN.Model.EmployeeModel
{
    public class EmployeeEarningHistoryModel : BindableObject
    {
        /// <summary>
        /// These are public fields, not properties, so bindings won't see changes to them. time
        /// starts at 1, while count and IsRunningTimer start at their defaults of 0 and false.
        /// </summary>
        public bool IsRunningTimer;
        public int time = 1;
        public int count;
        bool isClicked;

        public bool IsClicked
        {
            get
            {
                return this.isClicked;
            }
            set
            {
                isClicked = value;
                OnPropertyChanged(nameof(IsClicked));
            }
        }

        /// <summary>
        /// OrderList and InnerEmpList start null and notify only when replaced as a whole; items
        /// added to them are reported by the ObservableCollection's own events.
        /// </summary>
        ObservableCollection<HistoryData> orderList;
        public ObservableCollection<HistoryData> OrderList
        {
            get
            {
                return this.orderList;
            }
            set
            {
                orderList = value;
                OnPropertyChanged(nameof(OrderList));
            }
        }

        ObservableCollection<Employee> innerEmpList;
        public ObservableCollection<Employee> InnerEmpList
        {
            get
            {
                return this.innerEmpList;
            }
            set
            {
                innerEmpList = value;
                OnPropertyChanged(nameof(InnerEmpList));
            }
        }

        bool isMenuVisible;
        public bool IsMenuVisible
        {
            get
            {
                return this.isMenuVisible;
            }
            set
            {
                isMenuVisible = value;
                OnPropertyChanged(nameof(IsMenuVisible));
            }
        }

        string userName;
        public string UserName
        {
            get
            {
                return this.userName;
            }
            set
            {
                userName = value;
                OnPropertyChanged(nameof(UserName));
            }
        }

        bool isLoading;
        public bool IsLoading
        {
            get
            {
                return this.isLoading;
            }
            set
            {
                isLoading = value;
                OnPropertyChanged(nameof(IsLoading));
            }
        }

        /// <summary>
        /// IsInnerEmpoyee and IsEmployee are independent flags, and setting one does not change the
        /// other.
        /// </summary>
        bool isInnerEmpoyee;
        public bool IsInnerEmpoyee
        {
            get
            {
                return this.isInnerEmpoyee;
            }
            set
            {
                isInnerEmpoyee = value;
                OnPropertyChanged(nameof(IsInnerEmpoyee));
            }
        }

        bool isEmployee;
        public bool IsEmployee
        {
            get
            {
                return this.isEmployee;
            }
            set
            {
                isEmployee = value;
                OnPropertyChanged(nameof(IsEmployee));
            }
        }


        /// <summary>
        /// PageIndex and TotalCount both start at 0. Neither setter rejects negative values or a
        /// page index past the total, so neither value is range-checked here.
        /// </summary>
        int pageIndex;

        public int PageIndex
        {
            get
            {
                return this.pageIndex;
            }
            set
            {
                pageIndex = value;
                OnPropertyChanged(nameof(PageIndex));
            }
        }


        int totalCount;

        public int TotalCount
        {
            get
            {
                return this.totalCount;
            }
            set
            {
                totalCount = value;
                OnPropertyChanged(nameof(TotalCount));
            }
        }

        /// <summary>
        /// ItemId is stored and notified like the other properties, and no other member of this
        /// class reads it.
        /// </summary>
        int itemId;

        public int ItemId
        {
            get
            {
                return this.itemId;
            }
            set
            {
                itemId = value;
                OnPropertyChanged(nameof(ItemId));
            }
        }
        /// <summary>
        /// IsResetButton and IsHistoryData are plain notifying flags with no link to the list
        /// contents, so IsHistoryData does not change when OrderList becomes empty or full.
        /// </summary>
        bool isResetButton;
        public bool IsResetButton
        {
            get
            {
                return this.isResetButton;
            }
            set
            {
                isResetButton = value;
                OnPropertyChanged(nameof(IsResetButton));
            }
        }
        bool isHistoryData;
        public bool IsHistoryData
        {
            get
            {
                return this.isHistoryData;
            }
            set
            {
                isHistoryData = value;
                OnPropertyChanged(nameof(IsHistoryData));
            }
        }


    }
}
