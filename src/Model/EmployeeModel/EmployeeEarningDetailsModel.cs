/*
 * Holds the pay breakdown for one earnings view: customer, order and container text, each pay
 * component as a preformatted string, a total, two mode flags and a list of weekly rows. Each
 * property keeps a private field and raises PropertyChanged through BindableObject on every set,
 * with no equality check and no logic linking properties. TotalPay is therefore not derived from
 * the components and must be assigned alongside them.
 */
using BELVEVAN.APIServices.APIModels.ResponseModels;
using System.Collections.ObjectModel;

namespace BELVEVAN.Model.EmployeeModel
{
    public class EmployeeEarningDetailsModel : BindableObject
    {
        /// <summary>
        /// Starts null, so a bound list has no items until a collection is assigned. Later in-place
        /// changes are reported by the ObservableCollection, not by this setter.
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

        /// <summary>
        /// A busy flag that only the owner toggles; nothing here sets it.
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
        /// The header text values are stored as given, with no trimming and no null checks, so a
        /// null value passes through to bindings unchanged.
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

        /// <summary>
        /// The pay components from here through HourlyPay are separate strings. This class does no
        /// parsing or summing of them, so an empty or null entry is stored exactly as given.
        /// </summary>
        string containerPay;
        public string ContainerPay
        {
            get
            {
                return this.containerPay;
            }
            set
            {
                containerPay = value;
                OnPropertyChanged(nameof(ContainerPay));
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

        string weightPay;
        public string WeightPay
        {
            get
            {
                return this.weightPay;
            }
            set
            {
                weightPay = value;
                OnPropertyChanged(nameof(WeightPay));
            }
        }

        string palletPay;
        public string PalletPay
        {
            get
            {
                return this.palletPay;
            }
            set
            {
                palletPay = value;
                OnPropertyChanged(nameof(PalletPay));
            }
        }

        string hourlyPay;
        public string HourlyPay
        {
            get
            {
                return this.hourlyPay;
            }
            set
            {
                hourlyPay = value;
                OnPropertyChanged(nameof(HourlyPay));
            }
        }
        /// <summary>
        /// Stored independently of the components above, and nothing recomputes it when one of them
        /// changes.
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
        /// <summary>
        /// IsWeekly and IsRecent are separate flags with no link between their setters, so both can
        /// be true, or both false, at the same time.
        /// </summary>
        bool isWeekly;
        public bool IsWeekly
        {
            get
            {
                return this.isWeekly;
            }
            set
            {
                isWeekly = value;
                OnPropertyChanged(nameof(IsWeekly));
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
    }
}
