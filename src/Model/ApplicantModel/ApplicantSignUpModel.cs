/*
 * Holds the state of a multi-step applicant sign-up form as bindable properties for a MAUI view:
 * typed details, verification codes, picker source lists, colours for four step markers, and
 * visibility flags for each form frame. Each property setter stores its value and then raises
 * PropertyChanged through BindableObject, so bound controls refresh. Several text setters turn a
 * value that is a single space into an empty string before they notify. The Question setter also
 * maps the chosen localized text to a numeric QuestionId through the nested SocialListType enum.
 * Nothing here moves the form between steps; callers do that by setting the visibility and colour
 * properties.
 */
using BELVEVAN.APIServices.APIModels.ResponseModels;
using BELVEVAN.LanguageResources;
using System.Collections.ObjectModel;

namespace BELVEVAN.Model.ApplicantModel
{
    public class ApplicantSignUpModel : BindableObject
    {
        /// <summary>
        /// Stored by reference, since C# arrays are reference types; changing the array's contents
        /// in place raises no notification, and only assigning a new array does.
        /// </summary>
        private byte[] uploadResume;
        private string accessToken;
        private bool isLanguageButttonVisible = true;
        private bool isEditProfileVisible;
        private bool isvisbleEmailVerify;
        private bool isvisblePhoneVerify;

        private string icons;
        private string emailIcons;
        private bool isVisiblePhoneGreenTick;
        private bool isVisiblePhoneRedTick;
        private string userName;
        /// <summary>
        /// Starts as this placeholder text. FileName and UploadResume are independent properties,
        /// so setting one never changes the other.
        /// </summary>
        private string fileName = "No File Chosen";
        /// <summary>
        /// Step 1 starts with a colour that differs from the starting colour shared by steps 2 to
        /// 4. Each step's colour changes only when its property is reassigned.
        /// </summary>
        private Color step1BgColor = Color.FromArgb("#FFA500"); /*Step 1*/
        private Color step2BgColor = Color.FromArgb("#808080");
        private Color step3BgColor = Color.FromArgb("#808080");
        private Color step4BgColor = Color.FromArgb("#808080");
        private bool isVisibleGreenTick;
        private bool isExpanded;
        private string verificationPhoneNumberCode;
        /// <summary>
        /// This and the other list fields start null until a caller assigns a collection. Shiftname
        /// is the only collection created up front.
        /// </summary>
        private ObservableCollection<string> salutationList;
        private ObservableCollection<string> experienceList;
        private string firstname;
        private string emailidverify;
        private string phoneNumberVerify;
        private string lastname;
        private string verificationEmailCode;
        private string phoneNumber;
        private string emailid;
        private ObservableCollection<string> workPermissionList;
        private ObservableCollection<string> communicationMethodList;
        private ObservableCollection<string> transportationList;
        private ObservableCollection<string> questionList;
        private string question;
        private string address;
        private ObservableCollection<string> countryList;
        private ObservableCollection<StateModel> stateList;
        private string city;
        private string zipcode;
        private bool isLoading;
        /// <summary>
        /// The details frame is the only frame flag that starts true. No setter clears the other
        /// flags when one frame is shown, so a step change must set every flag involved.
        /// </summary>
        private bool isVisibleDeatilsFrame = true;
        private bool isVisibleEmailIdFrame;
        private bool isVisiblePhoneNumberFrame;
        private bool isvisibleFrameStepThree;
        private bool isVisibleLastFrame;
        private bool emailIdAndPhoneNumberFrame;
        private ObservableCollection<string> timeList;
        private ObservableCollection<string> shiftList;
        private string applicantId;
        private ObservableCollection<string> weightList;
        private ObservableCollection<PrefrencesModel> preferencesDayList;
        private ObservableCollection<PrefrencesModel> preferencesAfternoonList;
        private ObservableCollection<PrefrencesModel> preferencesGraveyardList;
        /// <summary>
        /// This is a public field rather than a property, so reassigning it raises no
        /// PropertyChanged, unlike the list properties. It starts as an empty collection rather
        /// than null.
        /// </summary>
        public ObservableCollection<PrefrencesModel> Shiftname = new ObservableCollection<PrefrencesModel>();

        public byte[] UploadResume
        {
            get => this.uploadResume;
            // Like every setter in this class, it assigns the value and then raises
            // PropertyChanged with a literal name. It raises the event even when the new value
            // equals the old one, and the literal must match the property name exactly or bound
            // views miss the update.
            set
            {
                this.uploadResume = value;
                this.OnPropertyChanged("UploadResume");
            }
        }

        public string AccessToken
        {
            get => accessToken;
            set
            {
                accessToken = value;
                OnPropertyChanged("AccessToken");
            }
        }

        /// <summary>
        /// Defaults to true, so the bound control is visible until a caller sets this to false.
        /// </summary>
        public bool IsLanguageButttonVisible
        {
            get => isLanguageButttonVisible;
            set
            {
                isLanguageButttonVisible = value;
                OnPropertyChanged("IsLanguageButttonVisible");
            }
        }

        public bool IsEditProfileVisible
        {
            get => isEditProfileVisible;
            set
            {
                isEditProfileVisible = value;
                OnPropertyChanged("IsEditProfileVisible");
            }
        }

        public bool IsvisbleEmailVerify
        {
            get => isvisbleEmailVerify;
            set
            {
                isvisbleEmailVerify = value;
                OnPropertyChanged("IsvisbleEmailVerify");
            }
        }

        public bool IsvisblePhoneVerify
        {
            get => isvisblePhoneVerify;
            set
            {
                isvisblePhoneVerify = value;
                OnPropertyChanged("IsvisblePhoneVerify");
            }
        }

        public string Icons
        {
            get => icons;
            set
            {
                icons = value;
                OnPropertyChanged("Icons");
            }
        }

        public string EmailIcons
        {
            get => emailIcons;
            set
            {
                emailIcons = value;
                OnPropertyChanged("EmailIcons");
            }
        }

        public bool IsVisiblePhoneGreenTick
        {
            get => isVisiblePhoneGreenTick;
            set
            {
                isVisiblePhoneGreenTick = value;
                OnPropertyChanged("IsVisiblePhoneGreenTick");
            }
        }

        public bool IsVisiblePhoneRedTick
        {
            get => isVisiblePhoneRedTick;
            set
            {
                isVisiblePhoneRedTick = value;
                OnPropertyChanged("IsVisiblePhoneRedTick");
            }
        }

        public string UserName
        {
            get => userName;
            set
            {
                userName = value;
                OnPropertyChanged("UserName");
            }
        }

        public bool IsVisibleGreenTick
        {
            get => isVisibleGreenTick;
            set
            {
                isVisibleGreenTick = value;
                OnPropertyChanged("IsVisibleGreenTick");
            }
        }

        public bool IsExpanded
        {
            get => isExpanded;
            set
            {
                isExpanded = value;
                OnPropertyChanged("IsExpanded");
            }
        }

        public string FileName
        {
            get => fileName;
            set
            {
                fileName = value;
                OnPropertyChanged("FileName");
            }
        }

        public Color Step1BgColor
        {
            get => step1BgColor;
            set
            {
                step1BgColor = value;
                OnPropertyChanged("Step1BgColor");
            }
        }

        public Color Step2BgColor
        {
            get => step2BgColor;
            set
            {
                step2BgColor = value;
                OnPropertyChanged("Step2BgColor");
            }
        }

        public Color Step3BgColor
        {
            get => step3BgColor;
            set
            {
                step3BgColor = value;
                OnPropertyChanged("Step3BgColor");
            }
        }

        public Color Step4BgColor
        {
            get => step4BgColor;
            set
            {
                step4BgColor = value;
                OnPropertyChanged("Step4BgColor");
            }
        }

        public string VerificationPhoneNumberCode
        {
            get => verificationPhoneNumberCode;
            set
            {
                verificationPhoneNumberCode = value;
                OnPropertyChanged("VerificationPhoneNumberCode");
            }
        }

        /// <summary>
        /// Assigning a whole new collection notifies through this setter. Adding or removing items
        /// notifies instead through ObservableCollection's own CollectionChanged event, without
        /// touching this setter.
        /// </summary>
        public ObservableCollection<string> SalutationList
        {
            get => salutationList;
            set
            {
                salutationList = value;
                OnPropertyChanged("SalutationList");
            }
        }

        public ObservableCollection<string> ExperienceList
        {
            get => experienceList;
            set
            {
                experienceList = value;
                OnPropertyChanged("ExperienceList");
            }
        }

        public string FirstName
        {
            get => firstname;
            set
            {
                firstname = value;
                // Only a value that is exactly one space is trimmed, which leaves an empty string.
                // Null skips the check because null?.Length yields null, and comparing that with 0
                // is false. Values such as " Ann" or two spaces pass through unchanged. For
                // example, typing a lone " " first resets the field to "".
                if (firstname?.Length >= 0 && firstname == " ")
                {
                    firstname = firstname.Trim();
                }
                // It notifies after trimming, so the bound entry receives the corrected empty
                // string rather than the space.
                OnPropertyChanged("FirstName");
            }
        }

        public string EmailIdVerify
        {
            get => emailidverify;
            set
            {
                emailidverify = value;
                OnPropertyChanged("EmailIdVerify");
            }
        }

        public string PhoneNumberVerify
        {
            get => phoneNumberVerify;
            set
            {
                phoneNumberVerify = value;
                OnPropertyChanged("PhoneNumberVerify");
            }
        }

        public string LastName
        {
            get => lastname;
            set
            {
                lastname = value;
                // Uses the same rule as FirstName: only a value of exactly one space becomes
                // empty, and null or longer padded text is stored as given.
                if (lastname?.Length >= 0 && lastname == " ")
                {
                    lastname = lastname.Trim();
                }
                OnPropertyChanged("LastName");
            }
        }

        public string VerificationEmailCode
        {
            get => verificationEmailCode;
            set
            {
                verificationEmailCode = value;
                OnPropertyChanged("VerificationEmailCode");
            }
        }

        public string PhoneNumber
        {
            get => phoneNumber;
            set
            {
                phoneNumber = value;
                OnPropertyChanged("PhoneNumber");
            }
        }

        public string EmailId
        {
            get => emailid;
            set
            {
                emailid = value;
                // Uses the same single-space rule before notifying, so a lone " " becomes "". Any
                // other surrounding whitespace stays in the stored email text.
                if (emailid?.Length >= 0 && emailid == " ")
                {
                    emailid = emailid.Trim();
                }
                OnPropertyChanged("EmailId");
            }
        }

        public ObservableCollection<string> WorkPermissionList
        {
            get => workPermissionList;
            set
            {
                workPermissionList = value;
                OnPropertyChanged("WorkPermissionList");
            }
        }

        public ObservableCollection<string> CommunicationMethodList
        {
            get => communicationMethodList;
            set
            {
                communicationMethodList = value;
                OnPropertyChanged("CommunicationMethodList");
            }
        }

        public ObservableCollection<string> TransportationList
        {
            get => transportationList;
            set
            {
                transportationList = value;
                OnPropertyChanged("TransportationList");
            }
        }

        public ObservableCollection<string> QuestionList
        {
            get => questionList;
            set
            {
                questionList = value;
                OnPropertyChanged("QuestionList");
            }
        }

        /// <summary>
        /// This auto-property raises no PropertyChanged. It stays 0 until Question matches one of
        /// the five resource strings. It keeps its last value when a later Question matches none of
        /// them.
        /// </summary>
        public int QuestionId { get; set; }
        /// <summary>
        /// The chosen text is compared with the localized MELVAVELResource strings. A match
        /// therefore depends on the list items coming from the same resources in the same culture.
        /// </summary>
        public string Question
        {
            get => question;
            set
            {
                question = value;
                // PropertyChanged for Question fires before QuestionId is updated. A handler for
                // that event that reads QuestionId therefore sees the previous id.
                OnPropertyChanged("Question");
                // For example, setting the text equal to MELVAVELResource.Instagram selects
                // SocialListType.Instagram. Its underlying value 3 becomes QuestionId. The
                // branches are checked in order, and the first match wins.
                if (Question == MELVAVELResource.Indeed)
                {
                    QuestionId = Convert.ToInt32(SocialListType.Indeed);
                }
                else if (Question == MELVAVELResource.LinkedIn)
                {
                    QuestionId = Convert.ToInt32(SocialListType.LinkedIn);
                }
                else if (Question == MELVAVELResource.Instagram)
                {
                    QuestionId = Convert.ToInt32(SocialListType.Instagram);
                }
                else if (Question == MELVAVELResource.FaceBook)
                {
                    QuestionId = Convert.ToInt32(SocialListType.Facebook);
                }
                else if (Question == MELVAVELResource.Website)
                {
                    QuestionId = Convert.ToInt32(SocialListType.Website);
                }
            }
        }

        public string Address
        {
            get => address;
            set
            {
                address = value;
                // Uses the same single-space rule as the name fields: a lone " " is stored as "",
                // and addresses with leading or trailing spaces are kept as typed.
                if (address?.Length >= 0 && address == " ")
                {
                    address = address.Trim();
                }
                OnPropertyChanged("Address");
            }
        }

        public ObservableCollection<string> CountryList
        {
            get => countryList;
            set
            {
                countryList = value;
                OnPropertyChanged("CountryList");
            }
        }
        public ObservableCollection<StateModel> StateList
        {
            get => stateList;
            set
            {
                stateList = value;
                OnPropertyChanged("StateList");
            }
        }
        public string City
        {
            get => city;
            set
            {
                city = value;
                // Uses the same single-space rule before notifying. A city entered as only one
                // space is stored as an empty string.
                if (city?.Length >= 0 && city == " ")
                {
                    city = city.Trim();
                }
                OnPropertyChanged("City");
            }
        }

        public string ZipCode
        {
            get => zipcode;
            set
            {
                zipcode = value;
                // Uses the same single-space rule. The zip code is kept as a string, so any
                // leading zeros the user types are preserved.
                if (zipcode?.Length >= 0 && zipcode == " ")
                {
                    zipcode = zipcode.Trim();
                }
                OnPropertyChanged("ZipCode");
            }
        }

        public bool IsLoading
        {
            get => isLoading;
            set
            {
                isLoading = value;
                OnPropertyChanged("IsLoading");
            }
        }

        public bool IsVisibleDeatilsFrame
        {
            get => isVisibleDeatilsFrame;
            set
            {
                isVisibleDeatilsFrame = value;
                OnPropertyChanged("IsVisibleDeatilsFrame");
            }
        }

        public bool IsVisibleEmailIdFrame
        {
            get => isVisibleEmailIdFrame;
            set
            {
                isVisibleEmailIdFrame = value;
                OnPropertyChanged("IsVisibleEmailIdFrame");
            }
        }

        public bool IsVisiblePhoneNumberFrame
        {
            get => isVisiblePhoneNumberFrame;
            set
            {
                isVisiblePhoneNumberFrame = value;
                OnPropertyChanged("IsVisiblePhoneNumberFrame");
            }
        }

        /// <summary>
        /// Goes with the other frame flags. It starts false and becomes true only when a caller
        /// sets it.
        /// </summary>
        public bool IsvisibleFrameStepThree
        {
            get => isvisibleFrameStepThree;
            set
            {
                isvisibleFrameStepThree = value;
                OnPropertyChanged("IsvisibleFrameStepThree");
            }
        }

        public bool IsVisibleLastFrame
        {
            get => isVisibleLastFrame;
            set
            {
                isVisibleLastFrame = value;
                OnPropertyChanged("IsVisibleLastFrame");
            }
        }

        /// <summary>
        /// Starts false. It is set independently of IsVisibleEmailIdFrame and
        /// IsVisiblePhoneNumberFrame, and no setter keeps the three consistent.
        /// </summary>
        public bool EmailIdAndPhoneNumberFrame
        {
            get => emailIdAndPhoneNumberFrame;
            set
            {
                emailIdAndPhoneNumberFrame = value;
                OnPropertyChanged("EmailIdAndPhoneNumberFrame");
            }
        }

        public ObservableCollection<string> TimeList
        {
            get => timeList;
            set
            {
                timeList = value;
                OnPropertyChanged("TimeList");
            }
        }

        public ObservableCollection<string> ShiftList
        {
            get => shiftList;
            set
            {
                shiftList = value;
                OnPropertyChanged("ShiftList");
            }
        }

        public string ApplicantId
        {
            get => applicantId;
            set
            {
                applicantId = value;
                OnPropertyChanged("ApplicantId");
            }
        }

        public ObservableCollection<string> WeightList
        {
            get => weightList;
            set
            {
                weightList = value;
                OnPropertyChanged("WeightList");
            }
        }

        /// <summary>
        /// Assigning a new list notifies here. Changes to properties of individual PrefrencesModel
        /// items come only from those items, never from this model.
        /// </summary>
        public ObservableCollection<PrefrencesModel> PreferencesDayList
        {
            get => preferencesDayList;
            set
            {
                preferencesDayList = value;
                OnPropertyChanged("PreferencesDayList");
            }
        }

        public ObservableCollection<PrefrencesModel> PreferencesAfternoonList
        {
            get => preferencesAfternoonList;
            set
            {
                preferencesAfternoonList = value;
                OnPropertyChanged("PreferencesAfternoonList");
            }
        }

        public ObservableCollection<PrefrencesModel> PreferencesGraveyardList
        {
            get => preferencesGraveyardList;
            set
            {
                preferencesGraveyardList = value;
                OnPropertyChanged("PreferencesGraveyardList");
            }
        }
        /// <summary>
        /// The constructor does nothing, so every default comes from the field initializers above.
        /// </summary>
        public ApplicantSignUpModel()
        {

        }
        /// <summary>
        /// Values start at 1, so default(Countrynametype), which is 0, matches no named member.
        /// </summary>
        public enum Countrynametype
        {
            UnitedStates = 1,
            Canada = 2,
        }
        /// <summary>
        /// The Question setter converts these members to int for QuestionId, so these numbers are
        /// the ids the model reports. Renumbering a member changes the QuestionId its choice
        /// produces.
        /// </summary>
        public enum SocialListType
        {
            Indeed = 1,
            LinkedIn = 2,
            Instagram = 3,
            Facebook = 4,
            Website = 5
        }
    }
}
