/*
 * Holds the bindable state of an applicant dashboard screen: lists of documents to sign,
 * additional documents and applicant details, the HTML and web source shown for a document,
 * selected-document identifiers, upload data, and flags for loading, refresh, menu and frame
 * visibility. It stores values and runs no logic of its own beyond turning a lone space in Name or
 * Note into an empty string. Every setter writes its backing field and then raises
 * OnPropertyChanged with the property's name as a string literal, so bound views re-read the
 * value. No setter compares the old and new values, so assigning the same value again still raises
 * a notification.
 */
using BELVEVAN.APIServices.APIModels.RequestModels;
using BELVEVAN.APIServices.APIModels.ResponseModels;
using System.Collections.ObjectModel;

namespace BELVEVAN.Model.ApplicantModel
{
    /// <summary>
    /// Derives from BindableObject to get OnPropertyChanged. The string passed in each setter must
    /// match the property name exactly, because a binding listens for that name; if a property is
    /// renamed and its literal is not, its view stops refreshing.
    /// </summary>
    public class ApplicantDashboardModel:BindableObject
    {
        /// <summary>
        /// Assigning a new collection to SignDocumentLists raises a property change. Adding or
        /// removing items in the current collection is reported by the ObservableCollection's own
        /// CollectionChanged event instead, so either path updates a bound list.
        /// </summary>
        private ObservableCollection<SignDocument> signDocumentList;
        private ObservableCollection<GetAdditonalDocumentModel> additionalDocumentsLists;
        private string userName;
        private bool isnorecordfound;
        private bool isMenuVisible;
        private WebViewSource webViewSource;
        private bool isExpanded;
        private bool isvisbleEditProfile;
        /// <summary>
        /// Typed as object, so it can carry a DateTime, a string or null; anything bound to
        /// SignedDate must cope with whatever runtime type was assigned.
        /// </summary>
        private object signedDate;
        private bool isimageVisible;
        private int documentUserTypeId;
        private string htmllatest;
        private int documentpackageId;
        private string documentName;
        private string documentSubjectName;
        private string createdID;
        private string modifiedId;
        /// <summary>
        /// CreatedDate and ModifiedDate are value types, so they read as DateTime.MinValue until
        /// assigned rather than null.
        /// </summary>
        private DateTime createdDate;
        private DateTime modifiedDate;
        private string imageURL;
        private int selectedIdOfDocumentforSign;
        private string status;
        private string comments;
        /// <summary>
        /// Holds a reference to the array, not a copy. Changing bytes inside that array raises no
        /// notification; only assigning an array through UploadFile does.
        /// </summary>
        private byte[] uploadfile;
        /// <summary>
        /// The string initializer becomes an ImageSource through ImageSource's implicit conversion
        /// from string, so UploadedFileName starts as that source rather than null.
        /// </summary>
        private ImageSource uploadedFileName = "No File Chosen";

        private ObservableCollection<DocumentTypes> documentLists;
        private string name;
        private string note;
        private int docid;
        private bool isVisibleGreenTick;
        private string documentID;
        private int applicantID;
        private string applicantCode;
        private bool isListReferesh;
        private ObservableCollection<ApplicantDashboard> applicantDetails;
        private string hTMLText;
        private string hTMLSignedDocumentText;
        private bool _isRefreshing;
        private string startdate;
        private int selecetedList;
        private string endDate;
        private bool isLoading;
        private bool isVisibleAddDocumentFrame;
        private int employeeId;
        private int selectedDocumentId;
        private int selectedDocumenTypetId;
        private string selectedName;
        private string selectedNote;
        private string selectedType;
        private bool nameValidation;
        private bool isRefreshingViewAndSignDocument;

        public ObservableCollection<SignDocument> SignDocumentLists
        {
            get => signDocumentList;
            set { signDocumentList = value; OnPropertyChanged("SignDocumentLists"); }
        }

        public ObservableCollection<GetAdditonalDocumentModel> AdditionalDocumentsLists
        {
            get => additionalDocumentsLists;
            set { additionalDocumentsLists = value;OnPropertyChanged("AdditionalDocumentsLists");}
        }
        
        public string UserName
        {
            get => userName;
            set { userName = value;OnPropertyChanged("UserName"); }
        }

        public bool Isnorecordfound
        {
            get => isnorecordfound;
            set { isnorecordfound = value;OnPropertyChanged("Isnorecordfound"); }
        }

        public bool IsMenuVisible
        {
            get => isMenuVisible;
            set { isMenuVisible = value;OnPropertyChanged("IsMenuVisible"); }
        }

        /// <summary>
        /// The notification uses "WebViewSourceUrl", the property name, not the field name
        /// webViewSource, because bindings watch the property.
        /// </summary>
        public WebViewSource WebViewSourceUrl
        {
            get => webViewSource;
            set { webViewSource = value; OnPropertyChanged("WebViewSourceUrl");}
        }

        public bool IsExpanded
        {
            get => isExpanded;
            set { isExpanded = value;OnPropertyChanged("IsExpanded");}
        }

        public bool IsvisbleEditProfile
        {
            get => isvisbleEditProfile;
            set { isvisbleEditProfile = value;OnPropertyChanged("IsvisbleEditProfile");}
        }

        public object SignedDate
        {
            get => signedDate;
            set { signedDate = value;OnPropertyChanged("SignedDate");}
        }
        public bool IsimageVisible
        {
            get => isimageVisible;
            set { isimageVisible = value;OnPropertyChanged("IsimageVisible"); }
        }

        public int DocumentUserTypeId
        {
            get => documentUserTypeId;
            set { documentUserTypeId = value;OnPropertyChanged("DocumentUserTypeId"); }
        }

        public string HTMLLatest
        {
            get => htmllatest;
            set { htmllatest = value;OnPropertyChanged("HTMLLatest");}
        }

        public int DocumentpackageId { get => documentpackageId;
            set { documentpackageId = value; OnPropertyChanged("DocumentpackageId");} 
        }

        public string DocumentName
        {
            get => documentName;
            set { documentName = value;OnPropertyChanged("DocumentName"); }
        }

        public string DocumentSubjectName
        {
            get => documentSubjectName;
            set { documentSubjectName = value;OnPropertyChanged("DocumentSubjectName"); }
        }

        public string CreatedID
        {
            get => createdID;
            set { createdID = value;OnPropertyChanged("CreatedID"); }
        }

        public string ModifiedId
        {
            get => modifiedId;
            set { modifiedId = value;OnPropertyChanged("ModifiedId");}
        }

        public DateTime CreatedDate
        {
            get => createdDate;
            set { createdDate = value;OnPropertyChanged("CreatedDate"); }
        }

        public DateTime ModifiedDate
        {
            get => modifiedDate;
            set { modifiedDate = value; OnPropertyChanged("ModifiedDate"); }
        }

        public string ImageURL
        {
            get => imageURL;
            set { imageURL = value;OnPropertyChanged("ImageURL"); }
        }

        public int SelectedIdOfDocumentforSign
        {
            get => selectedIdOfDocumentforSign;
            set { selectedIdOfDocumentforSign = value; OnPropertyChanged("SelectedIdOfDocumentforSign");}
        }

        public string Status
        {
            get => status;
            set {status = value; OnPropertyChanged("Status"); }
        }

        public string Comments
        {
            get => comments;
            set { comments = value; OnPropertyChanged("Comments");}
        }

        public byte[] UploadFile
        {
            get => uploadfile;
            set { uploadfile = value; OnPropertyChanged("UploadFile"); }
        }

        public ObservableCollection<DocumentTypes> DocumentLists
        {
            get => documentLists;
            set { documentLists = value; OnPropertyChanged("DocumentLists"); }
        }

        public string Name
        {
            get => name;
            // name.Length is read after the field is assigned, so assigning null throws a
            // NullReferenceException with the field already null and no change notification
            // raised.
            set
            {
                name = value;
                // The Length test holds for any non-null string, so only the equality decides.
                // Exactly " " is trimmed to "" before OnPropertyChanged("Name") fires, while "  "
                // or " a " is stored unchanged.
                if (name.Length >= 0&&name==" ")
                {
                    name = name.Trim();
                }
              
                OnPropertyChanged("Name");
            }
        }
        public string Note
        {
            get => note;
            set
            {
                note = value;
                // Same rule as Name: only a value of exactly one space is stored as "". A null
                // value throws at note.Length after the field is set, with no notification raised.
                if(note.Length >= 0 && note == " ")
                {
                    note=note.Trim();
                }
               
                OnPropertyChanged("Note");
                
            }
        }
        public int DocId
        {
            get => docid;
            set { docid = value; OnPropertyChanged("DocId");}
        }

        public bool IsVisibleGreenTick
        {
            get => isVisibleGreenTick;
            set { isVisibleGreenTick = value; OnPropertyChanged("IsVisibleGreenTick"); }
        }

        public string DocumentID
        {
            get => documentID;
            set { documentID = value;OnPropertyChanged("DocumentID");}
        }

        public int ApplicantID
        {
            get => applicantID;
            set { applicantID = value;OnPropertyChanged("ApplicantID");}
        }

        public string ApplicantCode
        {
            get => applicantCode;
            set { applicantCode = value;OnPropertyChanged("ApplicantCode");}
        }

        public bool IsListReferesh
        {
            get => isListReferesh;
            set { isListReferesh = value;OnPropertyChanged("IsListReferesh");}
        }

        public ObservableCollection<ApplicantDashboard> ApplicantDetails
        {
            get => applicantDetails;
            set { applicantDetails = value;OnPropertyChanged("ApplicantDetails");}
        }

        /// <summary>
        /// HTMLText, HTMLSignedDocumentText and HTMLLatest are independent strings; setting one
        /// leaves the others as they were.
        /// </summary>
        public string HTMLText
        {
            get => hTMLText;
            set { hTMLText = value; OnPropertyChanged("HTMLText"); }
        }

        public string HTMLSignedDocumentText
        {
            get => hTMLSignedDocumentText;
            set { hTMLSignedDocumentText = value;OnPropertyChanged("HTMLSignedDocumentText"); }
        }

        public bool IsRefreshing
        {
            get => _isRefreshing;
            set { _isRefreshing = value; OnPropertyChanged("IsRefreshing"); }
        }

        /// <summary>
        /// StartDate and EndDate are strings here, so nothing is parsed or range-checked when they
        /// are set. Any text, including an end earlier than the start, is stored as given.
        /// </summary>
        public string StartDate
        {
            get => startdate;
            set { startdate = value;OnPropertyChanged("StartDate");}
        }

        public int SelecetedList
        {
            get => selecetedList;
            set { selecetedList = value;OnPropertyChanged("SelecetedList"); }
        }

        public string EndDate
        {
           get => endDate;
            set { endDate = value; OnPropertyChanged("EndDate");}
        }

        public bool IsLoading
        {
            get => isLoading;
            set { isLoading = value;OnPropertyChanged("IsLoading");}
        }

        public ImageSource UploadedFileName
        {
            get => uploadedFileName;
            set { uploadedFileName = value; OnPropertyChanged("UploadedFileName");}
        }

        public bool IsVisibleAddDocumentFrame
        {
            get => isVisibleAddDocumentFrame;
            set {  isVisibleAddDocumentFrame = value;OnPropertyChanged("IsVisibleAddDocumentFrame"); }
        }

        public int EmployeeId
        {
            get => employeeId;
            set { employeeId = value;OnPropertyChanged("EmployeeId");}
        }

        /// <summary>
        /// SelectedDocumentId, SelectedDocumenTypetId, SelectedName, SelectedNote and SelectedType
        /// are separate fields that nothing keeps in step, so code that selects a document must set
        /// each one itself.
        /// </summary>
        public int SelectedDocumentId
        {
            get => selectedDocumentId;
            set { selectedDocumentId = value;OnPropertyChanged("SelectedDocumentId"); }
        }
        
        public int SelectedDocumenTypetId
        {
            get => selectedDocumenTypetId;
            set { selectedDocumenTypetId = value;OnPropertyChanged("SelectedDocumenTypetId"); }
        }

        public string SelectedName
        {
            get => selectedName;
            set { selectedName = value;OnPropertyChanged("SelectedName"); }
        }

        public string SelectedNote
        {
            get => selectedNote;
            set { selectedNote = value; OnPropertyChanged("SelectedNote");}
        }

        public string SelectedType
        {
            get => selectedType;
            set { selectedType = value;OnPropertyChanged("SelectedType"); }
        }

        /// <summary>
        /// A plain flag: the Name setter does not update it, so any validation result has to be
        /// written here by the caller.
        /// </summary>
        public bool NameValidation
        {
            get => nameValidation;
            set { nameValidation = value;OnPropertyChanged("NameValidation"); }
        }

        /// <summary>
        /// Separate from IsRefreshing. Each refresh indicator is set and cleared on its own, and
        /// clearing one leaves the other unchanged.
        /// </summary>
        public bool IsRefreshingViewAndSignDocument
        {
            get => isRefreshingViewAndSignDocument;
            set { isRefreshingViewAndSignDocument = value; OnPropertyChanged("IsRefreshingViewAndSignDocument");}
        }
    }
}
