/*
 * Backs the customer administration screens: it loads customers, customer admins, departments,
 * containers and documents from Helper.Utility.CustomerServiceProvider into bindable collections,
 * and edits, saves or deletes them. Most commands follow one path. They take the tapped item, copy
 * its ids into static Helper.Utility fields (ID, CompanyId, LocationId, UserId, FileID,
 * CompanyIdForConatiner), await a load that fills this view model's properties, and then push a
 * page. The later save and delete methods read those same static fields back, so the ids must not
 * change between the load and the save. The form properties (FirstName, Email, PhoneNumber, the
 * address and postal fields) are shared by the customer admin forms and the department form. Most
 * network methods check the connection first and show an alert when offline. They send exceptions
 * to App Center Crashes. They treat code 200 as success, show the server's message for 201 or 400,
 * and show a generic message for anything else.
 */
using BELVEVAN.APIServices.APIModels.RequestModels;
using BELVEVAN.APIServices.APIModels.ResponseModels;
using BELVEVAN.LanguageResources;
using BELVEVAN.View.BranchAdminView;
using BELVEVAN.View.CommonView;
using BELVEVAN.View.SuperAdminView;
using Microsoft.AppCenter.Crashes;
using System.Collections.ObjectModel;
using System.Text.RegularExpressions;
using BELVEVAN.Helper;
using System.Diagnostics.CodeAnalysis;
using CommunityToolkit.Mvvm.Input;

namespace BELVEVAN.ViewModel.BranchAdminViewModel
{
    public partial class SuperAdminCustomerViewModel:BindableObject
    {
        #region ProperTyChange
        
        /// <summary>
        /// Backs the add button on the customer admin list. GetCustomerAdmins only ever sets it to
        /// true. For Admin logins, GetContainerDetails and GetDepartments set it to false. Its
        /// value therefore carries over from whichever of these loads ran last.
        /// </summary>
        private bool isVisibleAddButtonForCustomerAdmin;
        private string editLastName;
        private bool isCustomerDepartmentNoRecordLabel = true;
        private bool isNoRecordLabel;
        private bool isVisblePdfWebView;
        private bool isImageVisible;
        /// <summary>
        /// Starts true, so the customer list shows its add button until an Admin login's permission
        /// scan in GetCustomerDetails turns it off. When the list is empty that scan never runs and
        /// the button keeps its current value.
        /// </summary>
        private bool isVisibleAddButton = true;
        private string billToCode;
        private string customerExtension;
        private bool isRefreshing;
        private string customerPassword;
        private string companyDescription;
        private string customerAboutUs;
        private string customerSiteID;
        private string customerHeadOffice;
        private string customerWebsite;
        private string customerProfileNote;
        private ObservableCollection<Customercountry> countryList;
        private ObservableCollection<EditListofCountry> departmentCountryList;
        private ObservableCollection<CustomertypeList> customerTypeListForEdit;
        private CustomertypeList selectedCustomer;
        private ObservableCollection<Customerlocation> branchListForEdit;
        private ObservableCollection<Customerstate> stateList;
        private ObservableCollection<EditListofState> departmentStateList;
        private Customercountry country;
        private EditListofState departmentState;
        private EditListofCountry departmentCountry;
        private Customerlocation branch;
        private Customerstate state;
        private string customerEmailTO;
        private string customerEmailCC;
        private string customerCity;
        private string customerPostalCode;
        private string customerAddressOne;
        private string customerAddressTwo;
        private string customerAddressThree;
        private string customerPhoneNumber;
        private string customerEmail;
        private string customerNumber;
        private string customerName;
        private string firstName;
        private string middleName;
        private string lastName;
        private string userName;
        private string email;
        private string phoneNumber;
        private string password;
        private string username;
        private bool isVisiblePasswordChangePopup;
        private bool isCustomerAdminNoRecordLabel;
        private bool isCustomerListNoRecordLabel;
        private bool isLoading;
        /// <summary>
        /// Branch filter sent with every customer list request. The constructor sets it to 0 and
        /// BranchSelected replaces it. It is separate from the static Helper.Utility.LocationId,
        /// which the department and admin requests use.
        /// </summary>
        private int locationid;
        /// <summary>
        /// Status filter sent with every customer list request. It starts as "Active" and is then
        /// replaced by the Value of the chosen customer type.
        /// </summary>
        private string customertype;
        private ObservableCollection<Custometype> customerTypeList;
        private ObservableCollection<Customeradmin> customerAdminDetailsList;
        private ObservableCollection<Container> companyConatinerList;
        private ObservableCollection<Departments> companyDepartmentList;
        private ObservableCollection<Documentdetails> documentList;
        private ObservableCollection<CustomerData> customerList;
        private ObservableCollection<Branches> branchList;
        private Branches branchSelected;
        private Custometype customerSelected;
        /// <summary>
        /// Rebuilt for each row during the permission scans. After a load it holds the values of
        /// every "Customers" permission entry, as collected while the last row was processed.
        /// </summary>
        private List<string> innerListForPermission;
        /// <summary>
        /// Together with imageBase64 and urlForDocument, this holds the parts of the data URI that
        /// GetDocumentUrl builds for the document viewer.
        /// </summary>
        private string contentType;
        private string imageBase64;
        private string urlForDocument;

        public bool IsVisibleAddButtonForCustomerAdmin
        {
            get => isVisibleAddButtonForCustomerAdmin;
            set
            {
                isVisibleAddButtonForCustomerAdmin = value;
                OnPropertyChanged(nameof(IsVisibleAddButtonForCustomerAdmin));
            }
        }

        /// <summary>
        /// Set by callers of this view model; the commands and methods here use
        /// BELVEVAN.Helper.Utility.CompanyId instead.
        /// </summary>
        public int CompanyId { get; set; }
        /// <summary>
        /// Copied from the chosen admin's personID by EditCustomerAdminCommand.
        /// </summary>
        public int PersonId { get; set; }

        /// <summary>
        /// The last name for the edit admin form. Its setter has no side effects, unlike LastName,
        /// whose setter asks the server for a new user name. GetCustomerAdminDetails loads into
        /// this property so that the stored UserName is not replaced while the form is filled.
        /// </summary>
        public string EditLastName
        {
            get => editLastName;
            set
            {
                editLastName = value;
                OnPropertyChanged(nameof(EditLastName));
            }
        }

        /// <summary>
        /// Starts true; the department loads in this class do not assign it.
        /// </summary>
        public bool IsCustomerDepartmentNoRecordLabel
        {
            get => isCustomerDepartmentNoRecordLabel;
            set
            {
                isCustomerDepartmentNoRecordLabel = value;
                OnPropertyChanged(nameof(IsCustomerDepartmentNoRecordLabel));
            }
        }

        public bool IsNoRecordLabel
        {
            get => isNoRecordLabel;
            set
            {
                isNoRecordLabel = value;
                OnPropertyChanged(nameof(IsNoRecordLabel));
            }
        }

        public bool IsVisblePdfWebView
        {
            get => isVisblePdfWebView;
            set
            {
                isVisblePdfWebView = value;
                OnPropertyChanged(nameof(IsVisblePdfWebView));
            }
        }

        public bool IsImageVisible
        {
            get => isImageVisible;
            set
            {
                isImageVisible = value;
                OnPropertyChanged(nameof(IsImageVisible));
            }
        }

        public string BillToCode
        {
            get => billToCode;
            set
            {
                billToCode = value;
                OnPropertyChanged(nameof(BillToCode));
            }
        }

        /// <summary>
        /// Telephone extension for the customer edit form. GetCustomerEditDetailsById fills it from
        /// the customer's telePhoneNumber, and SaveCustomerDetails sends it back under that name.
        /// </summary>
        public string CustomerExtension
        {
            get => customerExtension;
            set
            {

                customerExtension = value;

                // Only a value that is exactly one space is stored as empty. This keeps a lone
                // space in an empty field from counting as input for the IsNullOrEmpty checks. Any
                // other spacing is kept, so " 12" stays " 12". The same rule appears in the other
                // text setters below.
                if (customerExtension.Length >= 0 && customerExtension == " ")
                {
                    customerExtension = customerExtension.Trim();
                }

                OnPropertyChanged(nameof(CustomerExtension));
            }
        }

        public bool IsRefreshing
        {
            get => isRefreshing;
            set
            {
                isRefreshing = value;
                OnPropertyChanged(nameof(IsRefreshing));
            }
        }

        /// <summary>
        /// Password for a new customer admin. AddCustomerAdmin sends it, and
        /// CheckValidationForCustomerAdmin checks it with Helper.Utility.IsValidPassword. The edit
        /// admin form does not use it.
        /// </summary>
        public string CustomerPassword
        {
            get => customerPassword;
            set
            {

                customerPassword = value;

                if (customerPassword.Length >= 0 && customerPassword == " ")
                {
                    customerPassword = customerPassword.Trim();
                }

                OnPropertyChanged(nameof(CustomerPassword));
            }
        }

        public string CompanyDescription
        {
            get => companyDescription;
            set
            {
                companyDescription = value;
                OnPropertyChanged(nameof(CompanyDescription));
            }
        }

        public string CustomerAboutUs
        {
            get => customerAboutUs;
            set
            {
                customerAboutUs = value;
                OnPropertyChanged(nameof(CustomerAboutUs));
            }
        }

        public string CustomerSiteID
        {
            get => customerSiteID;
            set
            {
                customerSiteID = value;
                OnPropertyChanged(nameof(CustomerSiteID));
            }
        }


        public string CustomerHeadOffice
        {
            get => customerHeadOffice;
            set
            {
                customerHeadOffice = value;
                OnPropertyChanged(nameof(CustomerHeadOffice));
            }
        }

        public string CustomerWebsite
        {
            get => customerWebsite;
            set
            {
                customerWebsite = value;
                OnPropertyChanged(nameof(CustomerWebsite));
            }
        }

        public string CustomerProfileNote
        {
            get => customerProfileNote;
            set
            {
                customerProfileNote = value;
                OnPropertyChanged(nameof(CustomerProfileNote));
            }
        }

        /// <summary>
        /// Filled by GetCustomerEditDetailsById from the countries in the customer's address.
        /// Country is then chosen from this list by matching each item's value string against the
        /// customer's countryID.
        /// </summary>
        public ObservableCollection<Customercountry> CountryList
        {
            get => countryList; set
            {
                countryList = value;
                OnPropertyChanged(nameof(CountryList));
            }
        }

        /// <summary>
        /// Country choices for the department edit form, filled by GetDepartmentsById.
        /// DepartmentCountry is matched from it by value string.
        /// </summary>
        public ObservableCollection<EditListofCountry> DepartmentCountryList
        {
            get => departmentCountryList; set
            {
                departmentCountryList = value;
                OnPropertyChanged(nameof(DepartmentCountryList));
            }
        }

        /// <summary>
        /// Customer types offered on the edit form. SelectedCustomer is chosen from it by matching
        /// value against the customer's stored type.
        /// </summary>
        public ObservableCollection<CustomertypeList> CustomerTypeListForEdit
        {
            get => customerTypeListForEdit; set
            {
                customerTypeListForEdit = value;
                OnPropertyChanged(nameof(CustomerTypeListForEdit));
            }
        }

        /// <summary>
        /// Holds the type for the customer being edited; SaveCustomerDetails sends its value as the
        /// type. It is separate from CustomerSelected, which only filters the customer list.
        /// </summary>
        public CustomertypeList SelectedCustomer
        {
            get => selectedCustomer; set
            {
                selectedCustomer = value;
                OnPropertyChanged(nameof(SelectedCustomer));
            }
        }
        /// <summary>
        /// Branch choices for the edit form. Branch is picked from it by matching value against the
        /// customer's locationID, and Branch.value becomes the locationID that SaveCustomerDetails
        /// sends.
        /// </summary>
        public ObservableCollection<Customerlocation> BranchListForEdit { get => branchListForEdit; set { branchListForEdit = value; OnPropertyChanged(nameof(BranchListForEdit)); } }
        public ObservableCollection<Customerstate> StateList { get => stateList; set { stateList = value; OnPropertyChanged(nameof(StateList)); } }
        public ObservableCollection<EditListofState> DepartmentStateList { get => departmentStateList; set { departmentStateList = value; OnPropertyChanged(nameof(DepartmentStateList)); } }
        /// <summary>
        /// CheckValidation compares Country.Text with "Canada" to choose the postal code rule.
        /// SaveCustomerDetails parses its value string into countryID.
        /// </summary>
        public Customercountry Country { get => country; set { country = value; OnPropertyChanged(nameof(Country)); } }
        /// <summary>
        /// Parsed into stateID by SaveDepartmentDetails, and its Text is sent as stateName;
        /// CheckValidationForDepartment requires it.
        /// </summary>
        public EditListofState DepartmentState { get => departmentState; set { departmentState = value; OnPropertyChanged(nameof(DepartmentState)); } }

        /// <summary>
        /// CheckValidationForDepartment compares its Text with "Canada" to choose the postal code
        /// rule; SaveDepartmentDetails parses its value into countryID.
        /// </summary>
        public EditListofCountry DepartmentCountry { get => departmentCountry; set { departmentCountry = value; OnPropertyChanged(nameof(DepartmentCountry)); } }
        /// <summary>
        /// Required by CheckValidation; its value string is parsed into the locationID that
        /// SaveCustomerDetails sends.
        /// </summary>
        public Customerlocation Branch { get => branch; set { branch = value; OnPropertyChanged(nameof(Branch)); } }
        /// <summary>
        /// Required by CheckValidation. SaveCustomerDetails parses its value into stateID and sends
        /// its Text as stateName.
        /// </summary>
        public Customerstate State { get => state; set { state = value; OnPropertyChanged(nameof(State)); } }
        /// <summary>
        /// Required by CheckValidation and checked with Helper.Utility.IsValidEmail. Filled from
        /// the customer's emailTo.
        /// </summary>
        public string CustomerEmailTO
        {
            get => customerEmailTO;
            set
            {
                customerEmailTO = value;
                OnPropertyChanged(nameof(CustomerEmailTO));
            }
        }

        /// <summary>
        /// Required by CheckValidation and checked with Helper.Utility.IsValidEmail. Filled from
        /// the customer's emailCC.
        /// </summary>
        public string CustomerEmailCC
        {
            get => customerEmailCC;
            set
            {
                customerEmailCC = value;
                OnPropertyChanged(nameof(CustomerEmailCC));
            }
        }
        public string CustomerCity
        {
            get => customerCity;
            set
            {

                customerCity = value;

                if (customerCity.Length >= 0 && customerCity == " ")
                {
                    customerCity = customerCity.Trim();
                }

                OnPropertyChanged(nameof(CustomerCity));
            }
        }
        /// <summary>
        /// GetCustomerEditDetailsById and GetDepartmentsById remove inner whitespace after
        /// assigning here. A loaded "A1B 2C3" therefore ends as "A1B2C3", which fits the
        /// six-character length that the validators require for Canada.
        /// </summary>
        public string CustomerPostalCode
        {
            get => customerPostalCode;
            set
            {

                customerPostalCode = value;

                if (customerPostalCode.Length >= 0 && customerPostalCode == " ")
                {
                    customerPostalCode = customerPostalCode.Trim();
                }
                OnPropertyChanged(nameof(CustomerPostalCode));
            }
        }
        public string CustomerAddressOne
        {
            get => customerAddressOne;
            set
            {
                customerAddressOne = value;
                if (customerAddressOne.Length >= 0 && customerAddressOne == " ")
                {
                    customerAddressOne = customerAddressOne.Trim();
                }
                OnPropertyChanged(nameof(CustomerAddressOne));
            }
        }
        public string CustomerAddressTwo
        {
            get => customerAddressTwo;
            set
            {

                customerAddressTwo = value;

                if (customerAddressTwo.Length >= 0 && customerAddressTwo == " ")
                {
                    customerAddressTwo = customerAddressTwo.Trim();
                }

                OnPropertyChanged(nameof(CustomerAddressTwo));
            }
        }
        public string CustomerAddressThree
        {
            get => customerAddressThree;
            set
            {

                customerAddressThree = value;

                if (customerAddressThree.Length >= 0 && customerAddressThree == " ")
                {
                    customerAddressThree = customerAddressThree.Trim();
                }

                OnPropertyChanged(nameof(CustomerAddressThree));
            }
        }
        /// <summary>
        /// Formats the customer phone number as it is typed or loaded. The digits are pulled out
        /// and rebuilt as "(AAA) BBB-CCCC". GetCustomerEditDetailsById also assigns through this
        /// setter, so a stored number is reformatted when it loads.
        /// </summary>
        public string CustomerPhoneNumber
        {
            get => customerPhoneNumber;
            set
            {
                customerPhoneNumber = value;
                if (!string.IsNullOrEmpty(customerPhoneNumber))
                {
                    // Only text shorter than 14 characters is reformatted. A complete "(123)
                    // 456-7890" is exactly 14 characters, so it and anything longer are stored
                    // exactly as given.
                    if (CustomerPhoneNumber.Length < 14)
                    {
                        string Phonenumber = customerPhoneNumber;
                        // Removes every non-digit, so "(123) 45" becomes "12345" before it is
                        // regrouped.
                        Phonenumber = new Regex(@"\D").Replace(Phonenumber, string.Empty);
                        // Four to six digits become an area code plus the rest, so "12345" becomes
                        // "(123) 45". The & operator evaluates both comparisons, which here are
                        // plain length tests.
                        if (Phonenumber.Length > 3 & Phonenumber.Length < 7)

                        {
                            Phonenumber = string.Format("({0}) {1}", Phonenumber.Substring(0, 3), Phonenumber.Substring(3, Phonenumber.Length - 3));
                            customerPhoneNumber = Phonenumber;

                        }
                        else if (Phonenumber.Length > 6 & Phonenumber.Length < 11)
                        {
                            Phonenumber = string.Format("({0}) {1}-{2}", Phonenumber.Substring(0, 3), Phonenumber.Substring(3, 3), Phonenumber.Substring(6));
                            customerPhoneNumber = Phonenumber;
                        }
                        else if (Phonenumber.Length > 10)
                        {
                            Phonenumber = Phonenumber.Remove(Phonenumber.Length - 1, 1);
                            Phonenumber = string.Format("({0}) {1}-{2}", Phonenumber.Substring(0, 3), Phonenumber.Substring(3, 3), Phonenumber.Substring(6));
                            customerPhoneNumber = Phonenumber;
                        }
                        // Three or fewer digits fall through as bare digits. For example, "(12" is
                        // stored as "12".
                        customerPhoneNumber = Phonenumber;
                    }

                    // Notification happens only for non-empty text. Clearing the field stores null
                    // or empty without telling the bindings.
                    OnPropertyChanged(nameof(CustomerPhoneNumber));
                }
            }
        }
        public string CustomerEmail
        {
            get => customerEmail;
            set
            {
                customerEmail = value;
                if (customerEmail.Length >= 0 && customerEmail == " ")
                {
                    customerEmail = customerEmail.Trim();
                }

                OnPropertyChanged(nameof(CustomerEmail));
            }
        }
        /// <summary>
        /// Filled from the customer's customerNumber only when the server sends one, and sent back
        /// unchanged by SaveCustomerDetails; no validator checks it.
        /// </summary>
        public string CustomerNumber
        {
            get => customerNumber;

            set
            {


                customerNumber = value;
                if (customerNumber.Length >= 0 && customerNumber == " ")
                {
                    customerNumber = customerNumber.Trim();
                }
                OnPropertyChanged(nameof(CustomerNumber));
            }
        }
        /// <summary>
        /// Required by CheckValidation and sent as the customer's name.
        /// </summary>
        public string CustomerName
        {
            get => customerName;
            set
            {

                customerName = value;

                if (customerName.Length >= 0 && customerName == " ")
                {
                    customerName = customerName.Trim();
                }

                OnPropertyChanged(nameof(CustomerName));
            }
        }
        /// <summary>
        /// Shared by the add and edit admin forms, where both validators require at least two
        /// characters, and by the department form, where it holds the department name. GetUserName
        /// also reads it.
        /// </summary>
        public string FirstName
        {
            get => firstName;
            set
            {

                firstName = value;

                if (firstName.Length >= 0 && firstName == " ")
                {
                    firstName = firstName.Trim();
                }

                OnPropertyChanged(nameof(FirstName));
            }
        }

        public string MiddleName
        {
            get => middleName;
            set
            {

                middleName = value;

                if (middleName.Length >= 0 && middleName == " ")
                {
                    middleName = middleName.Trim();
                }

                OnPropertyChanged(nameof(MiddleName));
            }
        }

        public string LastName
        {
            get => lastName;
            set
            {

                lastName = value;

                if (lastName.Length >= 0 && lastName == " ")
                {
                    lastName = lastName.Trim();
                }

                OnPropertyChanged(nameof(LastName));
                // Each change that leaves text starts GetUserName without awaiting it. Every
                // keystroke therefore sends a request built from FirstName and LastName as they
                // stand at that moment, and the last reply to arrive sets UserName. Set FirstName
                // before LastName. An empty last name clears UserName at once.
                if (string.IsNullOrEmpty(LastName))
                {
                    UserName = string.Empty;
                }
                else
                {
                    if (!string.IsNullOrEmpty(LastName))
                    {
                        GetUserName().ConfigureAwait(true);
                    }
                }
            }
        }
        /// <summary>
        /// The generated login for the add and edit admin forms. It is filled by GetUserName or by
        /// GetCustomerAdminDetails, and both admin save methods send it.
        /// </summary>
        public string UserName
        {
            get => userName;
            set
            {
                userName = value;
                OnPropertyChanged(nameof(UserName));
            }
        }

        /// <summary>
        /// Shared by both admin forms and the department form, and checked with
        /// Helper.Utility.IsValidEmail. SaveDepartmentDetails reads the backing field, which holds
        /// the same value.
        /// </summary>
        public string Email
        {
            get => email;
            set
            {

                email = value;

                if (email.Length >= 0 && email == " ")
                {
                    email = email.Trim();
                }

                OnPropertyChanged(nameof(Email));
            }
        }

        /// <summary>
        /// Unlike CustomerPhoneNumber, no formatting happens here. The validators strip "(", ")",
        /// "-" and spaces, then require exactly ten characters that pass
        /// Helper.Utility.IsValidNumber.
        /// </summary>
        public string PhoneNumber
        {
            get => phoneNumber;
            set
            {
                phoneNumber = value;
                OnPropertyChanged(nameof(PhoneNumber));
            }
        }

        /// <summary>
        /// The new password typed into the change password popup. ValidatePasswordForUser sends it,
        /// and PasswordCommand, ClosePopupCommand and a successful change all clear it.
        /// </summary>
        public string Password
        {
            get => password;
            set
            {

                password = value;

                if (password.Length >= 0 && password == " ")
                {
                    password = password.Trim();
                }

                OnPropertyChanged(nameof(Password));
            }
        }

        /// <summary>
        /// Not the same as UserName. PasswordCommand sets this to the login of the admin whose
        /// password is being changed, and ValidatePasswordForUser sends it with Password.
        /// </summary>
        public string Username
        {
            get => username;
            set
            {
                username = value;
                OnPropertyChanged(nameof(Username));
            }
        }
        public bool IsVisiblePasswordChangePopup
        {
            get => isVisiblePasswordChangePopup;
            set
            {
                isVisiblePasswordChangePopup = value;
                OnPropertyChanged(nameof(IsVisiblePasswordChangePopup));
            }
        }

        /// <summary>
        /// Shown when a customer admin list is empty. GetContainerDetails also sets it for an empty
        /// container list, so the two screens share this flag.
        /// </summary>
        public bool IsCustomerAdminNoRecordLabel
        {
            get => isCustomerAdminNoRecordLabel;
            set
            {
                isCustomerAdminNoRecordLabel = value;
                OnPropertyChanged(nameof(IsCustomerAdminNoRecordLabel));
            }
        }

        public bool IsCustomerListNoRecordLabel
        {
            get => isCustomerListNoRecordLabel;
            set
            {
                isCustomerListNoRecordLabel = value;
                OnPropertyChanged(nameof(IsCustomerListNoRecordLabel));
            }
        }

        public bool IsLoading
        {
            get => isLoading;
            set
            {
                isLoading = value;
                OnPropertyChanged(nameof(IsLoading));
            }
        }
        /// <summary>
        /// Changing it does not reload anything by itself; BranchSelected sets it and then starts
        /// the load.
        /// </summary>
        public int LocationId
        {
            get => locationid;
            set
            {
                locationid = value;
                OnPropertyChanged(nameof(LocationId));
            }
        }

        public string CustomerType
        {
            get => customertype;
            set
            {
                customertype = value;
                OnPropertyChanged(nameof(CustomerType));
            }
        }

        public ObservableCollection<Custometype> CustomerTypeList
        {
            get => customerTypeList;
            set
            {
                customerTypeList = value;
                OnPropertyChanged(nameof(CustomerTypeList));
            }
        }

        public ObservableCollection<Customeradmin> CustomerAdminDetailsList
        {
            get => customerAdminDetailsList;
            set
            {
                customerAdminDetailsList = value;
                OnPropertyChanged(nameof(CustomerAdminDetailsList));
            }
        }

        public ObservableCollection<Container> CompanyConatinerList
        {
            get => companyConatinerList;
            set
            {
                companyConatinerList = value;
                OnPropertyChanged(nameof(CompanyConatinerList));
            }
        }

        public ObservableCollection<Departments> CompanyDepartmentList
        {
            get => companyDepartmentList;
            set
            {
                companyDepartmentList = value;
                OnPropertyChanged(nameof(CompanyDepartmentList));
            }
        }

        public ObservableCollection<Documentdetails> DocumentList
        {
            get => documentList;
            set
            {
                documentList = value;
                OnPropertyChanged(nameof(DocumentList));
            }
        }

        /// <summary>
        /// Creates an empty collection on first read, so bindings never see null before the first
        /// load. Each load replaces the whole collection rather than clearing it.
        /// </summary>
        public ObservableCollection<CustomerData> CustomerList { get => customerList ?? (customerList = new ObservableCollection<CustomerData>()); set { customerList = value; OnPropertyChanged(nameof(CustomerList)); } }

        public ObservableCollection<Branches> BranchList { get => branchList; set { branchList = value; OnPropertyChanged(nameof(BranchList)); } }

        public Branches BranchSelected
        {
            get => branchSelected;
            set
            {
                branchSelected = value;
                OnPropertyChanged(nameof(BranchSelected));
                // Converts the chosen branch's Value to the numeric filter, so "4" becomes 4. The
                // customer list is then reloaded without awaiting, keeping the current
                // CustomerType.
                LocationId = Convert.ToInt32(BranchSelected.Value);
                GetCustomerDetails().ConfigureAwait(true);
            }
        }


        public Custometype CustomerSelected
        {
            get => customerSelected;
            set
            {
                customerSelected = value;
                OnPropertyChanged(nameof(CustomerSelected));
                // The chosen type's Value string becomes the status filter, and the list reloads
                // without awaiting. Getallcustomertype assigns its first type here, which starts
                // one of the loads that begin during construction.
                CustomerType = CustomerSelected.Value;
                GetCustomerDetails().ConfigureAwait(true);
            }
        }

        /// <summary>
        /// The setter raises no change notification.
        /// </summary>
        public List<string> InnerListForPermission
        {
            get => innerListForPermission;
            set => innerListForPermission = value;
        }
        public bool IsVisibleAddButton { get => isVisibleAddButton; set { isVisibleAddButton = value; OnPropertyChanged(nameof(IsVisibleAddButton)); } }

        /// <summary>
        /// Set by GetDocumentUrl from the server's reply; it forms the media type part of
        /// UrlForDocument.
        /// </summary>
        public string ContentType { get => contentType; set { contentType = value; OnPropertyChanged(nameof(ContentType)); } }
        /// <summary>
        /// The Base64 file content from GetDocumentUrl; it forms the data part of UrlForDocument.
        /// </summary>
        public string ImageBase64 { get => imageBase64; set { imageBase64 = value; OnPropertyChanged(nameof(ImageBase64)); } }
        /// <summary>
        /// The complete data URI assembled by GetDocumentUrl from ContentType and ImageBase64.
        /// </summary>
        public string UrlForDocument { get => urlForDocument; set { urlForDocument = value; OnPropertyChanged(nameof(UrlForDocument)); } }
        #endregion
        #region DataMemberDeclaration
        /// <summary>
        /// Backing fields for commands. The first five are built on first read and reused. The
        /// three delete fields are overwritten with a new command on every read.
        /// </summary>
        Command closeViewFileCommand;
        Command refreshCommand;
        Command closePopupCommand;
        Command passwordCommand;
        Command changePasswordCommand;
        Command deleteEmployeeCommand;
        Command deleteContainerCommand;
        Command deleteDepartmentCommand;
        #endregion
        #region CTOR
        public SuperAdminCustomerViewModel()
        {

            // Three loads start without waiting: branches, customer types and the customer list
            // below. Selecting the first customer type starts one more customer list load, and
            // these can finish in any order.
            GetAllBranch().ConfigureAwait(true);
            Getallcustomertype().ConfigureAwait(true);
            // The type filter for the constructor's own load. It is replaced by the server's first
            // type once Getallcustomertype finishes.
            CustomerType = "Active";
            // Default branch filter for the first list load: 0 asks for every branch the caller
            // may see, until a branch is picked.
            LocationId = 0;
            GetCustomerDetails().ConfigureAwait(true);
        }
        #endregion
        #region Commands
        /// <summary>
        /// Hides the document viewer that CommandForViewDocument opens. It is built once and
        /// reused.
        /// </summary>
        public Command CloseViewFileCommand => closeViewFileCommand ?? (closeViewFileCommand = new Command(() =>
                                               {
                                                   try
                                                   {
                                                       IsImageVisible = false;
                                                   }
                                                   catch (Exception ex)
                                                   {
                                                       Crashes.TrackError(ex);
                                                   }
                                               }));

        /// <summary>
        /// the refresh command
        /// </summary>
        public Command RefreshCommand => refreshCommand ?? (refreshCommand = new Command(async () =>
                                         {
                                             // Pull-to-refresh keeps the picked branch and the
                                             // current CustomerType.
                                             try
                                             {
                                                 // GetCustomerDetails catches its own exceptions, so
                                                 // the flag is reset on every path that reaches this
                                                 // line.
                                                 IsRefreshing = true;
                                                 await GetCustomerDetails();
                                                 IsRefreshing = false;
                                             }
                                             catch (Exception ex)
                                             {
                                                 Crashes.TrackError(ex);
                                             }
                                         }));

        /// <summary>
        /// the close popup command
        /// </summary>
        public Command ClosePopupCommand => closePopupCommand ?? (closePopupCommand = new Command(() =>
                                            {
                                                try
                                                {
                                                    // The popup closes only when a connection is
                                                    // available. Offline, the network alert appears and
                                                    // the popup stays open with the typed password.
                                                    if (BELVEVAN.Helper.Utility.CheckConnection())
                                                    {
                                                        Password = string.Empty;
                                                        IsVisiblePasswordChangePopup = false;
                                                    }
                                                    else
                                                    {
                                                        BELVEVAN.Helper.Utility.AlertMethod(LanguageResources.MELVAVEL.NetworkErrorText, LanguageResources.MELVAVEL.NetworkErrorMessageText);
                                                    }
                                                }
                                                catch (Exception e)
                                                {
                                                    Crashes.TrackError(e);
                                                }
                                                finally
                                                {
                                                    // Leaves the loading indicator off however the
                                                    // command ends.
                                                    IsLoading = false;
                                                }
                                            }));

        /// <summary>
        /// the back command
        /// </summary>
        public Command BackCommand => new Command(async () =>
                                      {
                                          // This command is built fresh on every read. It pops the
                                          // current page, with IsLoading raised around the
                                          // navigation.
                                          IsLoading = true;
                                          await App.Current.MainPage.Navigation.PopAsync();
                                          IsLoading = false;
                                      });

        public Command SaveDepartmentsCommand => new Command(async () =>
                                      {
                                          // Validates and saves the department form.
                                          // SaveDepartmentDetails handles its own errors and
                                          // alerts.
                                          await SaveDepartmentDetails();
                                      });

        public Command CommandForViewDocument => new Command(async (object param) =>
                                                 {
                                                     // The parameter must be a Documentdetails. Its id
                                                     // goes into the shared Helper.Utility.FileID, which
                                                     // GetDocumentUrl reads. The viewer flag is set once
                                                     // the fetch returns, whether or not a new URL was
                                                     // built.
                                                     BELVEVAN.Helper.Utility.FileID = (param as Documentdetails).documentID;
                                                     await GetDocumentUrl();
                                                     IsImageVisible = true;
                                                 });

        public Command EditDepartmentCommand => new Command(async (object param) =>
                               {
                                   var data = (param as Departments);
                                   // The department's own id and companyID go into the shared
                                   // Helper.Utility.ID and CompanyId. GetDepartmentsById reads ID,
                                   // and SaveDepartmentDetails later sends both, so they must stay
                                   // unchanged while the edit page is open. The data is loaded
                                   // before the page is pushed.
                                   BELVEVAN.Helper.Utility.ID = data.departmentID;
                                   BELVEVAN.Helper.Utility.CompanyId = data.companyID;
                                   await GetDepartmentsById();
                                   await Application.Current.MainPage.Navigation.PushAsync(new BELVEVAN.View.CommonView.EditCompanyDepartmentPage());
                               });

        /// <summary>
        /// the back command from super admin 
        /// </summary>
        public Command BackCommandFromSuperAdmin => new Command(async () =>
        {
            // Pushes a new CustomerPage onto the stack instead of popping back.
            await Application.Current.MainPage.Navigation.PushAsync(new CustomerPage());
        });

        /// <summary>
        /// the back command from customer page
        /// </summary>
        public Command BackCommandFromCustomerPage => new Command(async () =>
        {
            // Pops one page off the navigation stack.
            await App.Current.MainPage.Navigation.PopAsync();
        });
        /// <summary>
        /// the save customer command
        /// </summary>
        public Command SaveCustomerCommand => new Command(async () =>
        {
            // Validates and saves the customer edit form. SaveCustomerDetails handles its own
            // errors and alerts.
            await SaveCustomerDetails();
        });

        /// <summary>
        /// the add new customer command
        /// </summary>
        [RelayCommand]
        async Task AddNewCustomer()
        {
            await Application.Current.MainPage.Navigation.PushAsync(new AddCustomerPage());
        }

        /// <summary>
        /// the save customer admin command
        /// </summary>
        public Command SaveCustomerAdminDetailsCommand => new Command(async () =>
        {
            await SaveCustomerAdminDetails();
        });

        /// <summary>
        /// Opens the add admin page without clearing the shared form fields, so any values left
        /// from an earlier form are still set.
        /// </summary>
        public Command AddNewCustomerAdminCommand => new Command(async () =>
                                                        {
                                                            await Application.Current.MainPage.Navigation.PushAsync(new AddCustomerAdminPage());
                                                        });
        public Command AddCustomerAdminCommand => new Command(async () =>
                                                  {
                                                      // Validates and posts a new admin for the company in
                                                      // Helper.Utility.CompanyId.
                                                      await AddCustomerAdmin();
                                                  });

        public Command Editcustomercommand => new Command(async (object param) =>
                                              {
                                                  // The customer's companyID goes into
                                                  // Helper.Utility.ID. GetCustomerEditDetailsById
                                                  // loads by that id, and SaveCustomerDetails sends it
                                                  // both as companyID and as the route id.
                                                  BELVEVAN.Helper.Utility.ID = (param as CustomerData).companyID;
                                                  await GetCustomerEditDetailsById();
                                                  await Application.Current.MainPage.Navigation.PushAsync(new CustomerEditPage());
                                              });
        public Command Viewdocumentscommand => new Command(async (object param) =>
                                              {
                                                  // The customer's companyID goes into the shared
                                                  // Helper.Utility.CompanyId, which Getdocumentslist
                                                  // reads; the list loads before the page is pushed.
                                                  BELVEVAN.Helper.Utility.CompanyId = (param as CustomerData).companyID;
                                                  await Getdocumentslist();
                                                  await Application.Current.MainPage.Navigation.PushAsync(new DocumentsForCustomerPage());
                                              });
        public Command EditCustomerAdminCommand => new Command(async (object param) =>
                                         {
                                             var data = param as Customeradmin;
                                             // Three ids are stored: userID in Utility.UserId,
                                             // personID in PersonId and companyAdminID in
                                             // Utility.ID. SaveCustomerAdminDetails later sends
                                             // UserId and ID together with Utility.CompanyId,
                                             // which must still hold the company that
                                             // Viewcustomeradmin set.
                                             BELVEVAN.Helper.Utility.UserId = data.userID;
                                             PersonId = data.personID;
                                             BELVEVAN.Helper.Utility.ID = data.companyAdminID;
                                             await GetCustomerAdminDetails();
                                             await Application.Current.MainPage.Navigation.PushAsync(new EditCustomerAdminForsuperAdminPage());
                                         });

        public Command Deletecustomercommand => new Command(async (object param) =>
                                            {
                                                IsLoading = true;
                                                // IsLoading stays raised while the confirmation
                                                // dialog is open. A cancel skips the delete and
                                                // lowers the flag again.
                                                bool IsAgree = await Application.Current.MainPage.DisplayAlert(LanguageResources.MELVAVEL.AlertText, "Are you sure you want to delete this customer?", LanguageResources.MELVAVEL.OKText, LanguageResources.MELVAVEL.TextCancel);
                                                if (IsAgree)
                                                {
                                                    // The parameter must be CustomerData. Its companyID
                                                    // names the customer to remove, and DeleteCustomer
                                                    // reloads the customer list on success.
                                                    var Item = (param as BELVEVAN.APIServices.APIModels.ResponseModels.CustomerData);
                                                    await DeleteCustomer(Item.companyID);
                                                }
                                                IsLoading = false;

                                            });

        public Command Viewdepartmentcommand => new Command(async (object param) =>
                                                {
                                                    var Item = (param as CustomerData);
                                                    // Both the company and the branch of the tapped
                                                    // customer go into the shared Helper.Utility fields,
                                                    // because GetDepartments sends both.
                                                    BELVEVAN.Helper.Utility.CompanyId = Item.companyID;
                                                    BELVEVAN.Helper.Utility.LocationId = Item.locationID;
                                                    await GetDepartments();
                                                    await Application.Current.MainPage.Navigation.PushAsync(new CustomerDepartmentPage());
                                                });

        public Command Viewcontainerlistcommand => new Command(async (object param) =>
                                                   {
                                                       // Containers use their own static id instead of
                                                       // CompanyId. Commands that rewrite CompanyId
                                                       // therefore do not change which company's containers
                                                       // DeleteContainer reloads.
                                                       BELVEVAN.Helper.Utility.CompanyIdForConatiner = (param as CustomerData).companyID;
                                                       await GetContainerDetails();
                                                       await Application.Current.MainPage.Navigation.PushAsync(new CustomerContainerPage());
                                                   });

        /// <summary>
        /// the password command 
        /// </summary>
        public Command PasswordCommand => passwordCommand ?? (passwordCommand = new Command((object param) =>
                                          {
                                              // Opens the change password popup for the tapped
                                              // Customeradmin. It clears any earlier Password and
                                              // records the admin's userName in Username for
                                              // ValidatePasswordForUser. Offline, the popup stays
                                              // closed.
                                              try
                                              {
                                                  if (BELVEVAN.Helper.Utility.CheckConnection())
                                                  {
                                                      var Item = param as Customeradmin;
                                                      Password = string.Empty;
                                                      IsVisiblePasswordChangePopup = true;
                                                      Username = Item.userName;
                                                  }
                                                  else
                                                  {
                                                      BELVEVAN.Helper.Utility.AlertMethod(LanguageResources.MELVAVEL.NetworkErrorText, LanguageResources.MELVAVEL.NetworkErrorMessageText);
                                                  }
                                              }
                                              catch (Exception ex)
                                              {
                                                  Crashes.TrackError(ex);
                                              }
                                              finally
                                              {
                                                  IsLoading = false;
                                              }
                                          }));

        /// <summary>
        /// the change password command
        /// </summary>
        public Command ChangePasswordCommand => changePasswordCommand ?? (changePasswordCommand = new Command(() =>
                                                {
                                                    try
                                                    {
                                                        if (BELVEVAN.Helper.Utility.CheckConnection())
                                                        {
                                                            // If either field is empty, nothing happens and no
                                                            // message is shown. The request starts without
                                                            // awaiting, so the finally below lowers IsLoading at
                                                            // once, while ValidatePasswordForUser raises and
                                                            // lowers it again on its own.
                                                            if (!string.IsNullOrEmpty(Username) && !string.IsNullOrEmpty(Password))
                                                            {
                                                                ValidatePasswordForUser().ConfigureAwait(true);
                                                            }
                                                        }
                                                        else
                                                        {
                                                            BELVEVAN.Helper.Utility.AlertMethod(LanguageResources.MELVAVEL.NetworkErrorText, LanguageResources.MELVAVEL.NetworkErrorMessageText);
                                                        }
                                                    }
                                                    catch (Exception ex)
                                                    {
                                                        Crashes.TrackError(ex);
                                                    }
                                                    finally
                                                    {
                                                        IsLoading = false;
                                                    }
                                                }));
        /// <summary>
        /// the delete Command
        /// </summary>
        public Command DeleteEmployeeCommand
        {
            get
            {
                // Each read of this property builds a new Command and stores it in the field, so
                // the field only holds the last command handed out.
                deleteEmployeeCommand = new Command(async (Object param) =>
                {
                    try
                    {

                        IsLoading = true;
                        // The dialog is awaited, so the delete starts only after the user
                        // confirms; a cancel just lowers IsLoading in the finally.
                        bool IsAgree = await Application.Current.MainPage.DisplayAlert(LanguageResources.MELVAVEL.AlertText, "Are you sure you want to delete this customer admin?", LanguageResources.MELVAVEL.OKText, LanguageResources.MELVAVEL.TextCancel);
                        if (IsAgree)
                        {
                            var Item = (param as Customeradmin);
                            // The parameter must be a Customeradmin; its companyAdminID identifies
                            // the admin to delete.
                            await DeleteCustomerAdmin(Item.companyAdminID);

                        }
                    }
                    catch (Exception ex)
                    {
                        Crashes.TrackError(ex);
                    }
                    finally
                    {
                        IsLoading = false;
                    }
                });
                return deleteEmployeeCommand;
            }
        }

        /// <summary>
        /// the delete Command
        /// </summary>
        public Command DeleteContainerCommand
        {
            get
            {
                // Rebuilt on every read, like DeleteEmployeeCommand.
                deleteContainerCommand = new Command(async (Object param) =>
                {
                    try
                    {

                        IsLoading = true;
                        bool IsAgree = await Application.Current.MainPage.DisplayAlert(LanguageResources.MELVAVEL.AlertText, "Are you sure you want to delete this container?", LanguageResources.MELVAVEL.OKText, LanguageResources.MELVAVEL.TextCancel);
                        if (IsAgree)
                        {
                            var Item = (param as Container);
                            // The parameter must be a Container. Its companyContainerId is passed
                            // to DeleteContainer, which on success reloads the list for
                            // Helper.Utility.CompanyIdForConatiner.
                            await DeleteContainer(Item.companyContainerId);

                        }
                        // IsLoading is lowered here and again in finally, so it ends false whether
                        // or not the delete threw.
                        IsLoading = false;
                    }
                    catch (Exception ex)
                    {
                        Crashes.TrackError(ex);
                    }
                    finally
                    {
                        IsLoading = false;
                    }
                });
                return deleteContainerCommand;
            }
        }

        /// <summary>
        /// the delete department command
        /// </summary>
        public Command DeleteDepartmentCommand
        {
            get
            {
                // Rebuilt on every read, like the other two delete commands.
                deleteDepartmentCommand = new Command(async (Object param) =>
                {
                    try
                    {

                        IsLoading = true;
                        bool IsAgree = await Application.Current.MainPage.DisplayAlert(LanguageResources.MELVAVEL.AlertText, "Are you sure you want to delete this department?", LanguageResources.MELVAVEL.OKText, LanguageResources.MELVAVEL.TextCancel);
                        if (IsAgree)
                        {
                            var Item = (param as Departments);
                            // The parameter must be Departments. DeleteDepartments reloads using
                            // the static CompanyId and LocationId that Viewdepartmentcommand or
                            // EditDepartmentCommand set last.
                            await DeleteDepartments(Item.departmentID);

                        }
                        IsLoading = false;
                    }
                    catch (Exception ex)
                    {
                        Crashes.TrackError(ex);
                    }
                    finally
                    {
                        IsLoading = false;
                    }
                });
                return deleteDepartmentCommand;
            }
        }

        public Command Viewcustomeradmin => new Command(async (object param) =>
                                            {
                                                // Sets the shared Utility.CompanyId, which
                                                // GetCustomerAdmins, AddCustomerAdmin and
                                                // SaveCustomerAdminDetails all read. The list loads
                                                // before CustomerAdminsPage is pushed.
                                                BELVEVAN.Helper.Utility.CompanyId = (param as CustomerData).companyID;
                                                await GetCustomerAdmins();
                                                await Application.Current.MainPage.Navigation.PushAsync(new CustomerAdminsPage());
                                            });
        #endregion
        #region Methods
        
        // save customer admin details
        public async Task SaveCustomerAdminDetails()
        {
            try
            {
                if (BELVEVAN.Helper.Utility.CheckConnection())
                {
                    // Uses the edit form rules, which check EditLastName and no password. The
                    // method returns quietly after the validator has shown its own alert.
                    if (CheckValidationForAddCustomerAdmin())
                    {
                        // Every id comes from the static Helper.Utility fields.
                        // EditCustomerAdminCommand sets ID and UserId, Viewcustomeradmin sets
                        // CompanyId, and GetCustomerAdminDetails sets LocationId from the loaded
                        // admin. personTypeID is a fixed value in both admin requests.
                        SaveEditCustomerAdminRequestModel saveAddRequestModel = new SaveEditCustomerAdminRequestModel()
                        {
                            companyAdminID = BELVEVAN.Helper.Utility.ID,
                            companyID = BELVEVAN.Helper.Utility.CompanyId,
                            isActive = true,
                            userID = BELVEVAN.Helper.Utility.UserId,
                            locationID = BELVEVAN.Helper.Utility.LocationId,
                            nameFirst = FirstName,
                            nameMiddle = MiddleName,
                            nameLast = EditLastName,
                            password = "Test",
                            userName = UserName,
                            personTypeID = 2,
                            email = Email,
                            phoneNumber = PhoneNumber,
                        };

                        AddCartResponseModel saveCartResponseModel = null;
                        // Utility.ID is passed again as the route id, alongside the companyAdminID
                        // in the body.
                        saveCartResponseModel = await BELVEVAN.Helper.Utility.CustomerServiceProvider.SaveEditCustomerAdminDetails(saveAddRequestModel, BELVEVAN.Helper.Utility.ID);

                        if (saveCartResponseModel != null)
                        {
                            // On success the method shows a non-blocking alert, pops the edit page
                            // and reloads the admin list for the same company.
                            if (saveCartResponseModel.code == 200)
                            {

                                BELVEVAN.Helper.Utility.AlertMethod(LanguageResources.MELVAVEL.TextThankyou, "Customer admin edit successfully");
                                await Application.Current.MainPage.Navigation.PopAsync();
                                await GetCustomerAdmins();
                            }
                            else if (saveCartResponseModel.code == 201)
                            {
                                BELVEVAN.Helper.Utility.AlertMethod(LanguageResources.MELVAVEL.AlertText, saveCartResponseModel.message.ToString());
                            }
                            else if (saveCartResponseModel.code == 400)
                            {
                                BELVEVAN.Helper.Utility.AlertMethod(LanguageResources.MELVAVEL.AlertText, saveCartResponseModel.message.ToString());
                            }
                            else
                            {
                                BELVEVAN.Helper.Utility.AlertMethod(LanguageResources.MELVAVEL.AlertText, LanguageResources.MELVAVEL.ProcessingRequestText);
                            }
                        }
                        else
                        {
                            BELVEVAN.Helper.Utility.AlertMethod(LanguageResources.MELVAVEL.AlertText, LanguageResources.MELVAVEL.ProcessingRequestText);
                        }
                    }
                }
                else
                {
                    BELVEVAN.Helper.Utility.AlertMethod(LanguageResources.MELVAVEL.NetworkErrorText, LanguageResources.MELVAVEL.NetworkErrorMessageText);
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
        }

        // add customer admin
        public async Task AddCustomerAdmin()
        {
            try
            {
                if (BELVEVAN.Helper.Utility.CheckConnection())
                {
                    // Uses the add form rules, which require LastName and a password that passes
                    // IsValidPassword.
                    if (CheckValidationForCustomerAdmin())
                    {
                        // UserName is normally the value GetUserName produced when LastName was
                        // typed. The company comes from Utility.CompanyId, which is also passed as
                        // the route id.
                        AddCustomerAdminRequestModel addCustomerAdminRequestModel = new AddCustomerAdminRequestModel()
                        {
                            companyID = BELVEVAN.Helper.Utility.CompanyId,
                            isActive = true,
                            nameFirst = FirstName,
                            nameMiddle = MiddleName,
                            nameLast = LastName,
                            userName = UserName,
                            personTypeID = 2,
                            password = CustomerPassword,
                            email = Email,
                            phoneNumber = PhoneNumber,
                        };

                        AddCustomerAdminResponseModel saveCartResponseModel = null;
                        saveCartResponseModel = await BELVEVAN.Helper.Utility.CustomerServiceProvider.SaveCustomerAdminDetails(addCustomerAdminRequestModel, BELVEVAN.Helper.Utility.CompanyId);

                        if (saveCartResponseModel != null)
                        {
                            // On success the method pops the add page and reloads the admin list.
                            // Code 201 shows the server's message, and any other code shows the
                            // generic processing text.
                            if (saveCartResponseModel.code == 200)
                            {

                                BELVEVAN.Helper.Utility.AlertMethod(LanguageResources.MELVAVEL.TextThankyou, "Customer admin added successfully.");
                                await Application.Current.MainPage.Navigation.PopAsync();
                                await GetCustomerAdmins();
                            }
                            else if (saveCartResponseModel.code == 201)
                            {
                                BELVEVAN.Helper.Utility.AlertMethod(LanguageResources.MELVAVEL.AlertText, saveCartResponseModel.message.ToString());
                            }
                            else
                            {
                                BELVEVAN.Helper.Utility.AlertMethod(LanguageResources.MELVAVEL.AlertText, LanguageResources.MELVAVEL.ProcessingRequestText);
                            }
                        }
                        else
                        {
                            BELVEVAN.Helper.Utility.AlertMethod(LanguageResources.MELVAVEL.AlertText, LanguageResources.MELVAVEL.ProcessingRequestText);
                        }

                    }
                }
                else
                {
                    BELVEVAN.Helper.Utility.AlertMethod(LanguageResources.MELVAVEL.NetworkErrorText, LanguageResources.MELVAVEL.NetworkErrorMessageText);
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
        }

        // get user name on the basis of firstname and lastname
        public async Task GetUserName()
        {
            try
            {
                if (BELVEVAN.Helper.Utility.CheckConnection())
                {
                    // Sends the current FirstName and LastName; LastName's setter calls this
                    // method on each change.
                    CreateUserNameResponse createUserNameResponse = await BELVEVAN.Helper.Utility.CustomerServiceProvider.CreateUserName(FirstName, LastName);
                    if (createUserNameResponse != null)
                    {
                        // Code 200 puts the server's suggested login in UserName. Code 201 shows
                        // its message and leaves UserName unchanged.
                        if (createUserNameResponse.Code == 200)
                        {
                            UserName = createUserNameResponse.Data;
                        }
                        else if (createUserNameResponse.Code == 201)
                        {
                            BELVEVAN.Helper.Utility.AlertMethod(LanguageResources.MELVAVEL.AlertText, createUserNameResponse.Message.ToString());
                        }
                        else
                        {
                            BELVEVAN.Helper.Utility.AlertMethod(LanguageResources.MELVAVEL.AlertText, LanguageResources.MELVAVEL.ProcessingRequestText);
                        }
                    }
                    else
                    {
                        BELVEVAN.Helper.Utility.AlertMethod(LanguageResources.MELVAVEL.AlertText, LanguageResources.MELVAVEL.ProcessingRequestText);
                    }
                }
                else
                {
                    BELVEVAN.Helper.Utility.AlertMethod(LanguageResources.MELVAVEL.NetworkErrorText, LanguageResources.MELVAVEL.NetworkErrorMessageText);
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
        }

        // get all branch for super admin and branch admin
        public async Task GetAllBranch()
        {
            try
            {
                if (BELVEVAN.Helper.Utility.CheckConnection())
                {
                    // Loads the branches offered by the BranchSelected picker.
                    GetAllBranchModel getAllBranchModel = await BELVEVAN.Helper.Utility.CustomerServiceProvider.GetBranchForSuperAdmin();
                    if (getAllBranchModel != null)
                    {
                        // Copies each entry into a new Branches with the same Text and Value. A
                        // null response leaves BranchList unchanged, and a response without data
                        // throws into the catch.
                        BranchList = new ObservableCollection<Branches>(getAllBranchModel.data.Select(s => new Branches { Text = s.Text, Value = s.Value }).ToList());

                    }
                }
                else
                {
                    BELVEVAN.Helper.Utility.AlertMethod(LanguageResources.MELVAVEL.NetworkErrorText, LanguageResources.MELVAVEL.NetworkErrorMessageText);
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
        }

        // get customer types

        public async Task Getallcustomertype()
        {
            try
            {
                if (BELVEVAN.Helper.Utility.CheckConnection())
                {
                    // The list is emptied first, so it never shows stale types while the request
                    // is running.
                    CustomerTypeList = new ObservableCollection<Custometype>();
                    CustomerTypeListResponseModel getcustomertypelist = await BELVEVAN.Helper.Utility.CustomerServiceProvider.GetCustomerTypeForSuperAdmin();
                    if (getcustomertypelist != null)
                    {
                        CustomerTypeList = new ObservableCollection<Custometype>(getcustomertypelist.Data.Select(s => new Custometype { Text = s.Text, Value = s.Value }).ToList());

                    }
                    // Selecting index 0 goes through CustomerSelected's setter, which starts a
                    // customer list load. If the response was null or had no types, the list is
                    // empty, the index throws, and the catch reports it, so no type is selected.
                    CustomerSelected = CustomerTypeList[0];
                }
                else
                {
                    BELVEVAN.Helper.Utility.AlertMethod(LanguageResources.MELVAVEL.NetworkErrorText, LanguageResources.MELVAVEL.NetworkErrorMessageText);
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
        }

        // get customer details for branch admin
        public async Task GetCustomerDetailsForBranchAdmin()
        {
            try
            {
                if (BELVEVAN.Helper.Utility.CheckConnection())
                {
                    IsLoading = true;
                    CustomerListResponseModel customerlistresponse = await BELVEVAN.Helper.Utility.CustomerServiceProvider.Getcustomerdetails(CustomerType, LocationId);
                    // Emptied once the reply is in, so that loads running at once don't fill the
                    // same list.
                    CustomerList = new ObservableCollection<CustomerData>();
                    foreach (CustomerData ListofCustomerResponse in customerlistresponse.data)

                    {
                        CustomerList.Add(ListofCustomerResponse);
                    }
                    // Shows the empty-list label when no rows came back; any row hides it.
                    if (CustomerList.Count == 0)
                    {
                        IsCustomerListNoRecordLabel = true;
                    }
                    else
                    {
                        IsCustomerListNoRecordLabel = false;
                    }
                }
                else
                {
                    BELVEVAN.Helper.Utility.AlertMethod(LanguageResources.MELVAVEL.NetworkErrorText, LanguageResources.MELVAVEL.NetworkErrorMessageText);
                }
            }
            catch (Exception ex)

            {
                Crashes.TrackError(ex);
            }
            finally
            {
                IsLoading = false;
            }
        }

        /// <summary>
        /// Loads the customer list for the current CustomerType and LocationId. Each row is passed
        /// through the permission rules for Admin logins, and the empty-list label is updated.
        /// Every load replaces CustomerList, and IsLoading is lowered on all paths.
        /// </summary>
        public async Task GetCustomerDetails()
        {
            try
            {
                if (BELVEVAN.Helper.Utility.CheckConnection())
                {
                    IsLoading = true;
                    CustomerListResponseModel customerlistresponse = await BELVEVAN.Helper.Utility.CustomerServiceProvider.Getcustomerdetails(CustomerType, LocationId);
                    // Emptied once the reply is in, so that loads running at once don't fill the
                    // same list.
                    CustomerList = new ObservableCollection<CustomerData>();
                    foreach (CustomerData ListofCustomerResponse in customerlistresponse.data)
                    {
                        // Permission filtering applies only when the stored LoginType is "Admin".
                        // Rows for other logins keep the icon flags they arrived with, and the add
                        // button is left as it is.
                        if (Microsoft.Maui.Storage.Preferences.Get("LoginType", string.Empty) == "Admin")
                        {
                            // This list is rebuilt for each row, so after the loop it reflects
                            // only the last row.
                            InnerListForPermission = new List<string>();
                            foreach (var item in BELVEVAN.Helper.Utility.InnerPermissionsList)
                            {
                                // Each entry for the "Customers" menu first hides the edit and
                                // delete icons and the add button, then turns them back on
                                // according to its values. For example, Values ["AddOnly",
                                // "EditOnly"] give an add button and an edit icon but no delete
                                // icon.
                                if (item.Menus == "Customers")
                                {
                                    ListofCustomerResponse.IsEditIconVisible = false;
                                    ListofCustomerResponse.IsVisibleDeleteIcon = false;
                                    // The add button is reset for every row, so it ends as the
                                    // last row decides. With no rows it keeps its earlier value,
                                    // which starts as true.
                                    IsVisibleAddButton = false;
                                    foreach (var innerItem in item.Values)
                                    {
                                        InnerListForPermission.Add(innerItem);
                                        switch (innerItem)
                                        {
                                            case "AddOnly":
                                                IsVisibleAddButton = true;
                                                break;
                                            case "DeleteOnly":
                                                ListofCustomerResponse.IsVisibleDeleteIcon = true;
                                                break;
                                            case "EditOnly":
                                                ListofCustomerResponse.IsEditIconVisible = true;
                                                break;
                                        }
                                    }
                                }
                            }
                        }
                        CustomerList.Add(ListofCustomerResponse);
                    }
                    // The empty-list label depends only on the number of rows, not on permissions.
                    if (CustomerList.Count == 0)
                    {
                        IsCustomerListNoRecordLabel = true;
                    }
                    else
                    {
                        IsCustomerListNoRecordLabel = false;
                    }
                }
                else
                {
                    BELVEVAN.Helper.Utility.AlertMethod(LanguageResources.MELVAVEL.NetworkErrorText, LanguageResources.MELVAVEL.NetworkErrorMessageText);
                }
            }
            catch (Exception ex)

            {
                Crashes.TrackError(ex);
            }
            finally
            {
                IsLoading = false;
            }
        }

        // delete customer admin
        public async Task DeleteCustomerAdmin(int EmpId)
        {
            try
            {
                if (BELVEVAN.Helper.Utility.CheckConnection())
                {
                    Customeradmindeleteresponsemodel customeradmindeleteresponsemodel = null;
                    customeradmindeleteresponsemodel = await BELVEVAN.Helper.Utility.CustomerServiceProvider.Deletecustomer(EmpId);
                    if (customeradmindeleteresponsemodel != null)
                    {
                        if (customeradmindeleteresponsemodel.code == 200)
                        {
                            BELVEVAN.Helper.Utility.AlertMethod(string.Empty, customeradmindeleteresponsemodel.data.ToString());
                            await GetCustomerAdmins();
                        }
                    }
                    else
                    {
                        BELVEVAN.Helper.Utility.AlertMethod(LanguageResources.MELVAVEL.AlertText, LanguageResources.MELVAVEL.ProcessingRequestText);
                    }
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
        }
        // set a new password for the selected user
        public async Task ValidatePasswordForUser()
        {
            try
            {
                if (BELVEVAN.Helper.Utility.CheckConnection())
                {
                    IsLoading = true;
                    ValidateEmailThroughChangePasswordResponseModel validateEmailThroughChangePasswordResponseModel = await BELVEVAN.Helper.Utility.CustomerServiceProvider.ValidateEmial(Username, Password);
                    if (validateEmailThroughChangePasswordResponseModel != null)
                    {
                        // On success the method closes the popup, clears the typed password and
                        // reloads the admin list. Code 400 shows the password rules text, and a
                        // null reply shows nothing.
                        if (validateEmailThroughChangePasswordResponseModel.Code == 200)
                        {
                            BELVEVAN.Helper.Utility.AlertMethod(LanguageResources.MELVAVEL.TextThankyou, LanguageResources.MELVAVEL.Passupdatedtext);
                            IsVisiblePasswordChangePopup = false;
                            Password = string.Empty;
                            await GetCustomerAdmins();
                        }
                        else if (validateEmailThroughChangePasswordResponseModel.Code == 400)
                        {
                            BELVEVAN.Helper.Utility.AlertMethod(LanguageResources.MELVAVEL.AlertText, LanguageResources.MELVAVEL.PassRegexmessage);
                        }
                        else
                        {
                            BELVEVAN.Helper.Utility.AlertMethod(LanguageResources.MELVAVEL.AlertText, LanguageResources.MELVAVEL.ProcessingRequestText);
                        }
                    }
                }
                else
                {
                    BELVEVAN.Helper.Utility.AlertMethod(LanguageResources.MELVAVEL.NetworkErrorText, LanguageResources.MELVAVEL.NetworkErrorMessageText);
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            finally
            {
                IsLoading = false;
            }
        }

        // get customer admin
        public async Task GetCustomerAdmins()
        {
            try
            {
                if (BELVEVAN.Helper.Utility.CheckConnection())
                {
                    IsLoading = true;
                    // The list is replaced before the request is sent, so the old rows disappear
                    // while the load is running.
                    CustomerAdminDetailsList = new ObservableCollection<Customeradmin>();
                    CustomerAdminResponseModel CustomerAdminResponse = await BELVEVAN.Helper.Utility.CustomerServiceProvider.Getcustomeradmindetails(BELVEVAN.Helper.Utility.CompanyId);
                    foreach (Customeradmin ListofCustomerAdminResponse in CustomerAdminResponse.data)
                    {
                        // This follows the same per-row scan as GetCustomerDetails, except that
                        // the add flag here is only ever turned on by "AddOnly" and never reset,
                        // and IsLoading is raised again inside the loop.
                        if (Microsoft.Maui.Storage.Preferences.Get("LoginType", string.Empty) == "Admin")
                        {
                            InnerListForPermission = new List<string>();
                            foreach (var item in BELVEVAN.Helper.Utility.InnerPermissionsList)
                            {
                                IsLoading = true;
                                if (item.Menus == "Customers")
                                {
                                    ListofCustomerAdminResponse.IsvisibleDeleteIcon = false;
                                    ListofCustomerAdminResponse.IsEditIconVisible = false;
                                    foreach (var innerItem in item.Values)
                                    {
                                        InnerListForPermission.Add(innerItem);
                                        switch (innerItem)
                                        {
                                            case "AddOnly":
                                                IsVisibleAddButtonForCustomerAdmin = true;
                                                break;
                                            case "DeleteOnly":
                                                ListofCustomerAdminResponse.IsvisibleDeleteIcon = true;
                                                break;
                                            case "EditOnly":
                                                ListofCustomerAdminResponse.IsEditIconVisible = true;
                                                break;
                                        }
                                    }
                                }
                            }
                        }
                        // Both branches add the row; for logins other than Admin, the add button
                        // is also forced on.
                        if (Microsoft.Maui.Storage.Preferences.Get("LoginType", string.Empty) == "Admin")
                        {
                            CustomerAdminDetailsList.Add(ListofCustomerAdminResponse);
                        }
                        else
                        {
                            IsVisibleAddButtonForCustomerAdmin = true;
                            CustomerAdminDetailsList.Add(ListofCustomerAdminResponse);
                        }
                        // A confirmed email gets the change password icon, and an unconfirmed one
                        // gets the validate-email icon. Only the chosen flag is set to true; the
                        // other keeps whatever value the model gave it.
                        if (ListofCustomerAdminResponse.isEmailConfirmed)
                        {
                            ListofCustomerAdminResponse.IsvisiblePasswordIcon = true;
                        }
                        else
                        {
                            ListofCustomerAdminResponse.IsvisibleValidateEmailIcon = true;
                        }
                    }
                    if (Microsoft.Maui.Storage.Preferences.Get("LoginType", string.Empty) == "Admin")
                    {
                        // With no rows the per-row scan never ran. The permissions are therefore
                        // read again here so that "AddOnly" can still show the add button on an
                        // empty list.
                        if (CustomerAdminDetailsList.Count == 0)
                        {
                            InnerListForPermission = new List<string>();
                            foreach (var item in BELVEVAN.Helper.Utility.InnerPermissionsList)
                            {
                                IsLoading = true;
                                if (item.Menus == "Customers")
                                {
                                    foreach (var innerItem in item.Values)
                                    {
                                        InnerListForPermission.Add(innerItem);
                                        if (innerItem == "AddOnly")
                                        {
                                            IsVisibleAddButtonForCustomerAdmin = true;

                                        }
                                    }
                                }
                            }
                            IsCustomerAdminNoRecordLabel = true;
                        }
                        else
                        {
                            IsCustomerAdminNoRecordLabel = false;
                        }
                    }
                    else
                    {
                        // Logins other than Admin always get the add button, whatever the list
                        // holds.
                        IsVisibleAddButtonForCustomerAdmin = true;
                        if (CustomerAdminDetailsList.Count == 0)
                        {
                            IsCustomerAdminNoRecordLabel = true;
                        }
                        else
                        {
                            IsCustomerAdminNoRecordLabel = false;
                        }
                    }

                }
                else
                {
                    BELVEVAN.Helper.Utility.AlertMethod(LanguageResources.MELVAVEL.NetworkErrorText, LanguageResources.MELVAVEL.NetworkErrorMessageText);
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            finally
            {
                IsLoading = false;
            }
        }

        // get container details
        public async Task GetContainerDetails()
        {
            try
            {
                if (BELVEVAN.Helper.Utility.CheckConnection())
                {
                    IsLoading = true;
                    CompanyConatinerList = new ObservableCollection<Container>();
                    CompanyConatinerResponseModel CustomerContainerResponse = await BELVEVAN.Helper.Utility.CustomerServiceProvider.Getcompanyconatiner(BELVEVAN.Helper.Utility.CompanyIdForConatiner);
                    foreach (Container ListofCustomerContainerResponse in CustomerContainerResponse.data)
                    {
                        if (Microsoft.Maui.Storage.Preferences.Get("LoginType", string.Empty) == "Admin")
                        {
                            InnerListForPermission = new List<string>();
                            foreach (var item in BELVEVAN.Helper.Utility.InnerPermissionsList)
                            {
                                if (item.Menus == "Customers")
                                {
                                    ListofCustomerContainerResponse.IsDeleteIconVisible = false;
                                    IsVisibleAddButtonForCustomerAdmin = false;
                                    foreach (var innerItem in item.Values)
                                    {
                                        InnerListForPermission.Add(innerItem);
                                        switch (innerItem)
                                        {
                                            case "DeleteOnly":
                                                ListofCustomerContainerResponse.IsDeleteIconVisible = true;
                                                break;
                                        }
                                    }
                                }
                            }
                        }
                        CompanyConatinerList.Add(ListofCustomerContainerResponse);
                    }
                    if (CompanyConatinerList.Count == 0)
                    {
                        IsCustomerAdminNoRecordLabel = true;
                    }
                    else
                    {
                        IsCustomerAdminNoRecordLabel = false;
                    }
                }
                else
                {
                    BELVEVAN.Helper.Utility.AlertMethod(LanguageResources.MELVAVEL.NetworkErrorText, LanguageResources.MELVAVEL.NetworkErrorMessageText);
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            finally
            {
                IsLoading = false;
            }
        }

        // get departments
        public async Task GetDepartments()

        {
            try
            {
                // IsLoading is raised before the connection check, so the offline path also shows
                // and then clears it through the finally.
                IsLoading = true;
                if (BELVEVAN.Helper.Utility.CheckConnection())
                {
                    CompanyDepartmentList = new ObservableCollection<Departments>();
                    CompanyDepartmentResponseModel getDepartmentResponse = await BELVEVAN.Helper.Utility.CustomerServiceProvider.
                                                        Getcompanydepartments(BELVEVAN.Helper.Utility.CompanyId, BELVEVAN.Helper.Utility.LocationId);
                    foreach (Departments ListOfDepartments in getDepartmentResponse.data)
                    {
                        if (Microsoft.Maui.Storage.Preferences.Get("LoginType", string.Empty) == "Admin")
                        {
                            InnerListForPermission = new List<string>();
                            foreach (var item in BELVEVAN.Helper.Utility.InnerPermissionsList)
                            {
                                if (item.Menus == "Customers")
                                {
                                    ListOfDepartments.IsvisibleDeleteIcon = false;
                                    ListOfDepartments.IsEditIconVisible = false;
                                    IsVisibleAddButtonForCustomerAdmin = false;
                                    foreach (var innerItem in item.Values)
                                    {
                                        InnerListForPermission.Add(innerItem);
                                        switch (innerItem)
                                        {
                                            case "DeleteOnly":
                                                ListOfDepartments.IsvisibleDeleteIcon = true;
                                                break;
                                            case "EditOnly":
                                                ListOfDepartments.IsEditIconVisible = true;
                                                break;
                                        }
                                    }
                                }
                            }
                        }
                        CompanyDepartmentList.Add(ListOfDepartments);
                    }
                }
                else
                {
                    BELVEVAN.Helper.Utility.AlertMethod(LanguageResources.MELVAVEL.NetworkErrorText, LanguageResources.MELVAVEL.NetworkErrorMessageText);
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            finally
            {
                IsLoading = false;
            }
        }

        // get document url
        public async Task GetDocumentUrl()
        {
            try
            {
                if (BELVEVAN.Helper.Utility.CheckConnection())
                {
                    IsLoading = true;
                    DocumentUrlResponseModel documenturl = await BELVEVAN.Helper.Utility.CustomerServiceProvider.GetUrlForDocument(BELVEVAN.Helper.Utility.FileID);
                    if (documenturl != null)
                    {
                        ContentType = documenturl.contentType;
                        ImageBase64 = documenturl.file;
                        // Builds "data:<type>;base64,<content>". For example, contentType
                        // "image/png" and file "abc" give "data:image/png;base64,abc".
                        UrlForDocument = "data:" + this.ContentType + ";base64," + this.ImageBase64;
                    }
                }
                else
                {
                    BELVEVAN.Helper.Utility.AlertMethod(LanguageResources.MELVAVEL.NetworkErrorText, LanguageResources.MELVAVEL.NetworkErrorMessageText);
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            finally
            {
                IsLoading = false;
            }
        }

        // delete container
        public async Task DeleteContainer(int EmpId)
        {
            try
            {
                if (BELVEVAN.Helper.Utility.CheckConnection())
                {
                    Customeradmindeleteresponsemodel customeradmindeleteresponsemodel = null;
                    customeradmindeleteresponsemodel = await BELVEVAN.Helper.Utility.CustomerServiceProvider.DeleteContainer(EmpId);
                    if (customeradmindeleteresponsemodel != null)
                    {
                        if (customeradmindeleteresponsemodel.code == 200)
                        {
                            BELVEVAN.Helper.Utility.AlertMethod(LanguageResources.MELVAVEL.AlertText, customeradmindeleteresponsemodel.data.ToString());
                            await GetContainerDetails();
                        }
                        else if (customeradmindeleteresponsemodel.code == 201)
                        {
                            BELVEVAN.Helper.Utility.AlertMethod(LanguageResources.MELVAVEL.AlertText, customeradmindeleteresponsemodel.message.ToString());
                        }
                        else
                        {
                            BELVEVAN.Helper.Utility.AlertMethod(LanguageResources.MELVAVEL.AlertText, LanguageResources.MELVAVEL.ProcessingRequestText);
                        }
                    }
                    else
                    {
                        BELVEVAN.Helper.Utility.AlertMethod(LanguageResources.MELVAVEL.AlertText, LanguageResources.MELVAVEL.ProcessingRequestText);
                    }
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
        }


        // delete Department
        public async Task DeleteDepartments(int DepartmentId)
        {
            try
            {
                if (BELVEVAN.Helper.Utility.CheckConnection())
                {
                    Customeradmindeleteresponsemodel customeradmindeleteresponsemodel = null;
                    customeradmindeleteresponsemodel = await BELVEVAN.Helper.Utility.CustomerServiceProvider.DeleteDepartment(DepartmentId);
                    if (customeradmindeleteresponsemodel != null)
                    {
                        if (customeradmindeleteresponsemodel.code == 200)
                        {
                            await Application.Current.MainPage.DisplayAlert(LanguageResources.MELVAVEL.AlertText, customeradmindeleteresponsemodel.data.ToString(), LanguageResources.MELVAVEL.OKText);
                            await GetDepartments();
                        }
                        else if (customeradmindeleteresponsemodel.code == 201)
                        {
                            BELVEVAN.Helper.Utility.AlertMethod(LanguageResources.MELVAVEL.AlertText, customeradmindeleteresponsemodel.message.ToString());
                        }
                        else
                        {
                            BELVEVAN.Helper.Utility.AlertMethod(LanguageResources.MELVAVEL.AlertText, LanguageResources.MELVAVEL.ProcessingRequestText);
                        }
                    }
                    else
                    {
                        BELVEVAN.Helper.Utility.AlertMethod(LanguageResources.MELVAVEL.AlertText, LanguageResources.MELVAVEL.ProcessingRequestText);
                    }
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
        }


        // delete customer
        public async Task DeleteCustomer(int CustomerCompanyID)
        {
            try
            {
                if (BELVEVAN.Helper.Utility.CheckConnection())
                {
                    Customeradmindeleteresponsemodel customeradmindeleteresponsemodel = null;
                    customeradmindeleteresponsemodel = await BELVEVAN.Helper.Utility.CustomerServiceProvider.DeleteCustomerByCustomerCompanyId(CustomerCompanyID);
                    if (customeradmindeleteresponsemodel != null)
                    {
                        if (customeradmindeleteresponsemodel.code == 200)
                        {
                            BELVEVAN.Helper.Utility.AlertMethod(LanguageResources.MELVAVEL.AlertText, customeradmindeleteresponsemodel.data.ToString());
                            await GetCustomerDetails();
                        }
                        else if (customeradmindeleteresponsemodel.code == 201)
                        {
                            BELVEVAN.Helper.Utility.AlertMethod(LanguageResources.MELVAVEL.AlertText, customeradmindeleteresponsemodel.message.ToString());
                        }
                        else
                        {
                            BELVEVAN.Helper.Utility.AlertMethod(LanguageResources.MELVAVEL.AlertText, LanguageResources.MELVAVEL.ProcessingRequestText);
                        }
                    }
                    else
                    {
                        BELVEVAN.Helper.Utility.AlertMethod(LanguageResources.MELVAVEL.AlertText, LanguageResources.MELVAVEL.ProcessingRequestText);
                    }
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
        }

        // get documents list
        public async Task Getdocumentslist()
        {
            try
            {
                if (BELVEVAN.Helper.Utility.CheckConnection())
                {
                    IsLoading = true;
                    DocumentList = new ObservableCollection<Documentdetails>();
                    DocumentListResponseModelForSuperAdmin documentListResponseModel = await BELVEVAN.Helper.Utility.CustomerServiceProvider.Getdocuments(BELVEVAN.Helper.Utility.CompanyId);
                    if (documentListResponseModel != null)
                    {
                        foreach (Documentdetails documentInfo in documentListResponseModel.data)
                        {
                            DocumentList.Add(documentInfo);
                        }
                        if (DocumentList.Count == 0)
                        {
                            IsNoRecordLabel = true;
                        }
                        else
                        {
                            IsNoRecordLabel = false;
                        }
                    }
                }
                else
                {
                    BELVEVAN.Helper.Utility.AlertMethod(LanguageResources.MELVAVEL.NetworkErrorText, LanguageResources.MELVAVEL.NetworkErrorMessageText);
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            finally
            {
                IsLoading = false;
            }
        }

        // get customer admin details
        public async Task GetCustomerAdminDetails()
        {
            try
            {
                if (BELVEVAN.Helper.Utility.CheckConnection())
                {
                    IsLoading = true;
                    EditDetailsForCustomerAdminResponseModel customerAdmindetails = await BELVEVAN.Helper.Utility.CustomerServiceProvider.Getcustomeradmindetailsforedit(BELVEVAN.Helper.Utility.ID);
                    if (customerAdmindetails != null)
                    {
                        if (customerAdmindetails.code == 200)
                        {
                            FirstName = customerAdmindetails.data.companyAdmin.nameFirst; ;
                            // The middle name is assigned only when it is non-empty, so a value
                            // left from an earlier form stays in place.
                            if (!(string.IsNullOrEmpty(customerAdmindetails.data.companyAdmin.nameMiddle)))
                            {
                                MiddleName = customerAdmindetails.data.companyAdmin.nameMiddle;
                            }
                            // The last name goes into EditLastName rather than LastName, so no new
                            // user name is requested and the loaded UserName below is kept.
                            EditLastName = customerAdmindetails.data.companyAdmin.nameLast;
                            UserName = customerAdmindetails.data.companyAdmin.userName;
                            Email = customerAdmindetails.data.companyAdmin.email;
                            PhoneNumber = customerAdmindetails.data.companyAdmin.phoneNumber;
                            BELVEVAN.Helper.Utility.LocationId = customerAdmindetails.data.companyAdmin.locationID;
                        }
                        else if (customerAdmindetails.code == 400)
                        {
                            BELVEVAN.Helper.Utility.AlertMethod(LanguageResources.MELVAVEL.AlertText, customerAdmindetails.message.ToString());
                        }
                        else
                        {
                            BELVEVAN.Helper.Utility.AlertMethod(LanguageResources.MELVAVEL.AlertText, LanguageResources.MELVAVEL.ProcessingRequestText);
                        }
                    }
                    else
                    {
                        BELVEVAN.Helper.Utility.AlertMethod(LanguageResources.MELVAVEL.AlertText, LanguageResources.MELVAVEL.ProcessingRequestText);
                    }
                }
                else
                {
                    BELVEVAN.Helper.Utility.AlertMethod(LanguageResources.MELVAVEL.NetworkErrorText, LanguageResources.MELVAVEL.NetworkErrorMessageText);
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            finally
            {
                IsLoading = false;
            }
        }

        // get customer edit details
        public async Task GetCustomerEditDetailsById()
        {

            try
            {

                if (BELVEVAN.Helper.Utility.CheckConnection())
                {
                    IsLoading = true;
                    // All four picker lists are replaced before the request is sent, so a failed
                    // load leaves them empty.
                    CountryList = new ObservableCollection<Customercountry>();
                    StateList = new ObservableCollection<Customerstate>();
                    BranchListForEdit = new ObservableCollection<Customerlocation>();
                    CustomerTypeListForEdit = new ObservableCollection<CustomertypeList>();
                    EditDetailsForCustomerResponseModel response = await BELVEVAN.Helper.Utility.CustomerServiceProvider.Getdetailsforeditcustomer(BELVEVAN.Helper.Utility.ID);
                    if (response != null)
                    {
                        if (response.code == 200)
                        {
                            CustomerName = response.data.name;
                            CustomerEmail = response.data.email;
                            if (!string.IsNullOrEmpty(response.data.customerNumber))
                            {
                                // Optional fields such as this one are assigned only when the
                                // server sends a value, so otherwise an earlier value stays in
                                // place.
                                CustomerNumber = response.data.customerNumber;
                            }
                            // This goes through the formatting setter, so ten stored digits show
                            // as "(AAA) BBB-CCCC".
                            CustomerPhoneNumber = response.data.phoneNumber;
                            CustomerAddressOne = response.data.address.address1;

                            if (!string.IsNullOrEmpty(response.data.address.address2))
                            {
                                CustomerAddressTwo = response.data.address.address2;
                            }
                            if (!string.IsNullOrEmpty(response.data.address.address3))
                            {
                                CustomerAddressThree = response.data.address.address3;
                            }
                            CustomerCity = response.data.address.city;
                            CustomerPostalCode = response.data.address.postalCode;
                            // Removes all whitespace. For example, "A1B 2C3" becomes "A1B2C3",
                            // which passes the six-character rule for Canada in CheckValidation.
                            string PostalCode = string.Concat(CustomerPostalCode.Where(c => !char.IsWhiteSpace(c)));
                            if (PostalCode != null)
                            {
                                CustomerPostalCode = PostalCode;
                            }
                            CustomerEmailCC = response.data.emailCC;
                            CustomerEmailTO = response.data.emailTo;
                            if (!string.IsNullOrEmpty(response.data.website))
                            {
                                CustomerWebsite = response.data.website;
                            }
                            if (!string.IsNullOrEmpty(response.data.headOffice))
                            {
                                CustomerHeadOffice = response.data.headOffice;
                            }
                            if (!string.IsNullOrEmpty(response.data.profileNote))
                            {
                                CustomerProfileNote = response.data.profileNote;
                            }
                            if (!string.IsNullOrEmpty(response.data.companyDescription))
                            {
                                CompanyDescription = response.data.companyDescription;
                            }
                            if (!string.IsNullOrEmpty(response.data.heardAboutUs))
                            {
                                CustomerAboutUs = response.data.heardAboutUs;
                            }
                            if (!string.IsNullOrEmpty(response.data.siteID))
                            {
                                CustomerSiteID = response.data.siteID;
                            }
                            if (response.data.telePhoneNumber != null)
                            {
                                // The numeric telephone number is shown as text in the extension
                                // field.
                                CustomerExtension = response.data.telePhoneNumber.ToString();
                            }
                            if (response.data.address.countries != null)
                            {
                                foreach (Customercountry countryInfo in response.data.address.countries)
                                {
                                    CountryList.Add(countryInfo);
                                }
                            }

                            // The match compares strings. For example, a countryID of 38 selects
                            // the item whose value is "38". If nothing matches, Country keeps its
                            // earlier value.
                            var country = CountryList.Where(x => x.value == response.data.countryID.ToString()).FirstOrDefault();
                            if (country != null)
                                Country = country;
                            if (response.data.address.states != null)
                            {
                                foreach (Customerstate stateInfo in response.data.address.states)
                                {
                                    StateList.Add(stateInfo);
                                }
                            }

                            // State is matched the same way against stateID. It also keeps any
                            // earlier value when nothing matches.
                            var state = StateList.Where(x => x.value == response.data.stateID.ToString()).FirstOrDefault();
                            if (state != null)
                                State = state;
                            if (response.data.locations != null)
                            {
                                foreach (Customerlocation location in response.data.locations)
                                {
                                    BranchListForEdit.Add(location);
                                }
                            }

                            // The branch is matched against locationID; the chosen Branch.value is
                            // later parsed back into locationID.
                            var location1 = BranchListForEdit.Where(x => x.value == response.data.locationID.ToString()).FirstOrDefault();
                            if (location1 != null)
                                Branch = location1;
                            if (response.data.typeList != null)
                            {
                                foreach (CustomertypeList typelist in response.data.typeList)
                                {
                                    CustomerTypeListForEdit.Add(typelist);
                                }
                            }
                            // The stored type is compared directly with each item's value string,
                            // without any conversion.
                            var selected = CustomerTypeListForEdit.Where(x => x.value == response.data.type).FirstOrDefault();
                            if (selected != null)

                                SelectedCustomer = selected;
                        }
                        else if (response.code == 400)
                        {
                            BELVEVAN.Helper.Utility.AlertMethod(LanguageResources.MELVAVEL.AlertText, response.message.ToString());
                        }
                        else
                        {
                            BELVEVAN.Helper.Utility.AlertMethod(LanguageResources.MELVAVEL.AlertText, LanguageResources.MELVAVEL.ProcessingRequestText);
                        }
                    }
                    else
                    {
                        BELVEVAN.Helper.Utility.AlertMethod(LanguageResources.MELVAVEL.AlertText, LanguageResources.MELVAVEL.ProcessingRequestText);
                    }

                }

                else
                {
                    BELVEVAN.Helper.Utility.AlertMethod(LanguageResources.MELVAVEL.NetworkErrorText, LanguageResources.MELVAVEL.NetworkErrorMessageText);
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            finally
            {
                IsLoading = false;
            }
        }

        #endregion

        /// <summary>
        /// this method is used to check validation for save customer details
        /// </summary>
        public bool CheckValidation()
        {
            // Checks the customer edit form. It collects one label for each missing or invalid
            // field, shows them all in one alert, and returns false if any were found. An
            // exception is reported and leaves the result true.
            bool IsValidate = true;
            try
            {
                ObservableCollection<string> MessageList = new ObservableCollection<string>();
                MessageList.Clear();
                if (string.IsNullOrEmpty(CustomerName))
                {
                    MessageList.Add("Name");
                }
                if (Branch == null)
                {
                    MessageList.Add("Branch");
                }
                if (string.IsNullOrEmpty(CustomerEmail))
                {
                    MessageList.Add("Email");
                }
                else if (!BELVEVAN.Helper.Utility.IsValidEmail(CustomerEmail))
                {
                    MessageList.Add("Valid Email");
                }

                if (string.IsNullOrEmpty(CustomerEmailCC))
                {
                    MessageList.Add("EmailCC");
                }
                else if(!BELVEVAN.Helper.Utility.IsValidEmail(CustomerEmailCC))
                {
                    MessageList.Add("Valid Email CC");
                }

                if (string.IsNullOrEmpty(CustomerEmailTO))
                {
                    MessageList.Add("EmailTo");
                }
                else if (!BELVEVAN.Helper.Utility.IsValidEmail(CustomerEmailTO))
                {
                    MessageList.Add("Valid Email TO");
                }

                if(string.IsNullOrEmpty(CustomerPhoneNumber))
                {
                    MessageList.Add("Phone Number");
                }
                else
                {
                    // Strips the formatting that the phone setter adds. "(123) 456-7890" becomes
                    // "1234567890", which must have exactly ten characters and pass IsValidNumber.
                    string Phone = CustomerPhoneNumber.Replace("(", string.Empty).Replace(")", string.Empty).Replace("-", string.Empty).Replace(" ", string.Empty);
                    if(Phone.Length != 10)
                    {
                        MessageList.Add("Valid Phone Number");
                    }
                    else if(!BELVEVAN.Helper.Utility.IsValidNumber(Phone))
                    {
                        MessageList.Add("Valid Phone Number");
                    }
                }

                if (string.IsNullOrEmpty(CustomerAddressOne))
                {
                    MessageList.Add("Address Line 1");
                }

                if (Country == null)
                {
                    MessageList.Add("Country");
                }

                if (State == null)
                {
                    MessageList.Add("State");
                }

                if (string.IsNullOrEmpty(CustomerCity))
                {
                    MessageList.Add("City");
                }

                if (string.IsNullOrEmpty(CustomerPostalCode))
                {
                    MessageList.Add("Postal/ZipCode");
                }
                else if(Country != null)
                {
                    // The country is compared by exact text. "Canada" only requires six
                    // characters, such as "A1B2C3". Any other country needs five characters that
                    // pass IsValidNumber, such as "12345".
                    if(Country.Text == "Canada")
                    {
                        if( CustomerPostalCode.Length != 6)
                        {
                            MessageList.Add("Valid Postal/ZipCode");
                        }
                    }
                    else
                    {
                        if (CustomerPostalCode.Length != 5)
                        {
                            MessageList.Add("Valid Postal/ZipCode");
                        }
                        else if(!BELVEVAN.Helper.Utility.IsValidNumber(CustomerPostalCode))
                        {
                            MessageList.Add("Valid Postal/ZipCode");
                        }
                    }
                }

                if (MessageList.Count > 0)
                {
                    int j = MessageList.Count;
                    IsValidate = false;
                    // Joins the labels with commas and puts " & " before the last one. For
                    // example, ["Name", "Email", "City"] gives "Name, Email & City", and a single
                    // label stands alone.
                    string validationMessage = string.Join(", ", MessageList.Take(MessageList.Count - 1)) + (((MessageList.Count <= 1) ? "" : " & ") + MessageList.LastOrDefault());
                    BELVEVAN.Helper.Utility.AlertMethod(LanguageResources.MELVAVEL.AlertText, LanguageResources.MELVAVEL.PleaseEnterText + " " + validationMessage + ".");
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return IsValidate;
        }


        /// <summary>
        /// this method is used to save customer edit details
        /// </summary>
        public async Task SaveCustomerDetails()
        {
            // IsLoading is raised before the connection check, and the finally lowers it on every
            // path.
            try
            {
                IsLoading = true;
                if (BELVEVAN.Helper.Utility.CheckConnection())
                {
                    if (CheckValidation())
                    {
                        // The picker value strings are parsed with Convert.ToInt32. stateName
                        // comes from the state backing field, which holds the same object as
                        // State.
                        EditAddress customerlistrequestmodel1Atddress = new EditAddress()
                        {
                            address1 = CustomerAddressOne,
                            address2 = CustomerAddressTwo,
                            address3 = CustomerAddressThree,
                            countryID = Convert.ToInt32(Country.value),
                            stateID = Convert.ToInt32(State.value),
                            city = CustomerCity,
                            postalCode = CustomerPostalCode,
                            stateName = state.Text,
                            countryName = Country.Text,
                        };

                        // Helper.Utility.ID, set by Editcustomercommand, is sent as companyID and
                        // again as the route id. startDate is always today's date.
                        SaveEditCustomerRequestModel requestModel = new SaveEditCustomerRequestModel()
                        {
                            companyID = BELVEVAN.Helper.Utility.ID,
                            isActive = true,
                            name = CustomerName,
                            customerNumber = CustomerNumber,
                            email = CustomerEmail,
                            phoneNumber = CustomerPhoneNumber,
                            telePhoneNumber = CustomerExtension,
                            address = customerlistrequestmodel1Atddress,
                            website = CustomerWebsite,
                            headOffice = CustomerHeadOffice,
                            countryID = Convert.ToInt32(Country.value),
                            stateID = Convert.ToInt32(State.value),
                            startDate = DateTime.Today,
                            heardAboutUs = CustomerAboutUs,
                            profileNote = CustomerProfileNote,
                            locationID = Convert.ToInt32(Branch.value),
                            siteID = CustomerSiteID,
                            companyDescription = CompanyDescription,
                            type = SelectedCustomer.value,
                            emailTo = CustomerEmailTO,
                            emailCC = CustomerEmailCC,
                            isEmail = true
                        };
                        AddCartResponseModel saveCartResponseModel = null;
                        saveCartResponseModel = await BELVEVAN.Helper.Utility.CustomerServiceProvider.SaveEditCustomerDetails(requestModel, BELVEVAN.Helper.Utility.ID);

                        if (saveCartResponseModel != null)
                        {
                            if (saveCartResponseModel.code == 200)
                            {


                                // The success alert is awaited, so the page pops only after the
                                // user dismisses it. The customer list is not reloaded here.
                                await Application.Current.MainPage.DisplayAlert(LanguageResources.MELVAVEL.TextThankyou, "Customer Edit successfully.", LanguageResources.MELVAVEL.OKText);
                                await Application.Current.MainPage.Navigation.PopAsync();
                            }
                            else if (saveCartResponseModel.code == 201)
                            {
                                BELVEVAN.Helper.Utility.AlertMethod(LanguageResources.MELVAVEL.AlertText, saveCartResponseModel.message.ToString());
                            }
                            else
                            {
                                BELVEVAN.Helper.Utility.AlertMethod(LanguageResources.MELVAVEL.AlertText, LanguageResources.MELVAVEL.ProcessingRequestText);
                            }
                        }
                        else
                        {
                            BELVEVAN.Helper.Utility.AlertMethod(LanguageResources.MELVAVEL.AlertText, LanguageResources.MELVAVEL.ProcessingRequestText);
                        }

                    }

                }
                else
                {
                    BELVEVAN.Helper.Utility.AlertMethod(LanguageResources.MELVAVEL.NetworkErrorText, LanguageResources.MELVAVEL.NetworkErrorMessageText);
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            finally
            {
                IsLoading = false;
            }
        }

        /// <summary>
        /// this method is used to check validation for save customer admin details
        /// </summary>
        public bool CheckValidationForAddCustomerAdmin()
        {
            // Checks the edit admin form. It uses EditLastName and has no password check, because
            // that form does not change the password.
            bool IsValidateForAddCustomerAdmin = true;
            try
            {
                ObservableCollection<string> MessageList = new ObservableCollection<string>();
                MessageList.Clear();
                if (string.IsNullOrEmpty(FirstName))
                {
                    MessageList.Add("First Name");
                }
                else if (FirstName.Length < 2)
                {
                    MessageList.Add("at  least 2 character in first name");
                }

                if (string.IsNullOrEmpty(EditLastName))
                {
                    MessageList.Add("Last Name");
                }
                else if (EditLastName.Length < 2)
                {
                    MessageList.Add("at  least 2 character in Last name");
                }
                if (string.IsNullOrEmpty(Email))
                {
                    MessageList.Add("Email");
                }
                else if (!BELVEVAN.Helper.Utility.IsValidEmail(Email))
                {
                    MessageList.Add("Valid Email");
                }
                if (string.IsNullOrEmpty(PhoneNumber))
                {
                    MessageList.Add("Phone Number");
                }
                else
                {
                    string Phone = PhoneNumber.Replace("(", string.Empty).Replace(")", string.Empty).Replace("-", string.Empty).Replace(" ", string.Empty);
                    if (Phone.Length != 10)
                    {
                        MessageList.Add("Valid Phone Number");
                    }
                    else if (!BELVEVAN.Helper.Utility.IsValidNumber(Phone))
                    {
                        MessageList.Add("Valid Phone Number");
                    }
                }

                if (MessageList.Count > 0)
                {
                    int j = MessageList.Count;
                    IsValidateForAddCustomerAdmin = false;
                    string validationMessage = string.Join(", ", MessageList.Take(MessageList.Count - 1)) + (((MessageList.Count <= 1) ? "" : " & ") + MessageList.LastOrDefault());
                    BELVEVAN.Helper.Utility.AlertMethod(LanguageResources.MELVAVEL.AlertText, LanguageResources.MELVAVEL.PleaseEnterText + " " + validationMessage + ".");
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return IsValidateForAddCustomerAdmin;
        }

        /// <summary>
        /// this method is used to check validation for save customer admin details
        /// </summary>
        public bool CheckValidationForCustomerAdmin()
        {
            // Checks the add admin form. It uses LastName and requires a password that passes
            // Helper.Utility.IsValidPassword.
            bool IsValidateCustomerAdmin = true;
            try
            {
                ObservableCollection<string> MessageList = new ObservableCollection<string>();
                MessageList.Clear();
                if (string.IsNullOrEmpty(FirstName))
                {
                    MessageList.Add("First Name");
                }
                else if (FirstName.Length < 2)
                {
                    MessageList.Add("at  least 2 character in first name");
                }

                if (string.IsNullOrEmpty(LastName))
                {
                    MessageList.Add("Last Name");
                }
                else if (LastName.Length < 2)
                {
                    MessageList.Add("at  least 2 character in Last name");
                }
                if (string.IsNullOrEmpty(CustomerPassword))
                {
                    MessageList.Add("Password");
                }
                else if (!BELVEVAN.Helper.Utility.IsValidPassword(CustomerPassword))
                {
                    // The text after "Please enter" describes the password rule that
                    // IsValidPassword checks.
                    MessageList.Add("at least 8 charater, one upper case,one special character and one number in password.");
                }
                if (string.IsNullOrEmpty(Email))
                {
                    MessageList.Add("Email");
                }
                else if (!BELVEVAN.Helper.Utility.IsValidEmail(Email))
                {
                    MessageList.Add("Valid Email");
                }
                if (string.IsNullOrEmpty(PhoneNumber))
                {
                    MessageList.Add("Phone Number");
                }
                else
                {
                    string Phone = PhoneNumber.Replace("(", string.Empty).Replace(")", string.Empty).Replace("-", string.Empty).Replace(" ", string.Empty);
                    if (Phone.Length != 10)
                    {
                        MessageList.Add("Valid Phone Number");
                    }
                    else if (!BELVEVAN.Helper.Utility.IsValidNumber(Phone))
                    {
                        MessageList.Add("Valid Phone Number");
                    }
                }

                if (MessageList.Count > 0)
                {
                    int j = MessageList.Count;
                    IsValidateCustomerAdmin = false;
                    string validationMessage = string.Join(", ", MessageList.Take(MessageList.Count - 1)) + (((MessageList.Count <= 1) ? "" : " & ") + MessageList.LastOrDefault());
                    BELVEVAN.Helper.Utility.AlertMethod(LanguageResources.MELVAVEL.AlertText, LanguageResources.MELVAVEL.PleaseEnterText + " " + validationMessage + ".");
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return IsValidateCustomerAdmin;
        }

        /// <summary>
        /// this method is used to get Department Details By Id
        /// </summary>
        public async Task GetDepartmentsById()
        {

            // Fills the department edit form for Helper.Utility.ID, using the shared customer form
            // fields. FirstName holds the department name, and PhoneNumber is stored without
            // formatting.
            try
            {

                if (BELVEVAN.Helper.Utility.CheckConnection())
                {
                    IsLoading = true;
                    DepartmentCountryList = new ObservableCollection<EditListofCountry>();
                    DepartmentStateList = new ObservableCollection<EditListofState>();
                    EditDepartmentDetailsResponseModel response = await BELVEVAN.Helper.Utility.CustomerServiceProvider.GetDepartmentDetails(BELVEVAN.Helper.Utility.ID);
                    if (response != null)
                    {
                        if (response.code == 200)
                        {
                            FirstName = response.data.department.name;
                            Email = response.data.department.email;
                            PhoneNumber = response.data.department.phoneNumber;
                            CustomerAddressOne = response.data.department.address.address1;

                            if (!string.IsNullOrEmpty(response.data.department.address.address2))
                            {
                                CustomerAddressTwo = response.data.department.address.address2;
                            }
                            if (!string.IsNullOrEmpty(response.data.department.address.address3))
                            {
                                CustomerAddressThree = response.data.department.address.address3;
                            }
                            CustomerCity = response.data.department.address.city;
                            CustomerPostalCode = response.data.department.address.postalCode;
                            // The bill code is assigned only when present, so an earlier value
                            // stays in place otherwise.
                            if (!string.IsNullOrEmpty(response.data.department.billCode))
                            {
                                BillToCode = response.data.department.billCode;
                            }
                            // Removes whitespace in the same way as the customer load, so a
                            // Canadian code fits the six-character rule.
                            string PostalCode = string.Concat(CustomerPostalCode.Where(c => !char.IsWhiteSpace(c)));
                            if (PostalCode != null)
                            {
                                CustomerPostalCode = PostalCode;
                            }
                            if (response.data.listofCountry != null)
                            {
                                foreach (EditListofCountry country in response.data.listofCountry)
                                {
                                    DepartmentCountryList.Add(country);
                                }
                            }

                            // The country and state are matched as strings against the
                            // department's countryID and stateID. When nothing matches, the
                            // earlier selection stays.
                            var country1 = DepartmentCountryList.Where(x => x.value == response.data.department.countryID.ToString()).FirstOrDefault();
                            if (country1 != null)
                                DepartmentCountry = country1;
                            if (response.data.listofStates != null)
                            {
                                foreach (EditListofState state in response.data.listofStates)
                                {
                                    DepartmentStateList.Add(state);
                                }
                            }

                            var state1 = DepartmentStateList.Where(x => x.value == response.data.department.stateID.ToString()).FirstOrDefault();
                            if (state1 != null)
                                DepartmentState = state1;
                        }
                        else if (response.code == 400)
                        {
                            BELVEVAN.Helper.Utility.AlertMethod(LanguageResources.MELVAVEL.AlertText, response.message.ToString());
                        }
                        else
                        {
                            BELVEVAN.Helper.Utility.AlertMethod(LanguageResources.MELVAVEL.AlertText, LanguageResources.MELVAVEL.ProcessingRequestText);
                        }
                    }
                    else
                    {
                        BELVEVAN.Helper.Utility.AlertMethod(LanguageResources.MELVAVEL.AlertText, LanguageResources.MELVAVEL.ProcessingRequestText);
                    }

                }

                else
                {
                    BELVEVAN.Helper.Utility.AlertMethod(LanguageResources.MELVAVEL.NetworkErrorText, LanguageResources.MELVAVEL.NetworkErrorMessageText);
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            finally
            {
                IsLoading = false;
            }
        }

        /// <summary>
        /// this method is used to check validation for save Department Details
        /// </summary>
        public bool CheckValidationForDepartment()
        {
            // Checks the department form against the same rules as CheckValidation, but reads
            // DepartmentCountry and DepartmentState. No branch is required.
            bool IsValidate = true;
            try
            {
                ObservableCollection<string> MessageList = new ObservableCollection<string>();
                MessageList.Clear();
                if (string.IsNullOrEmpty(FirstName))
                {
                    MessageList.Add("Name");
                }
                if (string.IsNullOrEmpty(Email))
                {
                    MessageList.Add("Email");
                }
                else if (!BELVEVAN.Helper.Utility.IsValidEmail(Email))
                {
                    MessageList.Add("Valid Email");
                }
                if (string.IsNullOrEmpty(PhoneNumber))
                {
                    MessageList.Add("Phone Number");
                }
                else
                {
                    string Phone = PhoneNumber.Replace("(", string.Empty).Replace(")", string.Empty).Replace("-", string.Empty).Replace(" ", string.Empty);
                    if (Phone.Length != 10)
                    {
                        MessageList.Add("Valid Phone Number");
                    }
                    else if (!BELVEVAN.Helper.Utility.IsValidNumber(Phone))
                    {
                        MessageList.Add("Valid Phone Number");
                    }
                }
                if (string.IsNullOrEmpty(CustomerAddressOne))
                {
                    MessageList.Add("Address Line 1");
                }

                if (DepartmentCountry == null)
                {
                    MessageList.Add("Country");
                }

                if (DepartmentState == null)
                {
                    MessageList.Add("State");
                }

                if (string.IsNullOrEmpty(CustomerCity))
                {
                    MessageList.Add("City");
                }

                if (string.IsNullOrEmpty(CustomerPostalCode))
                {
                    MessageList.Add("Postal/ZipCode");
                }
                else if (DepartmentCountry != null)
                {
                    if (DepartmentCountry.Text == "Canada")
                    {
                        if (CustomerPostalCode.Length != 6)
                        {
                            MessageList.Add("Valid Postal/ZipCode");
                        }
                    }
                    else
                    {
                        if (CustomerPostalCode.Length != 5)
                        {
                            MessageList.Add("Valid Postal/ZipCode");
                        }
                        else if (!BELVEVAN.Helper.Utility.IsValidNumber(CustomerPostalCode))
                        {
                            MessageList.Add("Valid Postal/ZipCode");
                        }
                    }
                }
                if (MessageList.Count > 0)
                {
                    int j = MessageList.Count;
                    IsValidate = false;
                    string validationMessage = string.Join(", ", MessageList.Take(MessageList.Count - 1)) + (((MessageList.Count <= 1) ? "" : " & ") + MessageList.LastOrDefault());
                    BELVEVAN.Helper.Utility.AlertMethod(LanguageResources.MELVAVEL.AlertText, LanguageResources.MELVAVEL.PleaseEnterText + " " + validationMessage + ".");
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return IsValidate;
        }


        /// <summary>
        /// this method is used to save department details
        /// </summary>
        public async Task SaveDepartmentDetails()
        {
            // IsLoading is raised before the connection check and lowered in the finally.
            try
            {
                IsLoading = true;
                if (BELVEVAN.Helper.Utility.CheckConnection())
                {
                    if (CheckValidationForDepartment())
                    {
                        SaveDepartmentAddress customerlistrequestmodel1Atddress = new SaveDepartmentAddress()
                        {
                            address1 = CustomerAddressOne,
                            address2 = CustomerAddressTwo,
                            address3 = CustomerAddressThree,
                            countryID = Convert.ToInt32(DepartmentCountry.value),
                            stateID = Convert.ToInt32(DepartmentState.value),
                            city = CustomerCity,
                            postalCode = CustomerPostalCode,
                            stateName = DepartmentState.Text,
                            countryName = DepartmentCountry.Text,
                        };

                        // Helper.Utility.ID and CompanyId hold the values that
                        // EditDepartmentCommand copied from the tapped department. ID is sent
                        // again as the route id.
                        SaveCustomerDepartmentDetailsRequestModel requestModel = new SaveCustomerDepartmentDetailsRequestModel()
                        {
                            departmentID = BELVEVAN.Helper.Utility.ID,
                            companyID = BELVEVAN.Helper.Utility.CompanyId,
                            isActive = true,
                            name = FirstName,
                            email = email,
                            phoneNumber = PhoneNumber,
                            address = customerlistrequestmodel1Atddress,
                            countryID = Convert.ToInt32(DepartmentCountry.value),
                            stateID = Convert.ToInt32(DepartmentState.value),
                            billCode = BillToCode
                        };

                        AddCartResponseModel saveCartResponseModel = null;
                        saveCartResponseModel = await BELVEVAN.Helper.Utility.CustomerServiceProvider.SaveEditDepartmentDetails(requestModel, BELVEVAN.Helper.Utility.ID);

                        if (saveCartResponseModel != null)
                        {
                            if (saveCartResponseModel.code == 200)
                            {

                                // The alert is not awaited, so the page pops at once; the
                                // department list is not reloaded here.
                                BELVEVAN.Helper.Utility.AlertMethod(LanguageResources.MELVAVEL.TextThankyou, "Department Edited successfully.");
                                await App.Current.MainPage.Navigation.PopAsync();
                            }
                            else if (saveCartResponseModel.code == 201)
                            {
                                BELVEVAN.Helper.Utility.AlertMethod(LanguageResources.MELVAVEL.AlertText, saveCartResponseModel.message.ToString());
                            }
                            else
                            {
                                BELVEVAN.Helper.Utility.AlertMethod(LanguageResources.MELVAVEL.AlertText, LanguageResources.MELVAVEL.ProcessingRequestText);
                            }
                        }
                        else
                        {
                            BELVEVAN.Helper.Utility.AlertMethod(LanguageResources.MELVAVEL.AlertText, LanguageResources.MELVAVEL.ProcessingRequestText);
                        }

                    }

                }
                else
                {
                    BELVEVAN.Helper.Utility.AlertMethod(LanguageResources.MELVAVEL.NetworkErrorText, LanguageResources.MELVAVEL.NetworkErrorMessageText);
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            finally
            {
                IsLoading = false;
            }
        }
    }
}
