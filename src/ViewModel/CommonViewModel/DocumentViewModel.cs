/*
 * Backs the screens where an employee's documents are listed, added, edited, previewed and
 * deleted, talking to the branch dashboard service through Utility. The constructor starts loading
 * document types into DocTypeLst, and GetAttachment turns each server item into an AddDocumenteVM
 * row that carries this object's preview, edit and delete commands, so a tap on a row runs code
 * here. The edit flow is split across two commands that share private fields: CommandEditDocument
 * copies a row into Name, Note, DocumentId and the rest, and EditDocumentCommand later reads them
 * to build the EditDoc it sends. AttachImageCommand fills DocImage, which CheckValidation and
 * SendDocument then read for upload. After a successful upload, update or delete, a new
 * DocumentListPage is pushed for the static DocumentListPage.empId.
 */
using CommunityToolkit.Mvvm.Input;
using BELVEVAN.APIServices.APIModels.ResponseModels;
using BELVEVAN.Helper;
using BELVEVAN.Models;
using BELVEVAN.View.BranchAdminView;
using BELVEVAN.View.CommonView;
using Microsoft.AppCenter.Crashes;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Media;
using Microsoft.Maui.Storage;
using Plugin.Media;
using Plugin.Media.Abstractions;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace BELVEVAN.ViewModel.CommonViewModel
{
    public partial class DocumentViewModel : BindableObject
    {
        /// <summary>
        /// Backing field for IsLoading, the busy flag most commands raise before awaiting and lower
        /// in a finally block.
        /// </summary>
        private bool isLoading;
    
        /// <summary>
        /// Type and File are filled from the selected row by CommandEditDocument; Type goes out as
        /// the EditDoc contentType when an edit is saved.
        /// </summary>
        private string Type = string.Empty;
        private string File = string.Empty;

        #region Preview Image Command

        /// <summary>
        /// Holds the most recent command only; the getter below builds a new Command on every read
        /// instead of reusing this one.
        /// </summary>
        private Command? previewImageCommand;

        public Command PreviewImageCommand
        {
            get
            {
                // Each row gets this command as its ImagePreview in GetAttachment, with the row
                // itself passed as the parameter.
                previewImageCommand = new Command(async (param) =>
                {
                    try
                    {
                        IsLoading = true;
                        // If the parameter is not an AddDocumenteVM, response is null, reading Url
                        // throws, and the catch below records the error with no page change.
                        var response = param as AddDocumenteVM;

                        // Case-sensitive substring test on the URL: a URL ending in ".jpg" opens
                        // the in-app DocumentPreview page, while one ending in ".PNG" or ".pdf"
                        // falls through to the system launcher.
                        if (response.Url.Contains(".png")|| response.Url.Contains(".jpeg") || response.Url.Contains(".jpg"))
                        {
                            await Application.Current.MainPage.Navigation.PushAsync(new DocumentPreview(response.Url));
                        }
                        else
                        {
                            // Hands the URL string to the operating system, which opens it in
                            // whatever app handles that kind of link.
                            await Microsoft.Maui.ApplicationModel.Launcher.OpenAsync(response.Url);
                        }
                        IsLoading = false;
                    }
                    catch (Exception ex)
                    {
                        // Errors go to App Center crash reporting; the user sees no message, and
                        // the finally block still clears IsLoading.
                        Crashes.TrackError(ex);
                    }
                    finally { IsLoading = false; }
                });

                return previewImageCommand;
            }
        }


        #endregion
        #region Document Show From Sql Variables
        /// <summary>
        /// Rebuilt inside GetAttachment from the "Employees" permission strings, so it reflects the
        /// permissions read during the latest load.
        /// </summary>
        private List<string>? innerListForPermission;
        public List<string> InnerListForPermission
        {
            get { return innerListForPermission; }
            set
            {
                innerListForPermission = value;
                OnPropertyChanged(nameof(InnerListForPermission));
            }
        }
        #endregion
        #region Image Variables
        /// <summary>
        /// A public field, not a property, so replacing it raises no change notification;
        /// CheckValidation and SendDocument read its bytes and extension.
        /// </summary>
        public ImageModel DocImage = new ImageModel();

        public bool IsLoading
        {
            get { return isLoading; }
            set
            {
                isLoading = value;
                OnPropertyChanged(nameof(IsLoading));
            }
        }
        /// <summary>
        /// Unlike most commands here, this one is created once and cached by the null check in the
        /// getter.
        /// </summary>
        private Command? attachImageCommand;

        public Command AttachImageCommand
        {
            get
            {
                if (attachImageCommand == default)
                {
                    attachImageCommand = new Command(async (req) =>
                    {
                        try
                        {
                            // The sheet returns the tapped button's text; the result is compared
                            // with the same localized cancel text passed in.
                            string action = await Application.Current.MainPage.DisplayActionSheet(LanguageResources.MELVAVEL.SelectImageFromText, LanguageResources.MELVAVEL.TextCancel, null, "Camera", "Gallery");
                            // Stays null unless a file is actually read, and a null value skips
                            // the DocImage update further down.
                            byte[] imageBytes = default;
                            if (action != LanguageResources.MELVAVEL.TextCancel)
                            {
                                // Any answer other than the cancel text and "Gallery", including
                                // "Camera", takes the camera branch.
                                if (action == "Gallery")
                                {
                                    IsLoading = true;

                                            // No bytes are read when the picker gives back no
                                            // file, so DocImage keeps its previous value.
                                            var file = await MediaPicker.PickPhotoAsync();
                                            if (file != null)
                                            {
                                                imageBytes = System.IO.File.ReadAllBytes(file.FullPath);
                                            }
                                            IsLoading = false;
                                    
                                }
                                else
                                {
                                            // Plugin.Media must be initialized before
                                            // TakePhotoAsync; ConfigureAwait(true) resumes on the
                                            // captured context so the later property changes run
                                            // there.
                                            await CrossMedia.Current.Initialize().ConfigureAwait(true);
                                           
                                         
                                            // iOS captures through Plugin.Media at medium size;
                                            // every other platform uses the MAUI MediaPicker
                                            // camera.
                                            if (DeviceInfo.Platform == DevicePlatform.iOS)
                                            {
                                               MediaFile mediaFile =  await CrossMedia.Current.TakePhotoAsync(new StoreCameraMediaOptions
                                                {
                                                    PhotoSize = PhotoSize.Medium
                                                });
                                                if (mediaFile == null)
                                                {
                                                    // Leaving here ends the whole command, so neither
                                                    // DocImage nor AttachmentName changes.
                                                    return;
                                                }
                                                string fpath = mediaFile.Path;
                                                imageBytes = System.IO.File.ReadAllBytes(fpath);
                                            }
                                            else
                                            {
                                                var file = await MediaPicker.CapturePhotoAsync();
                                                if (file != null)
                                                {
                                                    imageBytes = System.IO.File.ReadAllBytes(file.FullPath);
                                                }
                                            }

                                            // Runs on the camera path only, adding one second
                                            // before the captured bytes are used.
                                            await Task.Delay(1000);
                                    
                                }

                                if (imageBytes != null)
                                {
                                    IsLoading = true;
                                    await Task.Delay(100);
                                    // The stream factory opens a new MemoryStream over the same
                                    // byte array each time the image source is loaded, so the
                                    // image can be drawn more than once.
                                    DocImage = new ImageModel
                                    {
                                        Images = ImageSource.FromStream(() => new MemoryStream(imageBytes)),
                                        ImageData = imageBytes,
                                        ImageExtn = "png",
                                    };
                                    // The document type text runs straight into the current date
                                    // in the device's short date format, with no separator. With
                                    // no type selected, this line throws after DocImage has
                                    // already been set, and the catch only logs the error.
                                    AttachmentName = SelectedDocumentType.text + DateTime.Now.ToShortDateString();
                                    IsLoading = false;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Crashes.TrackError(ex);
                            // The catch clears IsLoading itself because this command has no
                            // finally block.
                            IsLoading = false;
                        }

                    });
                }

                return attachImageCommand;
            }
        }
        #endregion

        #region Add Document Variables
        /// <summary>
        /// Filled by GetDocumentList at construction and used as the source of
        /// SelectedDocumentType.
        /// </summary>
        private ObservableCollection<DocumentType>? docTypeLst;

        /// <summary>
        /// Backing field for IsDoc, which GetAttachment sets to true when the employee has no
        /// documents.
        /// </summary>
        private bool isDoc;
        private ObservableCollection<AddDocumenteVM>? docLst;

        private bool isAddDocumentVisible;

        private bool isAddDocumentButtonVisible;

        private bool isAddressPopupVisible;

        private string name;

        private string note;
        /// <summary>
        /// Default label shown before an image is attached; AttachImageCommand replaces it with the
        /// type and date.
        /// </summary>
        private string attachmentName = "Attachement";
        private DocumentType? selectedDocumentType;

        /// <summary>
        /// Cached by the null check in AddDocumentsCommand, so one instance serves every read.
        /// </summary>
        private Command addDocumentsCommand;

        /// <summary>
        /// The CommunityToolkit source generator turns this method into a BackButtonCommand
        /// property on this partial class; it pops the current page.
        /// </summary>
        [RelayCommand]
        private async Task BackButton()
        {
            await Application.Current.MainPage.Navigation.PopAsync();
        }

        public ObservableCollection<DocumentType>? DocTypeLst
        {
            get { return docTypeLst; }
            set
            {
                docTypeLst = value;
                OnPropertyChanged(nameof(DocTypeLst));
            }
        }

        public bool IsDoc
        {
            get { return isDoc; }
            set
            {
                isDoc = value;
                OnPropertyChanged(nameof(IsDoc));
            }
        }

        public ObservableCollection<AddDocumenteVM>? DocLst
        {
            get { return docLst; }
            set
            {
                docLst = value;
                OnPropertyChanged(nameof(DocLst));
            }
        }

        /// <summary>
        /// Setting this in either direction also clears Name and Note, so the add form opens empty
        /// and closing it discards what was typed.
        /// </summary>
        public bool IsAddDocumentVisible
        {
            get
            {
                return isAddDocumentVisible;
            }
            set
            {
                isAddDocumentVisible = value;
                Name = string.Empty;
                Note = string.Empty;

                OnPropertyChanged(nameof(IsAddDocumentVisible));
            }
        }

        public bool IsAddDocumentButtonVisible
        {
            get
            {
                return isAddDocumentButtonVisible;
            }
            set
            {
                isAddDocumentButtonVisible = value;

                OnPropertyChanged(nameof(IsAddDocumentButtonVisible));
            }
        }

        public bool IsAddressPopupVisible
        {
            get { return isAddressPopupVisible; }
            set
            {
                isAddressPopupVisible = value;
                OnPropertyChanged(nameof(IsAddressPopupVisible));
            }
        }

        /// <summary>
        /// Name is bound to the form's name field and checked by CheckValidation and
        /// EditDocumentCommand.
        /// </summary>
        public string Name
        {
            get { return name; }
            set
            {
                name = value;
                // Only a value that is exactly one space becomes empty: " " turns into "", while "
                // " or " a" are kept. A null value makes name.Length throw.
                if (name.Length >= 0 && name == " ")
                {
                    name = name.Trim();
                }

                OnPropertyChanged(nameof(Name));
            }
        }

        public string Note
        {
            get { return note; }
            set
            {
                note = value;
                OnPropertyChanged(nameof(Note));
            }
        }

        public string AttachmentName
        {
            get { return attachmentName; }
            set
            {
                attachmentName = value;
                OnPropertyChanged(nameof(AttachmentName));
            }
        }

        /// <summary>
        /// The picker choice from DocTypeLst; its text names the attachment and the document type,
        /// and its value becomes documentTypeID on upload.
        /// </summary>
        public DocumentType SelectedDocumentType
        {
            get
            {
                return selectedDocumentType;
            }

            set
            {
                selectedDocumentType = value;
                OnPropertyChanged(nameof(SelectedDocumentType));
            }
        }



        private Command? deleteAttachmentCommand;
        /// <summary>
        /// Handed to each row in GetAttachment, with the row passed as the parameter; a new Command
        /// is built on every read.
        /// </summary>
        public Command DeleteAttachmentCommand
        {
            get
            {
                deleteAttachmentCommand = new Command(async (param) =>
                {
                    try
                    {
                        IsLoading = true;
                        // Nothing is deleted unless the user confirms this dialog.
                        bool isOk = await Application.Current.MainPage.DisplayAlert(LanguageResources.MELVAVEL.AlertText, LanguageResources.MELVAVEL.TextDeleteAttachment, LanguageResources.MELVAVEL.OKText, LanguageResources.MELVAVEL.TextCancel);
                        if (isOk)
                        {
                            var response = param as AddDocumenteVM;
                            // Deleteattachment is async void, so this call returns at its first
                            // await; IsLoading is lowered here while that method keeps managing
                            // the flag on its own.
                            Deleteattachment(response.documentID);

                        }
                        IsLoading = false;

                    }
                    catch (Exception ex)
                    {
                        Crashes.TrackError(ex);

                    }
                    finally { IsLoading = false; }
                });

                return deleteAttachmentCommand;

            }


        }
        #endregion
        #region Edit Document Variables
        /// <summary>
        /// Edit state copied from a row by CommandEditDocument; DocumentId stays 0 until a row has
        /// been selected.
        /// </summary>
        int DocumentId = 0;
        int EmployeeId;
        int DocumentTypeID = 0;
        string CompanyID;

        private Command? editDocumentCommand;
        /// <summary>
        /// Saves the edit form; it relies on CommandEditDocument having run first to fill
        /// DocumentId, EmployeeId and Type.
        /// </summary>
        public Command EditDocumentCommand
        {
            get
            {
                editDocumentCommand = new Command(() =>
                {
                    try
                    {
                        IsLoading = true;

                        // Keeps the edit form shown while saving, so it stays open if validation
                        // fails.
                        IsEditVisible = true;

                        EditDoc editDoc = new EditDoc();


                        // Only Name is required for an edit; Note may be empty.
                        if (string.IsNullOrEmpty(Name))
                        {
                            Utility.AlertMethod(LanguageResources.MELVAVEL.AlertText, LanguageResources.MELVAVEL.EnterNameText);
                        }
                        else
                        {
                            editDoc.name = Name;
                            editDoc.note = Note;
                            editDoc.documentID = DocumentId;
                            editDoc.employeeID = EmployeeId;
                            // Edits always send the document as active.
                            editDoc.isActive = true;
                            editDoc.contentType = Type;
                            // UpdateDocument is async void, so the IsLoading reset below and the
                            // finally block run before the server answers.
                            UpdateDocument(editDoc);
                        }

                        IsLoading = false;
                    }
                    catch (Exception ex)
                    {
                        Crashes.TrackError(ex);
                    }
                    finally { IsLoading = false; }
                });

                return editDocumentCommand;
            }
        }

        private bool isEditVisible;

        /// <summary>
        /// Bound visibility of the edit form: raised by both edit commands and lowered by
        /// CloseAddEditPopUpCommand.
        /// </summary>
        public bool IsEditVisible
        {
            get { return isEditVisible; }
            set
            {
                isEditVisible = value;
                OnPropertyChanged(nameof(IsEditVisible));
            }
        }

        private Command? commandEditDocument;
        /// <summary>
        /// Runs when a row's edit icon is tapped, loading that row into the form and the private
        /// edit fields.
        /// </summary>
        public Command CommandEditDocument
        {
            get
            {
                commandEditDocument = new Command((param) =>
                {
                    try
                    {
                        IsLoading = true;

                        var response = param as AddDocumenteVM;

                        IsEditVisible = true;
                        // Going through the Name setter means a row whose name is null throws here
                        // and is caught below.
                        Name = response.name;
                        Note = response.note;
                        DocumentId = response.documentID;
                        EmployeeId = response.employeeID;
                        DocumentTypeID = response.documentTypeID;
                        Type = response.type;
                        File = response.file;
                        CompanyID = response.companyID;

                        IsLoading = false;
                    }
                    catch (Exception ex)
                    {
                        Crashes.TrackError(ex);

                    }
                    finally { IsLoading = false; }
                });

                return commandEditDocument;
            }
        }

        private Command? closeAddEditPopUpCommand;

        public Command CloseAddEditPopUpCommand
        {
            get
            {
                // Closing clears both forms; because the IsAddDocumentVisible setter empties Name
                // and Note, closing the edit form also wipes its fields.
                closeAddEditPopUpCommand = new Command(() =>
                {
                    try
                    {

                        IsEditVisible = false;
                        IsAddDocumentVisible = false;

                    }
                    catch (Exception ex)
                    {
                        Crashes.TrackError(ex);
                    }
                    finally { IsLoading = false; }
                });

                return closeAddEditPopUpCommand;
            }
        }

        #endregion

        #region Command

        private Command? uploadDocCommand;
        public Command UploadDocCommand
        {
            get
            {
                // Awaits SendDocument, which performs the connection check, validation and upload.
                uploadDocCommand = new Command(async () =>
                {
                    try
                    {
                        IsLoading = true;
                        await SendDocument();

                        IsLoading = false;
                    }
                    catch (Exception ex)
                    {
                        Crashes.TrackError(ex);

                    }
                    finally { IsLoading = false; }
                });

                return uploadDocCommand;
            }
        }
        #endregion
        public Command AddDocumentsCommand
        {
            get
            {
                // The network check happens when the command runs, not when it is created, so the
                // add form only opens while online.
                if (addDocumentsCommand == default)
                {
                    addDocumentsCommand = new Command(
                        (req) =>
                        {
                            try
                            {
                                if (Utility.CheckConnection())
                                {
                                    IsLoading = true;
                                    IsAddDocumentVisible = true;

                                    IsLoading = false;
                                }
                                else
                                {
                                    Utility.AlertMethod(LanguageResources.MELVAVEL.NetworkErrorText, LanguageResources.MELVAVEL.NetworkErrorMessageText);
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
                }
                return addDocumentsCommand;
            }
        }
        public Command BackCommand
        {
            get
            {
                // A new command on each read that pushes a fresh EmployeeListPage, with default as
                // its argument, onto the stack instead of popping back.
                return new Command(
                   async () =>
                   {
                       await Application.Current.MainPage.Navigation.PushAsync(new EmployeeListPage(default));
                   }
                );
            }
        }
        #region Method
        /// <summary>
        /// Builds a list of the missing field labels and shows them in one alert; returns false if
        /// any are missing.
        /// </summary>
        public bool CheckValidation()
        {
            bool isValidate = true;
            try
            {
                List<string> valM = new List<string>();
                valM.Clear();
                if (string.IsNullOrEmpty(Name))
                {
                    valM.Add(LanguageResources.MELVAVEL.TextName);
                }
                if (SelectedDocumentType == null)
                {
                    valM.Add(LanguageResources.MELVAVEL.TextDocType);
                }
                if (DocImage.ImageData == null)
                {
                    // This label is a literal string, unlike the localized Name and DocType labels
                    // above.
                    valM.Add("Attachment");


                }

                if (valM.Count > 0)
                {
                    if (valM.Count > 0)
                    {
                        isValidate = false;
                        // Joins all but the last label with ", " and adds " & " before the last.
                        // With three missing, "A, B" + " & " + "C" gives "A, B & C"; with one,
                        // Take(0) yields "" and no ampersand is added, giving just "A".
                        string result = string.Join(", ", valM.Take(valM.Count - 1).ToArray()) +
                                        (valM.Count <= 1 ? "" : " & ") +
                                        valM.LastOrDefault();

                        Utility.AlertMethod(LanguageResources.MELVAVEL.AlertText, LanguageResources.MELVAVEL.PleaseEnterText + " " + result + ".");
                    }
                }
            }
            catch (Exception ex)
            {
                // If an exception is thrown, it is logged and the method still returns true.
                Crashes.TrackError(ex);
            }
            return isValidate;
        }

        /// <summary>
        /// Order matters: connection check, then CheckValidation, then building the request, so
        /// SelectedDocumentType and DocImage are known to be set before use.
        /// </summary>
        public async Task SendDocument()
        {
            try
            {
                IsLoading = true;
                if (Utility.CheckConnection())
                {
                    if (CheckValidation() == true)
                    {
                        AddDocumenteVM documenteVM = new AddDocumenteVM();
                        documenteVM.ImageByte = DocImage.ImageData;
                        documenteVM.file = DocImage.ImageExtn;
                        documenteVM.name = Name;
                        documenteVM.note = Note;
                        // Company and employee IDs come from static fields on other pages, so
                        // those pages must have set them before an upload.
                        documenteVM.companyID = EmployeeListPage.LocationId.ToString();
                        documenteVM.type = SelectedDocumentType.text;
                        // The type's value must convert to an integer; otherwise Convert throws,
                        // the catch logs it, and nothing is uploaded.
                        documenteVM.documentTypeID = Convert.ToInt32(SelectedDocumentType.value);
                        documenteVM.employeeID = DocumentListPage.empId;
                        UploadChatImageResponse response = await Utility.BranchDashboardServiceProvider.UploadDocImage(documenteVM);
                        if (response != null)
                        {
                            // Only code 200 is handled; a response with any other code ends
                            // silently apart from IsLoading being cleared.
                            if (response.code == 200)
                            {
                                await Application.Current.MainPage.DisplayAlert(string.Empty, response.message.ToString(), LanguageResources.MELVAVEL.OKText);
                                IsLoading = true;
                                // Success pushes a new DocumentListPage for the same employee
                                // instead of popping back.
                                await Application.Current.MainPage.Navigation.PushAsync(new DocumentListPage(DocumentListPage.empId));
                                IsLoading = false;
                            }
                        }
                        else
                        {
                            Utility.AlertMethod(LanguageResources.MELVAVEL.AlertText, LanguageResources.MELVAVEL.ProcessingRequestText);
                        }
                    }

                }
                else
                {
                    Utility.AlertMethod(LanguageResources.MELVAVEL.NetworkErrorText, LanguageResources.MELVAVEL.NetworkErrorMessageText);
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            finally { IsLoading = false; }
        }
        //Delete Attachment
        public async void Deleteattachment(int attachmentId)
        {
            try
            {
                IsLoading = true;

                if (Utility.CheckConnection())
                {
                    DeleteCustomerOrderResponse response = null;

                    // Sends the row's documentID, passed in as attachmentId.
                    response = await Utility.BranchDashboardServiceProvider.DeleteAttachment(attachmentId);
                    if (response != null)
                    {
                       
                           // This response type uses Code and Data, while the upload and list
                           // responses use lowercase code and message.
                           if (response.Code == 200)
                        {

                            // The alert text is the server's Data value; a null Data would throw
                            // here and be logged by the catch.
                            await Application.Current.MainPage.DisplayAlert(string.Empty, response.Data.ToString(), LanguageResources.MELVAVEL.OKText);
                            IsLoading = true;
                            await Application.Current.MainPage.Navigation.PushAsync(new DocumentListPage(DocumentListPage.empId));
                            IsLoading = false;
                        }
                        else
                        {
                            Utility.AlertMethod(LanguageResources.MELVAVEL.AlertText, LanguageResources.MELVAVEL.ProcessingRequestText);
                        }
                    }
                    else
                    {
                        Utility.AlertMethod(LanguageResources.MELVAVEL.AlertText, LanguageResources.MELVAVEL.ProcessingRequestText);
                    }
                }
                else
                {
                    Utility.AlertMethod(LanguageResources.MELVAVEL.NetworkErrorText, LanguageResources.MELVAVEL.NetworkErrorMessageText);
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            finally { IsLoading = false; }
        }

        //Update Document
        public async void UpdateDocument(EditDoc editDoc)
        {
            try
            {
                IsLoading = true;

                if (Utility.CheckConnection())
                {
                    DeleteCustomerOrderResponse response = null;

                    response = await Utility.BranchDashboardServiceProvider.UpdateDocument(editDoc);
                    if (response != null)
                    {
                       
                            if (response.Code == 200)
                        {

                            await Application.Current.MainPage.DisplayAlert(string.Empty, response.Message.ToString(), LanguageResources.MELVAVEL.OKText);
                            IsLoading = true;
                            // Name and Note are cleared only after a successful update, so a
                            // failed save keeps the typed text.
                            Name = string.Empty;
                            Note = string.Empty;

                            await Application.Current.MainPage.Navigation.PushAsync(new DocumentListPage(DocumentListPage.empId));
                            IsLoading = false;
                        }
                        else
                        {
                            Utility.AlertMethod(LanguageResources.MELVAVEL.AlertText, LanguageResources.MELVAVEL.ProcessingRequestText);
                        }
                    }
                    else
                    {
                        Utility.AlertMethod(LanguageResources.MELVAVEL.AlertText, LanguageResources.MELVAVEL.ProcessingRequestText);
                    }
                }
                else
                {
                    Utility.AlertMethod(LanguageResources.MELVAVEL.NetworkErrorText, LanguageResources.MELVAVEL.NetworkErrorMessageText);
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            finally { IsLoading = false; }
        }

        //Get Document List
        public async void GetAttachment(int EmpId)
        {
            try
            {
                if (Utility.CheckConnection())
                {
                    IsLoading = true;
                    // A new collection is assigned before the request, so the list appears empty
                    // while loading and holds only this call's results afterward.
                    DocLst = new ObservableCollection<AddDocumenteVM>();

                    DocumentReponse response = null;

                    response = await Utility.BranchDashboardServiceProvider.GetDocumentByEmployee(EmpId);
                    if (response != null)
                    {
                        if (response.code == 200)
                        {
                            if (response.data != null)
                            {
                                foreach (var item in response.data)
                                {
                                    AddDocumenteVM addDocumenteVM = new AddDocumenteVM();
                                    // Fields are copied only when non-zero or non-null, so an item
                                    // missing a value keeps the AddDocumenteVM default.
                                    if (item.documentID != 0)
                                    {
                                        addDocumenteVM.documentID = item.documentID;
                                    }
                                    if (item.companyID != null)
                                    {
                                        addDocumenteVM.companyID = item.companyID;
                                    }
                                    if (item.employeeID != 0)
                                    {
                                        addDocumenteVM.employeeID = item.employeeID;
                                    }
                                    if (item.name != null)
                                    {
                                        addDocumenteVM.name = item.name;
                                    }
                                    if (item.note != null)
                                    {
                                        addDocumenteVM.note = item.note;
                                    }
                                    if (item.type != null)
                                    {
                                        addDocumenteVM.type = item.type;
                                    }
                                    if (item.file != null)
                                    {
                                        addDocumenteVM.file = item.file;

                                        // The file value is also stored as Images, so the row's
                                        // image binding uses the same string as file.
                                        addDocumenteVM.Images = item.file;

                                    }
                                    addDocumenteVM.Url = item.Url;
                                    // Each read of these properties builds a new Command, so every
                                    // row gets its own instance with the same behavior.
                                    addDocumenteVM.ImagePreview = PreviewImageCommand;
                                    addDocumenteVM.EditDocumentCommand = CommandEditDocument;
                                    addDocumenteVM.Deleteattachment = DeleteAttachmentCommand;
                                    // The list is rebuilt for each row from the same global
                                    // permissions, so after the loop it holds one copy of them.
                                    InnerListForPermission = new List<string>();
                                    foreach (var permissions in Utility.InnerPermissionsList)
                                    {
                                        if (permissions.Menus == "Employees")
                                        {


                                            foreach (var permission in permissions.Values)
                                            {
                                                InnerListForPermission.Add(permission);

                                                // Permission strings map to visibility: "AddOnly"
                                                // shows the add button, "DeleteOnly" and "EditOnly"
                                                // show that row's icons, and any other string is
                                                // only recorded.
                                                switch (permission)
                                                {
                                                    case "AddOnly":
                                                        // Visibility is only ever set to true here, so once
                                                        // the add button is shown it stays shown across
                                                        // reloads on this view model.
                                                        IsAddDocumentButtonVisible = true;
                                                        break;

                                                    case "DeleteOnly":
                                                        addDocumenteVM.IsVisibleDeleteIcon = true;
                                                        break;
                                                    case "EditOnly":
                                                        addDocumenteVM.IsEditIconVisible = true;
                                                        break;

                                                }
                                            }

                                        }
                                    }




                                    DocLst.Add(addDocumenteVM);
                                }
                            }
                            // IsDoc is true when there are no rows, for example when data was null
                            // or empty.
                            IsDoc = !(DocLst.Count > 0);
                          
                            // With no rows the loop above never ran, so the permissions are
                            // scanned again just to decide whether the add button shows.
                            if (DocLst.Count == 0)
                            {
                                InnerListForPermission = new List<string>();
                                foreach (var permissions in Utility.InnerPermissionsList)
                                {
                                    if (permissions.Menus == "Employees")
                                    {


                                        foreach (var permission in permissions.Values)
                                        {
                                            InnerListForPermission.Add(permission);
                                            switch (permission)
                                            {
                                                case "AddOnly":
                                                    IsAddDocumentButtonVisible = true;
                                                    break;
                                            }
                                        }

                                    }
                                }
                            }
                            IsLoading = false;
                        }
                        else if (response.code == 400)
                        {
                            IsLoading = false;
                            Utility.AlertMethod(LanguageResources.MELVAVEL.AlertText, response.message);
                        }
                        else if (response.code == 201)
                        {

                            Utility.AlertMethod(LanguageResources.MELVAVEL.AlertText, response.message);
                            IsLoading = false;
                        }

                        else if (response.code == 401)
                        {
                            IsLoading = false;
                            if (Utility.CheckConnection())
                            {
                                LoginResponse RefreshTokenResponse = null;

                                RefreshTokenResponse = await Utility.ServiceProvider.RefreshToken();
                                if (RefreshTokenResponse != null)
                                {
                                    if (RefreshTokenResponse.Code == 200)
                                    {
                                        // The retry is not awaited and starts a full reload,
                                        // including a new DocLst.
                                        GetAttachment(EmpId);
                                    }
                                }
                            }
                            else
                            {
                                Utility.AlertMethod(LanguageResources.MELVAVEL.NetworkErrorText, LanguageResources.MELVAVEL.NetworkErrorMessageText);
                            }
                        }
                        else
                        {
                            IsLoading = false;
                           
                            Utility.AlertMethod(LanguageResources.MELVAVEL.AlertText, LanguageResources.MELVAVEL.ProcessingRequestText);
                        }
                    }
                    else
                    {
                        IsLoading = false;
                        Utility.AlertMethod(LanguageResources.MELVAVEL.AlertText, LanguageResources.MELVAVEL.ProcessingRequestText);
                    }
                }
                else
                {
                    Utility.AlertMethod(LanguageResources.MELVAVEL.NetworkErrorText, LanguageResources.MELVAVEL.NetworkErrorMessageText);
                }
            }
            catch (Exception ex)
            {
                // IsLoading is not reset here, unlike the branches above.
                Crashes.TrackError(ex);
            }
        }

        /// <summary>
        /// Fills DocTypeLst with the text and value pairs from response.data.documentTypes.
        /// </summary>
        public async Task GetDocumentList()
        {
            try
            {
                if (Utility.CheckConnection())
                {
                    IsLoading = true;
                    // Replaced before the request, so the picker is empty until the types arrive.
                    DocTypeLst = new ObservableCollection<DocumentType>();

                    DocumentTypeListResponse response = null;

                    response = await Utility.BranchDashboardServiceProvider.GetDocumentTypeList();
                    if (response != null)
                    {
                        if (response.code == 200)
                        {
                            if (response.data != null)
                            {
                                foreach (var item in response.data.documentTypes)
                                {
                                    DocumentType documentType = new DocumentType();

                                    documentType.text = item.text;
                                    documentType.value = item.value;

                                    DocTypeLst.Add(documentType);
                                }
                            }
                            IsLoading = false;
                        }
                        else
                        {
                            IsLoading = false;
                            Utility.AlertMethod(LanguageResources.MELVAVEL.AlertText, LanguageResources.MELVAVEL.ProcessingRequestText);
                        }
                    }
                    else
                    {
                        IsLoading = false;
                        Utility.AlertMethod(LanguageResources.MELVAVEL.AlertText, LanguageResources.MELVAVEL.ProcessingRequestText);
                    }

                }
                else
                {
                    Utility.AlertMethod(LanguageResources.MELVAVEL.NetworkErrorText, LanguageResources.MELVAVEL.NetworkErrorMessageText);
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
        }

        public DocumentViewModel()
        {
            // IsEditVisible is set to false before loading, so the edit form starts hidden.
            IsEditVisible = false;

            // GetData is async void, so the constructor returns before the document types arrive;
            // DocTypeLst fills in later through change notification.
            GetData();
        }

        /// <summary>
        /// Wraps GetDocumentList so the constructor can start it without awaiting.
        /// </summary>
        public async void GetData()
        {
            await GetDocumentList();
        }
        #endregion
    }
}
