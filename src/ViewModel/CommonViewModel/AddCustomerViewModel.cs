/*
 * Backs a form for entering a new customer and sending it to the customer service. Construction
 * starts two unawaited loads, the customer types and the country list. Picking a country loads its
 * states through GetState, and picking a state loads that state's locations into BranchList
 * through Getlocation. The bound text properties hold the entered values, and CheckValidation
 * gathers the missing or malformed fields into one alert. AddCustomer then builds the request from
 * that shared state, posts it, and on success leaves the page. The load, validate and submit
 * methods catch their exceptions and record them with Crashes.TrackError instead of passing them
 * to the caller.
 */
using System.Collections.ObjectModel;
using System.Numerics;
using static System.Net.WebRequestMethods;
using BELVEVAN.APIServices.APIModels.RequestModels;
using BELVEVAN.APIServices.APIModels.ResponseModels;
using BELVEVAN.Helper;
using BELVEVAN.LanguageResources;
using Microsoft.AppCenter.Crashes;
using Microsoft.Extensions.Configuration;
using Microsoft.Maui.Controls.PlatformConfiguration;
using Newtonsoft.Json;

namespace BELVEVAN.ViewModel.CommonViewModel;

public class AddCustomerViewModel : BindableObject
{
    #region Properties

    private string customerExtension;

    /// <summary>
    /// Id of the state whose locations were last requested. The SelectedState and State setters set
    /// it just before Getlocation runs.
    /// </summary>
    public string StateId { get; set; }

    /// <summary>
    /// Id of the last picked country, kept as text. It is turned into a number with Convert.ToInt32
    /// only when AddCustomer builds the request.
    /// </summary>
    public string countryId { get; set; }

    /// <summary>
    /// Starts the customer type and country loads without awaiting them, so the constructor returns
    /// before either finishes and the lists fill in later through change notifications;
    /// ConfigureAwait on an unawaited task changes nothing. StateList is created here because
    /// GetState clears and fills it in place instead of replacing it, and GetState runs only after
    /// a country is picked.
    /// </summary>
    public AddCustomerViewModel()
    {
        Getallcustomertype().ConfigureAwait(true);
        GetCustomerData().ConfigureAwait(true);
        StateList = new ObservableCollection<BELVEVAN.APIServices.APIModels.ResponseModels.State>();
    }

    /// <summary>
    /// Sent as telePhoneNumber in the request. Like the phone, email and address two and three
    /// setters, this setter stores the value unchanged.
    /// </summary>
    public string CustomerExtension
    {
        get
        {
            return customerExtension;
        }
        set
        {
            customerExtension = value;
            OnPropertyChanged(nameof(CustomerExtension));

        }
    }

    private string country;

    public string Country
    {
        get
        {
            return country;
        }
        set
        {
            country = value;
            OnPropertyChanged(nameof(Country));
        }
    }
    private string  companyDescription;

    public string CompanyDescription
    {
        get
        {
            return companyDescription;
        }
        set
        {
            companyDescription = value;
            // Only a value that is exactly one space is trimmed, which turns it into an empty
            // string so the required-field checks see it as empty. A value of two spaces, or text
            // with surrounding blanks, is kept as given. The same rule is repeated in the other
            // trimming setters.
            if(companyDescription.Length >= 0 && companyDescription == " ")
            {
                companyDescription = companyDescription.Trim();
            }
            OnPropertyChanged(nameof(CompanyDescription));
        }
    }

    private string customerAboutUs;

    public string CustomerAboutUs
    {
        get
        {
            return customerAboutUs;
        }
        set
        {
            customerAboutUs = value;
            if (customerAboutUs.Length >= 0 && customerAboutUs == " ")
            {
                customerAboutUs = customerAboutUs.Trim();
            }
            OnPropertyChanged(nameof(CustomerAboutUs));
        }
    }

    private string customerSiteID;

    public string CustomerSiteID
    {
        get
        {
            return customerSiteID;
        }
        set
        {
            customerSiteID = value;
            if (customerSiteID.Length >= 0 && customerSiteID == " ")
            {
                customerSiteID = customerSiteID.Trim();
            }
            OnPropertyChanged(nameof(CustomerSiteID));
        }
    }
    private string customerHeadOffice;

    public string CustomerHeadOffice
    {
        get
        {
            return customerHeadOffice;
        }
        set
        {
            customerHeadOffice = value;
            if (customerHeadOffice.Length >= 0 && customerHeadOffice == " ")
            {
                customerHeadOffice = customerHeadOffice.Trim();
            }
            OnPropertyChanged(nameof(CustomerHeadOffice));
        }
    }
    private string customerWebsite;

    public string CustomerWebsite
    {
        get
        {
            return customerWebsite;
        }
        set
        {
            customerWebsite = value;
            if (customerWebsite.Length >= 0 && customerWebsite == " ")
            {
                customerWebsite = customerWebsite.Trim();
            }
            OnPropertyChanged(nameof(CustomerWebsite));
        }
    }
    private string customerProfileNote;

    public string CustomerProfileNote
    {
        get
        {
            return customerProfileNote;
        }
        set
        {
            customerProfileNote = value;
            if (customerProfileNote.Length >= 0 && customerProfileNote == " ")
            {
                customerProfileNote = customerProfileNote.Trim();
            }
            OnPropertyChanged(nameof(CustomerProfileNote));
        }
    }

    private BELVEVAN.APIServices.APIModels.ResponseModels.State selectedState;

    public BELVEVAN.APIServices.APIModels.ResponseModels.State SelectedState
    {
        get { return selectedState; }
        set
        {
            selectedState = value;
            OnPropertyChanged(nameof(SelectedState));
            // Setting a non-null state records its id in StateId and starts an unawaited location
            // load, so BranchList is reset and refilled for the new state. Setting null, as
            // GetState does before refilling the list, leaves StateId and the branch list
            // unchanged.
            if (SelectedState != null)
            {
                StateId = SelectedState.Value;
                Getlocation(StateId).ConfigureAwait(true);
            }
        }
    }

    private BELVEVAN.APIServices.APIModels.ResponseModels.CustomertypeList selectedCustomer;

    public BELVEVAN.APIServices.APIModels.ResponseModels.CustomertypeList SelectedCustomer
    {
        get { return selectedCustomer; }
        set { selectedCustomer = value; OnPropertyChanged(nameof(SelectedCustomer)); }
    }

    private ObservableCollection<BELVEVAN.APIServices.APIModels.ResponseModels.State> stateList;

    public ObservableCollection<BELVEVAN.APIServices.APIModels.ResponseModels.State> StateList
    {
        get { return stateList; }
        set { stateList = value; OnPropertyChanged(nameof(StateList)); }
    }
    private BELVEVAN.APIServices.APIModels.ResponseModels.StateModel state;

    public BELVEVAN.APIServices.APIModels.ResponseModels.StateModel State
    {
        get { return state; }
        set
        {
            state = value;
            OnPropertyChanged(nameof(State));
            // A second way to choose a state, typed as StateModel. It reloads locations on every
            // set, converting Value with ToString. CheckValidation and AddCustomer read
            // SelectedState, not this property.
            StateId = State.Value.ToString();
            Getlocation(StateId).ConfigureAwait(true);
        }
    }

    private BELVEVAN.APIServices.APIModels.ResponseModels.Customerlocation branch;

    public BELVEVAN.APIServices.APIModels.ResponseModels.Customerlocation Branch
    {
        get { return branch; }
        set { branch = value; OnPropertyChanged(nameof(Branch)); }
    }

    private string customerEmailTO;

    public string CustomerEmailTO
    {
        get
        {
            return customerEmailTO;
        }
        set
        {
            customerEmailTO = value;
            if (customerEmailTO.Length >= 0 && customerEmailTO == " ")
            {
                customerEmailTO = customerEmailTO.Trim();
            }
            OnPropertyChanged(nameof(CustomerEmailTO));
        }
    }

    private string customerEmailCC;
    public string CustomerEmailCC
    {
        get
        {
            return customerEmailCC;
        }
        set
        {
            customerEmailCC = value;
            if (customerEmailCC.Length >= 0 && customerEmailCC == " ")
            {
                customerEmailCC = customerEmailCC.Trim();
            }
            OnPropertyChanged(nameof(CustomerEmailCC));
        }
    }
    private string customerCity;

    public string CustomerCity
    {
        get
        {
            return customerCity;
        }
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

    private string customerPostalCode;

    public string CustomerPostalCode
    {
        get
        {
            return customerPostalCode;
        }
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
    private string customerAddressOne;

    public string CustomerAddressOne
    {
        get
        {
            return customerAddressOne;
        }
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
    private string customerAddressTwo;

    public string CustomerAddressTwo
    {
        get
        {
            return customerAddressTwo;
        }
        set
        {
            customerAddressTwo = value;
            OnPropertyChanged(nameof(CustomerAddressTwo));
        }
    }
    private string customerAddressThree;

    public string CustomerAddressThree
    {
        get
        {
            return customerAddressThree;
        }
        set
        {
            customerAddressThree = value;
            OnPropertyChanged(nameof(CustomerAddressThree));
        }
    }
    private string customerPhoneNumber;

    public string CustomerPhoneNumber
    {
        get
        {
            return customerPhoneNumber;
        }
        set
        {
            customerPhoneNumber = value;
            OnPropertyChanged(nameof(CustomerPhoneNumber));
        }
    }

    private string customerEmail;

    public string CustomerEmail
    {
        get
        {
            return customerEmail;
        }
        set
        {
            customerEmail = value;
            OnPropertyChanged(nameof(CustomerEmail));
        }
    }

    private string customerNumber;

    public string CustomerNumber
    {
        get
        {
            return customerNumber;
        }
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

    private string customerName;

    public string CustomerName
    {
        get
        {
            return customerName;
        }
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

    private bool isLoading;

    public bool IsLoading
    {
        get
        {
            return isLoading;
        }
        set
        {
            isLoading = value;
            OnPropertyChanged(nameof(IsLoading));
        }
    }

    private ObservableCollection<BELVEVAN.APIServices.APIModels.ResponseModels.Custometype> customerTypeList;

    public ObservableCollection<BELVEVAN.APIServices.APIModels.ResponseModels.Custometype> CustomerTypeList
    {
        get { return customerTypeList; }
        set { customerTypeList = value; OnPropertyChanged(nameof(CustomerTypeList)); }
    }

    /// <summary>
    /// Holds the locations for the chosen state. Getlocation replaces it with a new empty
    /// collection before each load and then adds into it, so the page sees one list change followed
    /// by item additions.
    /// </summary>
    private ObservableCollection<BELVEVAN.APIServices.APIModels.ResponseModels.State> branchList;

    public ObservableCollection<BELVEVAN.APIServices.APIModels.ResponseModels.State> BranchList
    {
        get { return branchList; }
        set
        {
            branchList = value;
            OnPropertyChanged(nameof(BranchList));

        }
    }

    /// <summary>
    /// The location picked from BranchList. CheckValidation requires it, and AddCustomer sends its
    /// Value, converted to a number, as locationID.
    /// </summary>
    private BELVEVAN.APIServices.APIModels.ResponseModels.State branchSelected;

    public BELVEVAN.APIServices.APIModels.ResponseModels.State BranchSelected
    {
        get { return branchSelected; }
        set { branchSelected = value; OnPropertyChanged(nameof(BranchSelected)); }
    }

   
    /// <summary>
    /// The picked customer type. Getallcustomertype sets it to the first loaded type, and
    /// AddCustomer sends its Value as the request type.
    /// </summary>
    private BELVEVAN.APIServices.APIModels.ResponseModels.Custometype customerSelected;

    public BELVEVAN.APIServices.APIModels.ResponseModels.Custometype CustomerSelected
    {
        get { return customerSelected; }
        set { customerSelected = value; OnPropertyChanged(nameof(CustomerSelected)); }
    }

    /// <summary>
    /// Loads the states for a country and replaces the contents of StateList. Nothing changes when
    /// offline, or when the response is missing, carries a non-success code or has no data, so the
    /// previous states stay listed.
    /// </summary>
    public async Task GetState(string countryId)
    {
        try
        {
            if (Utility.CheckConnection())
            {
                BELVEVAN.APIServices.APIModels.ResponseModels.GetStateResponse response = await Utility.EmployeeServiceProvider.GetStateByCountryId(countryId);
                if (response is not null && response.Code == (int)HttpStatus.Success &&
                  response.Data is not null)
                {
                  
                    // The old state is cleared before the list is emptied, so the picker is not
                    // left pointing at an item that is about to disappear. Going through the
                    // property raises its change notification, and the null value skips the
                    // location reload.
                    if (SelectedState != null)
                    {
                        SelectedState = null;

                    }
                    // Clear and Add keep the collection instance the constructor created, so each
                    // change is reported as a collection change rather than a new StateList.
                    StateList.Clear();
                    foreach (var item in response.Data)
                    {
                        StateList.Add(item);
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
    /// Loads the locations for a state into BranchList and shows the loading indicator while the
    /// request runs. Offline it returns at once without an alert, and the finally block still sets
    /// IsLoading to false.
    /// </summary>
    public async Task Getlocation(string StateId)
    {
        try
        {
            if (Utility.CheckConnection())
            {
                IsLoading = true;
              
                // The previous location pick and list are cleared before the request. A location
                // from an earlier state therefore cannot stay selected while the new list loads,
                // or after a failed load.
                BranchSelected = null;
                BranchList = [];
                // The service returns the GetStateResponse shape also used for states, so each
                // location arrives as a State item with Text and Value.
                GetStateResponse response = await Utility.CustomerServiceProvider.GetLocationId(StateId);
                if (response is not null)
                {
                    // Any non-null response is used whatever its code, and its Data items are
                    // copied in order.
                    if (response.Data is not null)
                    {
                        foreach (var item in response.Data)
                        {
                            BranchList.Add(item);
                        }
                    }
                    // When the list is not empty, the first entry the service returns is dropped.
                    // A response of three locations leaves two in BranchList; a single location
                    // leaves the list empty, which then fails the Branch check in CheckValidation.
                    if (BranchList.Count > 0)
                    {
                       BranchList.RemoveAt(0);
                    }
                }
                else
                {
                    // A null response is shown to the user as a network failure.
                    Utility.AlertMethod(MELVAVEL.NetworkErrorText, MELVAVEL.NetworkErrorMessageText);

                }
            }
            else
            {
                return;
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
    /// Loads the customer types for the type picker and preselects the first one. Offline it shows
    /// the network alert instead.
    /// </summary>
    public async Task Getallcustomertype()
    {
        try
        {
            if (Utility.CheckConnection())
            {
                // The list is reset first, so an empty collection is bound while the request runs.
                CustomerTypeList = [];
                var response = await Utility.CustomerServiceProvider.GetCustomerTypeForSuperAdmin();
                if (response is not null)
                {
                    // Each returned item is copied into a new Custometype holding only Text and
                    // Value. The whole collection is replaced at once, which raises one change
                    // notification.
                    CustomerTypeList = new ObservableCollection<BELVEVAN.APIServices.APIModels.ResponseModels.Custometype>(response.Data.Select(item => new BELVEVAN.APIServices.APIModels.ResponseModels.Custometype
                    {
                        Text = item.Text,
                        Value = item.Value,

                    }).ToList());
                }
                // The first type becomes the default pick. If no types were loaded, the index
                // throws, the catch below records the error, and CustomerSelected stays as it was.
                CustomerSelected = CustomerTypeList[0];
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
    /// Checks the entered fields and shows one alert naming each missing or invalid field found. It
    /// returns false when any field failed and true otherwise. The checks run in form order, and
    /// that order becomes the order of the names in the alert.
    /// </summary>
    public bool CheckValidation()
    {
        var validation = true;
        try
        {
            // Labels of failed fields are collected here in check order. The list is local, so
            // nothing carries over between calls.
            ObservableCollection<string> emptyStrings = new ObservableCollection<string>();
            emptyStrings.Clear();

            if (string.IsNullOrEmpty(this.CustomerName))
            {
                emptyStrings.Add("Name");
            }
            if (this.BranchSelected == null)
            {
                emptyStrings.Add("Branch");
            }
            if (this.CustomerSelected == null)
            {
                emptyStrings.Add("Customer Type");
            }
            // The three email fields follow the same pattern. An empty value reports the field as
            // missing; a filled value is checked with Utility.IsValidEmail and, if rejected,
            // reported under a separate Valid label.
            if (string.IsNullOrEmpty(this.CustomerEmail))
            {
                emptyStrings.Add("Email");
            }
            else
            {
                var isValid = Utility.IsValidEmail(this.CustomerEmail);
                if (!isValid)
                {
                    emptyStrings.Add("Valid Email");
                }
            }
            if (string.IsNullOrEmpty(this.CustomerEmailCC))
            {
                emptyStrings.Add("EmailCC");
            }
            else
            {
                var isValid = Utility.IsValidEmail(this.CustomerEmailCC);
                if (!isValid)
                {
                    emptyStrings.Add("Valid Email CC");
                }

            }
            if (string.IsNullOrEmpty(this.CustomerEmailTO))
            {
                emptyStrings.Add("EmailTo");
            }
            else
            {
                var isValid = Utility.IsValidEmail(this.CustomerEmailTO);
                if (!isValid)
                {
                    emptyStrings.Add("Valid Email TO");
                }

            }
            if (string.IsNullOrEmpty(this.CustomerPhoneNumber))
            {
                emptyStrings.Add("Phone Number");
            }
            else
            {
                // Brackets, hyphens and spaces are stripped before counting. For example, '(555)
                // 123-4567' becomes '5551234567', which has ten characters and goes on to the
                // Utility.IsValidNumber check. Other separators, such as dots or a leading plus,
                // are left in and change the length.
                string pPhones = this.CustomerPhoneNumber.Replace("(", string.Empty)
                                                        .Replace(")", string.Empty)
                                                        .Replace("-", string.Empty)
                                                        .Replace(" ", string.Empty);
                if (pPhones.Length != 10)
                {
                    emptyStrings.Add("Valid Phone Number");
                }
                else
                {
                    bool isPhone = Utility.IsValidNumber(pPhones);
                    if (!isPhone)
                    {
                        emptyStrings.Add("Valid Phone Number");
                    }
                }

            }

            if (string.IsNullOrEmpty(this.CustomerAddressOne))
            {
                emptyStrings.Add("Address Line 1");
            }
            // Country is checked through PSelectedCountries, while the postal code rule below
            // reads the Country name copied from it.
            if(this.PSelectedCountries == null)
            {
                emptyStrings.Add("Country");
            }

            if (this.SelectedState == null)
            {
                emptyStrings.Add("State");
            }
            if (string.IsNullOrEmpty(this.CustomerCity))
            {
                emptyStrings.Add("City");
            }

            if (string.IsNullOrEmpty(this.CustomerPostalCode))
            {
                emptyStrings.Add("Postal/ZipCode");
            }
            else
            {
                // The postal code format is checked only when a country name is known. With no
                // name, any non-empty code passes here.
                if (this.Country != null)
                {
                    // The name must match 'Canada' exactly. For Canada, any six characters are
                    // accepted: 'A1B2C3' passes, while 'A1B 2C3' fails because the space makes it
                    // seven characters long.
                    if (this.Country == "Canada")
                    {
                        if (this.CustomerPostalCode.Length != 6)
                        {
                            emptyStrings.Add("Valid Postal/ZipCode");
                        }
                      
                    }
                    else
                    {
                        // Every other country needs exactly five characters, which must also pass
                        // Utility.IsValidNumber. '12345' passes; '1234' fails on length before the
                        // number check is reached.
                        if (this.CustomerPostalCode.Length != 5)
                        {
                            emptyStrings.Add("Valid Postal/ZipCode");
                        }
                        else
                        {
                            bool isNumber = Utility.IsValidNumber(this.CustomerPostalCode);
                            if (!isNumber)
                            {
                                emptyStrings.Add("Valid Postal/ZipCode");
                            }
                        }
                    }
                }
            }
            if (emptyStrings.Count > 0)
            {
                var count = emptyStrings.Count;

                validation = false;
                // All labels but the last are joined with commas, and the last is added after an
                // ampersand. ['Name', 'Branch', 'City'] gives 'Name, Branch & City'. A single
                // label ['Name'] gives just 'Name', because the ampersand is skipped when the
                // count is one.
                string pMissingFields = string.Join(", ", emptyStrings.Take(emptyStrings.Count - 1)) + (emptyStrings.Count <= 1 ? "" : " & ") + emptyStrings.LastOrDefault();
                // The alert text is the resource prompt, a space, the joined labels and a full
                // stop.
                Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.PleaseEnterText+ " " + pMissingFields+ ".");

            }
        }
        catch (Exception ex)
        {

            Crashes.TrackError(ex);
        }
        return validation;
    }

    /// <summary>
    /// Filled by GetCustomerData from the address part of the customer response; the country picker
    /// binds here.
    /// </summary>
    private ObservableCollection<BELVEVAN.APIServices.APIModels.ResponseModels.Country> countryList;

    public ObservableCollection<BELVEVAN.APIServices.APIModels.ResponseModels.Country> CountryList
    {
        get { return countryList; }
        set { countryList = value; OnPropertyChanged(nameof(CountryList)); }
    }

    private BELVEVAN.APIServices.APIModels.ResponseModels.Country pSelectedCountries;

    public BELVEVAN.APIServices.APIModels.ResponseModels.Country PSelectedCountries
    {
        get { return pSelectedCountries; }
        set
        {
            pSelectedCountries = value;
            OnPropertyChanged(nameof(PSelectedCountries));
            // Picking a country stores its id for the submit and its name for the postal-code
            // rule, and loads its states. Clearing the pick keeps the previous countryId.
            if (PSelectedCountries != null)
            {
                countryId = PSelectedCountries.Value;
                Country = PSelectedCountries.Text;
                // The state load is not awaited, so the setter returns before StateList is
                // refilled.
                GetState(PSelectedCountries.Value).ConfigureAwait(true);
            }
        }
    }


    /// <summary>
    /// Loads the country list from the customer data endpoint. A success response fills
    /// CountryList. An Unauthorized response triggers one token refresh and, if that succeeds, one
    /// retry of the same request. Any other code, a failed refresh or a failed retry leaves the
    /// list empty without an alert.
    /// </summary>
    public async Task GetCustomerData()
    {
        try
        {
            if (Utility.CheckConnection())
            {
                // Assigning a new empty collection raises the change notification before the
                // request, so a failed load leaves an empty picker rather than a stale list.
                CountryList = [];
                GetCustomerResponse response = await Utility.EmployeeServiceProvider.GetCustomer();
                if (response != null)
                {
                    if (response.Code == (int)HttpStatus.Success && response.Data != null && response.Data.Address != null)
                    {
                      

                        CountryList.Clear();

                        foreach (var item in response.Data.Address.Countries)
                        {
                            CountryList.Add(item);
                        }

                    }
                    else if (response.Code == (int)HttpStatus.Unauthorized)
                    {
                        // Only one refresh and retry is made; a second Unauthorized on the retry
                        // is not acted on.
                        BELVEVAN.APIServices.APIModels.ResponseModels.LoginResponse Loginresponse = null;
                        Loginresponse = await Utility.ServiceProvider.RefreshToken();
                        if (Loginresponse != null && Loginresponse.Code == (int)HttpStatus.Success)
                        {
                            response = await Utility.EmployeeServiceProvider.GetCustomer();
                            // Before filling the list, the retry also requires Countries to be
                            // non-null.
                            if (response != null && response.Code == (int)HttpStatus.Success && response.Data != null && response.Data.Address != null && response.Data.Address.Countries != null)
                            {
                                CountryList.Clear();
                                foreach (var item in response.Data.Address.Countries)
                                {
                                    CountryList.Add(item);
                                }
                            }

                        }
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
    /// Validates the form, builds the request from the bound properties and the chosen state,
    /// location, country and type, and posts it. The loading indicator is raised before the
    /// connection check. The finally block clears it on every path, including validation failure
    /// and exceptions.
    /// </summary>
    public async Task AddCustomer()
    {
        try
        {
            IsLoading = true;
            if (Utility.CheckConnection())
            {
                // When validation fails, nothing more is done here, since CheckValidation has
                // already shown its alert.
                if (CheckValidation() == true)
                {
                    
                    // These lookups rely on CheckValidation having confirmed that a state and a
                    // country were picked. countryId is the id text stored by the
                    // PSelectedCountries setter and is converted to a number here.
                    AddressDetails addressDetails = new AddressDetails
                    {
                        address1 = CustomerAddressOne,
                        address2 = CustomerAddressTwo,
                        address3 = CustomerAddressThree,
                        countryID = Convert.ToInt32(countryId),
                        stateID = Convert.ToInt32(SelectedState.Value),
                        city = CustomerCity,
                        postalCode = CustomerPostalCode,
                        stateName = SelectedState.Text
                    };

                    // The country and state ids are sent both here and inside the address.
                    // heardAboutUs and profileNote read the backing fields directly, which hold
                    // the same values as their properties. startDate is today's local date, and
                    // isActive and isEmail are always sent as true.
                    BELVEVAN.APIServices.APIModels.RequestModels.AddCustomerRequestModel customerRequest = new AddCustomerRequestModel
                    {
                        isActive = true,
                        name = CustomerName,
                        customerNumber = CustomerNumber,
                        email = CustomerEmail,
                        phoneNumber = CustomerPhoneNumber,
                        telePhoneNumber = CustomerExtension,
                        address = addressDetails,
                        website = CustomerWebsite,
                        headOffice = CustomerHeadOffice,
                        countryID = Convert.ToInt32(countryId),
                        stateID = Convert.ToInt32(SelectedState.Value),
                        startDate = DateTime.Today,
                        heardAboutUs = customerAboutUs,
                        profileNote = customerProfileNote,
                        locationID = Convert.ToInt32(BranchSelected.Value),
                        siteID = CustomerSiteID,
                        companyDescription = CompanyDescription,
                        type = CustomerSelected.Value,
                        emailTo = CustomerEmailTO,
                        emailCC = CustomerEmailCC,
                        isEmail = true

                    };

                    BELVEVAN.APIServices.APIModels.RequestModels.AddCartResponseModel response = null;

                    response = await Utility.CustomerServiceProvider.SaveCustomerDetails(customerRequest);

                    if (response is not null)
                    {
                        // Success thanks the user and leaves the page, and a bad request shows the
                        // server's own message. Server errors and any other code show fixed
                        // resource messages.
                        switch (response.code)
                        {
                            case (int)HttpStatus.Success:
                                Utility.AlertMethod(MELVAVEL.TextThankyou,MELVAVEL.CustomerAddedText);
                                // The page is popped right after the alert call, which returns the
                                // user to the previous page in the navigation stack.
                                await Application.Current.MainPage.Navigation.PopAsync();
                            
                                break;
                            case (int)HttpStatus.InternalServerError:
                                Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.InternalServerErrorMessage);
                                break;

                            case (int)HttpStatus.BadRequest:
                                Utility.AlertMethod(MELVAVEL.AlertText, response.message);
                                break;

                            default:
                                Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.DefaultMessage);
                                break;
                        }
                    }
                    else
                    {
                        Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.DefaultMessage);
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
            Crashes.TrackError(ex);
        }
        finally
        {
            IsLoading = false;
        }

    }
    #endregion

    #region Command
    /// <summary>
    /// A new Command is created on every read of this property. It pops the current page from the
    /// main navigation stack without saving anything.
    /// </summary>
    public Command BackCommand
    {
        get
        {
            return new Command(async () =>
            {
                
                await Application.Current.MainPage.Navigation.PopAsync();

            });
        }
    }


    /// <summary>
    /// Also rebuilt on each read. It awaits AddCustomer, which handles its own errors and loading
    /// state.
    /// </summary>
    public Command AddCustomerCommand
    {
        get
        {
            return new Command(async () =>
            {
             await AddCustomer();
            });
        }
    }
    #endregion

}
