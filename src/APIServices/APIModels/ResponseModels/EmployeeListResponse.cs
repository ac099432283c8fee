/*
 * Models the employee list reply. EmployeeListResponse wraps a code and message around one
 * EmpDatum, and that EmpDatum's data list holds one EmpDatum per employee, so the same type serves
 * as both the wrapper and each row. Each row adds Command properties for its document,
 * verification, delete, edit and earnings-history actions. It also has icon-visibility flags that
 * raise PropertyChanged through BindableObject, so bound views update when code toggles them.
 */
namespace BELVEVAN.APIServices.APIModels.ResponseModels
{
    public class Customer
    {
        public int Id { get; set; }
        public string Name { get; set; }

    }
    public class EmployeeListResponse
    {
        public int code { get; set; }
        public string message { get; set; }
        public EmpDatum data { get; set; }
    }
    public class EmpDatum:BindableObject
    {
        private bool isvisibleResendVerificationIcon;

        public int employeeID { get; set; }
        public bool isActive { get; set; }
        public string fullName { get; set; }
        public string email { get; set; }
        public string userName { get; set; }
        public int personTypeID { get; set; }
        public string phone { get; set; }
        public int locationID { get; set; }
        public bool isEmailConfirmed { get; set; }
        /// <summary>
        /// A plain auto-property with no change notification, unlike the Isvisible... properties
        /// below, so changing it after binding does not refresh a bound view.
        /// </summary>
        public bool IsVisbleSendVerification { get; set; }
        public string userID { get; set; }
        public Command CommandAddViewDocument { get; set; }
        public Command CommandSendVerification { get; set; }
        public Command CommandDeleteEmployee { get; set; }
        public Command CommandEditEmployee { get; set; }
        public Command CommandEmployeeEarnHistory { get; set; }

        /// <summary>
        /// The employee rows; on a row instance this is a nested list of the same type, so read the
        /// rows from the wrapper held in EmployeeListResponse.data.
        /// </summary>
        public List<EmpDatum> data { get; set; }

        /// <summary>
        /// Starts true, as does isVisibleDeleteIcon, so edit and delete icons show unless code
        /// hides them; the resend, validate-email and password icon flags start false.
        /// </summary>
        private bool isEditIconVisible = true;
        /// <summary>
        /// Each visibility setter stores the value and raises PropertyChanged on every assignment,
        /// even when the value is unchanged, so a bound icon re-evaluates each time.
        /// </summary>
        public bool IsvisibleResendVerificationIcon
        {
            get
            {
                return isvisibleResendVerificationIcon;
            }
            set
            {
                isvisibleResendVerificationIcon = value;
                OnPropertyChanged(nameof(IsvisibleResendVerificationIcon));
            }
        }

        private bool isvisibleValidateEmailIcon;
        public bool IsvisibleValidateEmailIcon
        {
            get
            {
                return isvisibleValidateEmailIcon;
            }
            set
            {
                isvisibleValidateEmailIcon = value;
                OnPropertyChanged(nameof(IsvisibleValidateEmailIcon));
            }
        }

        private bool isvisiblePasswordIcon;
        public bool IsvisiblePasswordIcon
        {
            get
            {
                return isvisiblePasswordIcon;
            }
            set
            {
                isvisiblePasswordIcon = value;
                OnPropertyChanged(nameof(IsvisiblePasswordIcon));
            }
        }

        public bool IsEditIconVisible
        {
            get
            {
                return isEditIconVisible;
            }
            set
            {
                isEditIconVisible = value;
                OnPropertyChanged(nameof(IsEditIconVisible));
            }
        }

        private bool isVisibleDeleteIcon = true;
        public bool IsVisibleDeleteIcon
        {
            get
            {
                return isVisibleDeleteIcon;
            }
            set
            {
                isVisibleDeleteIcon = value;
                OnPropertyChanged(nameof (IsVisibleDeleteIcon));
            }
        }



    }
}
