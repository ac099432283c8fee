/*
 * Collects a new load-out order and sends it. The constructor creates LoadOutModel and starts
 * loading the customer picker. Choosing a customer loads that customer's departments, containers
 * and feet options into the same model. Photos taken or picked accumulate in
 * LoadOutModel.ImageList. Save builds one NewLoadOutRequest from the model and the selected items.
 * If the server accepts it, Save uploads the photos under the id it returns and closes the page.
 */
using CommunityToolkit.Mvvm.Input;
using BELVEVAN.APIServices.APIModels.RequestModels;
using BELVEVAN.APIServices.APIModels.ResponseModels;
using BELVEVAN.Helper;
using BELVEVAN.LanguageResources;
using BELVEVAN.Model.EmployeeModel;
using BELVEVAN.Models;
using Microsoft.AppCenter.Crashes;
using System.Collections.ObjectModel;

namespace BELVEVAN.ViewModel.EmployeeViewModel
{
    /// <summary>
    /// View model for the add load-out form (LoadOutModel): customer, department, container, container
    /// number, feet loaded out, date and times, note and photos; saved with SaveLoadOutOrder, then the
    /// photos are uploaded for the saving employee.
    /// </summary>
    public partial class AddLoadOutViewModel : BindableObject
    {
        private CompaniesList selectedCustomer;

        public AddLoadOutViewModel()
        {
            // The model and its ImageList must exist before GetCustomers, which writes
            // LoadOutModel.IsLoading and CustomerList. GetCustomers is async void, so the
            // constructor returns at its first await.
            LoadOutModel = new LoadOutModel { ImageList = new ObservableCollection<ImageModel>() };
            GetCustomers();
        }

        public LoadOutModel LoadOutModel { get; }

        public CompaniesList SelectedCustomer
        {
            get => selectedCustomer;
            set
            {
                selectedCustomer = value;
                OnPropertyChanged(nameof(SelectedCustomer));
                // Every change, including to null, calls GetLoadOutData, which returns at once
                // when there is no customer value.
                GetLoadOutData();
            }
        }

        public DepartmentList SelectedDepartment { get; set; }

        public CompanyContainersList SelectedContainer { get; set; }

        public FeetLoadedOutList SelectedFeet { get; set; }

        [RelayCommand]
        private static void Back()
        {
            Application.Current.MainPage.Navigation.PopAsync();
        }

        /// <summary>
        /// Takes a photo with the camera or picks one from the gallery.
        /// </summary>
        [RelayCommand]
        private async Task AddImage()
        {
            try
            {
                string action = await Application.Current.MainPage.DisplayActionSheet(MELVAVEL.SelectImageFromText, MELVAVEL.TextCancel, null, Constants.KeyCamera, Constants.KeyGallery);
                // Cancel, or dismissing the sheet, matches neither key, so imageBytes stays null
                // and nothing is added.
                byte[] imageBytes = action == Constants.KeyCamera ? await Utility.TakePhoto() : action == Constants.KeyGallery ? await Utility.ChoosePhoto() : null;
                if (imageBytes != null)
                {
                    // Each new id is one past the current highest, so ids stay unique after
                    // deletions. For example, ids 1 and 3 left after removing 2 give the next
                    // photo id 4. The ImageSource opens a new MemoryStream over the same bytes
                    // each time it is read.
                    LoadOutModel.ImageList.Add(new ImageModel
                    {
                        Id = LoadOutModel.ImageList.Count == 0 ? 1 : LoadOutModel.ImageList.Max(image => image.Id) + 1,
                        Images = ImageSource.FromStream(() => new MemoryStream(imageBytes)),
                        ImageData = imageBytes,
                        ImageExtn = Constants.jpgText,
                        DeleteImage = DeleteImageCommand,
                    });
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
        }

        private Command deleteImageCommand;
        /// <summary>
        /// One shared command for every photo; it removes the ImageModel passed as its parameter
        /// from ImageList.
        /// </summary>
        private Command DeleteImageCommand => deleteImageCommand ??= new Command(req => LoadOutModel.ImageList.Remove(req as ImageModel));

        [RelayCommand]
        private async Task Save()
        {
            // The connection is checked before the try, so an offline save never touches
            // IsLoading.
            if (!Utility.CheckConnection())
            {
                Utility.AlertMethod(MELVAVEL.NetworkErrorText, MELVAVEL.NetworkErrorMessageText);
                return;
            }
            try
            {
                LoadOutModel.IsLoading = true;
                // Unchosen pickers send 0, and a feet value that is missing or not a whole number
                // also sends 0. Start and end join the order's day at midnight with the two times
                // of day, so a check-in of 08:30 becomes 08:30 on that day. Employees is always
                // sent empty.
                var request = new NewLoadOutRequest
                {
                    OrderDate = LoadOutModel.OrderDate.Date,
                    CompanyID = SelectedCustomer?.Value ?? 0,
                    DepartmentID = SelectedDepartment?.Value ?? 0,
                    CompanyContainerID = SelectedContainer?.Value ?? 0,
                    ContainerNumber = LoadOutModel.LoadOutContainer,
                    FeetLoadedOut = int.TryParse(SelectedFeet?.Value, out var feet) ? feet : 0,
                    StartDateTime = LoadOutModel.OrderDate.Date + LoadOutModel._CheckInTime,
                    EndDateTime = LoadOutModel.OrderDate.Date + LoadOutModel._CheckOutTime,
                    Note = LoadOutModel.Note,
                    Employees = new List<Employee>(),
                };
                var response = await Utility.EmployeeLoadOutProvider.SaveLoadOutOrder(request);
                // A null response lands in case null. On 200 the photos are uploaded under
                // response.Data converted to a string, and the page closes after the alert. A 401
                // is handed to LoadOutHistoryViewModel.RefreshTokenOrLogin.
                switch (response?.Code)
                {
                    case 200:
                        if (LoadOutModel.ImageList.Count > 0)
                        {
                            await Utility.EmployeeLoadOutProvider.UploadLoadOutImage(Convert.ToString(response.Data), LoadOutModel.ImageList.ToList());
                        }
                        Utility.AlertMethod(MELVAVEL.KeySuccessfull, response.Message);
                        await Application.Current.MainPage.Navigation.PopAsync();
                        break;
                    case 400:
                        Utility.AlertMethod(MELVAVEL.AlertText, response.Message);
                        break;
                    case 401:
                        await LoadOutHistoryViewModel.RefreshTokenOrLogin();
                        break;
                    case null:
                        Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.ProcessingRequestText);
                        break;
                    default:
                        Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.DefaultMessage);
                        break;
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            finally
            {
                LoadOutModel.IsLoading = false;
            }
        }

        /// <summary>
        /// The customers the load-out can be for.
        /// </summary>
        private async void GetCustomers()
        {
            try
            {
                LoadOutModel.IsLoading = true;
                var response = await Utility.EmployeeLoadOutProvider.GetCompanyList();
                if (response?.Code == 200 && response.Data != null)
                {
                    // A null Companies list gives an empty picker. Codes other than 200 and 401
                    // change nothing and show no alert.
                    LoadOutModel.CustomerList = new ObservableCollection<CompaniesList>(response.Data.Companies ?? new List<CompaniesList>());
                }
                else if (response?.Code == 401)
                {
                    await LoadOutHistoryViewModel.RefreshTokenOrLogin();
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            finally
            {
                LoadOutModel.IsLoading = false;
            }
        }

        /// <summary>
        /// The departments, containers and feet of the chosen customer.
        /// </summary>
        private async void GetLoadOutData()
        {
            try
            {
                // This return runs inside the try, so the finally still clears IsLoading, which
                // this path never set.
                if (SelectedCustomer?.Value == null)
                {
                    return;
                }
                LoadOutModel.IsLoading = true;
                var response = await Utility.EmployeeLoadOutProvider.GetLoadOutData(Convert.ToString(SelectedCustomer.Value));
                if (response?.Code == 200 && response.Data != null)
                {
                    // The three lists are replaced from the reply. Any other reply, including
                    // null, shows the server's message or a generic one and keeps the old lists.
                    LoadOutModel.DepartmentList = new ObservableCollection<DepartmentList>(response.Data.DepartmentsList);
                    LoadOutModel.CompanyContainersList = new ObservableCollection<CompanyContainersList>(response.Data.CompanyContainersList);
                    LoadOutModel.FeetLoadedOutLst = response.Data.FeetLoadedOutList;
                }
                else
                {
                    Utility.AlertMethod(MELVAVEL.AlertText, response?.Message ?? MELVAVEL.ProcessingRequestText);
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            finally
            {
                LoadOutModel.IsLoading = false;
            }
        }
    }
}
