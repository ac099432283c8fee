namespace BELVEVAN.ViewModel.CommonViewModel
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Threading.Tasks;
    using BELVEVAN.APIServices.APIModels.RequestModels;
    using BELVEVAN.APIServices.APIModels.ResponseModels;
    using BELVEVAN.Helper;
    using BELVEVAN.View.BranchAdminView;
    using BELVEVAN.View.CommonView;
    using BELVEVAN.View.EmployeeView;
    using BELVEVAN.View.LoginView;
    using BELVEVAN.View.SuperAdminView;
    using Microsoft.AppCenter.Crashes;
    using Microsoft.Maui.Controls;
    using Microsoft.Maui.Storage;
    using Newtonsoft.Json;
    using MAS = BELVEVAN.LanguageResources.MELVAVEL;

    /// <summary>
    /// Represents the ViewModel for editing or creating a customer order, handling data binding and UI interactions.
    /// </summary>
    public class EditCustomerOrderViewModel : BindableObject
    {
        /// <summary>
        /// Represents the ID of the company associated with this order.
        /// </summary>
        public int companyID;

        /// <summary>
        /// A general-purpose index counter, typically used for temporary tracking.
        /// </summary>
        public int i;

        /// <summary>
        /// A general-purpose index counter, typically used for temporary tracking.
        /// </summary>
        public int j;

        /// <summary>
        /// A general-purpose index counter, typically used for temporary tracking.
        /// </summary>
        public int k;

        /// <summary>
        /// Unique identification number for the ordering branch/location.
        /// </summary>
        private int locationId;

        /// <summary>
        /// Internal storage for the active customer list filtered by branch.
        /// </summary>
        private ObservableCollection<CompanyDetails> customerListForAddOrder;

        /// <summary>
        /// Internal storage for the overall customer list accessible by the admin.
        /// </summary>
        private ObservableCollection<CompaniesList> customerList;

        /// <summary>
        /// Internal cache string of the saved branch assignment.
        /// </summary>
        private string branchS;

        /// <summary>
        /// Indicates whether the branch selection dropdown should be visible.
        /// </summary>
        private bool isBranchListVisible;

        /// <summary>
        /// Indicates whether the generic customer list dropdown should be visible.
        /// </summary>
        private bool isCutomerListVisible;

        /// <summary>
        /// Indicates whether the order-specific branch list dropdown should be visible.
        /// </summary>
        private bool isBranchListVisibleForAddOrder;

        /// <summary>
        /// Determines if the company-specific ordering dropdown is visible in the modal.
        /// </summary>
        private bool isCutomerListVisibleForAddOrdercompany;

        /// <summary>
        /// Determines if the customer selection dropdown should be visible when creating a new order.
        /// </summary>
        private bool isCutomerListVisibleForAddOrder;

        /// <summary>
        /// Internal collection containing the branches loaded during an order edit session.
        /// </summary>
        private ObservableCollection<LocationList> branchesListForEdit;

        /// <summary>
        /// Stores branches that are obtained from API .
        /// </summary>
        private ObservableCollection<Branches> branchList;

        /// <summary>
        /// Stores the list of containers that are obtained from API.
        /// </summary>
        private List<CompanyContainersList> companyContainersList;

        /// <summary>
        /// Stores the department names that are obtained from API.
        /// </summary>
        private List<DepartmentList> companyDepartmentList;

        /// <summary>
        /// Backing list tracking selectable start times formatted as string collections.
        /// </summary>
        private List<string> startTimeLst1;

        /// <summary>
        /// Stores the departments that are obtained from API.
        /// </summary>
        private ObservableCollection<DepartmentList> departmentList;

        /// <summary>
        /// Stores the container items added into the collection view.
        /// </summary>
        private ObservableCollection<ContainerItems> containerItemsLst;

        /// <summary>
        /// Stores the Start Time List.
        /// </summary>
        private ObservableCollection<string> startTimeLst;

        /// <summary>
        /// Stores the End Time List.
        /// </summary>
        private ObservableCollection<string> endTimeLst;

        /// <summary>
        /// Holds the formatted display string name of the selected customer.
        /// </summary>
        private string customer;

        /// <summary>
        /// Holds the currently selected customer object from the company list.
        /// </summary>
        private CompaniesList customerSelected;

        /// <summary>
        /// Holds the selected company detail object for order placement.
        /// </summary>
        private CompanyDetails customerSelectedForAddOrder;

        /// <summary>
        /// Holds the branch entry selected for modification in the order screen.
        /// </summary>
        private LocationList branchSelectedForEdit;

        /// <summary>
        /// Holds the selected active branch target for creating a new container.
        /// </summary>
        private Branches branchSelected;

        /// <summary>
        /// Holds the selected container category item.
        /// </summary>
        private CompanyContainersList companyContainersSelected;

        /// <summary>
        /// Holds the selected target department container profile.
        /// </summary>
        private DepartmentList companyDepartmentSelected;

        /// <summary>
        /// Holds the formatted string text name of the chosen department.
        /// </summary>
        private string departmentName;

        /// <summary>
        /// Determines if department selection for adding is visible.
        /// </summary>
        private bool isDepartmentForAdd;

        /// <summary>
        /// Determines if department selection for editing is visible.
        /// </summary>
        private bool isDepartmentForEdit;

        /// <summary>
        /// Keeps track of an individual department model instance.
        /// </summary>
        private DepartmentList department;

        /// <summary>
        /// Holds the selected department choice for the footer addition view.
        /// </summary>
        private DepartmentList departmentSelected;

        /// <summary>
        /// The quantity count of containers to be created.
        /// </summary>
        private int containerCount;

        /// <summary>
        /// The calculated height value to construct dynamic interface container blocks.
        /// </summary>
        private int containerListHeight;

        /// <summary>
        /// Stores the selected end time text.
        /// </summary>
        private string endTimeSelected;

        /// <summary>
        /// Holds the text notes assigned to the current order instruction.
        /// </summary>
        private string addEditOrderNote;

        /// <summary>
        /// Holds the user selected delivery slot.
        /// </summary>
        private string startTimeSelected;

        /// <summary>
        /// A property to show/hide loader.
        /// </summary>
        private bool isLoading;

        /// <summary>
        /// Indicates whether the popup for adding a new container is shown.
        /// </summary>
        private bool isAddNewContainer;

        /// <summary>
        /// Indicates whether the end time is selected automatically when the start time changes.
        /// </summary>
        private bool isFirstLoad;

        /// <summary>
        /// Tracks first initialization status of the target date control component.
        /// </summary>
        private bool isDateFirstLoad;

        /// <summary>
        /// Checks if selected date validation conditions are violated.
        /// </summary>
        private bool isDateIssue;

        /// <summary>
        /// Stores a local copy of the order date.
        /// </summary>
        private DateTime dateTimelocal;

        /// <summary>
        /// Stores Back Command List.
        /// </summary>
        private Command commandBack;

        /// <summary>
        /// Command to remove a container from the order.
        /// </summary>
        private Command commandRemove;

        /// <summary>
        /// Command to add a new container row below the list.
        /// </summary>
        private Command commandAddNewContainer;

        /// <summary>
        /// Command to close and reset the container addition popup.
        /// </summary>
        private Command commandPopupAddCont;

        /// <summary>
        /// Command to add new order or update container modifications.
        /// </summary>
        private Command commandAddUpdateOrder;

        /// <summary>
        /// Holds the present scheduling calendar layout date selection string state.
        /// </summary>
        private DateTime orderDate = DateTime.Now;

        /// <summary>
        /// Gets or sets the ID of the selected branch/location.
        /// </summary>
        public int LocationId
        {
            get { return this.locationId; }
            // Only stores the ID and raises the notice. GetCompanyDetailsByLoctaionId,
            // GetContainerList and GetEditorderByBranchId read it when they run, so it has to be
            // set before those calls.
            set { this.locationId = value; this.OnPropertyChanged("LocationId"); }
        }

        /// <summary>
        /// Gets or sets the observable list enumerating assigned customer branch targets.
        /// </summary>
        public ObservableCollection<CompanyDetails> CustomerListForAddOrder
        {
            get { return this.customerListForAddOrder; }
            set { this.customerListForAddOrder = value; this.OnPropertyChanged("CustomerListForAddOrder"); }
        }

        /// <summary>
        /// Gets or sets the observable overall database index structure collection.
        /// </summary>
        public ObservableCollection<CompaniesList> CustomerList
        {
            get { return this.customerList; }
            set { this.customerList = value; this.OnPropertyChanged("CustomerList"); }
        }

        /// <summary>
        /// Gets or sets the cached base string descriptor materials for branch tracking.
        /// </summary>
        public string BranchS
        {
            // Written once, by the constructor, from Utility.BranchSelected. Nothing else in this
            // class assigns it.
            get { return this.branchS; }
            set { this.branchS = value; this.OnPropertyChanged("BranchS"); }
        }

        /// <summary>
        /// Gets or sets toggles visibility configurations within interface markup templates.
        /// </summary>
        public bool IsBranchListVisible
        {
            get { return this.isBranchListVisible; }
            set { this.isBranchListVisible = value; this.OnPropertyChanged(nameof(this.IsBranchListVisible)); }
        }

        /// <summary>
        /// Gets or sets generic customer selection dropdown display logic toggles.
        /// </summary>
        public bool IsCutomerListVisible
        {
            get { return this.isCutomerListVisible; }
            set { this.isCutomerListVisible = value; this.OnPropertyChanged(nameof(this.IsCutomerListVisible)); }
        }

        /// <summary>
        /// Gets or sets modal exclusive visibility tracking fields for branch overrides.
        /// </summary>
        public bool IsBranchListVisibleForAddOrder
        {
            get { return this.isBranchListVisibleForAddOrder; }
            set { this.isBranchListVisibleForAddOrder = value; this.OnPropertyChanged("IsBranchListVisibleForAddOrder"); }
        }

        /// <summary>
        /// Gets or sets modal specific company dropdown display logic toggles.
        /// </summary>
        public bool IsCutomerListVisibleForAddOrdercompany
        {
            get { return this.isCutomerListVisibleForAddOrdercompany; }
            set { this.isCutomerListVisibleForAddOrdercompany = value; this.OnPropertyChanged("IsCutomerListVisibleForAddOrdercompany"); }
        }

        /// <summary>
        /// Gets or sets specific contextual creation modal dropdown view selection switches.
        /// </summary>
        public bool IsCutomerListVisibleForAddOrder
        {
            get { return this.isCutomerListVisibleForAddOrder; }
            set { this.isCutomerListVisibleForAddOrder = value; this.OnPropertyChanged("IsCutomerListVisibleForAddOrder"); }
        }

        /// <summary>
        /// Gets or sets assigned branch structures utilized across view edit operations.
        /// </summary>
        public ObservableCollection<LocationList> BranchesListForEdit
        {
            // Creates an empty collection on first read without raising a notice.
            // GetEditorderByBranchId can therefore Add locations into it without a null check.
            // Adding never clears it, so existing entries stay in place.
            get { return this.branchesListForEdit ?? (this.branchesListForEdit = new ObservableCollection<LocationList>()); }
            set { this.branchesListForEdit = value; this.OnPropertyChanged("BranchesListForEdit"); }
        }

        /// <summary>
        /// Gets or sets the main system bound branch configuration datasource array.
        /// </summary>
        public ObservableCollection<Branches> BranchList
        {
            get { return this.branchList; }
            set { this.branchList = value; this.OnPropertyChanged("BranchList"); }
        }

        /// <summary>
        /// Gets or sets active loaded structural evaluation mapping definitions for containers.
        /// </summary>
        public List<CompanyContainersList> CompanyContainersList
        {
            get { return this.companyContainersList; }
            set { this.companyContainersList = value; this.OnPropertyChanged("CompanyContainersList"); }
        }

        /// <summary>
        /// Gets or sets active loaded structural evaluation mapping definitions for departments.
        /// </summary>
        public List<DepartmentList> CompanyDepartmentList
        {
            // CompanyDepartmentList feeds CompanyDepartmentSelected in the container popup, while
            // DepartmentList feeds DepartmentSelected for the order itself.
            // ContainerAndDepartmentList fills both from one response, but as two separate
            // collections.
            get { return this.companyDepartmentList; }
            set { this.companyDepartmentList = value; this.OnPropertyChanged("CompanyDepartmentList"); }
        }

        /// <summary>
        /// Gets or sets transient temporary raw backing track configuration elements list.
        /// </summary>
        public List<string> StartTimeLst1
        {
            get { return this.startTimeLst1; }
            set { this.startTimeLst1 = value; this.OnPropertyChanged("StartTimeLst1"); }
        }

        /// <summary>
        /// Gets or sets the active list of departments available, either for the record of company and admins.
        /// </summary>
        public ObservableCollection<DepartmentList> DepartmentList
        {
            get { return this.departmentList; }
            set { this.departmentList = value; this.OnPropertyChanged("DepartmentList"); }
        }

        /// <summary>
        /// Gets or sets the active collection holding individual mapped configuration item laying elements view objects.
        /// </summary>
        public ObservableCollection<ContainerItems> ContainerItemsLst
        {
            // The loaders and the duplicate merge in CommandAddNewContainer replace the whole
            // collection. The setter's notice is what lets the view see a new instance. Add and
            // Remove on the current instance are reported by ObservableCollection itself.
            get { return this.containerItemsLst; }
            set { this.containerItemsLst = value; this.OnPropertyChanged("ContainerItemsLst"); }
        }

        /// <summary>
        /// Gets or sets List Items to Show Start Time.
        /// </summary>
        public ObservableCollection<string> StartTimeLst
        {
            // The OrderDate setter and GetEditorderByBranchId clear and refill this same instance,
            // whereas BindStartEndTime assigns a new one through this setter.
            get { return this.startTimeLst; }
            set { this.startTimeLst = value; this.OnPropertyChanged("StartTimeLst"); }
        }

        /// <summary>
        /// Gets or sets List Items to Show End Time.
        /// </summary>
        public ObservableCollection<string> EndTimeLst
        {
            // StartTimeSelected rebuilds this from the chosen start slot, so the end choices
            // follow whatever start time was last set.
            get { return this.endTimeLst; }
            set { this.endTimeLst = value; this.OnPropertyChanged("EndTimeLst"); }
        }

        /// <summary>
        /// Gets or sets Customer ID.
        /// </summary>
        public int CustomerID { get; set; }

        /// <summary>
        /// Gets or sets Customer.
        /// </summary>
        public string Customer
        {
            get
            {
                return this.customer;
            }

            set
            {
                this.customer = value;
                this.OnPropertyChanged("Customer");
            }
        }

        /// <summary>
        /// Gets or sets Customer Selected.
        /// </summary>
        public CompaniesList CustomerSelected
        {
            get { return this.customerSelected; }
            // Raises the notice first and then reloads only when the chosen company differs from
            // companyID. For example, with companyID 0, choosing a company whose Value is 12 sets
            // companyID to 12; choosing 12 again does nothing.
            set
            {
                this.customerSelected = value;
                this.OnPropertyChanged("CustomerSelected");
                if (this.CustomerSelected != null)
                {
                    if (this.CustomerSelected.Value != this.companyID)
                    {
                        // Updating companyID here is what suppresses the repeat reload.
                        // GetEditOrder also writes companyID directly, without going through this
                        // setter, for the same reason.
                        this.companyID = this.CustomerSelected.Value.Value;
                        // Containers and departments are only reloaded on the create page. On the
                        // edit page, picking a customer only updates companyID.
                        if (EditCustomerOrder.PageType == 1)
                        {
                            // GetContainerAndDepartmentList is async void, so the setter returns
                            // before the lists arrive and IsLoading covers the wait.
                            this.GetContainerAndDepartmentList(this.CustomerSelected.Value.Value);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets Customer Selected For Add Order.
        /// </summary>
        public CompanyDetails CustomerSelectedForAddOrder
        {
            get
            {
                return this.customerSelectedForAddOrder;
            }

            set
            {
                // Unlike CustomerSelected, this reloads on both page types whenever the converted
                // Value differs from companyID. It shares companyID with CustomerSelected, so
                // switching between the two pickers counts as a change.
                this.customerSelectedForAddOrder = value;
                this.OnPropertyChanged("CustomerSelectedForAddOrder");
                if (this.CustomerSelectedForAddOrder != null)
                {
                    // Value is run through Convert.ToInt32 on every comparison and call, so
                    // whatever type CompanyDetails.Value has must convert to an int.
                    if (Convert.ToInt32(this.CustomerSelectedForAddOrder.Value) != this.companyID)
                    {
                        this.companyID = Convert.ToInt32(this.CustomerSelectedForAddOrder.Value);
                        this.GetContainerAndDepartmentList(Convert.ToInt32(this.CustomerSelectedForAddOrder.Value));
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets Branch Selected For Edit.
        /// </summary>
        public LocationList BranchSelectedForEdit
        {
            get { return this.branchSelectedForEdit; }
            set
            {
                this.branchSelectedForEdit = value;
                // Converts the branch's value into LocationId before starting the customer load,
                // because GetCompanyDetailsByLoctaionId reads LocationId.
                this.LocationId = Convert.ToInt32(this.branchSelectedForEdit.value);
                // The returned task is not awaited. CustomerListForAddOrder is replaced later,
                // when the request finishes, and the notice below is raised before that.
                this.GetCompanyDetailsByLoctaionId().ConfigureAwait(true);
                this.OnPropertyChanged("BranchSelectedForEdit");
            }
        }

        /// <summary>
        /// Gets or sets Branch Selected.
        /// </summary>
        public Branches BranchSelected
        {
            get
            {
                return this.branchSelected;
            }

            set
            {
                this.branchSelected = value;
                // Same order as BranchSelectedForEdit: LocationId is set before
                // GetCompanyDetailsByLoctaionId starts, because the call reads it. The task runs
                // on without the setter waiting.
                this.LocationId = Convert.ToInt32(this.BranchSelected.Value);
                // This is the SuperAdmin path to a customer list: the branch choice fills
                // CustomerListForAddOrder, and choosing from that list then loads containers and
                // departments.
                this.GetCompanyDetailsByLoctaionId().ConfigureAwait(true);
                this.OnPropertyChanged("BranchSelected");
            }
        }

        /// <summary>
        /// Gets or sets Company Containers Selected.
        /// </summary>
        public CompanyContainersList CompanyContainersSelected
        {
            get
            {
                return this.companyContainersSelected;
            }

            set
            {
                this.companyContainersSelected = value;
                this.OnPropertyChanged("CompanyContainersSelected");
            }
        }

        /// <summary>
        /// Gets or sets Company Department Selected.
        /// </summary>
        public DepartmentList CompanyDepartmentSelected
        {
            get
            {
                return this.companyDepartmentSelected;
            }

            set
            {
                // Used by the add-container popup. It does not touch DepartmentId, which only
                // DepartmentSelected writes, so it has no effect on the department sent with the
                // order.
                this.companyDepartmentSelected = value;
                this.OnPropertyChanged("CompanyDepartmentSelected");
            }
        }

        /// <summary>
        /// Gets or sets Department Name.
        /// </summary>
        public string DepartmentName
        {
            get
            {
                return this.departmentName;
            }

            set
            {
                // On the edit page, CheckValidation requires this to be non-empty instead of
                // checking DepartmentSelected.
                this.departmentName = value;
                this.OnPropertyChanged("DepartmentName");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether Is Department For Add.
        /// </summary>
        public bool IsDepartmentForAdd
        {
            get
            {
                return this.isDepartmentForAdd;
            }

            set
            {
                this.isDepartmentForAdd = value;
                this.OnPropertyChanged("IsDepartmentForAdd");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether Is Department For Edit.
        /// </summary>
        public bool IsDepartmentForEdit
        {
            get
            {
                return this.isDepartmentForEdit;
            }

            set
            {
                this.isDepartmentForEdit = value;
                this.OnPropertyChanged("IsDepartmentForEdit");
            }
        }

        /// <summary>
        /// Gets or sets Department.
        /// </summary>
        public DepartmentList Department
        {
            get
            {
                return this.department;
            }

            set
            {
                this.department = value;
                this.OnPropertyChanged("Department");
            }
        }

        /// <summary>
        /// Gets or sets Department ID.
        /// </summary>
        public int? DepartmentId { get; set; }

        /// <summary>
        /// Gets or sets Department Selected.
        /// </summary>
        public DepartmentList DepartmentSelected
        {
            get { return this.departmentSelected; }
            set
            {
                // DepartmentId is what CommandAddUpdateOrder sends as DepartmentID. Setting null
                // keeps the previous DepartmentId, because the copy below only runs for a non-null
                // selection.
                this.departmentSelected = value;
                this.OnPropertyChanged("DepartmentSelected");
                if (this.DepartmentSelected != null)
                {
                    this.DepartmentId = this.DepartmentSelected.Value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the container quantity.
        /// </summary>
        public int ContainerCount
        {
            get
            {
                return this.containerCount;
            }

            set
            {
                // CommandAddNewContainer accepts 1 or more. Zero and negative values each give
                // their own alert, and CommandPopupAddCont resets the count to 0.
                this.containerCount = value;
                this.OnPropertyChanged("ContainerCount");
            }
        }

        /// <summary>
        /// Gets or sets Container List Height.
        /// </summary>
        public int ContainerListHeight
        {
            get
            {
                return this.containerListHeight;
            }

            set
            {
                // The add, remove and load paths set this to 60 per row plus 50. For example, 4
                // rows give 290.
                this.containerListHeight = value;
                this.OnPropertyChanged("ContainerListHeight");
            }
        }

        /// <summary>
        /// Gets or sets End Time Selected.
        /// </summary>
        public string EndTimeSelected
        {
            get
            {
                return this.endTimeSelected;
            }

            set
            {
                // Loaders assign this right after StartTimeSelected. That overrides any first-slot
                // pick the StartTimeSelected setter made, so the saved end time is kept.
                this.endTimeSelected = value;
                this.OnPropertyChanged("EndTimeSelected");
            }
        }

        /// <summary>
        /// Gets or sets Add Edit Order Note.
        /// </summary>
        public string AddEditOrderNote
        {
            get { return this.addEditOrderNote; }
            set { this.addEditOrderNote = value; this.OnPropertyChanged("AddEditOrderNote"); }
        }

        /// <summary>
        /// Gets or sets Start Time Selected.
        /// </summary>
        public string StartTimeSelected
        {
            get => startTimeSelected;
            set
            {
                try
                {
                    // The value is stored before the list rebuild, so startTimeSelected is already
                    // set when GetTimeSlotsEnd reads it.
                    this.startTimeSelected = value;
                    // Null or empty clears nothing and leaves EndTimeLst and the counter
                    // untouched.
                    if (!string.IsNullOrEmpty(startTimeSelected))
                    {
                        // Clearing the same instance, instead of assigning a new collection, lets
                        // a bound picker update through collection change events.
                        EndTimeLst.Clear();
                        foreach (var item in Utility.GetTimeSlotsEnd(startTimeSelected))
                        {
                            EndTimeLst.Add(item);
                        }

                        if (EndTimeLst != null)
                        {
                            // After the first two non-empty assignments, each new start time
                            // selects the first end slot. The first two leave EndTimeSelected as
                            // the caller or loader sets it.
                            if (IsFirstLoad == true)
                            {
                                // If GetTimeSlotsEnd returned nothing, indexing slot 0 throws. The
                                // catch below records the error, and the notice is still raised.
                                EndTimeSelected = EndTimeLst[0];
                            }
                            else
                            {
                                // Counter trace with i starting at 0: first set makes i 1; second
                                // set finds i at 1, turns IsFirstLoad on and makes i 2; third set
                                // takes the true branch and picks EndTimeLst[0].
                                if (this.i >= 1)
                                {
                                    IsFirstLoad = true;
                                }

                                this.i++;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Errors are reported to App Center Crashes instead of being rethrown, so a
                    // failure here does not stop the binding that set the property.
                    Crashes.TrackError(ex);
                }

                // Sits outside the try, so the view is told of the new value even when rebuilding
                // the end list failed.
                OnPropertyChanged("StartTimeSelected");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether Is Loading.
        /// </summary>
        public bool IsLoading
        {
            get
            {
                return this.isLoading;
            }

            set
            {
                this.isLoading = value;
                this.OnPropertyChanged("IsLoading");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether Is Add New Container.
        /// </summary>
        public bool IsAddNewContainer
        {
            get
            {
                return this.isAddNewContainer;
            }

            set
            {
                this.isAddNewContainer = value;
                this.OnPropertyChanged("IsAddNewContainer");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether Is First Load.
        /// </summary>
        public bool IsFirstLoad
        {
            get
            {
                return this.isFirstLoad;
            }

            set
            {
                // Starts false. The StartTimeSelected setter turns it on by itself on the second
                // non-empty start time.
                this.isFirstLoad = value;
                this.OnPropertyChanged("IsFirstLoad");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether Is Date FirstLoad.
        /// </summary>
        public bool IsDateFirstLoad
        {
            get
            {
                return this.isDateFirstLoad;
            }

            set
            {
                this.isDateFirstLoad = value;
                this.OnPropertyChanged("IsDateFirstLoad");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether Is Date Issue.
        /// </summary>
        public bool IsDateIssue
        {
            get
            {
                return this.isDateIssue;
            }

            set
            {
                this.isDateIssue = value;
                this.OnPropertyChanged("IsDateIssue");
            }
        }

        /// <summary>
        /// Gets or sets Date Time local.
        /// </summary>
        public DateTime DateTimelocal
        {
            get
            {
                return this.dateTimelocal;
            }

            set
            {
                // Mirrors OrderDate, because the OrderDate setter copies into it after every
                // assignment. Loaders that set it first just get the same value written again.
                this.dateTimelocal = value;
                this.OnPropertyChanged("DateTimelocal");
            }
        }

        /// <summary>
        /// Gets or sets Order Date.
        /// </summary>
        public DateTime OrderDate
        {
            get
            {
                return this.orderDate;
            }

            set
            {
                // Sets the selected order date and refreshes the start times
                try
                {
                    // The new date is stored before the slot refresh, so a failed refresh still
                    // leaves the date changed.
                    this.orderDate = value;
                    // Only the create page regenerates start slots from the date. On the edit
                    // page, GetEditorderByBranchId builds them from the saved start time instead.
                    if (EditCustomerOrder.PageType == 1)
                    {
                        // Refills the existing collection instead of replacing it. This is also
                        // how a loaded order's date resets the start choices on the create page.
                        this.StartTimeLst.Clear();
                        foreach (var item in Utility.GetTimeSlotsStart(this.orderDate.Date))
                        {
                            this.StartTimeLst.Add(item);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Crashes.TrackError(ex);
                }

                this.OnPropertyChanged(nameof(OrderDate));
                // Runs after the notice and outside the try, so DateTimelocal follows every
                // assignment, including one whose slot refresh threw.
                this.DateTimelocal = this.OrderDate;
            }
        }

        /// <summary>
        /// Gets or sets Back Button Command.
        /// </summary>
        public Command BackCommand
        {
            get
            {
                return this.commandBack ?? (this.commandBack = new Command(() =>
                {
                    // The pop is not awaited, so the command returns before the navigation
                    // finishes.
                    Microsoft.Maui.Controls.Application.Current.MainPage.Navigation.PopAsync();
                }));
            }
        }

        /// <summary>
        /// Gets or sets Remove Container Command.
        /// </summary>
        public Command CommandRemove
        {
            get
            {
                // The parameter is the row to remove. Each ContainerItems gets this same command
                // as its RemoveCommand, and the row passes itself when invoked.
                return this.commandRemove ?? (this.commandRemove = new Command(async (object req) =>
                {
                    // Removes a container from the list after user confirmation
                    try
                    {
                        if (req != null)
                        {
                            // A non-ContainerItems argument makes the cast throw, and the catch
                            // below records the error.
                            var containerItems = (ContainerItems)req;
                            // The confirmation text is built by replacing "*" in
                            // MAS.KeyConfirmation with the container's name.
                            string confimationText = MAS.KeyConfirmation.Replace("*", containerItems.CompanyContainer);
                            var result = await Microsoft.Maui.Controls.Application.Current.MainPage.DisplayAlert(string.Empty, confimationText, MAS.YesText, MAS.TextCancel);
                            // Only a confirmed dialog removes the row. Cancel leaves the list and
                            // its height unchanged.
                            if (result)
                            {
                                this.ContainerItemsLst.Remove(containerItems);
                                // Recomputed from the new count: removing one of 3 rows gives 2 ×
                                // 60 + 50 = 170.
                                this.ContainerListHeight = (this.ContainerItemsLst.Count * 60) + 50;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Crashes.TrackError(ex);
                    }
                }));
            }
        }

        /// <summary>
        /// Gets or sets Add New Single Container Command.
        /// </summary>
        public Command CommandAddNewContainer
        {
            get
            {
                return this.commandAddNewContainer ?? (this.commandAddNewContainer = new Command(() =>
                {
                    // Add New Container
                    try
                    {
                        // Both a container and a department must be chosen. With a container but
                        // no department, neither this branch nor the null-container branch below
                        // matches, and the command does nothing.
                        if (this.CompanyContainersSelected != null && this.CompanyDepartmentSelected != null)
                        {
                            // Counts of 1 and up are accepted. Zero gets the MAS.KeyEnterContainer
                            // prompt and negatives get the literal message below.
                            if (this.ContainerCount >= 1)
                            {
                                // New rows start with OrderContainerID 0 and Pieces 0, take the
                                // page's OrderId and share CommandRemove.
                                var fAddItems = new ContainerItems
                                {
                                    OrderID = Convert.ToInt32(EditCustomerOrder.OrderId),
                                    OrderContainerID = 0,
                                    CompanyContainerID = Convert.ToInt32(this.CompanyContainersSelected.Value),
                                    CompanyContainer = this.CompanyContainersSelected.Text,
                                    ContainerDepartmentID = Convert.ToInt32(this.CompanyDepartmentSelected.Value),
                                    ContainerDepartment = this.CompanyDepartmentSelected.Text,
                                    Count = this.ContainerCount,
                                    Pieces = 0,
                                    RemoveCommand = this.CommandRemove,
                                };

                                // A row is a duplicate when both the container ID and the
                                // department ID match. The same container under another department
                                // becomes its own row.
                                var duplicate = this.ContainerItemsLst.Where(x => x.CompanyContainerID == Convert.ToInt32(this.CompanyContainersSelected.Value)
                                && x.ContainerDepartmentID == Convert.ToInt32(this.CompanyDepartmentSelected.Value)).FirstOrDefault();
                                if (duplicate != null)
                                {
                                    // Merging adds the new count to the existing row, so a row (5,
                                    // 2) with Count 3 plus an entry of 4 gives Count 7. The
                                    // rebuilt collection is assigned through the setter so the
                                    // whole list is re-announced.
                                    var oldList = this.ContainerItemsLst;
                                    this.ContainerItemsLst = new ObservableCollection<ContainerItems>();
                                    foreach (var item in oldList)
                                    {
                                        if (item.CompanyContainerID == duplicate.CompanyContainerID
                                        && item.ContainerDepartmentID == duplicate.ContainerDepartmentID)
                                        {
                                            item.Count = item.Count + this.ContainerCount;
                                        }

                                        this.ContainerItemsLst.Add(item);
                                    }

                                    // No height update is needed here, because merging keeps the
                                    // row count the same. The popup toggle closes it just as in
                                    // the add branch.
                                    this.IsAddNewContainer = !this.IsAddNewContainer;
                                }
                                else
                                {
                                    this.ContainerItemsLst.Add(fAddItems);
                                    // One more row, so the height grows by 60. For example, 2 rows
                                    // become 3 and the height becomes 230.
                                    this.ContainerListHeight = (this.ContainerItemsLst.Count * 60) + 50;
                                    // Toggling rather than setting false works because this
                                    // command only runs while the popup is open.
                                    this.IsAddNewContainer = !this.IsAddNewContainer;
                                }
                            }
                            else if (this.ContainerCount < 0)
                            {
                                Utility.AlertMethod(string.Empty, "Please enter valid Container Count");
                            }
                            else
                            {
                                Utility.AlertMethod(string.Empty, MAS.KeyEnterContainer);
                            }
                        }
                        else if (this.CompanyContainersSelected == null)
                        {
                            Utility.AlertMethod(string.Empty, MAS.KeySelectContainer);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any conversion failure on the selected Values ends up here and adds
                        // nothing.
                        Crashes.TrackError(ex);
                    }
                }));
            }
        }

        /// <summary>
        /// Gets or sets Cancel Add New Container Popup.
        /// </summary>
        public Command CommandPopupAddCont
        {
            get
            {
                // The same command both opens and closes the popup, because it flips
                // IsAddNewContainer. Each run starts the form over with no container and a count
                // of 0.
                return this.commandPopupAddCont ?? (this.commandPopupAddCont = new Command(() =>
                {
                    // Popup Show And Close
                    this.CompanyContainersSelected = null;

                    // Finds the department in CompanyDepartmentList with the same Value again, so
                    // the picker gets an instance from its current list after that list was
                    // replaced. If no match is found, FirstOrDefault gives null.
                    if (this.CompanyDepartmentSelected != null && this.CompanyDepartmentList != null)
                    {
                        this.CompanyDepartmentSelected = this.CompanyDepartmentList.Where(x => x.Value == this.CompanyDepartmentSelected.Value).FirstOrDefault();
                    }
                    else
                    {
                        this.CompanyDepartmentSelected = null;
                    }

                    // Resetting to 0 means the user must enter a count again before
                    // CommandAddNewContainer will accept it.
                    this.ContainerCount = 0;
                    // Runs whether or not a department was kept.
                    this.IsAddNewContainer = !this.IsAddNewContainer;
                }));
            }
        }

        /// <summary>
        /// Gets or sets Add New Order Command.
        /// </summary>
        public Command CommandAddUpdateOrder
        {
            get
            {
                return this.commandAddUpdateOrder ?? (this.commandAddUpdateOrder = new Command(async (object req) =>
                {
                    // Add And Update Order.
                    try
                    {
                        // The form is checked before anything is sent; an order for today also
                        // needs enough of the day left.
                        if (!this.CheckValidation() || (this.OrderDate.Date == DateTime.Now.Date && !this.CheckDate()))
                        {
                            // Stops before any request when a required field is missing or when a
                            // same-day order leaves too little of the day. Both checks show their
                            // own alert.
                            return;
                        }

                        var addOrderRequest = new AddOrderRequest();
                        // Uses the static OrderId for both pages. On the create page, it is
                        // whatever value EditCustomerOrder holds.
                        addOrderRequest.OrderID = Convert.ToInt32(EditCustomerOrder.OrderId);
                        // Round-trips through the current culture's short date string, so the time
                        // part becomes midnight, for example 14:35 on a date becomes 00:00 on that
                        // date.
                        addOrderRequest.OrderDate = Convert.ToDateTime(this.OrderDate.ToShortDateString());
                        addOrderRequest.StartTime = this.StartTimeSelected;
                        addOrderRequest.EndTime = this.EndTimeSelected;
                        // The company ID comes from the picker that was shown: on the create page,
                        // "Comp" users pick from CustomerList and others from
                        // CustomerListForAddOrder; the edit page always uses CustomerSelected.
                        // CheckValidation checks the same picker, so these are non-null here.
                        if (EditCustomerOrder.PageType == 1)
                        {
                            if (Preferences.Get("LoginType", string.Empty) == "Comp")
                            {
                                addOrderRequest.CompanyID = Convert.ToInt32(this.CustomerSelected.Value);
                            }
                            else
                            {
                                addOrderRequest.CompanyID = Convert.ToInt32(this.CustomerSelectedForAddOrder.Value);
                            }
                        }
                        else
                        {
                            addOrderRequest.CompanyID = Convert.ToInt32(this.CustomerSelected.Value);
                        }

                        // DepartmentId comes from DepartmentSelected. It can still hold an earlier
                        // choice if the selection was later set to null.
                        addOrderRequest.DepartmentID = this.DepartmentId;
                        addOrderRequest.Note = this.AddEditOrderNote;

                        // An order with no container rows is refused with MAS.KeyContCount, after
                        // validation has already passed.
                        if (this.ContainerItemsLst != null && this.ContainerItemsLst.Count > 0)
                        {
                            // Copies each row into a plain OrderItem, field by field, so
                            // RemoveCommand and any other view-only members stay out of the
                            // request.
                            var items = new List<OrderItem>();
                            foreach (var item in ContainerItemsLst)
                            {
                                var orderItem = new OrderItem();
                                orderItem.OrderID = item.OrderID;
                                orderItem.CompanyContainer = item.CompanyContainer;
                                orderItem.CompanyContainerID = item.CompanyContainerID;
                                orderItem.ContainerDepartment = item.ContainerDepartment;
                                orderItem.ContainerDepartmentID = item.ContainerDepartmentID;
                                orderItem.Count = item.Count;
                                orderItem.Pieces = item.Pieces;
                                orderItem.OrderContainerID = item.OrderContainerID;
                                items.Add(orderItem);
                            }

                            addOrderRequest.Items = items;
                        }
                        else
                        {
                            Utility.AlertMethod(string.Empty, MAS.KeyContCount);
                            return;
                        }

                        // AddUpdateOrder catches its own exceptions, so the loader is switched off
                        // again after a failed post as well.
                        this.IsLoading = true;
                        await this.AddUpdateOrder(addOrderRequest);
                        this.IsLoading = false;
                    }
                    catch (Exception ex)
                    {
                        Crashes.TrackError(ex);
                    }
                }));
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EditCustomerOrderViewModel"></see> class.
        /// </summary>
        public EditCustomerOrderViewModel()
        {
            // Constructor
            try
            {
                // Collections are created first because the StartTimeSelected and OrderDate
                // setters Clear and Add on them and would fail on null.
                this.StartTimeLst1 = new List<string>();
                this.EndTimeLst = new ObservableCollection<string>();
                this.StartTimeLst = new ObservableCollection<string>();

                this.CustomerList = new ObservableCollection<CompaniesList>();
                // Today's start slots are taken before the loads below start.
                var sTime = Utility.GetTimeSlotsStart(DateTime.Now.Date);

                // Load Start and End Time List
                _ = this.GetBranch().ConfigureAwait(true);
                // TimeBinding runs BindStartEndTime synchronously before its first await.
                // StartTimeLst and EndTimeLst are already the new collections it created when the
                // loops below run.
                _ = this.TimeBinding().ConfigureAwait(true);
                this.BranchS = Utility.BranchSelected;

                #region Bind Start Time List

                // These slots are appended after the entries BindStartEndTime already put into the
                // same StartTimeLst.
                foreach (var item in sTime)
                {
                    this.StartTimeLst.Add(item);
                }

                #endregion

                #region Bind End Time List

                // Only the edit page starts with end slots; on the create page, EndTimeLst fills
                // once a start time is chosen.
                if (EditCustomerOrder.PageType == 0)
                {
                    foreach (var item in sTime)
                    {
                        this.EndTimeLst.Add(item);
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
        }

        /// <summary>
        /// Initiates sequential async loading tasks mapping UI bindings alongside layout containers allowances.
        /// </summary>
        /// <returns>A task representing the async asynchronous loading initialization operation.</returns>
        private async Task TimeBinding()
        {
            // Must run before the loads, because the edit path refills and selects from
            // StartTimeLst, which BindStartEndTime replaces.
            this.BindStartEndTime();
            // Edit loads the saved order by branch. Create only loads container rows. Both send
            // LocationId, which the constructor leaves at 0.
            if (EditCustomerOrder.PageType == 0)
            {
                await this.GetEditorderByBranchId().ConfigureAwait(true);
            }
            else
            {
                // GetContainerList rethrows its errors, and the constructor discards this task, so
                // a failure there does not reach the constructor's catch.
                await this.GetContainerList().ConfigureAwait(true);
            }
        }

        /// <summary>
        /// Triggers loading indicator state and processes modal data structures with matching service callbacks flows.
        /// </summary>
        public async void GetData()
        {
            // async void, so callers cannot await it. The finally block makes sure IsLoading is
            // cleared even though GetEditOrder swallows its own errors.
            try
            {
                if (Utility.CheckConnection())
                {
                    this.IsLoading = true;
                    await this.GetEditOrder().ConfigureAwait(true);
                    this.IsLoading = false;
                }
                else
                {
                    Utility.AlertMethod(MAS.NetworkErrorText, MAS.NetworkErrorMessageText);
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            finally
            {
                this.IsLoading = false;
            }
        }

        /// <summary>
        /// Retrieves mapping database list constraints setup for wide scenarios filtering target options.
        /// </summary>
        /// <returns>A task representing the async asynchronous loading mapping data task.</returns>
        public async Task GetBranch()
        {
            try
            {
                if (Utility.CheckConnection())
                {
                    // Any non-null response is mapped. A response with null data throws inside the
                    // Select, and the catch records the error.
                    var response = await Utility.ServiceProvider.GetBranchForSuperAdmin();
                    if (response != null)
                    {
                        // Each entry is copied into a new Branches with only Text and Value, so
                        // the bound picker gets fresh instances and any earlier BranchSelected no
                        // longer matches by reference.
                        this.BranchList = new ObservableCollection<Branches>(response.data.Select(a => new Branches { Text = a.Text, Value = a.Value }).ToList());
                    }
                }
                else
                {
                    Utility.AlertMethod(MAS.NetworkErrorText, MAS.NetworkErrorMessageText);
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
        }

        /// <summary>
        /// Retrieves the customers of the selected branch.
        /// </summary>
        /// <returns>A task representing the async asynchronous loading mapping data task.</returns>
        public async Task GetCompanyDetailsByLoctaionId()
        {
            try
            {
                if (Utility.CheckConnection())
                {
                    // Uses the LocationId set by the branch setters or by GetEditOrder, so it must
                    // be set before this runs.
                    var response = await Utility.EmployeeOrderServiceProvider.GetCompanyListByBranchId(this.LocationId);
                    if (response != null)
                    {
                        // Replaces the list with new CompanyDetails objects.
                        // CustomerSelectedForAddOrder is not cleared, so it keeps the last company
                        // until the user picks again.
                        this.CustomerListForAddOrder = new ObservableCollection<CompanyDetails>(response.Data.Select(a => new CompanyDetails { Text = a.Text, Value = a.Value }).ToList());
                    }
                }
                else
                {
                    Utility.AlertMethod(MAS.NetworkErrorText, MAS.NetworkErrorMessageText);
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
        }

        /// <summary>
        /// Fetches existing saved container records alongside corresponding meta context lists configurations definitions.
        /// </summary>
        /// <returns>A task representing the async asynchronous loading configuration data structures.</returns>
        public async Task GetEditOrder()
        {
            try
            {
                // The outer try wraps the inner one, and both only record the error.
                try
                {
                    if (Utility.CheckConnection())
                    {
                        // Each role gets a separate path. A LoginType other than "Admin",
                        // "SuperAdmin" or "Comp" matches none of them, and nothing loads.
                        if (Preferences.Get("LoginType", string.Empty) == "Admin")
                        {
                            this.IsDepartmentForAdd = true;
                            this.IsBranchListVisible = false;
                            this.IsBranchListVisibleForAddOrder = true;
                            // Empty collections are set before the request so the view shows no
                            // stale rows while it waits. GetEditOrderData then receives both
                            // OrderId and PageType.
                            this.ContainerItemsLst = new ObservableCollection<ContainerItems>();
                            this.CompanyContainersList = new List<CompanyContainersList>();
                            this.CompanyDepartmentList = new List<DepartmentList>();
                            this.DepartmentList = new ObservableCollection<DepartmentList>();
                            var response = await Utility.EmployeeOrderServiceProvider.GetEditOrderData(EditCustomerOrder.OrderId, EditCustomerOrder.PageType);
                            if (response != null)
                            {
                                if (response.Code == 200)
                                {
                                    if (response.Data != null)
                                    {
                                        // Containers and departments for the popup come from the
                                        // same response on both page types.
                                        this.CompanyContainersList = response.Data.CompanyContainersList;
                                        this.CompanyDepartmentList = response.Data.DepartmentList;
                                        if (EditCustomerOrder.PageType == 0)
                                        {
                                            // On the edit page, missing OrderData skips the form
                                            // fill but still sets the height, which is 50 for an
                                            // empty list.
                                            if (response.Data.OrderData != null)
                                            {
                                                this.IsCutomerListVisible = true;
                                                this.IsBranchListVisible = false;
                                                this.IsBranchListVisibleForAddOrder = false;
                                                // The date is set before the start time, because the
                                                // OrderDate setter can clear StartTimeLst; a later
                                                // start selection then lands on the refreshed list.
                                                this.DateTimelocal = response.Data.OrderData.OrderDate;
                                                this.OrderDate = response.Data.OrderData.OrderDate;
                                                // This assignment runs the StartTimeSelected setter,
                                                // which rebuilds EndTimeLst. The line after then
                                                // puts back the saved end time.
                                                this.StartTimeSelected = response.Data.OrderData.StartTime;
                                                this.EndTimeSelected = response.Data.OrderData.EndTime;
                                                this.AddEditOrderNote = response.Data.OrderData.Note;
                                                if (response.Data.CompaniesList != null)
                                                {
                                                    this.CustomerList = new ObservableCollection<CompaniesList>(response.Data.CompaniesList);
                                                }
                                                else
                                                {
                                                    // With no company list returned, a single entry is
                                                    // built from the order's own company so the customer
                                                    // picker still shows it.
                                                    this.CustomerList = new ObservableCollection<CompaniesList>
                                                    {
                                                        new CompaniesList { Value = response.Data.OrderData.CompanyID, Text = response.Data.OrderData.CompanyName },
                                                    };
                                                }

                                                if (this.CustomerList != null && this.CustomerList.Count > 0)
                                                {
                                                    // companyID is written directly, without going
                                                    // through CustomerSelected, so a later pick of this
                                                    // same company does not reload containers and
                                                    // departments.
                                                    this.companyID = response.Data.OrderData.CompanyID;
                                                }

                                                if (response.Data.OrderData.Items != null && response.Data.OrderData.Items.Count > 0)
                                                {
                                                    foreach (ContainerItems item in response.Data.OrderData.Items)
                                                    {
                                                        // Rows from the server get the shared remove command
                                                        // so their delete buttons work like rows added
                                                        // locally.
                                                        item.RemoveCommand = this.CommandRemove;
                                                        this.ContainerItemsLst.Add(item);
                                                    }
                                                }
                                            }

                                            this.ContainerListHeight = (this.ContainerItemsLst.Count * 60) + 50;
                                        }
                                        else
                                        {
                                            // On the create page, the order's LocationID picks the
                                            // branch whose customers are offered. The load is
                                            // awaited so CustomerListForAddOrder is ready before
                                            // the departments are bound.
                                            this.LocationId = response.Data.OrderData.LocationID;
                                            this.IsCutomerListVisibleForAddOrder = true;
                                            await this.GetCompanyDetailsByLoctaionId();
                                            this.DepartmentList = new ObservableCollection<DepartmentList>(response.Data.DepartmentList);

                                            // Keep departmen list with first index after binding data
                                            if (this.DepartmentList != null && Convert.ToString(Preferences.Get("LoginType", string.Empty)) != "Admin")
                                            {
                                                if (this.DepartmentList.Count == 1)
                                                {
                                                    this.DepartmentSelected = this.DepartmentList.FirstOrDefault();
                                                }
                                            }
                                        }
                                    }
                                }
                                else if (response.Code == 201)
                                {
                                    // Codes 201 and 400 show the server's own message and then
                                    // leave the page.
                                    Utility.AlertMethod(MAS.AlertText, response.Message);
                                    await Microsoft.Maui.Controls.Application.Current.MainPage.Navigation.PopAsync();
                                }
                                else if (response.Code == 400)
                                {
                                    Utility.AlertMethod(MAS.AlertText, response.Message);
                                    await Microsoft.Maui.Controls.Application.Current.MainPage.Navigation.PopAsync();
                                }
                                else if (response.Code == 401)
                                {
                                    // A 401 refreshes the token. On success, the whole of
                                    // GetEditOrder runs again with the new token; otherwise
                                    // MainPage is replaced by a LoginPage, which discards the
                                    // navigation stack.
                                    if (Utility.CheckConnection())
                                    {
                                        BELVEVAN.APIServices.APIModels.ResponseModels.LoginResponse loginResponse = null;
                                        loginResponse = await Utility.ServiceProvider.RefreshToken();
                                        if (loginResponse != null)
                                        {
                                            if (loginResponse.Code == 200)
                                            {
                                                await this.GetEditOrder();
                                            }
                                            else
                                            {
                                                Microsoft.Maui.Controls.Application.Current.MainPage = new NavigationPage(new LoginPage());
                                            }
                                        }
                                        else
                                        {
                                            Microsoft.Maui.Controls.Application.Current.MainPage = new NavigationPage(new LoginPage());
                                        }
                                    }
                                    else
                                    {
                                        Utility.AlertMethod(MAS.NetworkErrorText, MAS.NetworkErrorMessageText);
                                    }
                                }
                                else
                                {
                                    // Any other code, like a null response below, shows the
                                    // generic processing text and leaves the page.
                                    Utility.AlertMethod(MAS.AlertText, MAS.ProcessingRequestText);
                                    await Microsoft.Maui.Controls.Application.Current.MainPage.Navigation.PopAsync();
                                }
                            }
                            else
                            {
                                Utility.AlertMethod(MAS.AlertText, MAS.ProcessingRequestText);
                                await Microsoft.Maui.Controls.Application.Current.MainPage.Navigation.PopAsync();
                            }
                        }
                        else if (Preferences.Get("LoginType", string.Empty) == "SuperAdmin")
                        {
                            // SuperAdmin loads no order data here. It only shows the branch and
                            // customer pickers and fetches branches, so the choices chain through
                            // BranchSelected and CustomerSelectedForAddOrder.
                            this.IsBranchListVisible = false;
                            this.IsDepartmentForAdd = true;
                            this.IsBranchListVisibleForAddOrder = true;
                            this.IsCutomerListVisibleForAddOrder = true;
                            this.IsCutomerListVisible = false;
                            await this.GetBranch();
                        }
                        else if (Preferences.Get("LoginType", string.Empty) == "Comp")
                        {
                            // Same flow as the Admin path, except that on the create page the
                            // customer comes from CustomerList, as CheckValidation and
                            // CommandAddUpdateOrder expect for "Comp".
                            this.IsDepartmentForAdd = true;
                            this.IsBranchListVisible = false;
                            this.IsBranchListVisibleForAddOrder = false;
                            this.ContainerItemsLst = new ObservableCollection<ContainerItems>();
                            this.CompanyContainersList = new List<CompanyContainersList>();
                            this.CompanyDepartmentList = new List<DepartmentList>();
                            this.DepartmentList = new ObservableCollection<DepartmentList>();
                            EditOrderResponse response = null;
                            response = await Utility.EmployeeOrderServiceProvider.GetEditOrderData(EditCustomerOrder.OrderId, EditCustomerOrder.PageType);
                            if (response != null)
                            {
                                if (response.Code == 200)
                                {
                                    if (response.Data != null)
                                    {
                                        this.CompanyContainersList = response.Data.CompanyContainersList;
                                        this.CompanyDepartmentList = response.Data.DepartmentList;
                                        if (EditCustomerOrder.PageType == 0)
                                        {
                                            if (response.Data.OrderData != null)
                                            {
                                                this.IsCutomerListVisible = true;
                                                this.IsBranchListVisible = false;
                                                this.IsBranchListVisibleForAddOrder = false;
                                                this.DateTimelocal = response.Data.OrderData.OrderDate;
                                                this.OrderDate = response.Data.OrderData.OrderDate;
                                                this.StartTimeSelected = response.Data.OrderData.StartTime;
                                                this.EndTimeSelected = response.Data.OrderData.EndTime;
                                                this.AddEditOrderNote = response.Data.OrderData.Note;
                                                if (response.Data.CompaniesList != null)
                                                {
                                                    this.CustomerList = new ObservableCollection<CompaniesList>(response.Data.CompaniesList);
                                                }
                                                else
                                                {
                                                    this.CustomerList = new ObservableCollection<CompaniesList>
                                                    {
                                                        new CompaniesList { Value = response.Data.OrderData.CompanyID, Text = response.Data.OrderData.CompanyName },
                                                    };
                                                }

                                                if (this.CustomerList != null && this.CustomerList.Count > 0)
                                                {
                                                    this.companyID = response.Data.OrderData.CompanyID;
                                                }

                                                if (response.Data.OrderData.Items != null && response.Data.OrderData.Items.Count > 0)
                                                {
                                                    foreach (ContainerItems item in response.Data.OrderData.Items)
                                                    {
                                                        item.RemoveCommand = this.CommandRemove;
                                                        this.ContainerItemsLst.Add(item);
                                                    }
                                                }
                                            }

                                            this.ContainerListHeight = (this.ContainerItemsLst.Count * 60) + 50;
                                        }
                                        else
                                        {
                                            this.LocationId = response.Data.OrderData.LocationID;
                                            this.IsCutomerListVisibleForAddOrdercompany = true;
                                            // Without a company list in the response, CustomerList
                                            // keeps whatever it already held.
                                            if (response.Data.CompaniesList != null)
                                            {
                                                this.CustomerList = new ObservableCollection<CompaniesList>(response.Data.CompaniesList);
                                            }

                                            this.DepartmentList = new ObservableCollection<DepartmentList>(response.Data.DepartmentList);

                                            // Keep departmen list with first index after binding data
                                            if (this.DepartmentList != null && Convert.ToString(Preferences.Get("LoginType", string.Empty)) != "Admin")
                                            {
                                                if (this.DepartmentList.Count == 1)
                                                {
                                                    this.DepartmentSelected = this.DepartmentList.FirstOrDefault();
                                                }
                                            }
                                        }
                                    }
                                }
                                else if (response.Code == 201)
                                {
                                    Utility.AlertMethod(MAS.AlertText, response.Message);
                                    await Microsoft.Maui.Controls.Application.Current.MainPage.Navigation.PopAsync();
                                }
                                else if (response.Code == 400)
                                {
                                    Utility.AlertMethod(MAS.AlertText, response.Message);
                                    await Microsoft.Maui.Controls.Application.Current.MainPage.Navigation.PopAsync();
                                }
                                else if (response.Code == 401)
                                {
                                    // Same 401 handling as the Admin path: refresh and rerun
                                    // GetEditOrder, or fall back to a new LoginPage.
                                    if (Utility.CheckConnection())
                                    {
                                        BELVEVAN.APIServices.APIModels.ResponseModels.LoginResponse loginResponse = null;
                                        loginResponse = await Utility.ServiceProvider.RefreshToken();
                                        if (loginResponse != null)
                                        {
                                            if (loginResponse.Code == 200)
                                            {
                                                await this.GetEditOrder();
                                            }
                                            else
                                            {
                                                Microsoft.Maui.Controls.Application.Current.MainPage = new NavigationPage(new LoginPage());
                                            }
                                        }
                                        else
                                        {
                                            Microsoft.Maui.Controls.Application.Current.MainPage = new NavigationPage(new LoginPage());
                                        }
                                    }
                                    else
                                    {
                                        Utility.AlertMethod(MAS.NetworkErrorText, MAS.NetworkErrorMessageText);
                                    }
                                }
                                else
                                {
                                    Utility.AlertMethod(MAS.AlertText, MAS.ProcessingRequestText);
                                    await Microsoft.Maui.Controls.Application.Current.MainPage.Navigation.PopAsync();
                                }
                            }
                            else
                            {
                                Utility.AlertMethod(MAS.AlertText, MAS.ProcessingRequestText);
                                await Microsoft.Maui.Controls.Application.Current.MainPage.Navigation.PopAsync();
                            }
                        }
                    }
                    else
                    {
                        // Offline: only the network alert is shown, and nothing is reset.
                        Utility.AlertMethod(MAS.NetworkErrorText, MAS.NetworkErrorMessageText);
                    }
                }
                catch (Exception ex)
                {
                    Crashes.TrackError(ex);
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
        }

        /// <summary>
        /// Retrieves individual configuration lists allocated uniquely per matching selection assignments context entries.
        /// </summary>
        /// <returns>A task representing the async asynchronous loading mapping container evaluations groups task.</returns>
        public async Task GetContainerList()
        {
            try
            {
                if (Utility.CheckConnection())
                {
                    // The list is replaced before the request, so a failed or non-200 response
                    // leaves an empty list, and the height is not updated.
                    this.ContainerItemsLst = new ObservableCollection<ContainerItems>();
                    // Sends the current LocationId, which is 0 when called from the constructor
                    // through TimeBinding.
                    var response = await Utility.EmployeeOrderServiceProvider.GetEditOrderDataByBranchId(EditCustomerOrder.OrderId, this.LocationId, EditCustomerOrder.PageType);
                    if (response != null && response.Code == 200)
                    {
                        // Rows are only copied when the order has items. Any other 200 response
                        // simply ends with the empty list.
                        if (response.Data != null && response.Data.OrderData.Items != null && response.Data.OrderData.Items.Count > 0)
                        {
                            foreach (ContainerItems item in response.Data.OrderData.Items)
                            {
                                item.RemoveCommand = this.CommandRemove;
                                this.ContainerItemsLst.Add(item);
                            }
                        }

                        this.ContainerListHeight = (this.ContainerItemsLst.Count * 60) + 50;
                    }
                }
            }
            catch (Exception)
            {
                // Errors are rethrown unchanged to the caller, unlike the other loaders, which
                // record them with Crashes.
                throw;
            }
        }

        /// <summary>
        /// Retrieves full complete structural container parameters graph relating specific specific orders branch assignments contexts tables definitions.
        /// </summary>
        /// <returns>A task representing the asynchronous loading operational block task.</returns>
        public async Task GetEditorderByBranchId()
        {
            try
            {
                if (Utility.CheckConnection())
                {
                    // IsLoading is cleared in the finally block, including after an early return
                    // from the network alert or an exception.
                    this.IsLoading = true;
                    this.ContainerItemsLst = new ObservableCollection<ContainerItems>();
                    this.CompanyContainersList = new List<CompanyContainersList>();
                    this.CompanyDepartmentList = new List<DepartmentList>();
                    this.DepartmentList = new ObservableCollection<DepartmentList>();
                    EditOrderResponse response = null;
                    EditOrderResponse editOrderResponse = await Utility.EmployeeOrderServiceProvider.GetEditOrderDataByBranchId(EditCustomerOrder.OrderId, this.LocationId, EditCustomerOrder.PageType);
                    response = editOrderResponse;
                    if (response != null)
                    {
                        if (response.Code == 200)
                        {
                            if (response.Data != null)
                            {
                                this.CompanyContainersList = response.Data.CompanyContainersList;
                                this.CompanyDepartmentList = response.Data.DepartmentList;
                                if (EditCustomerOrder.PageType == 0)
                                {
                                    // On the edit page, only a SuperAdmin sees the branch picker.
                                    if (Preferences.Get("LoginType", string.Empty) == "SuperAdmin")
                                    {
                                        this.IsBranchListVisible = true;
                                    }
                                    else
                                    {
                                        this.IsBranchListVisible = false;
                                    }

                                    this.IsDepartmentForEdit = true;
                                    this.IsBranchListVisibleForAddOrder = false;
                                    this.IsCutomerListVisible = true;
                                    this.IsCutomerListVisibleForAddOrder = false;
                                    if (response.Data.OrderData != null)
                                    {
                                        if (response.Data.OrderData.Locations != null)
                                        {
                                            foreach (LocationList item in response.Data.OrderData.Locations)
                                            {
                                                // Locations are added to the lazily created
                                                // BranchesListForEdit, so the branch match below
                                                // searches exactly these entries.
                                                this.BranchesListForEdit.Add(item);
                                            }
                                        }

                                        this.Customer = response.Data.OrderData.DepartmentName;

                                        // Get Branch By ID
                                        var getBranchById = this.BranchesListForEdit.Where(x => x.value == response.Data.OrderData.LocationID.ToString()).FirstOrDefault();
                                        if (getBranchById != null)
                                        {
                                            // Goes through the setter, which also sets LocationId
                                            // and starts reloading CustomerListForAddOrder without
                                            // awaiting it.
                                            this.BranchSelectedForEdit = getBranchById;
                                        }

                                        this.DepartmentName = response.Data.OrderData.DepartmentName;
                                        this.DateTimelocal = response.Data.OrderData.OrderDate;
                                        this.OrderDate = response.Data.OrderData.OrderDate;
                                        // On the edit page, the start slots are generated from the
                                        // saved start time string, not from the date, and replace
                                        // what BindStartEndTime and the OrderDate setter left.
                                        var sTime = Utility.GetTimeSlotsStart(response.Data.OrderData.StartTime);
                                        this.StartTimeLst.Clear();
                                        foreach (var item in sTime)
                                        {
                                            this.StartTimeLst.Add(item);
                                        }

                                        // Picks the list entry equal to the saved start time, or
                                        // null if the slots do not contain it. That null then
                                        // fails CheckValidation until a start time is chosen.
                                        this.StartTimeSelected = this.StartTimeLst.Where(x => x == response.Data.OrderData.StartTime).Select(x => x).FirstOrDefault();
                                        // Assigned after the start time so the saved end time
                                        // replaces any slot the StartTimeSelected setter picked.
                                        this.EndTimeSelected = response.Data.OrderData.EndTime;
                                        this.CustomerID = response.Data.OrderData.DepartmentID;
                                        if (response.Data.CompaniesList != null)
                                        {
                                            // Companies are appended to the existing CustomerList
                                            // instead of replacing it.
                                            foreach (CompaniesList item in response.Data.CompaniesList)
                                            {
                                                this.CustomerList.Add(item);
                                            }
                                        }

                                        // Get Company By ID
                                        var getCompanyById = this.CustomerList.Where(x => x.Value == response.Data.OrderData.CompanyID).FirstOrDefault();
                                        if (getCompanyById != null)
                                        {
                                            // On the edit page, the CustomerSelected setter only
                                            // updates companyID; it does not reload containers and
                                            // departments.
                                            this.CustomerSelected = getCompanyById;
                                        }

                                        // Awaits a 5 ms delay, letting pending work on the UI
                                        // context run before the note and department list are set.
                                        await Task.Delay(5);
                                        this.AddEditOrderNote = response.Data.OrderData.Note;

                                        this.DepartmentList = new ObservableCollection<DepartmentList>();
                                        if (response.Data.DepartmentList != null)
                                        {
                                            foreach (DepartmentList item in response.Data.DepartmentList)
                                            {
                                                this.DepartmentList.Add(item);
                                            }
                                        }

                                        // Get Department By ID
                                        this.DepartmentSelected = this.DepartmentList.Where(x => x.Value == response.Data.OrderData.DepartmentID).FirstOrDefault();

                                        if (response.Data.OrderData.Items != null && response.Data.OrderData.Items.Count > 0)
                                        {
                                            foreach (ContainerItems item in response.Data.OrderData.Items)
                                            {
                                                item.RemoveCommand = this.CommandRemove;
                                                this.ContainerItemsLst.Add(item);
                                            }
                                        }
                                    }

                                    this.ContainerListHeight = (this.ContainerItemsLst.Count * 60) + 50;
                                }
                                else
                                {
                                    // Create-page branch: the company list is replaced. If exactly
                                    // one company comes back, it is selected, and the
                                    // CustomerSelected setter loads its containers and
                                    // departments.
                                    this.CustomerList = new ObservableCollection<CompaniesList>(response.Data.CompaniesList);
                                    if (this.CustomerList != null && this.CustomerList.Count == 1)
                                    {
                                        this.CustomerSelected = this.CustomerList.FirstOrDefault();
                                    }

                                    this.DepartmentList = new ObservableCollection<DepartmentList>(response.Data.DepartmentList);

                                    // Keep departmen list with first index after binding data
                                    if (this.DepartmentList != null && Convert.ToString(Preferences.Get("LoginType", string.Empty)) != "Admin")
                                    {
                                        if (this.DepartmentList.Count == 1)
                                        {
                                            this.DepartmentSelected = this.DepartmentList.FirstOrDefault();
                                        }
                                    }
                                }
                            }
                        }
                        else if (response.Code == 201)
                        {
                            Utility.AlertMethod(MAS.AlertText, response.Message);
                            await Microsoft.Maui.Controls.Application.Current.MainPage.Navigation.PopAsync();
                        }
                        else if (response.Code == 400)
                        {
                            Utility.AlertMethod(MAS.AlertText, response.Message);
                            await Microsoft.Maui.Controls.Application.Current.MainPage.Navigation.PopAsync();
                        }
                        else if (response.Code == 401)
                        {
                            // A 401 refreshes the token and reruns this whole method. The nested
                            // call's finally and then this one's both clear IsLoading.
                            if (Utility.CheckConnection())
                            {
                                BELVEVAN.APIServices.APIModels.ResponseModels.LoginResponse loginResponse = null;
                                loginResponse = await Utility.ServiceProvider.RefreshToken();
                                if (loginResponse != null)
                                {
                                    if (loginResponse.Code == 200)
                                    {
                                        await this.GetEditorderByBranchId();
                                    }
                                    else
                                    {
                                        Microsoft.Maui.Controls.Application.Current.MainPage = new NavigationPage(new LoginPage());
                                    }
                                }
                                else
                                {
                                    Microsoft.Maui.Controls.Application.Current.MainPage = new NavigationPage(new LoginPage());
                                }
                            }
                            else
                            {
                                Utility.AlertMethod(MAS.NetworkErrorText, MAS.NetworkErrorMessageText);
                            }
                        }
                        else
                        {
                            Utility.AlertMethod(MAS.AlertText, MAS.ProcessingRequestText);
                            await Microsoft.Maui.Controls.Application.Current.MainPage.Navigation.PopAsync();
                        }
                    }
                    else
                    {
                        Utility.AlertMethod(MAS.AlertText, MAS.ProcessingRequestText);
                        await Microsoft.Maui.Controls.Application.Current.MainPage.Navigation.PopAsync();
                    }
                }
                else
                {
                    Utility.AlertMethod(MAS.NetworkErrorText, MAS.NetworkErrorMessageText);
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            finally
            {
                this.IsLoading = false;
            }
        }

        /// <summary>
        /// Checks whether an order for today still leaves at least three hours before the end of the day.
        /// </summary>
        /// <returns>Boolean representation returning valid states statuses.</returns>
        private bool CheckDate()
        {
            try
            {
                // Check that at least 3 hours remain in the current day
                bool checkDate = false;
                // Both dates are compared as strings in MAS.TextDateFormat. For any other day, the
                // result stays false, which is why CommandAddUpdateOrder only calls this for
                // today's orders.
                if (DateTime.Now.ToString(MAS.TextDateFormat) == this.orderDate.ToString(MAS.TextDateFormat))
                {
                    var now = DateTime.Now;
                    // Measures from now to 23:59:59 today. The span is negative, so its Hours and
                    // Minutes are negative too.
                    TimeSpan diff = now.Subtract(DateTime.Now.Date.AddHours(23).AddMinutes(59).AddSeconds(59));
                    // Dropping the "-" sign gives the absolute values. At 20:30:00, the span is
                    // -3:29:59, which gives Hours 3 and minute 29.
                    int Hours = Convert.ToInt32(diff.Hours.ToString().Replace("-", ""));
                    var minute = Convert.ToInt32(diff.Minutes.ToString().Replace("-", ""));
                    // With less than one full hour left, Hours is 0, and the order is rejected
                    // with the same alert as a short span.
                    if (Hours > 0)
                    {
                        Hours = (Hours * 60);
                        Hours = Hours + minute;

                        // Total minutes left, seconds ignored: 3 × 60 + 29 = 209 passes. At
                        // 21:00:00, the span is -2:59:59, which gives 179 and fails. At 20:59:59,
                        // it gives exactly 180 and passes.
                        if (Hours < 180)
                        {
                            Utility.AlertMethod(string.Empty, MAS.KeyDateValidation);
                            checkDate = false;
                        }
                        else
                        {
                            checkDate = true;
                        }
                    }
                    else
                    {
                        Utility.AlertMethod(string.Empty, MAS.KeyDateValidation);
                        checkDate = false;
                    }
                }

                return checkDate;
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
                // Any error counts as invalid, so the order is not sent.
                return false;
            }
        }

        /// <summary>
        /// Fills the start time list with the time slots for the rest of the current day.
        /// </summary>
        public void BindStartEndTime()
        {
            // Bind Start And End Time.
            try
            {
                // Assigns new collections through the setters, so anything bound to the old
                // instances receives a change notice. EndTimeLst is left empty here.
                this.EndTimeLst = new ObservableCollection<string>();
                this.StartTimeLst = new ObservableCollection<string>();

                // The "h:mm tt" pattern uses the current culture's AM/PM designators, and
                // GetTimeSlots receives these strings, not DateTime values.
                var minus120 = DateTime.Now.ToString("h:mm tt");
                var minusMin = minus120;
                var toTimeMin = DateTime.Now.Date.AddHours(23).AddMinutes(59).AddSeconds(59).ToString("h:mm tt");
                var sTime = Utility.GetTimeSlots(minusMin, toTimeMin);

                // Starts 150 minutes from now. Late in the day this string wraps past midnight;
                // for example, 10:30 PM gives 1:00 AM.
                var plus120 = DateTime.Now.AddMinutes(150).ToString("h:mm tt");
                var plusMin = plus120;
                var toTimePlus = DateTime.Now.Date.AddHours(23).AddMinutes(59).AddSeconds(59).ToString("h:mm tt");
                var pTime = Utility.GetTimeSlots(plusMin, toTimePlus);

                // The slots from now come first, then the slots from 150 minutes ahead, all in the
                // single StartTimeLst.
                foreach (var item in sTime)
                {
                    this.StartTimeLst.Add(item);
                }

                foreach (var item1 in pTime)
                {
                    this.StartTimeLst.Add(item1);
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
        }

        /// <summary>
        /// Checks input validation criteria ensuring common inputs fields parameters aren't blank prior submission step action sequences.
        /// </summary>
        /// <returns>Returns true if valid without restrictions issues.</returns>
        public bool CheckValidation()
        {
            bool flag = true;
            try
            {
                var lst = new List<string>();
                lst.Clear();

                // Conditions For Edit.
                if (EditCustomerOrder.PageType == 0)
                {
                    if (this.CustomerSelected == null)
                    {
                        lst.Add(MAS.TextCustomer);
                    }
                }
                else
                {
                    // A "Comp" login picks its customer from CustomerList, as CommandAddUpdateOrder reads it.
                    if ((Preferences.Get("LoginType", string.Empty) == "Comp" ? this.CustomerSelected : (object)this.CustomerSelectedForAddOrder) == null)
                    {
                        lst.Add(MAS.TextCustomer);
                    }
                }

                if (EditCustomerOrder.PageType == 0)
                {
                    if (string.IsNullOrEmpty(this.DepartmentName))
                    {
                        lst.Add(MAS.TextDepartment);
                    }
                }
                else
                {
                    if (this.DepartmentSelected == null)
                    {
                        lst.Add(MAS.TextDepartment);
                    }
                }

                // Only null counts as missing here, so an empty string passes.
                if (this.StartTimeSelected == null)
                {
                    lst.Add(MAS.TextStartTime);
                }

                if (this.EndTimeSelected == null)
                {
                    lst.Add(MAS.TextEndTime);
                }

                if (lst.Count > 0)
                {
                    flag = false;

                    // Joins the missing labels with commas and puts "&" before the last one: for
                    // labels A, B, C the result is "A, B & C"; a single label A gives just "A".
                    string errorMessage = string.Join(", ", lst.Take(lst.Count - 1)) + (lst.Count <= 1 ? "" : " & ") + lst.LastOrDefault();
                    Utility.AlertMethod(MAS.AlertText, MAS.PleaseSelectText + " " + errorMessage + ".");
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }

            return flag;
        }

        /// <summary>
        /// Sends the new or updated order to the server and navigates according to the result.
        /// </summary>
        /// <param name="addOrderRequest">Transaction serialized structural input package parameter variables.</param>
        /// <returns>A task agent loading mapping operational handling response variables.</returns>
        public async Task AddUpdateOrder(AddOrderRequest addOrderRequest)
        {
            // Add Update Order
            try
            {
                if (Utility.CheckConnection())
                {
                    AddUpdateOrderResponse response = null;
                    // PageType tells the service whether to create or update.
                    response = await Utility.EmployeeOrderServiceProvider.AddUpdateOrder(addOrderRequest, EditCustomerOrder.PageType);
                    if (response != null)
                    {
                        if (response.Code == 200)
                        {
                            // The success text depends on the page. Only creation navigates
                            // afterwards; after an update, the user stays on the edit page.
                            if (EditCustomerOrder.PageType == 1)
                            {
                                Utility.AlertMethod(string.Empty, MAS.OrderCreatedSuccessfully);
                            }
                            else
                            {
                                Utility.AlertMethod(string.Empty, MAS.OrderUpdatedSuccessfully);
                            }

                            if (EditCustomerOrder.PageType == 1)
                            {
                                // Each role gets its own dashboard as a new NavigationPage root,
                                // which clears the back stack. Any other LoginType value stays on
                                // the page.
                                switch (Preferences.Get("LoginType", string.Empty))
                                {
                                    case "Admin":
                                        Microsoft.Maui.Controls.Application.Current.MainPage = new NavigationPage(new BranchAdminDashboard());
                                        break;
                                    case "SuperAdmin":
                                        Microsoft.Maui.Controls.Application.Current.MainPage = new NavigationPage(new SuperAdminDashboard());
                                        break;
                                    case "Comp":
                                        Microsoft.Maui.Controls.Application.Current.MainPage = new NavigationPage(new Dashboard());
                                        break;
                                }
                            }
                        }
                        else if (response.Code == 401 && (await Utility.ServiceProvider.RefreshToken())?.Code == 200)
                        {
                            await this.AddUpdateOrder(addOrderRequest);
                        }
                        else
                        {
                            // Any other response code shows the generic processing message and
                            // keeps the page, so the entered data stays.
                            Utility.AlertMethod(MAS.AlertText, MAS.ProcessingRequestText);
                        }
                    }
                    else
                    {
                        Utility.AlertMethod(MAS.AlertText, MAS.ProcessingRequestText);
                    }
                }
                else
                {
                    // Offline gives the generic processing text here, not the network alert the
                    // loaders show.
                    Utility.AlertMethod(MAS.AlertText, MAS.ProcessingRequestText);
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
        }

        /// <summary>
        /// Handle getting the container and department attached with the company behind onsetup actions layers structures.
        /// </summary>
        /// <param name="customerID">Unique identifier references profile variables id.</param>
        public async void GetContainerAndDepartmentList(int customerID)
        {
            // async void so property setters can start the load without awaiting it.
            // ContainerAndDepartmentList catches its own errors.
            await this.ContainerAndDepartmentList(customerID);
        }

        /// <summary>
        /// Loads the containers and departments of the given customer.
        /// </summary>
        /// <param name="customerID">Unique reference matrix record variable profile customer index id number.</param>
        public async Task ContainerAndDepartmentList(int customerID)
        {
            // Set outside the try, and cleared at the end after the catch, so an exception still
            // switches the loader off.
            this.IsLoading = true;
            try
            {
                if (Utility.CheckConnection())
                {
                    // Both requests are awaited one after the other, before either result is used.
                    // A 401 on either one makes the retry send both again.
                    CompanyContainerListResponse containersResponse = await Utility.EmployeeOrderServiceProvider.GetCompanyContainerList(customerID);
                    CompanyDepartmentListResponse departmentResponse = await Utility.EmployeeOrderServiceProvider.GetCompanyDepartmentList(customerID);

                    if (containersResponse != null)
                    {
                        if (containersResponse.code == 200)
                        {
                            // Copies the data into a new list, so the picker's source is replaced
                            // as a whole.
                            this.CompanyContainersList = new List<CompanyContainersList>(containersResponse.data);
                        }
                        else if (containersResponse.code == 401)
                        {
                            if (Utility.CheckConnection())
                            {
                                BELVEVAN.APIServices.APIModels.ResponseModels.LoginResponse loginResponse = null;
                                loginResponse = await Utility.ServiceProvider.RefreshToken();
                                if (loginResponse != null)
                                {
                                    if (loginResponse.Code == 200)
                                    {
                                        // After a successful refresh, the whole method runs again,
                                        // and this call returns without handling the department
                                        // response. The nested run clears IsLoading itself.
                                        await this.ContainerAndDepartmentList(customerID);
                                        return;
                                    }
                                    else
                                    {
                                        // After switching to the login page, the method still goes
                                        // on to the department response below.
                                        Microsoft.Maui.Controls.Application.Current.MainPage = new NavigationPage(new LoginPage());
                                    }
                                }
                                else
                                {
                                    Microsoft.Maui.Controls.Application.Current.MainPage = new NavigationPage(new LoginPage());
                                }
                            }
                            else
                            {
                                Utility.AlertMethod(MAS.NetworkErrorText, MAS.NetworkErrorMessageText);
                            }
                        }
                    }

                    if (departmentResponse != null)
                    {
                        if (departmentResponse.code == 200)
                        {
                            // Two separate collections are filled from the same data: one for the
                            // order's department picker and one for the popup's.
                            this.CompanyDepartmentList = new List<DepartmentList>(departmentResponse.data);
                            this.DepartmentList = new ObservableCollection<DepartmentList>(departmentResponse.data);
                            // With exactly one department, both pickers are preselected.
                            // DepartmentSelected also sets DepartmentId.
                            if (departmentResponse.data.Count == 1)
                            {
                                this.DepartmentSelected = this.DepartmentList.FirstOrDefault();
                                this.CompanyDepartmentSelected = this.CompanyDepartmentList.FirstOrDefault();
                            }
                        }
                        else if (departmentResponse.code == 401)
                        {
                            if (Utility.CheckConnection())
                            {
                                BELVEVAN.APIServices.APIModels.ResponseModels.LoginResponse loginResponse = null;
                                loginResponse = await Utility.ServiceProvider.RefreshToken();
                                if (loginResponse != null)
                                {
                                    if (loginResponse.Code == 200)
                                    {
                                        // A department 401 also retries both requests and skips
                                        // the rest of this run.
                                        await this.ContainerAndDepartmentList(customerID);
                                        return;
                                    }
                                    else
                                    {
                                        Microsoft.Maui.Controls.Application.Current.MainPage = new NavigationPage(new LoginPage());
                                    }
                                }
                                else
                                {
                                    Microsoft.Maui.Controls.Application.Current.MainPage = new NavigationPage(new LoginPage());
                                }
                            }
                            else
                            {
                                Utility.AlertMethod(MAS.NetworkErrorText, MAS.NetworkErrorMessageText);
                            }
                        }
                    }
                }
                else
                {
                    Utility.AlertMethod(MAS.NetworkErrorText, MAS.NetworkErrorMessageText);
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }

            // Non-200 codes other than 401 leave the old lists as they were, with no alert.
            this.IsLoading = false;
        }
    }
}
