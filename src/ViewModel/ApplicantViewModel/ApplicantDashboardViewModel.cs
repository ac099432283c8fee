/*
 * Runs the applicant's dashboard and the pages it opens. It loads the applicant's profile, the
 * documents waiting for signature, the additional-document types and the uploaded additional
 * documents from the applicant service, and puts them into one shared ApplicantDashboardModel that
 * the pages bind to. The constructor starts loading. The dashboard call must run first because it
 * stores the applicant id and code in Helper.Utility, and the sign-list and additional-document
 * calls then read them. Selecting a document writes its id into Helper.Utility before its content
 * is fetched and the matching page is pushed. Methods marked [RelayCommand] are exposed by the
 * CommunityToolkit generator as commands named after the method with a Command suffix, which is
 * why the class is partial.
 */
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using BELVEVAN.APIServices.APIModels.RequestModels;
using BELVEVAN.APIServices.APIModels.ResponseModels;
using BELVEVAN.LanguageResources;
using BELVEVAN.Model.ApplicantModel;
using BELVEVAN.View.ApplicantView;
using BELVEVAN.View.LoginView;
using System.Collections.ObjectModel;
using System;
using System.Collections.Generic;
using Plugin.Media;
using Plugin.Media.Abstractions;
using Microsoft.Maui.Media;
using System.IO;
using Microsoft.Extensions.Configuration;
using Microsoft.AppCenter.Crashes;
namespace BELVEVAN.ViewModel.ApplicantViewModel;

public partial class ApplicantDashboardViewModel : BindableObject
{
    #region Properties and variables
    /// <summary>
    /// Single model shared by every page that binds to this view model. All loaded data, the
    /// IsLoading flag and the form inputs live here, so each method reads and writes the same
    /// instance.
    /// </summary>
    private ApplicantDashboardModel applicantDashboardPage;
    DocumentTypes documents;
    ApplicantDashboard dashbaord;
    SignDocument documentsForSign;
    /// <summary>
    /// BaseUrl is filled by GetWebViewUrl from configuration and is then used to build the signing
    /// page address.
    /// </summary>
    string BaseUrl = string.Empty, GoogleMapURL = string.Empty, AppleMapURL = string.Empty;
    /// <summary>
    /// Backing fields for the hand-built Command properties below. Two of them are created once and
    /// reused on later reads.
    /// </summary>
    Command viewimageofadditionaldocument, commandOnMenu, commandNavigationMenu;

    /// <summary>
    /// Unlike the other properties, this one raises no change notification. Bindings follow changes
    /// made inside the model, not a replacement of the whole model.
    /// </summary>
    public ApplicantDashboardModel ApplicantDashboardPage
    {
        get
        {
            return applicantDashboardPage;
        }

        set
        {
            applicantDashboardPage = value;
        }
    }

    /// <summary>
    /// Bound to the document-type picker. The setter copies the chosen type into the model, so the
    /// upload form always carries the id of the current selection.
    /// </summary>
    public DocumentTypes Documents
    {
        get { return documents; }
        set
        {
            documents = value;
            OnPropertyChanged(nameof(Documents));
            // Assumes ApplicantDashboardPage already exists, which the constructor guarantees.
            ApplicantDashboardPage.DocumentID = Documents.value;
            // DocId is the numeric form sent with SaveAdditionalDocument. For example, a selected
            // value of "5" gives DocId 5.
            ApplicantDashboardPage.DocId = Convert.ToInt32(ApplicantDashboardPage.DocumentID);
        }
    }
    public ApplicantDashboard Dashbaord
    {
        get { return dashbaord; }
        set
        {
            dashbaord = value;
            OnPropertyChanged(nameof(Dashbaord));
        }
    }

    public SignDocument DocumentsForSign
    {
        get { return documentsForSign; }
        set
        {
            documentsForSign = value;
            OnPropertyChanged(nameof(DocumentsForSign));
        }
    }
    #endregion
    #region Constructor
    /// <summary>
    /// Runs for each new instance. Pages that create their own instance each trigger a full
    /// dashboard load.
    /// </summary>
    public ApplicantDashboardViewModel()
    {
        ApplicantDashboardPage = new ApplicantDashboardModel();
        // Starts with an empty list so that GetAdditionalDocument can Clear and Add without a null
        // check.
        ApplicantDashboardPage.AdditionalDocumentsLists = new ObservableCollection<GetAdditonalDocumentModel>();
        ApplicantDashboardPage.UserName = Helper.Utility.GetUserName();
        // Not awaited: the constructor returns at once and the bound model fills in when the calls
        // complete.
        GetDetailsOnDashboard();
    }

    #endregion
    #region Methods
    /// <summary>
    /// async void, so callers cannot await it. Exceptions are kept inside by the catch, which
    /// reports them to Crashes.
    /// </summary>
    public async void GetDetailsOnDashboard()
    {
        try
        {
            ApplicantDashboardPage.IsLoading = true;
            // Must run before the other loads because it sets Helper.Utility.ApplicantId and
            // Applicantcode, which later calls pass to the service.
            await GetApplicantDashboardDetails();
            // IsLoading is one shared flag that the inner calls also set and clear in their own
            // finally blocks. It can therefore already be false while this step runs.
            await GetAdditionalDocumentListType();
        }
        catch (Exception ex) { Crashes.TrackError(ex); }
        finally
        {
            ApplicantDashboardPage.IsLoading = false;
        }
    }
    //Get Additional Document Types    
    public async Task GetAdditionalDocumentListType()
    {
        try
        {
            // Each service call in this class checks the connection first. Without a connection it
            // shows the network alert and leaves the model unchanged.
            if (Helper.Utility.CheckConnection())
            {
                // A null response leaves the existing DocumentLists and EmployeeId as they were.
                var response = await Helper.Utility.ApplicantServiceProvider.GetDocuments();
                if (response != null)
                {
                    // to assign list to observable list to binding to xaml
                    ApplicantDashboardPage.DocumentLists = new ObservableCollection<DocumentTypes>(response.data.documentTypes.Select(item =>
                        new DocumentTypes()
                        {
                            Text = item.Text,
                            value = item.value

                        }).ToList());

                    // EmployeeId comes from this response and is sent later by Submit when an
                    // additional document is saved.
                    ApplicantDashboardPage.EmployeeId = response.data.employeeID;
                }
            }
            else
            {
                Helper.Utility.AlertMethod(MELVAVEL.NetworkErrorText, MELVAVEL.NetworkErrorMessageText);
            }
        }
        catch (Exception ex) { Crashes.TrackError(ex); }
    }
    //Get Additional Document List
    public async Task GetAdditionalDocument()
    {
        try
        {
            if (Helper.Utility.CheckConnection())
            {

                // Uses the applicant code stored by GetApplicantDashboardDetails. Before that call
                // has finished, the code is whatever Helper.Utility already holds.
                var response = await Helper.Utility.ApplicantServiceProvider.GetAdditonalDocumnetList(Helper.Utility.Applicantcode);
                if (response != null)
                {
                    // Clearing first means repeated refreshes replace the list instead of
                    // appending duplicates.
                    if (ApplicantDashboardPage.AdditionalDocumentsLists.Count != 0)
                    {
                        ApplicantDashboardPage.AdditionalDocumentsLists.Clear();
                    }
                    // Each item is added and then given an index and a background colour based on
                    // how many items the list holds at that moment.
                    foreach (var item in response.data)
                    {
                        ApplicantDashboardPage.AdditionalDocumentsLists.Add(item);
                        var countobservablecollection = ApplicantDashboardPage.AdditionalDocumentsLists.Count();
                        int count = ApplicantDashboardPage.AdditionalDocumentsLists.Count;
                        // to give colour to observable list upload document
                        for (int i = 0; i < count; i++)
                        {
                            // The inner loop overwrites Index on the same item each pass, so the
                            // item keeps count - 1. For example, the third item added gets Index 2
                            // and the even-row colour "#EAEAEA", and the fourth gets Index 3 and
                            // "#ffffff".
                            item.Index = i;
                            if (i % 2 == 0)
                            {
                                item.FrameColorBackGround = "#EAEAEA";
                            }
                            else
                            {
                                item.FrameColorBackGround = "#ffffff";
                            }
                        }

                    }
                    // Builds a new collection sorted by documentID, highest first, and assigns it.
                    // Colours and indexes keep the order in which items were added, not this
                    // sorted order.
                    var alllist = new ObservableCollection<GetAdditonalDocumentModel>(ApplicantDashboardPage.AdditionalDocumentsLists.OrderByDescending(a => a.documentID).ToList());
                    // sorted document id in desending order
                    ApplicantDashboardPage.AdditionalDocumentsLists = alllist;
                    // Drives the "no record" view: true only when the service returned no items.
                    if (ApplicantDashboardPage.AdditionalDocumentsLists.Count == 0)
                    {
                        ApplicantDashboardPage.Isnorecordfound = true;
                    }
                    else
                    {
                        ApplicantDashboardPage.Isnorecordfound = false;
                    }
                }
            }
            else
            {
                Helper.Utility.AlertMethod(MELVAVEL.NetworkErrorText, MELVAVEL.NetworkErrorMessageText);
            }
        }
        catch (Exception ex) { Crashes.TrackError(ex); }
    }

    /// <summary>
    /// To Get Web View URL
    /// </summary>
    public void GetWebViewUrl()
    {
        // Reads the stored "UserId" preference, falling back to an empty string.
        string viewId = Preferences.Get("UserId", string.Empty);
        // Resolves IConfiguration from the app's service container at call time.
        var configuration = IPlatformApplication.Current.Services.GetService<IConfiguration>();
        // If the key is missing, BaseUrl becomes null. The concatenation below then treats it as
        // empty, so the address starts with the document id.
        BaseUrl = configuration["BaseUrl:URLForDocumentForLive"]?.ToString();
        // The URL is built from the base, then the selected document id, then the code. For
        // example, base "<base>/", DocumentIdForSign 12 and code "A7" give "<base>/12?ApplicantCode=A7".
        ApplicantDashboardPage.WebViewSourceUrl = BaseUrl + Helper.Utility.DocumentIdForSign.ToString() + "?ApplicantCode=" + Helper.Utility.Applicantcode;
    }
    /// <summary>
    /// To view the already signed doucments
    /// </summary>
    /// <returns></returns>
    public async Task ViewSignedDocument()
    {
        try
        {
            if (Helper.Utility.CheckConnection())
            {
                ApplicantDashboardPage.IsLoading = true;
                // Helper.Utility.DocumentId must already hold the sent-document id;
                // ViewSignDocuments sets it just before calling here.
                var response = await Helper.Utility.ApplicantServiceProvider.ViewDocument(Helper.Utility.DocumentId);
                if (response != null)
                {
                    ApplicantDashboardPage.HTMLSignedDocumentText = response.data.documentContent;
                }
            }
            else
            {
                Helper.Utility.AlertMethod(MELVAVEL.NetworkErrorText, MELVAVEL.NetworkErrorMessageText);
            }
        }
        catch (Exception ex) { Crashes.TrackError(ex);}
        finally{ ApplicantDashboardPage.IsLoading = false;}
        
    }
    /// <summary>
    /// To view document for sign
    /// </summary>
    /// <returns></returns>
    public async Task ViewDocumemntForSign()
    {
        try
        {
            if (Helper.Utility.CheckConnection())
            {
                ApplicantDashboardPage.IsLoading = true;
                // Uses the id that DocumentSign stored in Helper.Utility.DocumentIdForSign.
                var response = await Helper.Utility.ApplicantServiceProvider.ViewDocumentForSign(Helper.Utility.DocumentIdForSign);
                if (response != null)
                {
                    // The HTML and metadata are stored on the shared model so the signing page can
                    // show the content and its details.
                    ApplicantDashboardPage.HTMLText = response.data.documentContent;
                    ApplicantDashboardPage.DocumentUserTypeId = response.data.documentUserTypeID;
                    ApplicantDashboardPage.DocumentpackageId = response.data.documentPackageID;
                    ApplicantDashboardPage.DocumentName = response.data.documentName;
                    ApplicantDashboardPage.DocumentSubjectName = response.data.documentSubjectName;
                    ApplicantDashboardPage.CreatedID = response.data.createdID;
                    ApplicantDashboardPage.ModifiedId = response.data.modifiedID;
                    ApplicantDashboardPage.CreatedDate = response.data.createdDate;
                    ApplicantDashboardPage.ModifiedDate = response.data.modifiedDate;
                }
            }
            else
            {
                Helper.Utility.AlertMethod(MELVAVEL.NetworkErrorText, MELVAVEL.NetworkErrorMessageText);
            }
        }
        catch (Exception ex) { Crashes.TrackError(ex); }
        finally{ ApplicantDashboardPage.IsLoading = false; }
        
    }
    /// <summary>
    /// To Get Document for sign
    /// </summary>
    /// <returns></returns>
    public async Task GetDocumentforSign()
    {
        try
        {
            // The loading flag is raised before the connection check here, unlike the other
            // loaders, so it is shown briefly even when offline.
            ApplicantDashboardPage.IsLoading = true;
            if (Helper.Utility.CheckConnection())
            {
                // Keyed by Helper.Utility.ApplicantId, which GetApplicantDashboardDetails sets.
                // This call only returns the right list after that call.
                var response = await Helper.Utility.ApplicantServiceProvider.GetDocumentForSign(Helper.Utility.ApplicantId);
                if (response != null)
                {
                    // to assign list to observable list to binding to xaml
                    ApplicantDashboardPage.SignDocumentLists = new ObservableCollection<SignDocument>(response.data.Select(item =>
                        new SignDocument()
                        {
                            IsvisiblePencilIcon = item.IsvisiblePencilIcon = item.SignedDate == null,
                            IsvisbleEyeIcon = item.IsvisbleEyeIcon = item.SignedDate != null,
                            DocumentName = item.DocumentName,
                            DocumentDate = item.DocumentDate,
                            SignedDate = item.SignedDate,
                            DocumentID = item.DocumentID,
                            Documentpdf = item.Documentpdf,
                            SendDocumentID = item.SendDocumentID
                        }).ToList());
                }
            }
            else
            {
                Helper.Utility.AlertMethod(MELVAVEL.NetworkErrorText, MELVAVEL.NetworkErrorMessageText);
            }
        }
        catch (Exception ex) { Crashes.TrackError(ex);  }
        finally{ ApplicantDashboardPage.IsLoading = false; }
    }
    //Get Employee profile&Completed documents list
    public async Task GetApplicantDashboardDetails()
    {
        try
        {
            if (Helper.Utility.CheckConnection())
            {
                ApplicantDashboardPage.IsLoading = true;
                // StartDate and EndDate are taken from the model as they are at call time.
                var response = await Helper.Utility.ApplicantServiceProvider.GetApplicantDashbaord(ApplicantDashboardPage.StartDate, ApplicantDashboardPage.EndDate);
                if (response != null)
                {
                    // Replaces the whole ApplicantDetails collection with copies of the returned
                    // rows.
                    ApplicantDashboardPage.ApplicantDetails = new ObservableCollection<ApplicantDashboard>(response.Data.Select(item =>
                        new ApplicantDashboard()
                        {
                            ApplicantName = item.ApplicantName,
                            PhoneNumber = item.PhoneNumber,
                            Email = item.Email,
                            ApplicantStatus = item.ApplicantStatus,
                            ApplicantID = item.ApplicantID,
                            City = item.City,
                            Comments = item.Comments,
                            ApplicantCode = item.ApplicantCode
                        }).ToList());
                    // The id, code, status and comments come from the first returned row only.
                    // FirstOrDefault gives 0 or null when the data is empty.
                    int ApplicantIDonDashboard = response.Data.Select(item => item.ApplicantID).FirstOrDefault();
                    string resApplicantCode = response.Data.Select(item => item.ApplicantCode).FirstOrDefault();
                    ApplicantDashboardPage.ApplicantID = ApplicantIDonDashboard;
                    // Stored globally so GetDocumentforSign, GetAdditionalDocument and the signing
                    // URL can read it without this instance.
                    Helper.Utility.ApplicantId = ApplicantDashboardPage.ApplicantID;
                    ApplicantDashboardPage.ApplicantCode = resApplicantCode;
                    Helper.Utility.Applicantcode = ApplicantDashboardPage.ApplicantCode;
                    // to identify whether the applicat is employee or applicant
                    // i is varibale to check Applicant, employee statusl
                    string i = response.Data.Select(item => item.ApplicantStatus).FirstOrDefault();
                    string resComments = response.Data.Select(item => item.Comments).FirstOrDefault();
                    ApplicantDashboardPage.Comments = resComments;
                    ApplicantDashboardPage.Status = i;
                    // An applicant whose status reads "Employee" is asked to log in again. Loading
                    // still continues afterwards.
                    if(ApplicantDashboardPage.Status == "Employee")
                    {
                        Helper.Utility.AlertMethod(MELVAVEL.AlertText,"Please logout and login again.");
                    }
                    // Once comments read "Document Send", profile editing is hidden. Any other
                    // value leaves IsvisbleEditProfile unchanged.
                    if (ApplicantDashboardPage.Comments == "Document Send")
                    {
                        ApplicantDashboardPage.IsvisbleEditProfile = false;
                    }
                    // Reloads the sign list right after the ids are stored, because that list
                    // depends on ApplicantId.
                    await GetDocumentforSign();
                }
            }
            else
            {
                Helper.Utility.AlertMethod(MELVAVEL.NetworkErrorText, MELVAVEL.NetworkErrorMessageText);
            }
        }
        catch (Exception ex) { Crashes.TrackError(ex); }
        finally
        {
            ApplicantDashboardPage.IsLoading = false;
        }
    }
    #endregion
    #region Relay Commands
    /// <summary>
    /// Exposed as CloseCommand. It pops the current page off the navigation stack.
    /// </summary>
    [RelayCommand]
    private void Close()
    {
        try
        {
            ApplicantDashboardPage.IsLoading = true;
            Application.Current.MainPage.Navigation.PopAsync();
        }
        catch (Exception ex) { Crashes.TrackError(ex); }
        finally
        {
            ApplicantDashboardPage.IsLoading = false;
        }
    }

    //Save document
    [RelayCommand]
    private async Task Submit()
    {
        try
        {
            // Saves an additional document only when online and the form passes
            // ValidateAddDocument. The file bytes, employee id, name, note and numeric type id are
            // all taken from the model.
            if (Helper.Utility.CheckConnection())
            {
                ApplicantDashboardPage.IsLoading = true;
                // A failed check has already shown its own alert, so nothing more is shown here.
                if (ValidateAddDocument())
                {
                    // Save Document Api call
                    var response = await Helper.Utility.ApplicantServiceProvider.SaveAdditionalDocument(ApplicantDashboardPage.UploadFile,
                                                                                                        ApplicantDashboardPage.EmployeeId,
                                                                                                        ApplicantDashboardPage.Name,
                                                                                                        ApplicantDashboardPage.Note,
                                                                                                        ApplicantDashboardPage.DocId);
                    if (response != null)
                    {
                        // On 200, a success alert is shown and the additional-document list is
                        // reloaded before the form page is popped, so the list is current when the
                        // user returns.
                        if (response.code == 200)
                        {
                            // if status code is 200 
                            await Application.Current.MainPage.DisplayAlert(MELVAVEL.TextSuccess, MELVAVEL.TextSuccessmessgaeforAdddocument, MELVAVEL.OKText);
                            // sucess message shows if save doocument api status is 200
                            await GetAdditionalDocument();
                            await Application.Current.MainPage.Navigation.PopAsync();
                        }
                        else if (response.code == 400)
                        {
                            // to check if Document type and Note are alredy saved in backend it will show APi response message bad request.
                            Helper.Utility.AlertMethod(MELVAVEL.AlertText, response.message);
                        }   
                    }
                    else
                    {
                        // A null response shows the default message. Codes other than 200 and 400
                        // show no alert at all.
                        Helper.Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.DefaultMessage);
                    }
                }
            }
            else
            {
                Helper.Utility.AlertMethod(MELVAVEL.NetworkErrorText, MELVAVEL.NetworkErrorMessageText);
            }
        }
        catch (Exception ex) { Crashes.TrackError(ex); }
        finally
        {
            ApplicantDashboardPage.IsLoading = false;
        }
    }

    //To validate Input controls are to be selected before submission..
    public bool ValidateAddDocument()
    {
        try
        {
            // Checks run in a fixed order and stop at the first failure, so only one alert
            // appears. Name rejects whitespace-only input, while Note only rejects null or empty
            // text.
            bool valid = true;
            // Documents is null until a type is picked, because its setter is the only way it gets
            // a value.
            if (Documents is null)
            {
                Helper.Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.Pleaseselectdocumenttype);
                valid = false;
            }
            else if (string.IsNullOrWhiteSpace(ApplicantDashboardPage.Name))
            {
                Helper.Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.Pleaseentername);
                valid = false;
            }
            else if (string.IsNullOrEmpty(ApplicantDashboardPage.Note))
            {
                Helper.Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.pleaseenternote);
                valid = false;
            }
            else if (ApplicantDashboardPage.UploadFile == null)
            {
                Helper.Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.Pleaseuploadimage);
                valid = false;
            }
            return valid;
        }
        catch (Exception ex)
        {
            Crashes.TrackError(ex);
            return false;
        }
    }

    //Gallery
    [RelayCommand]
    private async Task UploadGallery()
    {
        try
        {
            //Opening up gallery & selecting particular image
            var resultfile = await MediaPicker.PickPhotoAsync();
            byte[] file = File.ReadAllBytes(resultfile.FullPath);
            ApplicantDashboardPage.UploadFile = file;
            if (resultfile is not null)
            {
                // The file name and green tick tell the form that a file is attached.
                ApplicantDashboardPage.UploadedFileName = resultfile.FileName;
                ApplicantDashboardPage.IsVisibleGreenTick = true;
            }
        }
        catch (Exception ex) { Crashes.TrackError(ex); }
    }
    //camera
    [RelayCommand]
    private async Task UploadCamera()
    {
        try
        {
            // CrossMedia has to be initialized before TakePhotoAsync. ConfigureAwait(true) resumes
            // on the captured context, so the model properties below are set there.
            await CrossMedia.Current.Initialize().ConfigureAwait(true);
            // iOS captures through CrossMedia at medium size. Other platforms use MediaPicker.
            if (DeviceInfo.Current.Platform == DevicePlatform.iOS)
            {
                var file = await CrossMedia.Current.TakePhotoAsync(new StoreCameraMediaOptions
                {
                    PhotoSize = PhotoSize.Medium
                });
                // A cancelled capture returns null and leaves any earlier upload in place.
                if (file == null)
                    return;
                // The photo is read fully into memory. These bytes are what Submit uploads.
                ApplicantDashboardPage.UploadFile = File.ReadAllBytes(file.Path);
                ApplicantDashboardPage.UploadedFileName = Path.GetFileName(file.Path);
                ApplicantDashboardPage.IsVisibleGreenTick = true;
            }
            else
            {
                //style file generation and transfer the image to the front end
                var resultfile = await MediaPicker.CapturePhotoAsync();
                // MediaPicker returns null when capture is cancelled. Nothing changes then.
                if (resultfile is not null)
                {
                    ApplicantDashboardPage.UploadFile = File.ReadAllBytes(resultfile.FullPath);
                    ApplicantDashboardPage.UploadedFileName = Path.GetFileName(resultfile.FullPath);
                    ApplicantDashboardPage.IsVisibleGreenTick = true;
                }

            }
        }
        catch (Exception ex) { Crashes.TrackError(ex);}
        
    }

    // to view the image when clicked on eye icon
    public Command ViewImageOfadditionalDocument
    {
        get
        {
            // Built on first read and reused after that.
            if (viewimageofadditionaldocument == null)
            {
                viewimageofadditionaldocument = new Command(e =>
                {
                    try
                    {
                        ApplicantDashboardPage.IsLoading = true;
                        // The parameter must be a GetAdditonalDocumentModel. Any other value makes
                        // res null, and the exception from res.url is reported to Crashes.
                        var res = e as GetAdditonalDocumentModel;
                        ApplicantDashboardPage.ImageURL = res.url;
                        ApplicantDashboardPage.IsimageVisible = true;
                    }
                    catch (Exception ex) { Crashes.TrackError(ex); }
                    finally
                    {
                        ApplicantDashboardPage.IsLoading = false;
                    }
                });
            }
            return viewimageofadditionaldocument;
        }
    }
    /// <summary>
    /// Exposed as CloseViewFileCommand. It hides the image overlay opened by
    /// ViewImageOfadditionalDocument.
    /// </summary>
    [RelayCommand]
    private void CloseViewFile()
    {
        try
        {
            ApplicantDashboardPage.IsimageVisible = false;
        }
        catch (Exception ex) {  Crashes.TrackError(ex); }
    }
    // to navigate Add Additional Document Frame
    [RelayCommand]
    public async Task AddAdditionalDocumentFrame()
    {
        try
        {
            // Pushes the upload form page. Submit and BackbuttonFromNewDocument pop it again.
            await Application.Current.MainPage.Navigation.PushAsync(new AddAdditionalDocument());
        }
        catch (Exception ex) {  Crashes.TrackError(ex);  }
    }
    // to refresh command in navigation menu
    [RelayCommand]
    private async Task Refresh()
    {
        // IsRefreshing drives the pull-to-refresh indicator. It is set back to false after both
        // loads finish.
        ApplicantDashboardPage.IsRefreshing = true;
        // Uses the applicant code from the previous dashboard load, since the dashboard call runs
        // after it here.
        await GetAdditionalDocument();
        await GetApplicantDashboardDetails();
        ApplicantDashboardPage.IsRefreshing = false;
    }
    // to navigate close menu during OnTap Action
    public Command CommandOnMenu
    {
        get
        {
            // A new Command is created on every read of this property.
            commandOnMenu = new Command(() =>
            {
                try
                {
                    // Toggles the menu: each tap flips IsMenuVisible to its opposite.
                    ApplicantDashboardPage.IsMenuVisible = !ApplicantDashboardPage.IsMenuVisible;
                }
                catch (Exception ex) { Crashes.TrackError(ex);   }
            });
            return commandOnMenu;
        }
    }
    // To navigate Addtional Document Back button
    [RelayCommand]
    private async Task BackbuttonFromNewDocument()
    {
        try
        {
            // Exposed as BackbuttonFromNewDocumentCommand. It pops the add-document page.
            await Application.Current.MainPage.Navigation.PopAsync();
        }
        catch (Exception ex) {  Crashes.TrackError(ex); }
    }
    // to navigate to pages when clicked any of items in navigation menu
    public Command CommandNavigationMenu
    {
        get
        {
            // Built on first read and reused after that.
            if (commandNavigationMenu == null)
            {
                commandNavigationMenu = new Command(async req =>
                {
                    // The menu passes an index. Convert.ToInt32 turns a null parameter into 0,
                    // which opens the dashboard. Values other than 0, 1 and 3 do nothing.
                    switch (Convert.ToInt32(req))
                    {
                        // to redirect dashboard page
                        case 0:
                            // Replacing MainPage starts a new navigation stack and drops any pages
                            // pushed before.
                            Application.Current.MainPage = new NavigationPage(new ApplicantDashBoard());
                            break;
                        //To redirect additional document page    
                        case 1:
                            // The list is loaded before the page is shown, so that page gets the
                            // current additional documents.
                            await GetAdditionalDocument();
                            Application.Current.MainPage = new NavigationPage(new AdditionalDocument());
                            break;
                        // to redirect login page
                        case 3:
                            ApplicantDashboardPage.IsLoading = true;
                            // Logout is awaited with the loading flag raised. Only after it
                            // finishes does the app switch to the login page.
                            await Helper.Utility.Logout();
                            ApplicantDashboardPage.IsLoading = false;
                            Application.Current.MainPage = new NavigationPage(new LoginPage());
                            break;
                    }
                });
            }
            return commandNavigationMenu;
        }
    }
    //View documents   
    [RelayCommand]
    private async Task ViewDocuments()
    {
        try
        {
            // to check wether the documents are to be signed are present or not if // not shows ther no documents are for sign
            await GetDocumentforSign();
            // Compares against 0. If none are waiting, an alert is shown and no page is pushed.
            if (ApplicantDashboardPage.SignDocumentLists.Count == Convert.ToInt32("0"))
            {
                Helper.Utility.AlertMethod(MELVAVEL.AlertText, MELVAVEL.TextNoDocuemtForSign);
                return;
            }
            // Exposed as ViewDocumentsCommand. The sign list was just reloaded, so the pushed page
            // shows the current set.
            await Application.Current.MainPage.Navigation.PushAsync(new ViewAndSignDocument());
        }
        catch (Exception ex) { Crashes.TrackError(ex); }
    }

    // To navigate view and sign document
    [RelayCommand]
    public async Task DocumentSign(SignDocument e)
    {
        try
        {
            var res = e;
            // Stores the selected DocumentID in both the model and
            // Helper.Utility.DocumentIdForSign.
            ApplicantDashboardPage.SelectedIdOfDocumentforSign = res.DocumentID;
            // Helper.Utility.DocumentIdForSign holds the selected document id. GetWebViewUrl reads it to
            // build the signing page URL.
            Helper.Utility.DocumentIdForSign = ApplicantDashboardPage.SelectedIdOfDocumentforSign;
            // Content is fetched before the page is pushed, so the page opens with HTMLText and
            // the metadata already set.
            await ViewDocumemntForSign();
            await Application.Current.MainPage.Navigation.PushAsync(new DocumentForApplicantSign());

        }
        catch (Exception ex) { Crashes.TrackError(ex); }
    }
    // To naviagte viwe signed document page
    [RelayCommand]
    private async Task ViewSignDocuments(SignDocument e)
    {
        try
        {
            var res = e;
            // Uses SendDocumentID, not DocumentID. The signed-document view is keyed by the sent
            // document.
            ApplicantDashboardPage.SelectedIdOfDocumentforSign = res.SendDocumentID;
            // ViewSignedDocument reads this global. It must be set before that call.
            Helper.Utility.DocumentId = ApplicantDashboardPage.SelectedIdOfDocumentforSign;
            await ViewSignedDocument();
            await Application.Current.MainPage.Navigation.PushAsync(new ViewSignedDocument());

        }
        catch (Exception ex) { Crashes.TrackError(ex); }
    }
    //To navigate back to dashboard page
    [RelayCommand]
    private static void Back()
    {
        // Static because it uses no instance state. It rebuilds the dashboard as the root of a new
        // navigation stack.
        Application.Current.MainPage =  new NavigationPage(new ApplicantDashBoard());
    }
    //To navigate back to document page
    [RelayCommand]
    private static void BackFromWebView()
    {
        // Rebuilds the sign list page as the new root, which drops the web view from the stack.
        Application.Current.MainPage = new NavigationPage(new ViewAndSignDocument());
    }
} 
#endregion
