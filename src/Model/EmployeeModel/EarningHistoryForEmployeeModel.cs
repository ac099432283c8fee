/*
 * Backs an earnings-history screen: weekly summaries, miscellaneous pay, dashboard and calendar
 * collections, a date-range filter and many preformatted pay values. Every property stores its
 * value in a private field and raises PropertyChanged through BindableObject on each set, with no
 * equality check, so assigning the same value still refreshes bindings. The collection properties
 * notify only when the whole collection is replaced; adding to or removing from an existing
 * ObservableCollection is reported by the collection itself. The only logic linking properties is
 * the date range: FromDate pushes its value into MinimumToDate, and ToDate clamps itself so it is
 * never earlier than FromDate.
 */
using BELVEVAN.APIServices.APIModels.ResponseModels;
using System.Collections.ObjectModel;
using BELVEVAN.Models.EmployeeModels;

namespace BELVEVAN.Model.EmployeeModel
{
    public class EarningHistoryForEmployeeModel : BindableObject
    {
        /// <summary>
        /// This stays null until it is assigned, so a view bound to it has no collection at all,
        /// rather than an empty one, until the owner sets it.
        /// </summary>
        ObservableCollection<WeeklyModel> weeklyDetailsList;
        public ObservableCollection<WeeklyModel> WeeklyDetailsList
        {
            get
            {
                return this.weeklyDetailsList;
            }
            set
            {
                weeklyDetailsList = value;
                OnPropertyChanged(nameof(WeeklyDetailsList));
            }
        }

        ObservableCollection<MiscellaneousPayListData> miscellaneousPayList;
        public ObservableCollection<MiscellaneousPayListData> MiscellaneousPayList
        {
            get
            {
                return this.miscellaneousPayList;
            }
            set
            {
                miscellaneousPayList = value;
                OnPropertyChanged(nameof(MiscellaneousPayList));
            }
        }

        /// <summary>
        /// Plain busy flag. Nothing in this class sets it, so whoever starts and finishes a load
        /// must toggle it around the work.
        /// </summary>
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
        /// The scalar display values from here on are strings, so any formatting such as currency
        /// symbols or decimal places is done wherever they are assigned, not here.
        /// </summary>
        string customerName;
        public string CustomerName
        {
            get
            {
                return this.customerName;
            }
            set
            {
                customerName = value;
                OnPropertyChanged(nameof(CustomerName));
            }
        }

        string pieces;
        public string Pieces
        {
            get
            {
                return this.pieces;
            }
            set
            {
                pieces = value;
                OnPropertyChanged(nameof(Pieces));
            }
        }

        string orderDate;
        public string OrderDate
        {
            get
            {
                return this.orderDate;
            }
            set
            {
                orderDate = value;
                OnPropertyChanged(nameof(OrderDate));
            }
        }

        string container;
        public string Container
        {
            get
            {
                return this.container;
            }
            set
            {
                container = value;
                OnPropertyChanged(nameof(Container));
            }
        }

        string companyName;
        public string CompanyName
        {
            get
            {
                return this.companyName;
            }
            set
            {
                companyName = value;
                OnPropertyChanged(nameof(CompanyName));
            }
        }

        string size;
        public string Size
        {
            get
            {
                return this.size;
            }
            set
            {
                size = value;
                OnPropertyChanged(nameof(Size));
            }
        }

        string numberofSKU;
        public string NumberofSKU
        {
            get
            {
                return this.numberofSKU;
            }
            set
            {
                numberofSKU = value;
                OnPropertyChanged(nameof(NumberofSKU));
            }
        }

        string flatRate;
        public string FlatRate
        {
            get
            {
                return this.flatRate;
            }
            set
            {
                flatRate = value;
                OnPropertyChanged(nameof(FlatRate));
            }
        }

        /// <summary>
        /// Each date initializer reads the clock separately, so the two dates may differ by a few
        /// ticks on a new instance. The comparison in ToDate's setter uses the full DateTime,
        /// including the time of day.
        /// </summary>
        DateTime fromDate = DateTime.Now;
        public DateTime FromDate
        {
            get
            {
                return this.fromDate;
            }
            // Setting the start date also moves MinimumToDate, so anything bound to that minimum
            // follows the new start. MinimumToDate's notification fires before FromDate's.
            set
            {
                fromDate = value;
                // ToDate itself is not touched here. If ToDate is 5 March and FromDate is then set
                // to 10 March, ToDate stays at 5 March until ToDate is assigned again.
                MinimumToDate = fromDate;
                OnPropertyChanged(nameof(FromDate));
            }
        }

        DateTime toDate = DateTime.Now;
        /// <summary>
        /// The minimum allowed end date. FromDate's setter keeps it in step, but it can also be set
        /// directly, which leaves it out of step with FromDate until FromDate is set again.
        /// </summary>
        private DateTime minimumToDate = DateTime.Now;

        public DateTime ToDate
        {
            get
            {
                return this.toDate;
            }
            // Clamps the new end date to FromDate: setting ToDate to 5 March while FromDate is 10
            // March stores 10 March, and the notification fires with the clamped value. Because
            // the full DateTime is compared, an end date on the same day but at an earlier time of
            // day is also raised to FromDate.
            set
            {
                toDate = value;
                if (FromDate > toDate)
                {
                    toDate = FromDate;
                }
                OnPropertyChanged(nameof(ToDate));
            }
        }
        public DateTime MinimumToDate
        {
            get
            {
                return minimumToDate;
            }
            set
            {
                minimumToDate = value;
                OnPropertyChanged(nameof(MinimumToDate));
            }
        }

        string sKUBonus;
        public string SKUBonus
        {
            get
            {
                return this.sKUBonus;
            }
            set
            {
                sKUBonus = value;
                OnPropertyChanged(nameof(SKUBonus));
            }
        }

        string pieceBonus;
        public string PieceBonus
        {
            get
            {
                return this.pieceBonus;
            }
            set
            {
                pieceBonus = value;
                OnPropertyChanged(nameof(PieceBonus));
            }
        }

        string miscPay;
        public string MiscPay
        {
            get
            {
                return this.miscPay;
            }
            set
            {
                miscPay = value;
                OnPropertyChanged(nameof(MiscPay));
            }
        }

        string waitTimePay;
        public string WaitTimePay
        {
            get
            {
                return this.waitTimePay;
            }
            set
            {
                waitTimePay = value;
                OnPropertyChanged(nameof(WaitTimePay));
            }
        }

        string waitTime;
        public string WaitTime
        {
            get
            {
                return this.waitTime;
            }
            set
            {
                waitTime = value;
                OnPropertyChanged(nameof(WaitTime));
            }
        }
        /// <summary>
        /// The dashboard, week-calendar and year collections are replaced whole by the owner, and
        /// like the other collections here they start null.
        /// </summary>
        ObservableCollection<DashboardItem> dashboardItems;
        public ObservableCollection<DashboardItem> DashboardItems
        {
            get
            {
                return this.dashboardItems;
            }
            set
            {
                dashboardItems = value;
                OnPropertyChanged(nameof(DashboardItems));
            }
        }
        ObservableCollection<CalendarModel> weekCalender;
        public ObservableCollection<CalendarModel> WeekCalender
        {
            get
            {
                return this.weekCalender;
            }
            set
            {
                weekCalender = value;
                OnPropertyChanged(nameof(WeekCalender));
            }
        }
        /// <summary>
        /// Holds year numbers as plain ints, and no range is enforced here.
        /// </summary>
        ObservableCollection<int> calYear;
        public ObservableCollection<int> CalYear
        {
            get
            {
                return this.calYear;
            }
            set
            {
                calYear = value;
                OnPropertyChanged(nameof(CalYear));
            }
        }
        /// <summary>
        /// The totals that follow (TotalPay, Hours, WeeklyPay, RecentPay, MiscellaneousPay,
        /// TotalContainer) are stored exactly as given. None of them is computed from the per-item
        /// lists, so they match those lists only if the owner recalculates them when the lists
        /// change.
        /// </summary>
        string totalPay;
        public string TotalPay
        {
            get
            {
                return this.totalPay;
            }
            set
            {
                totalPay = value;
                OnPropertyChanged(nameof(TotalPay));
            }
        }

        string hours;
        public string Hours
        {
            get
            {
                return this.hours;
            }
            set
            {
                hours = value;
                OnPropertyChanged(nameof(Hours));
            }
        }

        string perHour;
        public string PerHour
        {
            get
            {
                return this.perHour;
            }
            set
            {
                perHour = value;
                OnPropertyChanged(nameof(PerHour));
            }
        }

        string payRate;
        public string PayRate
        {
            get
            {
                return this.payRate;
            }
            set
            {
                payRate = value;
                OnPropertyChanged(nameof(PayRate));
            }
        }

        string perWeight;
        public string PerWeight
        {
            get
            {
                return this.perWeight;
            }
            set
            {
                perWeight = value;
                OnPropertyChanged(nameof(PerWeight));
            }
        }

        string perPallet;
        public string PerPallet
        {
            get
            {
                return this.perPallet;
            }
            set
            {
                perPallet = value;
                OnPropertyChanged(nameof(PerPallet));
            }
        }

        string pallet;
        public string Pallet
        {
            get
            {
                return this.pallet;
            }
            set
            {
                pallet = value;
                OnPropertyChanged(nameof(Pallet));
            }
        }
        string weight;
        public string Weight
        {
            get
            {
                return this.weight;
            }
            set
            {
                weight = value;
                OnPropertyChanged(nameof(Weight));
            }
        }

        string weeklyPay;
        public string WeeklyPay
        {
            get
            {
                return this.weeklyPay;
            }
            set
            {
                weeklyPay = value;
                OnPropertyChanged(nameof(WeeklyPay));
            }
        }

        /// <summary>
        /// This is a string here, unlike the double RecentPay on EarningDetailModel, so a value
        /// taken from a detail item has to be formatted on the way in.
        /// </summary>
        string recentPay;
        public string RecentPay
        {
            get
            {
                return this.recentPay;
            }
            set
            {
                recentPay = value;
                OnPropertyChanged(nameof(RecentPay));
            }
        }

        string miscellaneouspay;
        public string MiscellaneousPay
        {
            get
            {
                return this.miscellaneouspay;
            }
            set
            {
                miscellaneouspay = value;
                OnPropertyChanged(nameof(MiscellaneousPay));
            }
        }

        string totalContainer;
        public string TotalContainer
        {
            get
            {
                return this.totalContainer;
            }
            set
            {
                totalContainer = value;
                OnPropertyChanged(nameof(TotalContainer));
            }
        }
        /// <summary>
        /// The backing field's spelling differs from the property name. The notification uses
        /// nameof the property, so the event reports EarnHistoryList.
        /// </summary>
        ObservableCollection<EarningDetailModel> earnHisloryList;
        public ObservableCollection<EarningDetailModel> EarnHistoryList
        {
            get
            {
                return this.earnHisloryList;
            }
            set
            {
                earnHisloryList = value;
                OnPropertyChanged(nameof(EarnHistoryList));
            }
        }

        /// <summary>
        /// A separate list of the same item type as EarnHistoryList; filling one does not fill the
        /// other.
        /// </summary>
        ObservableCollection<EarningDetailModel> recentItemLst;
        public ObservableCollection<EarningDetailModel> RecentItemLst
        {
            get
            {
                return this.recentItemLst;
            }
            set
            {
                recentItemLst = value;
                OnPropertyChanged(nameof(RecentItemLst));
            }
        }

        /// <summary>
        /// IsDashboard, IsRecent and IsInnerOrder are independent flags, and no setter here clears
        /// the others, so several can be true at once unless the owner keeps them exclusive.
        /// </summary>
        bool isDashboard;
        public bool IsDashboard
        {
            get
            {
                return this.isDashboard;
            }
            set
            {
                isDashboard = value;
                OnPropertyChanged(nameof(IsDashboard));
            }
        }
        bool isRecent;
        public bool IsRecent
        {
            get
            {
                return this.isRecent;
            }
            set
            {
                isRecent = value;
                OnPropertyChanged(nameof(IsRecent));
            }
        }
        bool isInnerOrder;
        public bool IsInnerOrder
        {
            get
            {
                return this.isInnerOrder;
            }
            set
            {
                isInnerOrder = value;
                OnPropertyChanged(nameof(IsInnerOrder));
            }
        }

        /// <summary>
        /// The employee identifier is kept as a string, unlike the int EmployeeID on
        /// ContainerModels, so any conversion between the two happens wherever the value is copied.
        /// </summary>
        string employeeid;
        public string Employeeid
        {
            get
            {
                return this.employeeid;
            }
            set
            {
                employeeid = value;
                OnPropertyChanged(nameof(Employeeid));
            }
        }
    }
}
