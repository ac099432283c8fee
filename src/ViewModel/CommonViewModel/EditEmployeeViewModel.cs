/*
 * Backs an employee form used both to add and to edit a record: it holds the form state, fills its
 * pickers from services on Utility, validates the entry and sends one request. The add flow uses
 * CountriesLst, SelectedCountries and SelectStateForEmployee with CheckValidationForAdmin and
 * SaveEmployeeDetails. The edit flow uses CountryList, PSelectedCountries and PSelectedState,
 * which GetEmployee loads from a record, with CheckValidationForEditAdmin and EditEmployeeDetails.
 * Choosing a country in either picker reloads StatesLst, and locationId is shared state written by
 * the branch picker, by Getlocation and by GetEmployee. GetUserName, SaveEmployeeDetails,
 * EditEmployeeDetails and GetCustomerData each answer a 401 by refreshing the token and, when that
 * returns 200, calling themselves again.
 */
using BELVEVAN.APIServices.APIModels.ResponseModels;
using BELVEVAN.Helper;
using BELVEVAN.LanguageResources;
using BELVEVAN.View.CommonView;
using BELVEVAN.View.SuperAdminView;
using Microsoft.AppCenter.Crashes;
using Microsoft.Extensions.Configuration;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using static Microsoft.Maui.ApplicationModel.Permissions;

namespace BELVEVAN.ViewModel.CommonViewModel
{
    /// <summary>
    /// Every property setter stores its field and then calls OnPropertyChanged with the property's
    /// name, which is how BindableObject tells bound controls to refresh; a setter that also starts
    /// work does so after raising the change.
    /// </summary>
    public class EditEmployeeViewModel : BindableObject
    {
        #region Data Memebers

        public bool IsBranchVisible { get { return isBranchVisible; } set { isBranchVisible = value; OnPropertyChanged(nameof(IsBranchVisible)); } }

        /// <summary>
        /// Required by both validators and sent as gpEmployeeID; GetEmployee fills it from the
        /// loaded record when that value is non-null.
        /// </summary>
        public string GPEmployeeId { get { return gPEmployeeId; } set { gPEmployeeId = value; OnPropertyChanged(nameof(GPEmployeeId)); } }
        /// <summary>
        /// Location sent as locationID by both save paths. Three writers set it: the SelectedBranch
        /// setter, Getlocation after a state lookup, and GetEmployee. Whichever runs last decides
        /// what is sent, and it stays 0 when none has run.
        /// </summary>
        private int locationId = 0;
        /// <summary>
        /// Service-side forms of the stub, vacation and pay choices, rebuilt from the matching
        /// Selected properties at the start of every save or edit, so values from an earlier
        /// attempt never reach a request.
        /// </summary>
        private string StubOptions = string.Empty;
        private string VacationStatus = string.Empty;
        private string Paytype = string.Empty;
        private bool isBranchVisible; private string gPEmployeeId;
        /// <summary>
        /// Countries for the add flow's picker, filled by GetCustomerData; SelectedCountries is
        /// chosen from these.
        /// </summary>
        private ObservableCollection<Country> countries;
        /// <summary>
        /// Countries for the edit flow, taken whole from the GetEmployee response;
        /// PSelectedCountries is matched against it by the lowercase value member.
        /// </summary>
        private ObservableCollection<CountryList> countryList;
        /// <summary>
        /// States for whichever country was chosen last, shared by both flows; GetState replaces it
        /// on every online load.
        /// </summary>
        private ObservableCollection<State> statesLst;
        private State selectStateForEmployee;
        private ObservableCollection<ListofState> statesList;
        /// <summary>
        /// Branch choices for SelectedBranch, filled by GetBranch.
        /// </summary>
        private ObservableCollection<BranchData> branches;
        private ObservableCollection<TypeList> typeLists;
        /// <summary>
        /// GetCustomerData assigns a new empty collection here before each request, and the change
        /// notice makes bound pickers drop the old items at once.
        /// </summary>
        public ObservableCollection<Country> CountriesLst
        {
            get
            {
                return countries;
            }
            set
            {
                countries = value;
                OnPropertyChanged("CountriesLst");
            }
        }

        /// <summary>
        /// Assigned by GetEmployee only when the response carries a non-null countryList, so an
        /// earlier list stays otherwise.
        /// </summary>
        public ObservableCollection<CountryList> CountryList
        {
            get
            {
                return countryList;
            }
            set
            {
                countryList = value;
                OnPropertyChanged("CountryList");
            }
        }

        /// <summary>
        /// Bound by both state pickers; GetEmployee searches it for the saved state after awaiting
        /// GetState.
        /// </summary>
        public ObservableCollection<State> StatesLst
        {
            get
            {
                return statesLst;
            }
            set
            {
                statesLst = value;
                OnPropertyChanged("StatesLst");
            }
        }

        /// <summary>
        /// State chosen in the add flow. CheckValidationForAdmin requires it, and
        /// SaveEmployeeDetails reads its Value as both the address and top-level stateID and its
        /// Text as stateName.
        /// </summary>
        public State SelectStateForEmployee
        {
            get
            {
                return selectStateForEmployee;
            }
            set
            {
                selectStateForEmployee = value;
                OnPropertyChanged("SelectStateForEmployee");

                // The add screen (type 1) looks up the state's location for locationId.
                if (EmployeeEditPage.type == 1 && selectStateForEmployee != null)
                {
                    // Getlocation is async void, so the setter returns at once and locationId
                    // changes only when the lookup answers.
                    Getlocation(selectStateForEmployee.Value);
                }
            }
        }

        public ObservableCollection<ListofState> StatesList
        {
            get
            {
                return statesList;
            }
            set
            {
                statesList = value;
                OnPropertyChanged("StatesList");
            }
        }
        public ObservableCollection<BranchData> BranchLst
        {
            get
            {
                return branches;
            }
            set
            {
                branches = value;
                OnPropertyChanged("BranchLst");
            }
        }
        public ObservableCollection<TypeList> TypeList
        {
            get
            {
                return typeLists;
            }
            set
            {
                typeLists = value;
                OnPropertyChanged("TypeList");
            }
        }

        private Country selectedCountries;
        /// <summary>
        /// Country chosen in the add flow; CheckValidationForAdmin also reads its Text to pick the
        /// postal code rule.
        /// </summary>
        public Country SelectedCountries
        {
            get
            {
                return selectedCountries;
            }
            set
            {
                selectedCountries = value;
                OnPropertyChanged("SelectedCountries");

                // Setting null, as when the picker is cleared, starts no load, so StatesLst keeps
                // the previous country's states.
                if (SelectedCountries != null)
                {
                    // Type 1 sends GetStateOrBranch to GetState. That call is async void, so
                    // StatesLst is replaced after this setter has returned.
                    GetStateOrBranch(SelectedCountries.Value, 1);
                }
            }
        }

        private Branch selectedTypeList;
        public Branch SelectedTypeList
        {
            get
            {
                return selectedTypeList;
            }
            set
            {
                selectedTypeList = value;
                OnPropertyChanged("SelectedTypeList");
            }
        }

        private CountryList pSelectedCountries;
        /// <summary>
        /// Country chosen in the edit flow; CheckValidationForEditAdmin and EditEmployeeDetails
        /// read it in place of SelectedCountries.
        /// </summary>
        public CountryList PSelectedCountries
        {
            get
            {
                return pSelectedCountries;
            }
            set
            {
                pSelectedCountries = value;
                OnPropertyChanged("PSelectedCountries");

                if (PSelectedCountries != null)
                {
                    // When GetEmployee sets this property, this line starts a state load of its
                    // own next to the one GetEmployee awaits for the same country.
                    GetStateOrBranch(PSelectedCountries.value, 1);
                }
            }
        }

        private BranchData selectedBranch;
        /// <summary>
        /// Branch chosen from BranchLst; beyond the change notice its only effect is on locationId.
        /// </summary>
        public BranchData SelectedBranch
        {
            get
            {
                return selectedBranch;
            }
            set
            {
                selectedBranch = value;
                OnPropertyChanged("SelectedBranch");

                if (SelectedBranch != null)
                {
                    // Overrides any locationId from Getlocation or GetEmployee. Convert.ToInt32
                    // turns a null Value into 0, and a later clear to null leaves locationId
                    // unchanged.
                    locationId = Convert.ToInt32(SelectedBranch.Value);
                }
            }
        }

        private State pSelectedState;
        /// <summary>
        /// State chosen in the edit flow. Its setter starts no location lookup, so on the edit
        /// screen locationId comes from GetEmployee or the branch picker.
        /// </summary>
        public State PSelectedState
        {
            get
            {
                return pSelectedState;
            }
            set
            {
                pSelectedState = value;
                OnPropertyChanged("PSelectedState");
            }
        }

        private bool isCheckedChat;
        /// <summary>
        /// IsCheckedChat, IsCheckedText, IsCheckedEmail, IsCheckedSignOffs and IsCheckedPresented
        /// map one to one onto isChatNotification, isTextNotification, isEmailNotification,
        /// isSignOffsComplete and idPresented in both requests.
        /// </summary>
        public bool IsCheckedChat
        {
            get
            {
                return isCheckedChat;
            }
            set
            {
                isCheckedChat = value;
                OnPropertyChanged("IsCheckedChat");
            }
        }

        private bool isCheckedText;
        public bool IsCheckedText
        {
            get
            {
                return isCheckedText;
            }
            set
            {
                isCheckedText = value;
                OnPropertyChanged("IsCheckedText");
            }
        }

        private string postalCode;
        public string PostalCode
        {
            get
            {
                return postalCode;
            }
            set
            {
                postalCode = value;
                OnPropertyChanged("PostalCode");
            }
        }

        private bool isCheckedEmail;
        public bool IsCheckedEmail
        {
            get
            {
                return isCheckedEmail;
            }
            set
            {
                isCheckedEmail = value;
                OnPropertyChanged("IsCheckedEmail");
            }
        }

        private bool isCheckedSignOffs;
        public bool IsCheckedSignOffs
        {
            get
            {
                return isCheckedSignOffs;
            }
            set
            {
                isCheckedSignOffs = value;
                OnPropertyChanged("IsCheckedSignOffs");
            }
        }

        private bool isCheckedPresented;
        public bool IsCheckedPresented
        {
            get
            {
                return isCheckedPresented;
            }
            set
            {
                isCheckedPresented = value;
                OnPropertyChanged("IsCheckedPresented");
            }
        }

        private bool isStep2;
        public bool IsStep2
        {
            get
            {
                return isStep2;
            }
            set
            {
                isStep2 = value;
                OnPropertyChanged("IsStep2");
            }
        }

        private bool isStep3;
        public bool IsStep3
        {
            get
            {
                return isStep3;
            }
            set
            {
                isStep3 = value;
                OnPropertyChanged("IsStep3");
            }
        }

        private bool isStep4;
        public bool IsStep4
        {
            get
            {
                return isStep4;
            }
            set
            {
                isStep4 = value;
                OnPropertyChanged("IsStep4");
            }
        }

        private bool isLoading;

        /// <summary>
        /// GetData, SaveEmployeeDetails, GetStateOrBranch and Getlocation set this true and back to
        /// false. EditEmployeeDetails, GetEmployee, GetCustomerData, GetState and GetBranch do not
        /// set it themselves, and calls that overlap each clear it when they finish.
        /// </summary>
        public bool IsLoading
        {
            get { return isLoading; }
            set
            {
                isLoading = value;
                OnPropertyChanged("IsLoading");
            }
        }
        private int selectedSalutationIndex;

        public int SelectedSalutationIndex
        {
            get { return selectedSalutationIndex; }
            set
            {
                selectedSalutationIndex = value;
                OnPropertyChanged("SelectedSalutationIndex");
            }
        }
        private string checkIcon;

        /// <summary>
        /// Set to "check.png" by the constructor; nothing else here changes it.
        /// </summary>
        public string CheckIcon
        {
            get { return checkIcon; }
            set
            {
                checkIcon = value;
                OnPropertyChanged("CheckIcon");
            }
        }

        private string firstName;
        public string FirstName
        {
            get
            {
                return firstName;
            }
            set
            {
                firstName = value;

                OnPropertyChanged("FirstName");
            }
        }

        private string email;
        public string Email
        {
            get
            {
                return email;
            }
            set
            {
                email = value;
                OnPropertyChanged("Email");
            }
        }

        private string employee;
        /// <summary>
        /// Sent as employeeNumber by both save paths and filled by GetEmployee; neither validator
        /// checks it.
        /// </summary>
        public string Employee
        {
            get
            {
                return employee;
            }
            set
            {
                employee = value;
                OnPropertyChanged("Employee");
            }
        }

        /// <summary>
        /// Defaults to the moment the view model is built, so an untouched date picker sends that
        /// time as dob. SINExpiryDate and RegistrationDate below follow the same rule.
        /// </summary>
        private DateTime dOB = DateTime.Now;
        public DateTime DOB { get { return dOB; } set { dOB = value; OnPropertyChanged("DOB"); } }

        private string phoneNumber;
        public string PhoneNumber
        {
            get
            {
                return phoneNumber;
            }
            set
            {
                phoneNumber = value;
                OnPropertyChanged("PhoneNumber");
            }
        }

        private string telePhone;
        public string TelePhone
        {
            get
            {
                return telePhone;
            }
            set
            {
                telePhone = value;
                OnPropertyChanged("TelePhone");
            }
        }

        private string phoneNumber2;
        /// <summary>
        /// Sent as contact2 and loaded from it; unlike PPhoneNumber it is neither validated nor
        /// stripped.
        /// </summary>
        public string PhoneNumber2
        {
            get
            {
                return phoneNumber2;
            }
            set
            {
                phoneNumber2 = value;
                OnPropertyChanged("PhoneNumber2");
            }
        }

        private string telePhone2;
        public string TelePhone2
        {
            get
            {
                return telePhone2;
            }
            set
            {
                telePhone2 = value;
                OnPropertyChanged("TelePhone2");
            }
        }

        private string phoneNumber3;
        /// <summary>
        /// Sent as emergencyPhone and loaded from it by GetEmployee, with no validation.
        /// </summary>
        public string PhoneNumber3
        {
            get
            {
                return phoneNumber3;
            }
            set
            {
                phoneNumber3 = value;
                OnPropertyChanged("PhoneNumber3");
            }
        }

        private string telePhone3;
        public string TelePhone3
        {
            get
            {
                return telePhone3;
            }
            set
            {
                telePhone3 = value;
                OnPropertyChanged("TelePhone3");
            }
        }

        private string website;
        public string Website
        {
            get
            {
                return website;
            }
            set
            {
                website = value;
                OnPropertyChanged("Website");
            }
        }

        private string address1;
        public string Address1
        {
            get
            {
                return address1;
            }
            set
            {
                address1 = value;
                OnPropertyChanged("Address1");
            }
        }
        private string address2;
        public string Address2
        {
            get
            {
                return address2;
            }
            set
            {
                address2 = value;
                OnPropertyChanged("Address2");
            }
        }
        private string address3;
        public string Address3
        {
            get
            {
                return address3;
            }
            set
            {
                address3 = value;
                OnPropertyChanged("Address3");
            }
        }

        private string city;
        /// <summary>
        /// Both flows validate and send this City; PCity is read by neither request.
        /// </summary>
        public string City
        {
            get
            {
                return city;
            }
            set
            {
                city = value;
                OnPropertyChanged("City");
            }
        }

        private string zipCode;
        public string Zipcode
        {
            get
            {
                return zipCode;
            }
            set
            {
                zipCode = value;
                OnPropertyChanged("Zipcode");
            }
        }

        private string emergencyNote;
        /// <summary>
        /// Free text sent as emergencyNote.
        /// </summary>
        public string EmergencyNote
        {
            get
            {
                return emergencyNote;
            }
            set
            {
                emergencyNote = value;
                OnPropertyChanged("EmergencyNote");
            }
        }

        private string institution;
        /// <summary>
        /// Institution, Account and GSTRegistration go into the request unchanged and are never
        /// validated.
        /// </summary>
        public string Institution
        {
            get
            {
                return institution;
            }
            set
            {
                institution = value;
                OnPropertyChanged("Institution");
            }
        }
        private string account;
        public string Account
        {
            get
            {
                return account;
            }
            set
            {
                account = value;
                OnPropertyChanged("Account");
            }
        }
        private string gSTRegistration;
        public string GSTRegistration
        {
            get
            {
                return gSTRegistration;
            }
            set
            {
                gSTRegistration = value;
                OnPropertyChanged("GSTRegistration");
            }
        }

        private int sIN;
        /// <summary>
        /// Held as an int and sent as SIN.ToString(), so leading zeros drop out: an entry of
        /// 012345678 is held as 12345678 and goes out as "12345678". GetEmployee converts the
        /// stored string back with Convert.ToInt32, which throws for text that is not a whole
        /// number in Int32 range.
        /// </summary>
        public int SIN
        {
            get
            {
                return sIN;
            }
            set
            {
                sIN = value;
                OnPropertyChanged("SIN");
            }
        }

        private DateTime sINExpiryDate = DateTime.Now;
        public DateTime SINExpiryDate { get { return sINExpiryDate; } set { sINExpiryDate = value; OnPropertyChanged("SINExpiryDate"); } }
        private DateTime registrationDate = DateTime.Now;
        public DateTime RegistrationDate { get { return registrationDate; } set { registrationDate = value; OnPropertyChanged("RegistrationDate"); } }

        private string heardAbout;
        public string HeardAbout
        {
            get
            {
                return heardAbout;
            }
            set
            {
                heardAbout = value;
                OnPropertyChanged("HeardAbout");
            }
        }
        private string vacationPercent;
        /// <summary>
        /// Kept as text and sent as vacationPercentage without parsing or range checks.
        /// </summary>
        public string VacationPercent
        {
            get
            {
                return vacationPercent;
            }
            set
            {
                vacationPercent = value;
                OnPropertyChanged("VacationPercent");
            }
        }

        private string interviewedby;
        public string Interviewedby
        {
            get
            {
                return interviewedby;
            }
            set
            {
                interviewedby = value;
                OnPropertyChanged("Interviewedby");
            }
        }

        private string employeeDetails;
        public string EmployeeDetails
        {
            get
            {
                return employeeDetails;
            }
            set
            {
                employeeDetails = value;
                OnPropertyChanged("EmployeeDetails");
            }
        }

        private string companyDesc;
        public string CompanyDesc
        {
            get
            {
                return companyDesc;
            }
            set
            {
                companyDesc = value;
                OnPropertyChanged("CompanyDesc");
            }
        }

        private string pCity;
        public string PCity
        {
            get
            {
                return pCity;
            }
            set
            {
                pCity = value;
                OnPropertyChanged("PCity");
            }
        }

        private string pFirstName;
        /// <summary>
        /// Edit-form first name, required by both validators and sent as nameFirst; GetUserName
        /// also sends it with PLastName.
        /// </summary>
        public string PFirstName
        {
            get
            {
                return pFirstName;
            }
            set
            {
                pFirstName = value;
                OnPropertyChanged("PFirstName");
            }
        }

        private string pLastName;
        public string PLastName
        {
            get
            {
                return pLastName;
            }
            set
            {
                pLastName = value;
                OnPropertyChanged("PLastName");
            }
        }

        private string pUserName;
        /// <summary>
        /// Filled by GetUserName or GetEmployee and sent as userName; neither validator checks it.
        /// </summary>
        public string PUserName
        {
            get
            {
                return pUserName;
            }
            set
            {
                pUserName = value;
                OnPropertyChanged("PUserName");
            }
        }

        private string pEmail;
        /// <summary>
        /// Sent as email. The validators report an empty value as Email and a value that
        /// Utility.IsValidEmail rejects as Valid Email.
        /// </summary>
        public string PEmail
        {
            get
            {
                return pEmail;
            }
            set
            {
                pEmail = value;
                OnPropertyChanged("PEmail");
            }
        }

        private string pAddress;
        /// <summary>
        /// The only address line sent; it becomes address1 and is required by both validators.
        /// </summary>
        public string PAddress
        {
            get
            {
                return pAddress;
            }
            set
            {
                pAddress = value;
                OnPropertyChanged("PAddress");
            }
        }

        private string pPhoneNumber;
        /// <summary>
        /// Sent as contact1 exactly as typed, punctuation kept; only the validators strip it for
        /// checking.
        /// </summary>
        public string PPhoneNumber
        {
            get
            {
                return pPhoneNumber;
            }
            set
            {
                pPhoneNumber = value;
                OnPropertyChanged("PPhoneNumber");
            }
        }


        private string pzipCode;
        public string PZipcode
        {
            get
            {
                return pzipCode;
            }
            set
            {
                pzipCode = value;
                OnPropertyChanged("PZipcode");
            }
        }

        private string selectedPaytype;
        /// <summary>
        /// Picker label. The save paths send "Direct deposit" as "DirectDeposit" and any other
        /// label unchanged; GetEmployee maps "DirectDeposit" back.
        /// </summary>
        public string SelectedPaytype
        {
            get
            {
                return selectedPaytype;
            }
            set
            {
                selectedPaytype = value;
                OnPropertyChanged("SelectedPaytype");
            }
        }

        private string userId;
        /// <summary>
        /// Only the edit request sends it, as userID; it is filled from the loaded record.
        /// </summary>
        public string UserId
        {
            get
            {
                return userId;
            }
            set
            {
                userId = value;
                OnPropertyChanged("UserId");
            }
        }

        private string selectedSalutation;
        /// <summary>
        /// Sent as salutation by both paths; neither validator requires it.
        /// </summary>
        public string SelectedSalutation
        {
            get
            {
                return selectedSalutation;
            }
            set
            {
                selectedSalutation = value;
                OnPropertyChanged("SelectedSalutation");
            }
        }

        private string selectedVacationStatus;
        /// <summary>
        /// Picker label. "Paid with pay cheque" is sent as "Cheque" and GetEmployee maps "Cheque"
        /// back; other values pass through both ways.
        /// </summary>
        public string SelectedVacationStatus
        {
            get
            {
                return selectedVacationStatus;
            }
            set
            {
                selectedVacationStatus = value;
                OnPropertyChanged("SelectedVacationStatus");
            }
        }

        private string selectedStubOptions;
        /// <summary>
        /// Picker label. "Do not mail" and "Refused mail" are sent as "DoNotMail" and
        /// "RefusedMail", and GetEmployee maps those two back.
        /// </summary>
        public string SelectedStubOptions
        {
            get
            {
                return selectedStubOptions;
            }
            set
            {
                selectedStubOptions = value;
                OnPropertyChanged("SelectedStubOptions");
            }
        }

        private string selectedRank;
        /// <summary>
        /// Sent as rank with no mapping; GetData sets it to "Bronze" first.
        /// </summary>
        public string SelectedRank
        {
            get
            {
                return selectedRank;
            }
            set
            {
                selectedRank = value;
                OnPropertyChanged("SelectedRank");
            }
        }

        private int companyId;
        public int CompanyId
        {
            get
            {
                return companyId;
            }
            set
            {
                companyId = value;
                OnPropertyChanged("CompanyId");
            }
        }
        /// <summary>
        /// Person id of the loaded record. GetEmployee sets it only when non-zero, and
        /// EditEmployeeDetails sends it as personID and as the id for editEmployee, so it is 0
        /// unless a record was loaded.
        /// </summary>
        int EmployeeId;
        #endregion

        #region Functions

        /// <summary>
        /// Method for checking validation for  admin
        /// </summary>
        /// <returns></returns>
        public bool CheckValidationForAdmin()
        {
            // Stays true unless at least one label is collected. An exception during the checks is
            // logged by the catch below, and the method returns whatever isValid held at that
            // moment.
            bool isValid = true;
            try
            {
                // Labels are added in form order, and that order carries into the alert text.
                ObservableCollection<string> error = new ObservableCollection<string>();

                error.Clear();

                if (string.IsNullOrEmpty(PFirstName))
                {
                    error.Add("First Name");
                }

                if (string.IsNullOrEmpty(GPEmployeeId))
                {
                    error.Add("Gp Employee Id");
                }


                if (string.IsNullOrEmpty(PLastName))
                {
                    error.Add("Last Name");
                }

                // Each field adds at most one label: the format check runs only on a non-empty
                // value, so an empty email reads Email, not Valid Email.
                if (string.IsNullOrEmpty(PEmail))
                {
                    error.Add("Email");
                }
                else if (!Utility.IsValidEmail(PEmail))
                {
                    error.Add("Valid Email");
                }

                if (string.IsNullOrEmpty(PPhoneNumber))
                {
                    error.Add("Phone Number");
                }
                else
                {
                    // Strips parentheses, hyphens and spaces, then needs exactly 10 characters
                    // that Utility.IsValidNumber accepts. Example: "(555) 123-4567" becomes
                    // "5551234567", 10 characters, and goes on to IsValidNumber; "+1 555 123 4567"
                    // becomes "+15551234567", 12 characters, and fails here.
                    string phoneNumber = PPhoneNumber.Replace("(", string.Empty).Replace(")", string.Empty).Replace("-", string.Empty).Replace(" ", string.Empty);
                    if (phoneNumber.Length != 10)
                    {
                        error.Add("Valid Phone Number");
                    }
                    else if (!Utility.IsValidNumber(phoneNumber))
                    {
                        error.Add("Valid Phone Number");
                    }

                }


                if (string.IsNullOrEmpty(PAddress))
                {
                    error.Add("Address Line 1");
                }

                // The add flow checks SelectedCountries and SelectStateForEmployee, not the
                // P-prefixed pickers that the edit flow uses.
                if (SelectedCountries == null)
                {
                    error.Add("Country");
                }

                if (SelectStateForEmployee == null)
                {
                    error.Add("State");
                }

                // City is the shared property, the same one the edit validator checks.
                if (string.IsNullOrEmpty(City))
                {
                    error.Add("City");
                }

                if (string.IsNullOrEmpty(PostalCode))
                {
                    error.Add("Postal/ZipCode");
                }
                else if (SelectedCountries != null)
                {
                    // Canada, matched by lowercasing the country's Text, needs exactly 6
                    // characters with no content check, so "K1A0B1" passes and "K1A 0B1", 7
                    // characters, fails. Every other country needs 5 characters that IsValidNumber
                    // accepts, such as "90210". With no country chosen the format check is
                    // skipped, since Country is already listed.
                    if (SelectedCountries.Text.ToLower() == "canada")
                    {
                        if (PostalCode.Length != 6)
                        {
                            error.Add("Valid Postal/ZipCode");
                        }
                    }
                    else
                    {
                        if (PostalCode.Length != 5)
                        {
                            error.Add("Valid Postal/ZipCode");
                        }
                        else if (!Utility.IsValidNumber(PostalCode))
                        {
                            error.Add("Valid Postal/ZipCode");
                        }
                    }
                }


                // Builds "a, b & c" from the labels. Example: ["Email", "State", "City"] gives
                // "Email, State" from the first two, then " & City"; a single ["City"] joins
                // nothing from Take(0) and gives just "City".
                if (error.Count > 0)
                {
                    isValid = false;

                    string message = string.Join(", ", error.Take(error.Count - 1)) + (error.Count > 1 ? " & " : "") + error.LastOrDefault();

                    // The alert is shown here, so callers only need to stop on false.
                    Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.PleaseEnterText + " " + message + ".");

                }

            }
            catch (Exception ex)
            {
                // Logged without an alert.
                Crashes.TrackError(ex);
            }
            return isValid;
        }

        /// <summary>
        /// Method for checking validation for  admin
        /// </summary>
        /// <returns></returns>
        public bool CheckValidationForEditAdmin()
        {
            // Same checks, labels and message as CheckValidationForAdmin, except that country and
            // state come from PSelectedCountries and PSelectedState; City, PostalCode and the
            // Canada rule are shared unchanged.
            bool isValid = true;
            try
            {
                ObservableCollection<string> error = new ObservableCollection<string>();

                error.Clear();

                if (string.IsNullOrEmpty(PFirstName))
                {
                    error.Add("First Name");
                }

                if (string.IsNullOrEmpty(GPEmployeeId))
                {
                    error.Add("Gp Employee Id");
                }


                if (string.IsNullOrEmpty(PLastName))
                {
                    error.Add("Last Name");
                }

                if (string.IsNullOrEmpty(PEmail))
                {
                    error.Add("Email");
                }
                else if (!Utility.IsValidEmail(PEmail))
                {
                    error.Add("Valid Email");
                }

                if (string.IsNullOrEmpty(PPhoneNumber))
                {
                    error.Add("Phone Number");
                }
                else
                {
                    string phoneNumber = PPhoneNumber.Replace("(", string.Empty).Replace(")", string.Empty).Replace("-", string.Empty).Replace(" ", string.Empty);
                    if (phoneNumber.Length != 10)
                    {
                        error.Add("Valid Phone Number");
                    }
                    else if (!Utility.IsValidNumber(phoneNumber))
                    {
                        error.Add("Valid Phone Number");
                    }

                }

                if (string.IsNullOrEmpty(PAddress))
                {
                    error.Add("Address Line 1");
                }

                // GetEmployee leaves these null when the saved ids match no list entry, and the
                // edit then stops here.
                if (PSelectedCountries == null)
                {
                    error.Add("Country");
                }

                if (PSelectedState == null)
                {
                    error.Add("State");
                }

                if (string.IsNullOrEmpty(City))
                {
                    error.Add("City");
                }

                if (string.IsNullOrEmpty(PostalCode))
                {
                    error.Add("Postal/ZipCode");
                }
                else if (PSelectedCountries != null)
                {
                    // The Canada test reads Text from the CountryList item, which GetEmployee
                    // matched by its value.
                    if (PSelectedCountries.Text.ToLower() == "canada")
                    {
                        if (PostalCode.Length != 6)
                        {
                            error.Add("Valid Postal/ZipCode");
                        }
                    }
                    else
                    {
                        if (PostalCode.Length != 5)
                        {
                            error.Add("Valid Postal/ZipCode");
                        }
                        else if (!Utility.IsValidNumber(PostalCode))
                        {
                            error.Add("Valid Postal/ZipCode");
                        }
                    }
                }


                if (error.Count > 0)
                {
                    isValid = false;

                    // Joined exactly as in the add validator.
                    string message = string.Join(", ", error.Take(error.Count - 1)) + (error.Count > 1 ? " & " : "") + error.LastOrDefault();

                    Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.PleaseEnterText + " " + message + ".");

                }

            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return isValid;
        }

        /// <summary>
        /// Method for user UserName
        /// </summary>
        ///  <returns>Returns Task 
        ///  As awaitable</returns>
        public async Task GetUserName()
        {
            try
            {
                // Offline, the network alert is shown and PUserName is left as it is.
                if (Utility.CheckConnection())
                {
                    // Asks the service for a user name built from PFirstName and PLastName;
                    // neither is checked first, so empty names are sent as they are.
                    var createUserNameResponse = await Utility.EmployeeServiceProvider.CreateUserName(PFirstName, PLastName);
                    if (createUserNameResponse != null)
                    {
                        if (createUserNameResponse.Code == 200)
                        {
                            // Only a 200 changes PUserName.
                            PUserName = createUserNameResponse.Data;
                            return;
                        }
                        else if (createUserNameResponse.Code == 401)
                        {
                            // On 401 the connection is checked again before the token refresh.
                            if (Utility.CheckConnection())
                            {
                                LoginResponse loginResponse = null;
                                loginResponse = await Utility.ServiceProvider.RefreshToken();
                                if (loginResponse != null && loginResponse.Code == 200)
                                {
                                    // Runs the whole method again after a refresh that returned
                                    // 200; a refresh that fails or returns another code ends with
                                    // no alert.
                                    await GetUserName();
                                    return;
                                }
                            }
                            else
                            {
                                Utility.AlertMethod(MELVAVEL.NetworkErrorText, MELVAVEL.NetworkErrorMessageText);
                            }

                        }
                        else
                        {
                            // Any other code shows a generic alert, and PUserName keeps its value.
                            Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.ProcessingRequestText);
                        }
                    }
                    else
                    {
                        Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.ProcessingRequestText);
                    }
                }
                else
                {
                    Utility.AlertMethod(MELVAVEL.NetworkErrorText, MELVAVEL.NetworkErrorMessageText);
                }

            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
        }

        /// <summary>
        /// async void, so callers cannot await it. It sets picker defaults and then loads the
        /// countries for the add flow.
        /// </summary>
        public async void GetData()
        {
            if (Utility.CheckConnection())
            {
                IsLoading = true;
                // Defaults use the picker labels, not the service forms; the save paths map them,
                // and GetEmployee overwrites them for a loaded record.
                SelectedStubOptions = "Do not mail";
                SelectedVacationStatus = "Paid with pay cheque";
                SelectedRank = "Bronze";
                SelectedPaytype = "Cheque";

                // GetCustomerData catches its own exceptions, so execution reaches the line that
                // clears IsLoading.
                await GetCustomerData();
                IsLoading = false;
            }
            else
            {
                // Offline, no defaults are set, so the Selected properties keep their values, null
                // on a fresh view model.
                Utility.AlertMethod(MELVAVEL.NetworkErrorText, MELVAVEL.NetworkErrorMessageText);
            }
        }
        #endregion

        #region Commands

        /// <summary>
        /// Only sets the icon and starts the branch load; country, state and employee data come
        /// from later calls to GetData or GetEmployee.
        /// </summary>
        public EditEmployeeViewModel()
        {
            CheckIcon = "check.png";
            // GetBranch is started without being awaited, so the constructor returns while
            // branches load. BranchLst starts as an empty collection, or stays null when offline,
            // and fills when the response arrives. ConfigureAwait only configures the returned
            // task and does not wait.
            GetBranch().ConfigureAwait(true);
        }

        //To handle back command
        private Command commandBack;
        public Command BackCommand
        {
            get
            {
                // Each command is created on first read and reused after that.
                if (commandBack == null)
                {
                    commandBack = new Command(() =>
                    {


                        // PopAsync is not awaited, so the command completes before the page has
                        // left.
                        Application.Current.MainPage.Navigation.PopAsync();
                    });
                }
                return commandBack;
            }
        }

        // Command for adding an employee
        private Command addEmployeeCommand;
        public Command AddEmployeeCommand
        {
            get
            {
                if (addEmployeeCommand == null)
                {
                    // The async lambda becomes an async void delegate; SaveEmployeeDetails catches
                    // its own exceptions, so they are logged there.
                    addEmployeeCommand = new Command(async () =>
                    {
                        await SaveEmployeeDetails();
                    });
                }
                return addEmployeeCommand;
            }
        }

        // Command for updating an employee
        private Command updateEmployeeCommand;
        public Command UpdateEmployeeCommand
        {
            get
            {
                if (updateEmployeeCommand == null)
                {
                    // Same pattern as the add command, running EditEmployeeDetails.
                    updateEmployeeCommand = new Command(async () =>
                    {
                        await EditEmployeeDetails();
                    });
                }
                return updateEmployeeCommand;
            }
        }


        /// <summary>
        /// used to save employee details
        /// </summary>
        /// <returns></returns>
        public async Task SaveEmployeeDetails()
        {
            try
            {
                // Offline, the network alert is shown and nothing is validated or sent.
                if (Utility.CheckConnection())
                {
                    // Set before validation; the finally block clears it whether validation fails,
                    // the request ends or an exception is caught.
                    IsLoading = true;
                    // Label to service form: "Paid with pay cheque" becomes "Cheque"; any other
                    // value, null included, is copied as is.
                    if (SelectedVacationStatus == "Paid with pay cheque")
                    {
                        VacationStatus = "Cheque";
                    }
                    else
                    {
                        VacationStatus = SelectedVacationStatus;
                    }
                    // Example: "Refused mail" becomes "RefusedMail"; a label not listed passes
                    // through unchanged.
                    if (SelectedStubOptions == "Do not mail")
                    {
                        StubOptions = "DoNotMail";
                    }
                    else if (SelectedStubOptions == "Refused mail")
                    {
                        StubOptions = "RefusedMail";
                    }
                    else
                    {
                        StubOptions = SelectedStubOptions;
                    }
                    if (SelectedPaytype == "Direct deposit")
                    {
                        Paytype = "DirectDeposit";
                    }
                    else
                    {
                        Paytype = SelectedPaytype;
                    }




                    // Runs after the mapping; on false the validator has already shown its alert
                    // and nothing is sent.
                    if (CheckValidationForAdmin())
                    {

                        // The validator has confirmed that both pickers are non-null, so Value and
                        // Text can be read; Convert.ToInt32 turns their ids into the numbers the
                        // request carries.
                        EmpAddress empAddress = new EmpAddress()
                        {
                            address1 = PAddress,
                            countryID = Convert.ToInt32(SelectedCountries.Value),
                            stateID = Convert.ToInt32(SelectStateForEmployee.Value),
                            city = City,
                            postalCode = PostalCode,
                            countryName = SelectedCountries.Text,
                            stateName = SelectStateForEmployee.Text
                        };
                        // personTypeID is 2 here, and userID and personID are not set, unlike the
                        // edit request. stateID and countryID go both inside address and at top
                        // level. VacationStatus, StubOptions, SelectedRank and Paytype pass
                        // through ToString, so each must be non-null; a null one throws, and the
                        // catch below logs it without an alert.
                        EmployeeDetail createEmployeeModel = new EmployeeDetail()
                        {
                            nameFirst = PFirstName,
                            nameLast = PLastName,
                            salutation = SelectedSalutation,
                            personTypeID = 2,
                            userName = PUserName,
                            gpEmployeeID = GPEmployeeId,
                            employeeNumber = Employee,
                            dob = DOB,
                            email = PEmail,
                            contact1 = PPhoneNumber,
                            contact2 = PhoneNumber2,
                            emergencyPhone = PhoneNumber3,
                            emergencyNote = EmergencyNote,
                            institution = Institution,
                            account = Account,
                            locationID = locationId,
                            gstRegistrationNumber = GSTRegistration,
                            socialInsuranceNumber = SIN.ToString(),
                            sinExpriryDate = SINExpiryDate,
                            heardAboutUs = HeardAbout,
                            interviewdBy = Interviewedby,
                            registrationDate = RegistrationDate,
                            vacationPercentage = VacationPercent,
                            vacationStatus = VacationStatus.ToString(),
                            stubOption = StubOptions.ToString(),
                            rank = SelectedRank.ToString(),
                            payType = Paytype.ToString(),
                            employeeDetails = EmployeeDetails,
                            idPresented = IsCheckedPresented,
                            isSignOffsComplete = IsCheckedSignOffs,
                            isTextNotification = IsCheckedText,
                            isEmailNotification = IsCheckedEmail,
                            isChatNotification = IsCheckedChat,
                            address = empAddress,
                            isActive = true,
                            stateID = Convert.ToInt32(SelectStateForEmployee.Value),
                            countryID = Convert.ToInt32(SelectedCountries.Value)
                        };
                        EditEmployeeResponse editEmployeeResponse = null;
                        // Creates the record on the service.
                        editEmployeeResponse = await Utility.EmployeeServiceProvider.SaveEmployee(createEmployeeModel);
                        if (editEmployeeResponse != null)
                        {
                            if (editEmployeeResponse.code == 200)
                            {
                                if (editEmployeeResponse != null)
                                {
                                    // The service's message is awaited before the page is popped,
                                    // so the user reads it first.
                                    await Application.Current.MainPage.DisplayAlert(MELVAVEL.AlertText, editEmployeeResponse.message, MELVAVEL.OKText);
                                    await Application.Current.MainPage.Navigation.PopAsync();
                                }

                            }
                            else if (editEmployeeResponse.code == 401)
                            {
                                LoginResponse loginResponse = null;
                                // Token refresh on 401. After a 200 the whole method reruns,
                                // remapping and revalidating the current form; a failed refresh
                                // stays on the page with no alert.
                                loginResponse = await Utility.ServiceProvider.RefreshToken();
                                if (loginResponse != null && loginResponse.Code == 200)
                                {
                                    // The nested call's finally clears IsLoading, and this call's
                                    // finally clears it again.
                                    await SaveEmployeeDetails();
                                }
                            }
                            else
                            {
                                // Any code other than 200 or 401 shows a generic alert and stays
                                // on the page, with what the user entered, as the null-response
                                // branch below does.
                                Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.ProcessingRequestText);
                            }
                        }
                        else
                        {
                            // A null response gets the same generic alert.
                            Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.ProcessingRequestText);
                        }

                    }
                }
                else
                {
                    Utility.AlertMethod(MELVAVEL.NetworkErrorText, MELVAVEL.NetworkErrorMessageText);
                }
            }

            catch (Exception ex)
            {
                // Logged through App Center Crashes with no alert; the finally block still clears
                // IsLoading.
                Crashes.TrackError(ex);
            }
            finally
            {
                IsLoading = false;
            }
        }

        /// <summary>
        /// used to update employee details
        /// </summary>
        /// <returns></returns>
        public async Task EditEmployeeDetails()
        {
            // Mirrors SaveEmployeeDetails for an existing record, with three differences: it reads
            // the P-prefixed country and state, it adds userID and personID, and it never sets
            // IsLoading.
            try
            {
                if (Utility.CheckConnection())
                {


                    // Same label mapping as the add path.
                    if (SelectedVacationStatus == "Paid with pay cheque")
                    {
                        VacationStatus = "Cheque";
                    }
                    else
                    {
                        VacationStatus = SelectedVacationStatus;
                    }
                    if (SelectedStubOptions == "Do not mail")
                    {
                        StubOptions = "DoNotMail";
                    }
                    else if (SelectedStubOptions == "Refused mail")
                    {
                        StubOptions = "RefusedMail";
                    }
                    else
                    {
                        StubOptions = SelectedStubOptions;
                    }
                    if (SelectedPaytype == "Direct deposit")
                    {
                        Paytype = "DirectDeposit";
                    }
                    else
                    {
                        Paytype = SelectedPaytype;
                    }
                    // Edit-flow validation; on false its alert has been shown and nothing is sent.
                    if (CheckValidationForEditAdmin())
                    {

                        // The CountryList id is read through its lowercase value member, and the
                        // state's through Value.
                        EmpAddress empAddress = new EmpAddress()
                        {
                            address1 = PAddress,
                            countryID = Convert.ToInt32(PSelectedCountries.value),
                            stateID = Convert.ToInt32(PSelectedState.Value),
                            city = City,
                            postalCode = PostalCode,
                            countryName = PSelectedCountries.Text,
                            stateName = PSelectedState.Text
                        };
                        // Unlike the add request, the mapped strings and SelectedRank go in
                        // without ToString, so a null choice is sent as null instead of throwing.
                        EmployeeDetail createEmployeeModel = new EmployeeDetail()
                        {
                            nameFirst = PFirstName,
                            nameLast = PLastName,
                            salutation = SelectedSalutation,
                            personTypeID = 2,
                            userName = PUserName,
                            employeeNumber = Employee,
                            gpEmployeeID = GPEmployeeId,
                            dob = DOB,
                            userID = UserId,
                            personID = EmployeeId,
                            email = PEmail,
                            contact1 = PPhoneNumber,
                            contact2 = PhoneNumber2,
                            emergencyPhone = PhoneNumber3,
                            emergencyNote = EmergencyNote,
                            payType = Paytype,
                            institution = Institution,
                            account = Account,
                            locationID = locationId,
                            gstRegistrationNumber = GSTRegistration,
                            socialInsuranceNumber = SIN.ToString(),
                            sinExpriryDate = SINExpiryDate,
                            heardAboutUs = HeardAbout,
                            interviewdBy = Interviewedby,
                            registrationDate = RegistrationDate,
                            vacationPercentage = VacationPercent,
                            vacationStatus = VacationStatus,
                            stubOption = StubOptions,
                            rank = SelectedRank,
                            employeeDetails = EmployeeDetails,
                            idPresented = IsCheckedPresented,
                            isSignOffsComplete = IsCheckedSignOffs,
                            isTextNotification = IsCheckedText,
                            isEmailNotification = IsCheckedEmail,
                            isChatNotification = IsCheckedChat,
                            isActive = true,
                            address = empAddress,
                            countryID = Convert.ToInt32(PSelectedCountries.value),
                            stateID = Convert.ToInt32(PSelectedState.Value)
                        };

                        EditEmployeeResponse editEmployeeResponse = null;
                        // editEmployee receives EmployeeId as well as the model, which also
                        // carries it as personID.
                        editEmployeeResponse = await Utility.EmployeeServiceProvider.editEmployee(createEmployeeModel, EmployeeId);
                        if (editEmployeeResponse != null)
                        {
                            if (editEmployeeResponse.code == 200)
                            {
                                if (editEmployeeResponse != null)
                                {
                                    // As on the add path, the message is awaited before leaving
                                    // the page.
                                    await Application.Current.MainPage.DisplayAlert(MELVAVEL.AlertText, editEmployeeResponse.message, MELVAVEL.OKText);
                                    await Application.Current.MainPage.Navigation.PopAsync();
                                }

                            }
                            else if (editEmployeeResponse.code == 401)
                            {
                                LoginResponse loginResponse = null;
                                loginResponse = await Utility.ServiceProvider.RefreshToken();
                                if (loginResponse != null && loginResponse.Code == 200)
                                {
                                    // Reruns the edit from the start after a refresh that returned
                                    // 200.
                                    await EditEmployeeDetails();
                                }
                            }
                            else
                            {
                                // As on the add path, other error codes alert without leaving the
                                // page.
                                Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.ProcessingRequestText);
                            }
                        }
                        else
                        {
                            // A null response gets the generic alert.
                            Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.ProcessingRequestText);
                        }

                    }
                }
                else
                {
                    Utility.AlertMethod(MELVAVEL.NetworkErrorText, MELVAVEL.NetworkErrorMessageText);
                }
            }

            catch (Exception ex)
            {
                // Logged without an alert.
                Crashes.TrackError(ex);
            }
        }

        /// <summary>
        /// Method for customer Details
        /// </summary>
        /// <returns></returns>
        public async Task GetCustomerData()
        {
            // Fills CountriesLst for the add flow from the customer response's Address.Countries.
            try
            {
                if (Utility.CheckConnection())
                {
                    // Replaced before the request, so the country picker is empty during the load
                    // and stays empty on failure or any non-200 code.
                    CountriesLst = new ObservableCollection<Country>();

                    var getcustomerResponse = await Utility.EmployeeServiceProvider.GetCustomer();
                    if (getcustomerResponse != null)
                    {
                        if (getcustomerResponse.Code == 200)
                        {
                            // Data and Address are null-checked but Countries is not; a null list
                            // throws in the loop and is caught below.
                            if (getcustomerResponse.Data != null && getcustomerResponse.Data.Address != null)
                            {
                                CountriesLst.Clear();
                                foreach (var customer in getcustomerResponse.Data.Address.Countries)
                                {
                                    CountriesLst.Add(customer);
                                }
                            }
                        }
                        else if (getcustomerResponse.Code == 401)
                        {
                            LoginResponse loginResponse = null;
                            loginResponse = await Utility.ServiceProvider.RefreshToken();
                            if (loginResponse != null && loginResponse.Code == 200)
                            {
                                // Runs again after a refresh that returned 200. Other codes and a
                                // null response end silently.
                                await GetCustomerData();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Logged; nothing is shown.
                Crashes.TrackError(ex);
            }
        }

        // Method to get the state
        public async void GetStateOrBranch(string id, int type)
        {
            try
            {
                // Offline shows the network alert and leaves IsLoading unchanged.
                if (Utility.CheckConnection())
                {
                    IsLoading = true;
                    // Type 1 loads states for id; type 2 reloads branches and ignores id; any
                    // other type only toggles IsLoading.
                    switch (type)
                    {
                        case 1:
                            await GetState(id);
                            break;
                        case 2:
                            await GetBranch();
                            break;
                    }
                    // GetState and GetBranch catch their own exceptions, so this line is normally
                    // reached; the catch below clears the flag too.
                    IsLoading = false;
                }
                else
                {
                    Utility.AlertMethod(MELVAVEL.NetworkErrorText, MELVAVEL.NetworkErrorMessageText);
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
                IsLoading = false;
            }
        }

        /// <summary>
        /// Called from the SelectStateForEmployee setter only when EmployeeEditPage.type is 1, so
        /// locationId follows the chosen state on that screen.
        /// </summary>
        public async void Getlocation(string StateId)
        {
            try
            {
                // Offline, it returns at once with no alert and no change to IsLoading.
                if (Utility.CheckConnection())
                {
                    IsLoading = true;

                    // The response code is not checked; a non-null Data is used whatever the code.
                    var locationResponse = await Utility.EmployeeServiceProvider.GetLocationId(StateId);
                    if (locationResponse != null)
                    {
                        if (locationResponse.Data != null)
                        {
                            try
                            {
                                // Every entry overwrites locationId, so the last one wins, and an
                                // empty Data keeps the old value. Example: entries with Values "4"
                                // and "7" leave locationId at 7.
                                foreach (var state in locationResponse.Data)
                                {
                                    locationId = Convert.ToInt32(state.Value);
                                }

                            }
                            catch (Exception ex)
                            {
                                // A failed conversion is logged here so that IsLoading is still
                                // cleared below; entries converted before it have already set
                                // locationId.
                                Crashes.TrackError(ex);
                            }
                        }
                    }
                    else
                    {
                        // Only a null response shows this alert; a null Data ends quietly.
                        Utility.AlertMethod(MELVAVEL.NetworkErrorText, MELVAVEL.NetworkErrorMessageText);
                    }
                    IsLoading = false;
                }


            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
                IsLoading = false;
            }
        }
        /// <summary>
        /// Loads the states of countryId into a fresh StatesLst. GetEmployee awaits it; the country
        /// setters reach it through GetStateOrBranch.
        /// </summary>
        public async Task GetState(string countryId)
        {
            try
            {
                if (Utility.CheckConnection())
                {
                    // StatesLst is replaced before the request, so the state picker is empty while
                    // loading and stays empty on failure or a non-200 code. Each call fills its own
                    // list, so loads that overlap (the country setter and GetEmployee) do not add
                    // the states twice.
                    var states = StatesLst = new ObservableCollection<State>();

                    // Only a 200 with non-null Data adds states; a 401 gets no refresh here, so
                    // the list stays empty.
                    GetStateResponse getstatelistResponse = await Utility.EmployeeServiceProvider.GetStateByCountryId(countryId);
                    if (getstatelistResponse != null && getstatelistResponse.Code == 200 && getstatelistResponse.Data != null)
                    {
                        foreach (var state in getstatelistResponse.Data)
                        {
                            states.Add(state);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
        }
        /// <summary>
        /// Fills BranchLst from the branch list service. The constructor starts it without
        /// awaiting, and GetStateOrBranch runs it for type 2.
        /// </summary>
        public async Task GetBranch()
        {
            try
            {
                if (Utility.CheckConnection())
                {
                    // Replaced before the request, so the branch picker is empty while loading and
                    // after a failure.
                    BranchLst = new ObservableCollection<BranchData>();

                    GetBranchResponseModel getBranchResponseModel = await Utility.BranchDashboardServiceProvider.GetBranchList();
                    if (getBranchResponseModel != null && getBranchResponseModel.Code == 200 && getBranchResponseModel.Data != null)
                    {
                        foreach (var state in getBranchResponseModel.Data)
                        {
                            // Adds through the BranchLst property rather than a local, so items go
                            // into whatever collection BranchLst holds when the response arrives,
                            // including one that GetEmployee assigned in the meantime.
                            BranchLst.Add(state);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
        }
        /// <summary>
        /// Loads one employee into the edit-flow properties; EmployeeId, UserId and the P-prefixed
        /// pickers it sets are what EditEmployeeDetails sends back.
        /// </summary>
        public async Task GetEmployee(Int32 EmpId)
        {
            try
            {
                if (Utility.CheckConnection())
                {
                    // Puts a new empty collection in BranchLst; this method adds no branches.
                    BranchLst = new ObservableCollection<BranchData>();

                    EditEmployeeResponse editEmployeeResponse = await Utility.EmployeeServiceProvider.GetEmployee(EmpId);
                    var response = editEmployeeResponse;
                    // Only a 200 with non-null data loads anything. A 401, another code or a null
                    // response leaves the form unchanged, with no alert and no token refresh.
                    if (response != null && response.code == 200 && response.data != null)
                    {
                        // String fields are copied only when non-null, so a null in the record
                        // keeps what the form already holds instead of blanking it.
                        if (response.data.employee.nameFirst != null)
                        {
                            PFirstName = response.data.employee.nameFirst;
                        }
                        if (response.data.employee.nameLast != null)
                        {
                            PLastName = response.data.employee.nameLast;
                        }
                        if (response.data.employee.userName != null)
                        {
                            PUserName = response.data.employee.userName;
                        }
                        if (response.data.employee.employeeNumber != null)
                        {
                            Employee = response.data.employee.employeeNumber;
                        }
                        // Set before the country match below, which searches this list.
                        if (response.data.countryList != null)
                        {
                            CountryList = response.data.countryList;
                        }

                        // Dates are copied without a check, replacing the DateTime.Now defaults.
                        DOB = response.data.employee.dob;

                        if (response.data.employee.email != null)
                        {
                            PEmail = response.data.employee.email;
                        }
                        if (response.data.employee.contact1 != null)
                        {
                            PPhoneNumber = response.data.employee.contact1;
                        }
                        if (response.data.employee.contact2 != null)
                        {
                            // Convert.ToString turns contact2 into text whatever its type.
                            PhoneNumber2 = Convert.ToString(response.data.employee.contact2);
                        }
                        if (response.data.employee.address.address1 != null)
                        {
                            PAddress = response.data.employee.address.address1;
                        }
                        // A countryID of 0 skips both the country match and the state load, so
                        // StatesLst keeps whatever it held.
                        if (response.data.employee.address.countryID != 0)
                        {
                            // Matches on the string form of countryID; when none matches,
                            // PSelectedCountries becomes null. A match fires the setter's own
                            // state load.
                            PSelectedCountries = CountryList.Where(x => x.value.Equals(response.data.employee.address.countryID.ToString())).ElementAtOrDefault(0);
                            // Awaited so that StatesLst holds this country's states before the
                            // state match below.
                            await GetState(response.data.employee.address.countryID.ToString());

                        }
                        if (response.data.employee.address.stateID != 0)
                        {
                            // Matches on the string form of stateID. When no state matches,
                            // PSelectedState becomes null.
                            PSelectedState = StatesLst.Where(x => x.Value.Equals(response.data.employee.address.stateID.ToString())).ElementAtOrDefault(0);
                        }
                        if (response.data.employee.salutation != null)
                        {
                            SelectedSalutation = response.data.employee.salutation;
                        }
                        if (response.data.employee.gpEmployeeID != null)
                        {
                            GPEmployeeId = response.data.employee.gpEmployeeID;
                        }
                        // Needed by EditEmployeeDetails; a personID of 0 leaves EmployeeId as it
                        // was.
                        if (response.data.employee.personID != 0)
                        {
                            EmployeeId = response.data.employee.personID;
                        }
                        if (response.data.employee.address.city != null)
                        {
                            City = response.data.employee.address.city;
                        }
                        if (response.data.employee.address.postalCode != null)
                        {
                            PostalCode = response.data.employee.address.postalCode;
                        }
                        if (response.data.employee.emergencyPhone != null)
                        {
                            PhoneNumber3 = response.data.employee.emergencyPhone;
                        }
                        if (response.data.employee.emergencyNote != null)
                        {
                            EmergencyNote = response.data.employee.emergencyNote;
                        }
                        if (response.data.employee.payType != null)
                        {
                            // Reverse of the save mapping: "DirectDeposit" shows as "Direct
                            // deposit", and other values show as stored.
                            if (response.data.employee.payType == "DirectDeposit")
                            {
                                SelectedPaytype = "Direct deposit";
                            }
                            else
                            {
                                SelectedPaytype = response.data.employee.payType;
                            }
                        }
                        if (response.data.employee.institution != null)
                        {
                            Institution = response.data.employee.institution;
                        }
                        if (response.data.employee.account != null)
                        {
                            Account = response.data.employee.account;
                        }
                        if (response.data.employee.gstRegistrationNumber != null)
                        {
                            GSTRegistration = response.data.employee.gstRegistrationNumber;
                        }
                        if (response.data.employee.socialInsuranceNumber != null)
                        {
                            // Throws for text that is not a whole number within Int32 range, such
                            // as one with dashes; the catch below then stops the load, so fields
                            // after this point keep their old values.
                            SIN = Convert.ToInt32(response.data.employee.socialInsuranceNumber);
                        }
                        SINExpiryDate = response.data.employee.sinExpriryDate;
                        // A locationID of 0 keeps the current locationId.
                        if (response.data.employee.locationID != 0)
                        {
                            locationId = response.data.employee.locationID;
                        }
                        if (response.data.employee.heardAboutUs != null)
                        {
                            HeardAbout = response.data.employee.heardAboutUs;
                        }
                        if (response.data.employee.interviewdBy != null)
                        {
                            Interviewedby = response.data.employee.interviewdBy;
                        }
                        RegistrationDate = response.data.employee.registrationDate;
                        if (response.data.employee.vacationStatus != null)
                        {
                            // Reverse mapping: "Cheque" shows as "Paid with pay cheque".
                            if (response.data.employee.vacationStatus == "Cheque")
                            {
                                SelectedVacationStatus = "Paid with pay cheque";
                            }
                            else
                            {
                                SelectedVacationStatus = response.data.employee.vacationStatus;
                            }

                        }
                        if (response.data.employee.userID != null)
                        {
                            UserId = response.data.employee.userID;
                        }
                        if (response.data.employee.userName != null)
                        {
                            PUserName = response.data.employee.userName;
                        }
                        if (response.data.employee.vacationPercentage != null)
                        {
                            VacationPercent = response.data.employee.vacationPercentage;
                        }
                        if (response.data.employee.stubOption != null)
                        {
                            // Reverse mapping for "DoNotMail" and "RefusedMail"; other values show
                            // as stored.
                            if (response.data.employee.stubOption == "DoNotMail")
                            {
                                SelectedStubOptions = "Do not mail";
                            }
                            else if (response.data.employee.stubOption == "RefusedMail")
                            {
                                SelectedStubOptions = "Refused mail";
                            }
                            else
                            {
                                SelectedStubOptions = response.data.employee.stubOption;
                            }
                        }
                        if (response.data.employee.rank != null)
                        {
                            SelectedRank = response.data.employee.rank;
                        }
                        if (response.data.employee.employeeDetails != null)
                        {
                            EmployeeDetails = response.data.employee.employeeDetails;
                        }
                        // Boolean flags are copied only when true, so a false in the record leaves
                        // a ticked checkbox ticked; on a fresh view model they start false and end
                        // up matching the record.
                        if (response.data.employee.idPresented == true)
                        {
                            IsCheckedPresented = response.data.employee.idPresented;
                        }
                        if (response.data.employee.isSignOffsComplete == true)
                        {
                            IsCheckedSignOffs = response.data.employee.isSignOffsComplete;
                        }
                        if (response.data.employee.isTextNotification == true)
                        {
                            IsCheckedText = response.data.employee.isTextNotification;
                        }
                        if (response.data.employee.isEmailNotification == true)
                        {
                            IsCheckedEmail = response.data.employee.isEmailNotification;
                        }
                        if (response.data.employee.isChatNotification == true)
                        {
                            IsCheckedChat = response.data.employee.isChatNotification;
                        }
                        if (response.data.employee.idPresented == true)
                        {
                            IsCheckedPresented = response.data.employee.idPresented;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, such as one from a missing employee or address object, stops the
                // load at that point; properties set before it keep their new values and nothing
                // is shown.
                Crashes.TrackError(ex);
            }
        }

        #endregion
    }
}
