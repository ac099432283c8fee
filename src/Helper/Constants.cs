/*
 * Holds the app's fixed text as public compile-time constants in one static class. The values
 * include relative API endpoint paths and query-string fragments that join into request URLs,
 * lookup keys, user-facing messages, hex colour codes, date and number format strings, and regular
 * expressions for checking input. It also holds HTML, layout and notification payload fragments.
 * Nothing here runs, so only the exact characters decide how values join or compare, including a
 * leading '?', '&' or space. Because the fields are const, each value is copied into every
 * assembly that references it when that assembly compiles, so a changed value reaches other
 * projects only after they are rebuilt. Several names share one value, and a few values differ
 * only in case or punctuation.
 */
using CommunityToolkit.Maui.Views;

namespace BELVEVAN.Helper
{
    /// <summary>
    /// The class is static and has only const fields, so it holds no state and cannot be
    /// instantiated. The #region blocks only group lines for reading and have no effect on access
    /// or values.
    /// </summary>
    public static class Constants
    {
        #region App
        /// <summary>
        /// These image values are bare resource names with no file extension. Later entries such as
        /// dropdownimage and KeyDashboardIcon include ".png", so take care when mixing the two
        /// styles.
        /// </summary>
        public const string BackGroundLoginImage = "ecmbg";
        public const string LogoImage = "logonew";
        public const string UserNamelogo = "blackuser";
        public const string Passwordlogo = "blacklock";
        public const string CrossIconImage = "crossIcon";
        public const string ArrowdownImage = "arrowdown";
        public const string ArrowupImage = "arrowup";
        /// <summary>
        /// Code matches the string value, not the field name, when it uses it as a key. Renaming
        /// the field is harmless, but editing the text means anything already saved under the old
        /// text is no longer found.
        /// </summary>
        public const string KeyAccessToken = "AccessToken";
        /// <summary>
        /// In the colon-separated form that .NET configuration uses for nested keys, this path
        /// names the URLForDocument entry inside a BaseUrl section. The four entries that follow
        /// use the same BaseUrl section.
        /// </summary>
        public const string Keybaseurlfordocument = "BaseUrl:URLForDocument";
        public const string Keybaseurlfordocumentforlive = "BaseUrl:URLForDocumentForLive";
        public const string KeyBaseUrlForGoogleMap = "BaseUrl:KeyGoogleMapURL";
        public const string KeyBaseUrlForAppleMap = "BaseUrl:KeyAppleMapURL";
        public const string KeyStagingUrl = "BaseUrl:StagingURL";
        public const string KeyLiveUrl = "BaseUrl:LiveURL";
        /// <summary>
        /// This is the file name with its ".json" extension, without any directory. Any folder or
        /// resource prefix has to come from the code that opens it.
        /// </summary>
        public const string KeyFileName = "URLFile.json";
        public const string OrdersText = "Orders";
        public const string EmployeesText = "Employees";
        public const string LaodoutsText = "Laodouts";
        public const string TextRequestText = "Text Request";
        public const string KeyClientId = "ClientId";
        #endregion
        #region Method
        /// <summary>
        /// An endpoint path that ends in '?' expects a first query parameter with no leading
        /// separator, such as a fragment like usernametext. A path that ends in '=' already names
        /// its first parameter and needs only the value.
        /// </summary>
        public const string MethodDeleteAccount = "/api/DeleteUser?";
        #endregion

        /// <summary>
        /// These are fixed labels and messages that are compared or shown exactly as written. Text
        /// comparison in .NET is ordinal and case-sensitive by default, so a difference in case or
        /// spacing counts as a different value.
        /// </summary>
        public const string Allcustomertext = "All Customer";
        /// <summary>
        /// This is a culture name in language-region form. CultureInfo accepts it as a culture
        /// identifier.
        /// </summary>
        public const string LanguageType = "en-US";
        public const string Noimagetext = "No Image Required";
        /// <summary>
        /// Its text differs from KeyIsRemember ("IsRemember"), so a value stored under one key is
        /// not found by looking up the other.
        /// </summary>
        public const string Isremembermetext = "Isrememberme";
        public const string Grantedtext = "Granted";

        /// <summary>
        /// These are lookup key names. KeyCount and KeyResumeTime are whole words with no
        /// separators, so they can be used directly as dictionary or preference keys.
        /// </summary>
        public const string KeyResumeClicked = "ResumeClicked";
        public const string KeyLogedIn = "LogedIn";
        public const string KeyCount = "Count";
        public const string KeyResumeTime = "ResumeTime";
        /// <summary>
        /// This is a comma and one space, used to join list items. For example, "A" + KeycommaSign
        /// + "B" gives "A, B".
        /// </summary>
        public const string KeycommaSign = ", ";
        /// <summary>
        /// These are permission-style tokens compared by exact text. Together with EditOnlyText
        /// they make three distinct values: AddOnly, DeleteOnly and EditOnly.
        /// </summary>
        public const string AddOnlyText = "AddOnly";
        public const string DeleteOnlyText = "DeleteOnly";
        /// <summary>
        /// These label fragments carry their own spacing. ResumeDateText has a trailing space, and
        /// ResumeTimeText has a leading and a trailing space so it can follow a date directly.
        /// ResumeTimeSpaceText is the same label without the leading space, for use at the start of
        /// a line.
        /// </summary>
        public const string ResumeDateText = "Resume Date: ";
        public const string ResumeTimeText = " Resume Time: ";
        public const string DashboardText = "Dashboard";
        public const string AccessDeniedText = "Access Denied.";
        public const string ResumeTimeSpaceText = "Resume Time: ";
        /// <summary>
        /// Unlike the other labels it has no trailing space after the colon. Any separator before a
        /// value must be added when the text is joined.
        /// </summary>
        public const string PauseDurationText = "Pause Duration:";
        public const string NotesText = "Notes";
        /// <summary>
        /// These are single-character pieces for building text in brackets. For example,
        /// BracketOpenSign + "3" + BracketCloseSign gives "(3)". CollunSign adds a colon followed
        /// by a space.
        /// </summary>
        public const string BracketCloseSign = ")";
        public const string BracketOpenSign = "(";
        public const string CollunSign = ": ";
        /// <summary>
        /// It has the same text as Noimagetext, so comparing against either field matches the same
        /// string.
        /// </summary>
        public const string NoImageReqText = "No Image Required";
        public const string ResumeTimeresumeText = "ResumeTimeresume";
        public const string PauseClickedText = "PauseClicked";
        public const string PausedateText = "Pause Date: ";
        /// <summary>
        /// There are two spaces on each side of the label. So PausedateText + "X" + PausetimeText +
        /// "Y" gives "Pause Date: X  Pause Time:  Y", with double spacing around the time label.
        /// </summary>
        public const string PausetimeText = "  Pause Time:  ";
        /// <summary>
        /// This is the resume-date label with a space on both sides, so it can be appended straight
        /// after an earlier value on the same line.
        /// </summary>
        public const string ResumeDatewithbothSpacesText = " Resume Date: ";
        public const string EditOnlyText = "EditOnly";
        /// <summary>
        /// It has the same text as KeyActive, so either field can be used to match the "Active"
        /// status.
        /// </summary>
        public const string CustomerType = "Active";
        public const string dropdownimage = "dropdownIcon.png";
        /// <summary>
        /// It starts with a space, so it reads correctly when appended after other text.
        /// </summary>
        public const string SubmitQuizText = " Do you want to submit the quiz.";
        public const string DeleteCustomeradminText = "Are you sure you want to delete this customer admin?";
        public const string DeleteContainertext = "Are you sure you want to delete this container?";
        public const string DeleteCustomerText = "Are you sure you want to delete this customer?";
        public const string DeleteDepartmentText = "Are you sure you want to delete this department?";
        /// <summary>
        /// These are confirmation and success messages shown to the user. Changing their wording
        /// affects display only, unless some code compares against them.
        /// </summary>
        public const string CustomerEditText = "Customer admin edit successfully";
        public const string CustomerText = "Customer Edit successfully.";
        public const string CustomerAddText = "Customer admin added successfully.";
        public const string DepartmentEditText = "Department Edited successfully.";
        public const string QuizSubmittedText = "Quiz Submitted Successfully";
        /// <summary>
        /// Featurenotsupportedtext and Notsupportedtext hold the same text. Either one matches the
        /// other in a comparison.
        /// </summary>
        public const string Featurenotsupportedtext = "Feature Not Supported";
        public const string Notsupportedtext = "Feature Not Supported";
        public const string Notavailabletext = "No camera available";

        public const string nationalcheckingtext = "nationalchecking";
        /// <summary>
        /// These are data-URI prefixes for base64 images. Removing the prefix leaves only the
        /// base64 payload. The jpeg prefix is 23 characters, while the jpg and png prefixes are 22
        /// each, so code that strips by length must pick the prefix that actually matches.
        /// </summary>
        public const string DataImagejpegType = "data:image/jpeg;base64,";
        public const string DataImagejpgType = "data:image/jpg;base64,";
        public const string DataImagepngType = "data:image/png;base64,";

        /// <summary>
        /// This is a key name for the login type. The values stored under it are separate
        /// constants, such as KeyLoginTypeEmp.
        /// </summary>
        public const string KeyLoginType = "LoginType";
        public const string Heighttext = "Height";
        public const string DashboardNewImage = "DashboardNew";

        /// <summary>
        /// These two fragments build a credentials query. usernametext has no leading '&amp;'
        /// because it starts the query, and Passwordtext adds the second pair. For example,
        /// usernametext + "u" + Passwordtext + "p" gives "userName=u&amp;Password=p". Any escaping
        /// of the values has to be done before they are joined.
        /// </summary>
        public const string usernametext = "userName=";
        public const string Passwordtext = "&Password=";

        public const string Customertext = "Customers";
        public const string Approvalstext = "Approvals";

        /// <summary>
        /// This is a user-facing confirmation message for an order item update.
        /// </summary>
        public const string OrderUpdatedText = "Order container item is updated.";


        /// <summary>
        /// This is a bare first-parameter fragment with no leading separator. It fits after a path
        /// that ends in '?'.
        /// </summary>
        public const string textid = "id=";
        /// <summary>
        /// KeyCurrentUserID and TextUserId both hold "UserId". Either field reads or writes the
        /// same key.
        /// </summary>
        public const string KeyCurrentUserID = "UserId";
        public const string Textnineplus = "9+";
        public const string KeyCurrentUser = "UserName";
        public const string FillDetailsText = "Please fill all the details";
        public const string textrequestText = "Text-Request";
        /// <summary>
        /// These status strings are matched by exact text, case included. For example, "pending" is
        /// not equal to textPending under the default ordinal comparison.
        /// </summary>
        public const string textDisqualified = "Disqualified";
        public const string textQualified = "Qualified";
        public const string textPending = "Pending";
        public const string textQuizSent = "Quiz Sent";
        public const string ZipwhipText = "Zip-Whip";
        public const string NameText = "Name";
        public const string NoteText = "Note";
        /// <summary>
        /// These are form-field names. FileText is lowercase "file" and has the same text as
        /// KeyFile, so a multipart field named with either one is the same field.
        /// </summary>
        public const string DocumenttypeidText = "DocumentTypeId";
        public const string FileText = "file";
        public const string TextUserId = "UserId";
        public const string KeyTextPoints = "Points";
        /// <summary>
        /// These are six-digit RGB hex colour strings with a leading '#' and no alpha channel. Code
        /// that parses them gets fully opaque colours.
        /// </summary>
        public const string Orangecolor = "#FFA500";
        public const string Orangecolorforemployeename = "#ffc107";
        public const string Redcolorforemployeename = "#FF0000";
        public const string Bluecolorforemployeename = "#0000FF";
        public const string GreyColor = "#808080";
        public const string GreenColor = "#008000";
        public const string lightgray = "#EAEAEA";
        public const string ColorfordashboardItem3 = "#f7ae12";
        public const string ColorfordashboardItem6 = "#0db90b";
        /// <summary>
        /// These order and billing status labels are matched by exact text. Some of them repeat
        /// other constants: Textcompleted and KeyCompleted are both "Completed", Textbilled and
        /// KeyBilled are both "Billed", and TextinProgress and InProgress are both "In-Progress".
        /// </summary>
        public const string TextOrdered = "Ordered";
        /// <summary>
        /// These are event or action names compared by exact text. Several have twins later in the
        /// file with the same value, such as SendTextToGrouptext and KeySendTexttoGroup.
        /// </summary>
        public const string TextUpdateTextMessageStatusToGroup = "UpdateTextMessageStatusToGroup";
        /// <summary>
        /// These are rate-type labels. They contain spaces and capital letters, so matching needs
        /// the exact form, such as "Per Pallet" and not "PerPallet".
        /// </summary>
        public const string Textperpallet = "Per Pallet";
        public const string TextPerSku = "Per Sku";
        public const string Textsendtext = "SendText";
        public const string Textsend = "Send";
        public const string TextPerweight = "Per Weight";
        public const string Textaccepted = "Accepted";
        public const string Textapproved = "Approved";
        public const string TextUsers = "Users";
        public const string TextuserGroupIcon = "userGroupIcon";
        public const string TextrejectedEMP = "rejectedEMP";
        public const string TexteditEmployee = "editEmployee";
        public const string Textcompleted = "Completed";
        public const string Textunassigned = "Unassigned";
        public const string Textunaccepted = "Unaccepted";
        public const string Textcancelled = "Cancelled";
        public const string Textflatrate = "Flat Rate";
        public const string Textpiecerate = "Piece Rate";
        public const string Textperpiece = "Per Piece";
        public const string Textmissed = "Missed";
        public const string TextinProgress = "In-Progress";
        public const string Textbilled = "Billed";
        /// <summary>
        /// It is lowercase "note", which is distinct from NoteText ("Note") under case-sensitive
        /// comparison.
        /// </summary>
        public const string Textnote = "note";
        public const string TextloadOutAssignedEmployeeID = "LoadOutAssignedEmployeeID";

        #region



        /// <summary>
        /// KeyForLanguageChange and LanguageChange hold the same text. KeyForLanguage is the key
        /// name, and the three values after it are the language names it can hold.
        /// </summary>
        public const string KeyForLanguageChange = "LanguageChange";
        public const string KeyForLanguage = "Language";
        public const string KeyForEnglish = "English";
        public const string KeyForFrench = "French";
        public const string KeyForSpanish = "Spanish";
        /// <summary>
        /// This extension includes the leading dot, as Path.GetExtension returns it. The dotless
        /// forms later in the file, such as jpegText, suit comparison against MIME subtypes or bare
        /// extensions.
        /// </summary>
        public const string TextJpeg = ".jpeg";
        public const string TextAttachment = "Attachment";
        /// <summary>
        /// These are week-label fragments with fixed spacing. For example, TextWeek + "3" +
        /// TextWeekEnding + a date formatted with TextDateforMat2 gives "Week 3 - Week Ending "
        /// followed by the abbreviated month and a two-digit day.
        /// </summary>
        public const string TextWeek = "Week ";
        public const string TextWeekEnding = " - Week Ending ";
        /// <summary>
        /// As a .NET custom format, MMM is the culture's abbreviated month name and dd is the day
        /// with a leading zero, so day 5 shows as "05".
        /// </summary>
        public const string TextDateforMat2 = "MMM dd";
        /// <summary>
        /// It has the same text as CrossIconImage. Both fields name the same image resource.
        /// </summary>
        public const string Crossicontext = "crossIcon";
        public const string Crosssocialpostid = "socialpostid";
        public const string commenttext = "comment";
        public const string Greenticktext = "GreenTick";
        public const string KeyRewardsEarning = "Rewards Earning";
        public const string KeySocialPost = "SocialPost";
        public const string KeyRemoveSocialPostComment = "RemoveSocialPostComment";
        public const string KeyApproveSocialPostComment = "ApproveSocialPostComment";
        /// <summary>
        /// updatemessagestatustext and Updatemessagestatustext differ only in the case of their
        /// first letter. Ordinal comparison treats them as two different names, so each must be
        /// used where its exact spelling is expected.
        /// </summary>
        public const string updatemessagestatustext = "updateMessageStatus";
        public const string Updatemessagestatustext = "UpdateMessageStatus";
        public const string chatMessagetext = "chatMessage";
        public const string SoloText = "Solo";
        public const string Keyfortext = "Text";
        /// <summary>
        /// These are message and action names, and each value has one exact spelling. The "ToGroup"
        /// variants are separate names from their plain forms, such as UpdateTextMarkAsReadStatus
        /// versus UpdateTextMarkAsReadStatusToGroup.
        /// </summary>
        public const string Sendmessagetogrouptext = "SendMessageToGroup";
        public const string Updatemessagestatustogrouptext = "UpdateMessageStatusToGroup";
        public const string UpdateTextMarkAsUnreadStatusToGrouptext = "UpdateTextMarkAsUnreadStatusToGroup";
        public const string UpdateTextMarkAsUnreadStatustext = "UpdateTextMarkAsUnreadStatus";
        public const string UpdateTextMarkAsReadStatustext = "UpdateTextMarkAsReadStatus";
        public const string UpdateTextMarkAsReadStatusToGrouptext = "UpdateTextMarkAsReadStatusToGroup";
        /// <summary>
        /// It has the same text as KeyInavlidRecipients.
        /// </summary>
        public const string Invalidrecipientstext = "Invalid recipients";
        public const string Removefromgrouptext = "RemoveFromGroup";
        public const string RemoveFromTextGrouptext = "RemoveFromTextGroup";
        public const string SendTextToGrouptext = "SendTextToGroup";
        /// <summary>
        /// It starts with a period and a space, so it is meant to follow another sentence. In E.164
        /// a phone number is written as '+' followed by the country code and subscriber number, up
        /// to 15 digits in total.
        /// </summary>
        public const string phonenoformattext = ". Phone numbers should be in e164 format.";
        /// <summary>
        /// It ends in a colon with no trailing space, so a space has to be added before the list of
        /// numbers that follows.
        /// </summary>
        public const string InvalidrecipientsandInvalidphonenumberstext = "Invalid recipients. Invalid phone numbers:";
        public const string betext = "BE";
        public const string EXCtext = "EXC";
        public const string BCtext = "BC";
        public const string ReceiveTextMessagestext = "ReceiveTextMessages";
        public const string UpdateTextMessageStatustext = "UpdateTextMessageStatus";
        public const string BEXtext = "BEX";
        public const string SBtext = "SB";
        public const string Teamtext = "Team";
        /// <summary>
        /// BranchText and Selectbranchtext hold the same prompt text.
        /// </summary>
        public const string BranchText = "Select Branch";
        public const string LanguageChange = "LanguageChange";
        /// <summary>
        /// KeyPassword and KeyPassWord both hold "Password", despite the different casing of the
        /// field names.
        /// </summary>
        public const string KeyPassword = "Password";
        /// <summary>
        /// These are short login-type values ("Emp", "Comp", "Admin"). They differ from the longer
        /// role names later in the file ("Employee", "Company"), so a check written against one set
        /// does not match the other.
        /// </summary>
        public const string KeyLoginTypeEmp = "Emp";
        public const string KeyLoginTypeComp = "Comp";
        public const string KeyLoginTypeAdmin = "Admin";
        public const string Keyismessagetapped = "IsMessageLinkTapped";
        public const string AndroidAppCenterKey = "android={Your Android App secret here};";
        public const string iOSAppCenterKey = "ios={Your iOS App secret here};";
        public const string Appcentertext = "uwp={Your UWP App secret here};";


        /// <summary>
        /// These are three separate action names. Only Keymarkasunread has the "ToGroup" suffix.
        /// </summary>
        public const string Keymarkasunread = "UpdateMarkAsUnreadStatusToGroup";
        public const string Updatemarkasunreadstatustext = "UpdateMarkAsUnreadStatus";
        public const string Updatemarkasreadstatustext = "UpdateMarkAsReadStatus";


        /// <summary>
        /// These are further login-type values. KeyLoginTypeSuperAdmin has the same text as
        /// KeySuperAdmin, and KeyLoginTypeApplicant has the same text as applicant.
        /// </summary>
        public const string KeyLoginTypeSuperAdmin = "SuperAdmin";
        public const string KeyLoginTypeApplicant = "Applicant";
        /// <summary>
        /// These are flag key names. KeyIsUserActive is stored as "IsActive", not "IsUserActive",
        /// so code reading it must use the field and not rebuild the text from the field name.
        /// </summary>
        public const string KeyIsLoggedIn = "IsLoggedIn";
        public const string KeyIsRemember = "IsRemember";
        public const string KeyIsOnChat = "IsOnChat";
        public const string KeyIsOnTextChat = "IsOnTextChat";
        public const string KeyIsUserActive = "IsActive";
        /// <summary>
        /// This country name is capitalised. KeyCanada later is lowercase, and Canada holds the
        /// same text as this field.
        /// </summary>
        public const string KeyForCanada = "Canada";
        public const string KeyForUS = "United States";
        public const string KeyForJobtype = "Full Time";
        /// <summary>
        /// These are small numbers held as strings for text comparison or display. KeyForIDfivePlus
        /// is "5+", which is not numeric, so int.Parse on it throws a FormatException.
        /// </summary>
        public const string KeyForIDfivePlus = "5+";
        public const string KeyForIdZero = "0";
        public const string KeyForIdOne = "1";
        public const string KeyForIdTwo = "2";
        public const string KeyForIdThree = "3";
        public const string KeyForIdFour = "4";
        public const string KeyForIdFive = "5";
        public const string KeyForIdSix = "6";
        /// <summary>
        /// These are integer counterparts of the string numbers above. KeyIdten, KeyIdEleven and
        /// KeyIdtweleve extend the range to 10, 11 and 12, which have no string twins.
        /// </summary>
        public const int KeyIdZero = 0;
        public const int KeyIdOne = 1;
        public const int KeyIdtwo = 2;
        public const int KeyIdthree = 3;
        public const int KeyIdfour = 4;
        public const int KeyIdfive = 5;
        public const int KeyIdsix = 6;
        public const int KeyIdten = 10;
        public const int KeyIdEleven = 11;
        public const int KeyIdtweleve = 12;
        /// <summary>
        /// These are choice labels matched by exact text. JobTime and KeyForJobtype both hold "Full
        /// Time".
        /// </summary>
        public const string Car = "Car";
        public const string Public = "Public Transit";
        public const string Other = "Other";
        public const string JobTime = "Full Time";
        public const string JobPTime = "Part Time";
        public const string ShiftTime = "Day shift";
        public const string ShiftATime = "Afternoon shift";
        public const string ShiftGTime = "Graveyard shift";
        /// <summary>
        /// These are weight-range labels. The fifth is "80+ lbs" and the sixth is a catch-all
        /// sentence ending in a period, so exact matching must include that period.
        /// </summary>
        public const string FirstWeight = "1 to 20 lbs";
        public const string SecondWeight = "21 to 40 lbs";
        public const string ThridWeight = "41 to 60 lbs";
        public const string FourthWeight = "61 to 80 lbs";
        public const string FifthWeight = "80+ lbs";
        public const string SixthWeight = "All of the Above.";
        public const string Filename = "No File Chosen";
        /// <summary>
        /// These are statements about legal right to work, one per country. They are compared or
        /// shown as whole sentences.
        /// </summary>
        public const string KeyMessageforCanada = "I am legally allowed to work in CANADA";
        public const string KeyMessageforUSA = "I am legally allowed to work in USA";
        /// <summary>
        /// These open and closed state labels are matched by exact text.
        /// </summary>
        public const string KeyOpen = "Open";
        public const string KeyClose = "Close";
        public const string Extension = ".pdf";
        /// <summary>
        /// These are message-kind names for text and image messages, each in an incoming and an
        /// outgoing form.
        /// </summary>
        public const string KeyIncomingTextMessage = "IncomingTextMessage";
        public const string KeyOutgoingTextMessage = "OutgoingTextMessage";
        public const string KeyIncomingImageMessage = "IncomingImageMessage";
        public const string KeyOutgoingImageMessage = "OutgoingImageMessage";
        public const string KeyForAddToGroup = "AddToGroup";
        /// <summary>
        /// These are display labels with spaces, so they are distinct from the spaceless action
        /// names such as Updatemarkasunreadstatustext.
        /// </summary>
        public const string KeyMarkAsUnread = "Mark as Unread";
        public const string KeyMarkAsRead = "Mark as Read";
        public const string KeyNotAnswered = "Not Answered";
        public const string KeyRead = "Read";
        /// <summary>
        /// Each mail or payment option has a spaced display form and a spaceless code. For example,
        /// KeyforDontMail and KeyforDonotMail, KeyforRefusedMail and KeyforRefused, and
        /// KeyforDeirctDeposit and KeyforDeposit. Code should convert between the two forms rather
        /// than compare across them.
        /// </summary>
        public const string KeyforDontMail = "Do not mail";
        public const string KeyforDonotMail = "DoNotMail";
        public const string KeyforPaidWithCheck = "Paid with pay cheque";
        public const string KeyforRank = "Bronze";
        public const string KeyforPayType = "Cheque";
        public const string KeyforRefusedMail = "Refused mail";
        public const string KeyforRefused = "RefusedMail";
        public const string KeyforDeirctDeposit = "Direct deposit";
        public const string KeyforDeposit = "DirectDeposit";
        public const string KeyforEmployee = "Employee";
        public const string KeyforPerHour = "Per Hour";
        public const string KeyforDocumentSend = "Document Send";
        /// <summary>
        /// This is a user-facing instruction to log out and log in again.
        /// </summary>
        public const string KeyforLoginAndLogout = "Please logout and login again.";
        public const string KeyforCustomer = "Customer";
        public const string KeyPallets = "Pallets";
        /// <summary>
        /// This is one comma-separated header line with 17 column names, ending in Total Pay. If it
        /// is split on ',' alone, every name after the first keeps a leading space except Per
        /// Pallet, so trimming is needed before the names are matched.
        /// </summary>
        public const string KeyForHeader = "Customer Name, Order Date, Size, Pieces, Wait Time, SKU#, Pallets, Weight, Hours, Flat Rate, Piece Bonus, SKU Bonus, Wait Time Pay,Per Pallet, Per Weight, Per Hour, Total Pay";
        public const string KeyDashboardIcon = "dashboard.png";
        public const string KeyHistoryIcon = "historyIcon.png";
        public const string KeySearchIcon = "searchicon.png";
        public const string Selectbranchtext = "Select Branch";
        public const string KeyFilterIcon = "filtericon.png";
        /// <summary>
        /// These are a single period and a single space, used as separators when text is joined.
        /// </summary>
        public const string KEYDot = ".";
        public const string KEYSpace = " ";
        public const string KeyNewPassword = "New Password";
        public const string KeyConfirmPassword = "Confirm Password";
        public const string KeyOTP = "OTP";
        /// <summary>
        /// bool.ToString() returns "True", so this matches the text of a true Boolean under ordinal
        /// comparison. A lowercase "true" would not match.
        /// </summary>
        public const string KeyTrue = "True";
        public const string KeyZero = "0";
        public const string KeyNotCheckedYet = "Not Checked-In Yet";
        public const string KeyChecked = "checked";
        public const string KeyUnchecked = "unchecked";
        /// <summary>
        /// This is a query pair with its spaces escaped as %20. Once URL-decoded, the value reads
        /// "Document Signed Successfully".
        /// </summary>
        public const string MessgeTextForDocument = "Message=Document%20Signed%20Successfully";
        /// <summary>
        /// It starts with '?', so it begins a query on a bare path.
        /// </summary>
        public const string Textapplicantcode = "?ApplicantCode=";
        public const string TextAllSignedDocument = "All documents signed successfully.";
        public const string TextLedger = "Ledger";
        /// <summary>
        /// In this .NET format, yyy gives the year with at least three digits, h gives the 12-hour
        /// hour without a leading zero, and tt gives the culture's AM/PM designator, as in "3:07
        /// PM". The ':' is the culture's time separator, not a fixed colon.
        /// </summary>
        public const string TextDateTimeFormat = "dd MMM yyy h:mm tt";
        public const string TextCredit = "Credit";
        public const string TextDebit = "Debit";



        /// <summary>
        /// These are camera and gallery labels in English, French and Spanish. The accented forms
        /// only match text with the same precomposed characters under ordinal comparison.
        /// </summary>
        public const string KeyCamera = "Camera";
        public const string FrenchCamera = "Caméra";
        public const string KeyGallery = "Gallery";
        public const string FrenchGallery = "Galerie";
        public const string SpanishGallery = "Galería";
        public const string SpanishCamera = "Cámara";
        /// <summary>
        /// These are role names. KeyEmployee and KeyforEmployee both hold "Employee", and KeyAdmin
        /// and KeyLoginTypeAdmin both hold "Admin".
        /// </summary>
        public const string KeyOne = "1";
        public const string KeyEmployee = "Employee";
        public const string KeyCompany = "Company";
        public const string KeyAdmin = "Admin";
        public const string KeyExecutive = "Executive";
        public const string KeySuperAdmin = "SuperAdmin";
        public const string applicant = "Applicant";
        public const string KeyRole = "Role";
        /// <summary>
        /// These are login error texts shown to the user. KeyInvalidUserName ends with a period and
        /// KeyLoginFailed does not.
        /// </summary>
        public const string KeyInvalidUserName = "Invalid username or password.";
        public const string KeyLoginFailed = "Login failed";
        /// <summary>
        /// This is the Authorization scheme word, with no trailing space.
        /// AuthenticationHeaderValue("Bearer", token) adds the space between scheme and token.
        /// Joining the header text by hand needs an explicit " " between them.
        /// </summary>
        public const string KeyBearer = "Bearer";
        /// <summary>
        /// This is the JSON media type, as used in a Content-Type or Accept header.
        /// </summary>
        public const string KeyApplicationType = "application/json";
        public const string KeyImage = "Image";
        public const string KeyorderCheckInId = "OrderCheckInId";
        /// <summary>
        /// In a multipart body, each part starts with a line of "--" followed by the boundary, and
        /// the body ends with "--" + boundary + "--". This value already begins with four hyphens,
        /// so its delimiter lines start with six. The same text must appear in the Content-Type
        /// boundary parameter and in the body.
        /// </summary>
        public const string KeyBoundary = "----WebKitFormBoundary7MA4YWxkTrZu0gW";
        /// <summary>
        /// This is the Content-Disposition type for each part of a multipart/form-data body.
        /// </summary>
        public const string KeyFormData = "form-data";
        /// <summary>
        /// KeyJpg and PngText include the leading dot. Keypng, jpgText and jpegText later in the
        /// file omit it.
        /// </summary>
        public const string KeyJpg = ".jpg";
        public const string KeyCheckIcon = "check.png";
        public const string KeyUnCheckIcon = "uncheck.png";
        public const string PngText = ".png";
        public const string KeyCompleted = "Completed";
        /// <summary>
        /// This is a composite format string. string.Format(TextForPhonenumber, "123", "456") gives
        /// "(123) 456".
        /// </summary>
        public const string TextForPhonenumber = "({0}) {1}";
        /// <summary>
        /// This is the three-part form of the format. string.Format(TextForPhonenumberWithTwo,
        /// "123", "456", "7890") gives "(123) 456-7890". It needs at least three arguments, and
        /// string.Format throws a FormatException if fewer are given.
        /// </summary>
        public const string TextForPhonenumberWithTwo = "({0}) {1}-{2}";
        public const string KeyBilled = "Billed";
        public const string InProgress = "In-Progress";
        /// <summary>
        /// These are field-name labels. KeyDateOfBirth holds the text "Email", the same as
        /// KeyEmail, so comparing against either field matches the same string.
        /// </summary>
        public const string KeyforUnload = "Unload";
        public const string KeyName = "Name";
        public const string KeyEmail = "Email";
        public const string KeyEmailCC = "EmailCC";
        public const string KeyEmailTo = "EmailTo";
        public const string KeyDateOfBirth = "Email";
        public const string KeyAddress = "Address";
        /// <summary>
        /// These are prompt labels naming the kind of valid value a field needs.
        /// </summary>
        public const string KeyValidEmail = "Valid Email";
        /// <summary>
        /// This is user-facing text describing a password rule. The rule actually enforced is
        /// whichever of PasswordRegex or PasswordRegex1 the calling code applies.
        /// </summary>
        public const string KeyValidPassword = "at least 8 charater, one upper case,one special character and one number in password.";
        public const string KeyValidEmailCC = "Valid Email CC";
        public const string KeyValidEmailTo = "Valid Email TO";
        public const string KeyPhone = "Phone Number";
        public const string KeyforBoth = "Both";
        public const string KeyValidPhone = "Valid Phone Number";
        public const string KeyAddress1 = "Address Line 1";
        public const string KeyCountry = "Country";
        public const string KeyState = "State";
        public const string KeyBranch = "Branch";
        public const string KeyCity = "City";
        /// <summary>
        /// This postal or ZIP label contains a slash, so it is not safe as a bare identifier.
        /// </summary>
        public const string KeyZipcode = "Postal/ZipCode";
        public const string KeyValidZipcode = "Valid Postal/ZipCode";


        /// <summary>
        /// This pattern has no ^ or $ anchors. Regex.IsMatch therefore succeeds on any input that
        /// contains at least one ASCII letter, so "1a" matches, while "12" and an empty string do
        /// not. Non-ASCII letters such as é do not count as matches.
        /// </summary>
        public const string ValidNameformat = @"[a-zA-Z][a-zA-Z]*";
        /// <summary>
        /// This is a readable, comma-separated list of the regex metacharacters, not a pattern that
        /// matches them. Passed to Regex as written, the ( [ { and the trailing backslash would be
        /// read as regex syntax.
        /// </summary>
        public const string NameFormat = @"., +, *, ?, ^, $, (, ), [, ], {, }, |, \";

        /// <summary>
        /// Regex format for email adress
        /// </summary>
        public const string EmailFormat = @"^([\w\.\-]+)@([\w\-]+)((\.(\w){2,3})+)$";

        /// <summary>
        /// The anchored lookaheads require at least one ASCII letter, one digit and one of $ @ ! %
        /// * # ? &amp;. The final class allows only those characters and needs at least 8 of them.
        /// For example, "abc12345!" passes, "abcd1234" fails for lacking a symbol, and "abc 123!"
        /// fails because of the space.
        /// </summary>
        public const string PasswordRegex = @"^(?=.*[A-Za-z])(?=.*\d)(?=.*[$@$!%*#?&])[A-Za-z\d$@$!%*#?&]{8,}$";
        /// <summary>
        /// This pattern needs a digit, a lowercase letter, an uppercase letter and a non-word
        /// character or underscore, followed by 6 to 20 characters. There are no anchors, so
        /// IsMatch also accepts longer strings that meet the lookaheads, such as a 30-character
        /// password. "Abcdef1!" matches.
        /// </summary>
        public const string PasswordRegex1 = @"((?=.*\d)(?=.*[a-z])(?=.*[A-Z])(?=.*[\W_]).{6,20})";

        /// <summary>
        /// This pattern is anchored with \A and \Z. Its character classes list only lowercase
        /// letters, so uppercase input fails unless RegexOptions.IgnoreCase is passed. \Z also
        /// allows one trailing newline. Each domain label must start and end with a letter or
        /// digit, with hyphens only inside.
        /// </summary>
        public const string Email = @"\A(?:[a-z0-9!#$%&'*+/=?^_`{|}~-]+(?:\.[a-z0-9!#$%&'*+/=?^_`{|}~-]+)*@(?:[a-z0-9](?:[a-z0-9-]*[a-z0-9])?\.)+[a-z0-9](?:[a-z0-9-]*[a-z0-9])?)\Z";

        /// <summary>
        /// These are compile-time false values. Being const, they cannot be set at run time, so
        /// code that needs a changing flag must use its own variable.
        /// </summary>
        public const bool IsValidEmail = false;
        public const bool IsValidName = false;
        public const string KeyCustomerLoging = "Now you will be able to login into FenleNo app once your information has been verified by the FenleNo support team.";
        public const string KeyCustomerAdm = "Congratulations! You have successfully registered with LanteRen.";
        /// <summary>
        /// These are name and ID field labels. KeyGpEmployee and KeyGPEmpId differ in the case of
        /// "GP", so they compare as different strings.
        /// </summary>
        public const string KeyFirstName = "First Name";
        public const string KeyGpEmployee = "Gp Employee Id";
        /// <summary>
        /// These messages state a two-character minimum for first and last names. The check itself
        /// has to be done by the calling code.
        /// </summary>
        public const string Keyfirst = "at  least 2 character in first name";
        public const string KeyLast = "at  least 2 character in Last name";
        public const string KeyLastName = "Last Name";
        public const string KeyPassWord = "Password";
        public const string KeyMiddleName = "Middle Name";
        public const string KeyEmployeeName = "Employee";
        public const string KeyGPEmpId = "GP Employee Id";
        /// <summary>
        /// These view identifiers are in fully qualified namespace-plus-class form. KeyViewLogin
        /// below is a bare name, so the two kinds of text cannot be compared in the same way.
        /// </summary>
        public const string KeyViewDashboard = "BELVEVAN.Views.Dashboard";
        public const string KeyViewHistory = "BELVEVAN.Views.History";
        public const string KeyViewLogin = "Login";
        public const string KeySelectPhoto = "Select Photo";

        /// <summary>
        /// This is a validation label for the country code field.
        /// </summary>
        public const string KeyValidCountryCode = "Valid Country Code";
        public const string KeyActive = "Active";
        public const string Keydollor = "$";

        #endregion
        /// <summary>
        /// This is a title and message pair for a location permission prompt.
        /// </summary>
        public const string KeyPermissionRequired = "Permission Required";
        public const string KeyPermissionError = "Location services are not enabled on device. Please enable location service.";

        /// <summary>
        /// This is a lowercase six-digit hex value for white.
        /// </summary>
        public const string KeyWhiteColor = "#ffffff";

        #region Colors

        /// <summary>
        /// These are hex colour strings. LightGrayColor is a colour name rather than a '#' hex
        /// value, so code that only parses hex cannot read it.
        /// </summary>
        public const string KeyDarkRedColor = "#8B0000";
        public const string KeyDarkGreenColor = "#023020";
        public const string KeyYellowColor = "#ffc800";
        public const string KeyAmaranthColor = "#DC3545";
        public const string LightGrayColor = "LightGray";
        public const string NamePriralio = "Priralio";
        public const string KeyRedColor = "#cc0000";

        /// <summary>
        /// These are more six-digit RGB hex colours without alpha.
        /// </summary>
        public const string KeyVibrantOrange = "#ff7420";
        public const string KeyDarkBlueColor = "#2093ff";
        public const string KeySeaGreenColor = "#12bea7";
        #endregion

        #region FCM
        /// <summary>
        /// It has the same text as FileText.
        /// </summary>
        public const string KeyFile = "file";
        /// <summary>
        /// It shares its text with Canada and KeyForCanada except for the first letter.
        /// </summary>
        public const string KeyCanada = "canada";// case sensitive
        public const string Canada = "Canada";
        /// <summary>
        /// This 12-hour time format gives "3:07 PM" for 15:07. The ':' is replaced by the culture's
        /// time separator.
        /// </summary>
        public const string KeyTimeFromat = "h:mm tt";
        /// <summary>
        /// If used as an Android notification channel ID, changing this text makes the system treat
        /// it as a new channel. User settings made for the old ID do not carry over.
        /// </summary>
        public const string NotificationChannelId = "fit_pro_notification_channel";
        public const string NotificationAction = "Received";
        //FirebaseService
        public const string FcmNotifications = "FCM Notifications";
        /// <summary>
        /// These are Firebase intent action strings that an Android IntentFilter must match
        /// exactly. The same two values appear again as IntanceIDEventText and MessagingEventText.
        /// </summary>
        public const string IntentFilterINSTANCE_ID_EVENT = "com.google.firebase.INSTANCE_ID_EVENT";
        public const string MELVAVELFirebaseIIDService = "MyFirebaseIIDService";
        /// <summary>
        /// These log prefixes end with ": " so the value can follow directly.
        /// </summary>
        public const string MELVAVELRefreshedToken = "Refreshed token: ";
        public const string IntentFilterMessagingEvent = "com.google.firebase.MESSAGING_EVENT";
        public const string MELVAVELFirebaseMsgService = "MyFirebaseMsgService";
        public const string From = "From: ";
        public const string NotificationMessageBody = "Notification Message Body: ";
        /// <summary>
        /// This is a key name for the stored Firebase Cloud Messaging token.
        /// </summary>
        public const string FCMTokenText = "FCMToken";
        public const string EarningHistoryText = "EarningHistory";
        #endregion

        /// <summary>
        /// It has the same text as Keyfortext.
        /// </summary>
        public const string KeyText = "Text";

        #region ChatHTML
        /// <summary>
        /// These are opening-tag prefixes with no closing '&gt;'. A search for them also finds tags
        /// that carry attributes, such as "&lt;div class=...&gt;". Keybr and Keynbsp hold the bare
        /// text without '&lt;' or ';'.
        /// </summary>
        public const string Keyhtml = "<html";
        public const string Keybr = "br";
        public const string Keynbsp = "&nbsp";
        public const string Keyspan = "<span";
        public const string Keydiv = "<div";
        /// <summary>
        /// Joined in order, Keyhref + link + Keyhreftarget + imageUrl + Keyhrefend gives an anchor
        /// that opens the link in a new tab. The anchor wraps a 140×150 image whose src is
        /// imageUrl. The single quotes inside the link and image values are not escaped by these
        /// fragments.
        /// </summary>
        public const string Keyhref = "<a href = '";
        public const string Keyhrefend = "'/></a>";
        public const string Keymeta = "<meta";
        public const string Keysingletick = "singleTick";
        /// <summary>
        /// It starts with the quote that closes href and has no space before target. The src value
        /// it opens is closed by the leading quote in Keyhrefend.
        /// </summary>
        public const string Keyhreftarget = "'target='_blank'><img width='140' height='150' border='0' align='center' src='";
        #endregion

        /// <summary>
        /// These repeat values defined earlier in the file under other names. Comparing against
        /// either name matches the same text.
        /// </summary>
        public const string KeyInavlidRecipients = "Invalid recipients";
        public const string KeySendTexttoGroup = "SendTextToGroup";
        public const string KeyReceiveTextMessages = "ReceiveTextMessages";
        public const string KeyUpdateTextMessageStatus = "UpdateTextMessageStatus";

        #region ConstString
        /// <summary>
        /// This is a two-digit-year format that gives "03/05/24 3:07 PM" style output. Both '/' and
        /// ':' are culture placeholders, so output under cultures with other separators differs
        /// unless CultureInfo.InvariantCulture is passed.
        /// </summary>
        public const string KeyDateTimeFormat = "MM/dd/yy h:mm tt";
        public const string KeyUpdateTextMarkAsUnreadStatus = "UpdateTextMarkAsUnreadStatus";
        public const string KeyUpdateTextMarkAsReadStatus = "UpdateTextMarkAsReadStatus";
        /// <summary>
        /// This is the bare extension without a dot, suited to comparing with a MIME subtype or a
        /// trimmed extension.
        /// </summary>
        public const string Keypng = "png";
        public const string KeyUpdateTextMarkAsUnreadStatusToGroup = "UpdateTextMarkAsUnreadStatusToGroup";
        public const string KeyUpdateTextMarkAsReadStatusToGroup = "UpdateTextMarkAsReadStatusToGroup";
        public const string KeyAddToTextGroup = "AddToTextGroup";
        /// <summary>
        /// This is black as a six-digit hex value.
        /// </summary>
        public const string ColorBlack = "#000000";
        #endregion

        #region IOSChatViewController

        /// <summary>
        /// These two pieces join into a JavaScript URL that passes the innerHTML of the page's
        /// first html element to window.Foo.showSource. The closing parenthesis for the call is
        /// carried in WebViewLoadUrl2.
        /// </summary>
        public const string WebViewLoadUrl1 = "javascript:window.Foo.showSource(";
        public const string WebViewLoadUrl2 = "document.getElementsByTagName('html')[0].innerHTML);";
        public const string ddMText = "ddM";
        /// <summary>
        /// This is the CSV extension with its dot. csvtextText below holds the matching media type,
        /// text/csv.
        /// </summary>
        public const string csvText = ".csv";
        public const string csvfileText = "csvfile";


        #endregion

        #region BroadCastNotification
        /// <summary>
        /// This shares its text with MELVAVELFirebaseIIDService.
        /// </summary>
        public const string MyFirebaseIIDServiceText = "MyFirebaseIIDService";
        public const string csvtextText = "text/csv";
        public const string IntanceIDEventText = "com.google.firebase.INSTANCE_ID_EVENT";
        public const string MessagingEventText = "com.google.firebase.MESSAGING_EVENT";
        public const string MELVAVELFirebaseMessagingServiceText = "MELVAVELFirebaseMessagingService";
        /// <summary>
        /// Each payload key appears in a capitalised and a camel-case spelling. A case-sensitive
        /// lookup treats them as two different keys, so code reading a payload may need to try
        /// both.
        /// </summary>
        public const string ReceiverIDText = "ReceiverID";
        public const string receiverIDText = "receiverID";
        public const string RecieverNameText = "RecieverName";
        public const string recieverNameText = "recieverName";
        public const string MessageSenderIdText = "MessageSenderId";
        public const string messageSenderIdText = "messageSenderId";
        public const string MessageSenderNameText = "MessageSenderName";
        public const string messageSenderNameText = "messageSenderName";
        public const string CommonIDText = "CommonID";
        public const string commonIDText = "commonID";
        public const string UniqueChatGroupIdText = "UniqueChatGroupId";
        public const string uniqueChatGroupIdText = "uniqueChatGroupId";
        public const string IsChatTypeText = "IsChatType";
        public const string isChatTypeText = "isChatType";
        #endregion
        #region CustomerDocumentViewController
        /// <summary>
        /// These are Auto Layout visual format pieces. PlaceHolderVText + "8" +
        /// PlaceHolderWithBracketText + "8" + PlaceHolderEmpty gives
        /// "V:|-8-[PlaceholderLabel]-8-|", which pins the view named PlaceholderLabel 8 points from
        /// both vertical edges of its superview. The name in brackets must match a key in the views
        /// dictionary.
        /// </summary>
        public const string PlaceHolderVText = "V:|-";
        public const string PlaceHolderHText = "H:|-";
        public const string PlaceHolderEmpty = "-|";
        public const string PlaceHolderWithBracketText = "-[PlaceholderLabel]-";
        public const string PlaceHolderLabelText = "PlaceholderLabel";
        public const string PadText = "Pad";
        public const string jpegText = "jpeg";
        /// <summary>
        /// This is the key under which an iOS image picker's info dictionary holds the unedited
        /// image.
        /// </summary>
        public const string ImagePickerText = "UIImagePickerControllerOriginalImage";
        public const string jpgText = "jpg";
        public const string CameraPermissionText = "Camera Permission";
        public const string DontAllowText = "Don't Allow";
        public const string AllowText = "Allow";
        public const string CameraNSUrlText = "app-settings:root=Privacy&path=CAMERA";
        /// <summary>
        /// This is the scheme name without "://". A full URL needs the separator added when the
        /// pieces are joined.
        /// </summary>
        public const string httpsText = "https";
        public const string DataHostText = "liveapi.service-host.example";
        /// <summary>
        /// This is a path segment with a leading slash, ready to append to a host or base address.
        /// </summary>
        public const string ChatText = "/chat";
        public const string RadioExperimentalText = "RadioButton_Experimental";
        public const string PayloadDataText = "PayloadData";
        public const string DeviceNotSupportedText = "This device is not supported";
        public const string ServiceAvialbleText = "Google Play Services is available.";
        public const string ErrorLocationText = "ErrorLocation";
        public const string CreateNotificationText = "MainActivity.CreateNotificationChannel";
        /// <summary>
        /// This is the text value of the iOS default notification action identifier, received when
        /// the user taps the notification itself.
        /// </summary>
        public const string UNNotificationDefaultActionIdentifierText = "com.apple.UNNotificationDefaultActionIdentifier";
        /// <summary>
        /// This is a MIME wildcard that accepts any image subtype.
        /// </summary>
        public const string ImageWithStarText = "image/*";
        public const string dataText = "data";
        public const string VideoCallingText = "VideoCalling";
        public const string devicetokenText = "devicetoken";
        #endregion

        #region Method

        /// <summary>
        /// These are relative endpoint paths that are appended to a base address. Paths ending in
        /// '=' name their first parameter, so the value follows directly. For example,
        /// MethodGetHistory + 2 gives "/api/GetHistoryDataByPageIndex?pageIndex=2". Any further
        /// parameters are added with the '&amp;' fragments from the Parameter region.
        /// </summary>
        public const string MethodGetDocumentType = "/api/DocumentsTypeList";
        public const string MethodGetemailfromorderid = "/api/GetOrderedMail?";
        public const string Methodtodeleteemployeename = "/api/DeleteOrderAssignmentRequest?";
        public const string Methodtoincreaseattempts = "/api/UpdateEmployeeQuizAttempt?";
        public const string MethodgetAssinedEmployeedetails = "/api/GetAssignEmployeesByOrderId?";
        public const string MethodGetHistory = "/api/GetHistoryDataByPageIndex?pageIndex=";
        public const string MethodJoinContainer = "/api/JoinCheckedInOrderItemNew";
        public const string MethodGetContainerCheckInDetails = "/api/GetContainerCheckInDetailsUpdated?orderContainerId=";
        public const string MethodGetCheckedInData = "/api/CheckedInDataUpdated?orderContainerId=";
        public const string MethodContainerCheckIn = "/api/ContainerCheckInUpdated";
        public const string MethodContainerCheckInNew = "/api/ContainerCheckInNew";
        public const string MethodIsCheckIn = "/api/IsCheckIn?orderId=";
        public const string MethodGetOrderDataByOrderId = "/api/GetOrderDataByOrderId?orderId=";
        public const string MethodGetGetDocuments = "/api/LoadDataDocuments?employeeId=";
        public const string MethodDeleteLoadOutOrder = "/api/DeleteLoadOutOrder?id=";
        public const string MethodGetDashboardInnerData = "/api/GetDashboardInnerTableData?orderId=";
        public const string MethodDeclineOrder = "/api/DeclineOrder?OrderId=";
        public const string MethodAcceptOrder = "/api/AcceptOrder?OrderId=";
        /// <summary>
        /// Paths ending in '?' have no first parameter of their own. The next fragment must be one
        /// without a leading '&amp;', such as Textorderid or ParaSearchValue.
        /// </summary>
        public const string MethodGetDashboardData = "/api/GetDashboardData?";
        public const string MethodDeleteBranch = "/api/DeleteBranch?";
        public const string MethodUpdatePassword = "/api/UpdatePassword?";
        public const string MethodGetApproveData = "/api/GetApprovedOrders?";
        public const string GetApprovedOrdersUpdated = "/api/GetApprovedOrdersUpdated?";
        /// <summary>
        /// Paths with no '?' take no query string here. For these calls, data travels in the
        /// request body or is not needed.
        /// </summary>
        public const string MethodResetPwd = "/api/PasswordReset";
        public const string MethodForgotPwd = "/api/ForgotPassword";
        public const string MethodResendEmailCode = "/api/SendEmailOtp?";
        public const string MethodResendPhoneNumberCode = "/api/SendMobileOTP?";
        public const string MethodVerifyEmailCode = "/api/ValidateEmailOTP?";
        public const string MethodVerifyPhoneNumberCode = "/api/ValidatePhoneOTP?";
        public const string MethodVerifyBoth = "/api/ValidateBothOTP?";
        public const string MethodSavePrefernces = "/api/SavePrefrence?";
        public const string MethodSaveExperience = "/api/SaveExperience?";
        /// <summary>
        /// These are the login path and the refresh and revoke paths at MethodRefreshToken and
        /// MethodLogout. They carry no query markers.
        /// </summary>
        public const string MethodLogin = "/api/Login";
        public const string MethodEditBranch = "/api/EditBranch?";
        public const string MethodSendEmailToEmployee = "/api/SendCustomerMail";
        public const string MethodAddBranch = "/api/SaveBranch";
        public const string RegisterAPplicant = "/api/RegisterApplicant";
        public const string MethodUserName = "/api/CreateUserName?";
        public const string MethodToPlaceOrder = "/api/PlaceOrder";
        public const string MethodViewScreenData = "/api/GetViewScreenData?orderId=";
        public const string MethodHistoryData = "/api/GetOrderHistoryInnerData?orderId=";
        public const string MethodGetCheckoutData = "/api/GetCheckOutDataUpdated?OrderContainerId=";
        public const string MethodCheckOutItem = "/api/CheckOutItem";
        public const string MethodUploadCheckOutImages = "/api/UploadCheckOutImages";
        public const string MethodGetViewOrderInnerData = "/api/GetViewOrderInnerData?orderId=";
        public const string MethodGetCompletedOrderDetails = "/api/GetCompletedOrderDetails?orderId=";
        public const string MethodGetEditOrder = "/api/EditOrder?orderId=";
        public const string MethodDeleteCustOrder = "/api/DeleteOrderByCustomer?orderId=";
        public const string MethodApproveCustOrder = "/api/ApproveOrder?orderId=";
        public const string MethodForViewDocumentForSign = "/api/GetDocumentForSign?";
        public const string MethodGetCustomerData = "/api/GetOrderIndexData?";
        public const string MethodGetAddOrder = "/api/AddOrder";
        public const string MethodUpdateContainer = "/api/UpdateContainerItem";
        public const string MethodApproveContainerItem = "/api/ApproveOrderContainerItem?orderId=";
        public const string MethodAddOrder = "/api/SaveOrder";
        public const string MethodEditOrder = "/api/EditOrder";
        public const string Methodsaveadditionaldocument = "/api/SaveAdditionalDocument";
        public const string MethodSaveEditAdditionalDocument = "/api/EditAdditionalDocuments";
        public const string MethodGetAddCustomr = "/api/AddCustomer";
        public const string MethodToGetCancelledAndMissedOrders = "/api/GetCancelledAndMissedOrders?";
        public const string MethodUpdateCancelledReason = "/api/UpdateCancelledReason?orderId=";
        /// <summary>
        /// MethodGetState and GetStateName hold the same path.
        /// </summary>
        public const string MethodGetState = "/api/GetStatesByCountryId?countryId=";
        public const string GetStateName = "/api/GetStatesByCountryId?countryId=";
        public const string GetPrefernces = "/api/GetPrefrence";
        public const string GetDocuments = "/api/GetDocumentTypeList";
        public const string MethodGetAdditionalDocument = "/api/GetAdditionalDocuments?";
        public const string MethodGetLocation = "/api/GetLocations?stateID=";
        public const string MethodGetBranch = "/api/GetBranchByStateId?stateId=";
        /// <summary>
        /// MethodGetEditEmployee and MethodEditEmployee are the same path. MethodEditBranch and
        /// MethodForBranchDetailsById likewise share a path, as do MethodViewDetailsofApplicant and
        /// MethodForSaveEditProfile.
        /// </summary>
        public const string MethodGetEditEmployee = "/api/EditEmployee?id=";
        public const string MethodSaveCustomer = "/api/SaveCustomer";
        /// <summary>
        /// This is a longer form of MethodUserName that already names firstName. It takes the first
        /// name value directly, while MethodUserName needs a full "name=value" pair.
        /// </summary>
        public const string MethodCreateUserName = "/api/CreateUserName?firstName=";
        public const string MethodEditEmployee = "/api/EditEmployee?id=";
        public const string MethodSaveEmployee = "/api/AddEmployee";
        public const string MethodGetTextLeftPanelSenderDetailBySenderIDAndName = "/api/GetTextLeftPanelSenderDetailBySenderIDAndName?SenderId=";
        public const string MethodUpdatePayableByID = "/api/UpdatePayableByID?orderId=";
        public const string MethodUpdateBillableByID = "/api/UpdateBillableByID?orderId=";
        public const string MethodDeleteOrderAssignmentRequest = "/api/DeleteOrderAssignmentRequest?orderAssignmentRequestId=";
        public const string MethodAddContainer = "/api/AddContainer";
        public const string MethodRefreshToken = "/api/RefreshToken";
        public const string MethodSaveCustomerAdmin = "/api/SaveCustomerAdmin";
        public const string MethodLogout = "/api/Revoke";
        public const string MethodDeleteEmployee = "/api/Delete?id=";
        public const string MethodDeletecustomeradmin = "/api/DeleteCompanyAdmin?id=";
        public const string MethodDeleteContainer = "/api/DeleteCompanyContainer?id=";
        public const string Methodtogetcompanydepartment = "/api/CompanyDepartmentsList?";
        public const string MethodtoDeletedepartment = "/api/DeleteCompanyDepartment?id=";
        public const string MethodtoDeletecustomer = "/api/DeleteCustomer?id=";
        public const string Methodtogetcustomeradminddetails = "/api/GetCompanyAdminDetails?id=";
        public const string Methodtogetcustomerdetailsforedit = "/api/GetCustomerDetails?id=";
        public const string Methodtogetdepartmentdetailsforedit = "/api/GetCompanyDepartmentDetails?id=";
        public const string MethodtogetURL = "/api/ViewCompanyDocument?fileUploadId=";
        public const string Methodtogetpermissionslist = "/api/GetAdminAccessList";
        public const string MethodDeleteDocument = "/api/DeleteDocument?id=";
        public const string MethodForSignDocumenet = "/api/GetDocumentListForSign?";
        public const string MethodForSignDocumenetForEmployee = "/api/GetDocumentListForSignEmployee";
        public const string MethodEditDocument = "/api/EditDocuments";
        public const string MethodResendVerificationEmail = "/api/ResendVerificationEmail?userId=";
        public const string MethodGetReason = "/api/GetReason";
        public const string MethodGetSubReason = "/api/GetSubReason?reasonId=";
        public const string MethodRecentEarning = "/api/GetRecentEarning?searchValue=";
        public const string MethodEarningHistory = "/api/LoadWeeklyEarningsByEmployeeID?employeeId=";
        public const string MethodEarningHistoryForEmployee = "/api/LoadWeeklyEarningsHistoryByEmployee?employeeId=";
        public const string MethodMisPayEarning = "/api/LoadMiscellaneousEarningsHistoryByEmployee?employeeId=";
        public const string MethodWeeklyEarning = "/api/GetWeeklyEarning?searchValue=";
        /// <summary>
        /// These date-range paths end in "StartDate=". The end date is then added with ParaEndDate,
        /// ParaEnddate or EndDate, for example MethodInProcessOrder + s + EndDate + e.
        /// </summary>
        public const string MethodInProcessOrder = "/api/GetInprocessOrders?StartDate=";
        public const string MethodCompletedOrder = "/api/GetCompletedOrders?StartDate=";
        public const string MethodCompanyId = "/api/AddLoadOutOrder";
        public const string MethodGetLoadOut = "/api/GetLoadOutOrderData?companyId=";
        public const string MethodGetLoadOutHistory = "/api/GetLoadOutHistoryDataByPageIndex?StartDate=";
        public const string MethodSaveLoadOut = "/api/SaveLoadOutOrder";
        public const string MethodToUpdateLoadOut = "/api/UpdateLoadOutOrder";
        public const string MethodGetLoadOutViewData = "/api/GetLoadOutViewScreenData?loadOutOrderId=";
        public const string MethodApproveLoadOutOrder = "/api/ApproveLoadOutOrder?loadOutOrderId=";
        public const string MethodGetEditLoadOutOrder = "/api/EditLoadOutOrder?loadOutOrderId=";
        public const string MethodToGetBranch = "/api/GetBranch";
        public const string MethodToGetAllBranch = "/api/GetAllBranch";
        public const string MethodToGetAllCustomerType = "/api/CustomerTypeList";
        public const string MethodToGetCustomerDetails = "/api/CompanyAdminsList?";
        public const string MethodToGetAllCustomer = "/api/CustomerList?";
        public const string MethodToGetAllBranchofAdmin = "/api/GetBranchByAdmin";
        public const string MethodToGetQuizDetails = "/api/GetQuizDeatilsSentToEmployee?";
        public const string MethodToGetQuizbyQuizId = "/api/GetQuizQuestionsForEmployee?";
        public const string MethodToGetCompanyContainer = "/api/CompanyContainersList?companyId=";
        public const string MethodToGetdocument = "/api/CompanyDocumentsList?companyId=";
        public const string MethodToGetBranchAdminCustomers = "/api/GetCompaniesByLocationId?LocationID=";
        public const string MethodToGetdailyChallangesDetails = "/api/LoadEmployeeDailyChallenges";
        public const string MethodToGetCheckoutPointsDetails = "/api/GetCheckInAndCheckOutOrderPoint?";
        public const string MethodToGetRedeemListDetails = "/api/GetRedeemSetupList";
        public const string MethodToGetRedeemdeatilsbyId = "/api/GetProductDetailByID?";
        public const string MethodToAddCart = "/api/AddToCartByRedeemID?";
        public const string MethodToGetCardDetails = "/api/GetEmployeeCart";
        public const string MethodToRemoveItem = "/api/DeleteAllProductItem?";
        public const string MethodToGetOrderDetails = "/api/RedeemOrderHistory";
        public const string MethodToGetGetBillingTypeList = "/api/GetBillingType";
        public const string MethodToGetBillingOrders = "/api/GetLoadFilteredBillingData?";
        public const string MethodForSaveSignedDocument = "/api/SaveApplicantSign";
        public const string MethodForSubmitFinalQuizdata = "/api/GetQuizResultAfterSubmit";
        public const string MethodToGetPendingDataReport = "/api/GetPendingDataReport?";
        public const string MethodViewDetailsofApplicant = "/api/EditApplicantDetails?";
        public const string MethodEditLoadOutOrder = "/api/EditLoadOutOrder";
        public const string MethodGetCustomerList = "/api/GetCustomerListForLoadOutOrder";
        public const string MethodGetDepartmentList = "/api/GetDepartmentListForLoadOutOrder?companyId=";
        public const string MethodFilterLoadOutOrder = "/api/GetFilteredLoadOutOrders?CompanyID=";
        public const string MethodJoinLoadOutOrder = "/api/JoinLoadOutOrder?loadOutOrderId=";
        public const string MethodUploadLoadOut = "/api/UploadLoadOutImages";
        public const string MethodGetContainerImage = "/api/GetOrderContainerItemImages?orderCheckInID=";
        public const string MethodGetLoadOutImage = "/api/GetLoadOutImages?loadOutAssignedEmployeeId=";
        public const string MethodGetAddContainer = "/api/AddContainer?orderId=";
        public const string MethodGetTextDetails = "/api/GetTextDetails?personId=";
        public const string MethodGetAllExecutiveCompanies = "/api/GetAllExecutiveCompanies";
        public const string MethodToGetCompanyContainers = "/api/GetCompanyContainers?companyId=";
        public const string MethodToGetCompanyDepartments = "/api/GetCompanyDepartmentes?companyId=";
        /// <summary>
        /// These are chat and text-messaging paths. Paths with no query markers get their data from
        /// elsewhere, while MethodToGetPreferenceNotification and
        /// MethodToUpdatePreferenceNotification take the user ID after "userId=". The preference
        /// flags then follow as fragments such as TextChatNotification.
        /// </summary>
        public const string MethodToGetChatUsersList = "/api/GetLeftPanelSenderDetail";
        public const string MethodToGetTextUsersList = "/api/GetTextLeftPanelSenderDetail";
        public const string MethodToGetEmployeeList = "/api/EmployeeList?empStatus=";
        public const string MethodToGetPreferenceNotification = "/api/GetPreferenceNotification?userId=";
        public const string MethodToGetChatHistory = "/api/GetChatHistory";
        public const string MethodToGetTextHistory = "/api/GetTextHistory";
        public const string MethodToSaveChatMessage = "/api/SaveChatMessage";
        public const string MethodToSaveTextMessage = "/api/SaveTextMessage";
        public const string MethodToUpdateChatMessageStatus = "/api/UpdateChatMessageStatus";
        public const string MethodToUpdateTextMessageStatus = "/api/UpdateTextMessageStatus";
        public const string MethodToUpdatePreferenceNotification = "/api/UpdatePreferenceNotification?userId=";
        public const string MethodToGetUnreadMessageCountTabs = "/api/GetUnreadMsgCountForTabs";
        public const string MethodToUpdateReceivedMessageStatus = "/api/UpdateReceivedMessageStatus";
        public const string MethodToGetSocialPosts = "/api/GetAllApprovedPostList";
        public const string MethodToGetPendingSocialPosts = "/api/GetAllPendingPostList";
        public const string MethodToCreateSocialPost = "/api/CreatePost";
        public const string MethodToUpdateSocialPost = "/api/UpdatePost";
        public const string MethodToDeletePendingPost = "/api/DeletePost";
        public const string MethodToUploadPostImage = "/api/UploadSocialPostImages";
        public const string MethodforviewSignedDocument = "/api/GetApplicantSignedDocument?";
        public const string MethodToSaveComment = "/api/SaveComments";
        public const string MethodToUpdateComment = "/api/UpdateComments";
        public const string MethodToDeleteComment = "/api/DeleteComments";
        public const string MethodToGetSocialPostImages = "/api/GetImageURLs";
        public const string MethodToGetSinglePostDetails = "/api/GetSinglePostDetail";
        public const string MethodToAddCommentWithImage = "/api/UploadSocialPostImagesWithComment";
        /// <summary>
        /// These order-assignment paths end in '?', so their first parameter is added without an
        /// '&amp;', such as Textorderid.
        /// </summary>
        public const string MethodToGetUnassignedOrders = "/api/GetUnassignedOrders?";
        public const string MethodToGetUnacceptedOrders = "/api/GetUnacceptedOrders?";
        public const string MethodToGetEmployeeWalletDetails = "/api/GetEmployeeLedger?";
        public const string MethodToGetUnassignedEmployees = "/api/GetUnAssignedEmployee?";
        public const string MethodToGetOrderMinAndReqCount = "/api/GetOrderMinAndReqCount?";
        public const string MethodToSetOrderMinAndReqCount = "/api/UpdateOrderCounts?";
        public const string MethodToGetContainerTypeList = "/api/GetContainersByOrderId?";
        public const string MethodToAssignOrderToEmployee = "/api/SendOrderRequestToEmployee?";
        public const string MethodToCompleteOrderForcefully = "/api/CompleteOrder?";
        public const string MethodToProcessOrdersBill = "/api/ProcessBill";

        /// <summary>
        /// These are the unread-count and image-upload paths. They carry no query markers in this
        /// file.
        /// </summary>
        public const string MethodToGetUnreadMessageCount = "/api/GetUnreadMsgCount";
        public const string MethodToGetUnreadTextMessageCount = "/api/GetUnreadTextMsgCount";
        public const string MethodToUploadChatImage = "/api/UploadChatImage";
        public const string MethodToUploadTextImage = "/api/UploadTextImage";
        public const string MethodToUploadDocImage = "/api/Documents";

        /// <summary>
        /// This is the same path as MethodViewDetailsofApplicant, so saving and viewing applicant
        /// details reach one address.
        /// </summary>
        public const string MethodForSaveEditProfile = "/api/EditApplicantDetails?";
        public const string MethodForSaveCustomerAdminDetails = "/api/AddCompanyAdmin?id=";
        public const string MethodForSaveCustomerDetails = "/api/AddCompany";
        public const string MethodForSaveEditCustomerDetails = "/api/EditCompany?id=";
        public const string MethodForSaveEditCustomerAdminDetails = "/api/EditCustomerAdmin?id=";
        public const string MethodForSaveDeaprtmentsDetails = "/api/EditCustomerDepartment?id=";
        public const string MethodForCancelOrder = "/api/CancelOrder?";
        public const string MethodForGetAllBranchDetails = "/api/BranchList";
        public const string MethodForBranchDetailsById = "/api/EditBranch?";
        public const string MethodForBranchtimezone = "/api/GetBranchTimezonelist";
        public const string MethodGetBranchDetails = "/api/BranchAdminList";
        public const string MethodGetBranchDetailsforedit = "/api/EditBranchAdmin?";
        public const string MethodGetcomapnylistbylocationid = "/api/GetCompaniesByLocationId?";
        public const string Methodgetdispatchdetails = "/api/DispatchReportData?companyId=";
        public const string MethodsaveEditbranchdetails = "/api/EditBranchAdmin?";
        public const string Methoddeleteadminbranch = "/api/DeleteBranchAdmin?";
        #endregion
        #region Parameter

        /// <summary>
        /// These query fragments come in three forms. A leading '?' starts a query on a bare path,
        /// a leading '&amp;' adds to a query already started, and no prefix is for a path that
        /// already ends in '?'. Using the wrong form gives a malformed query, such as a second '?'
        /// or a missing separator.
        /// </summary>
        public const string ParaOrderId = "&orderId=";
        public const string locationIDtext = "?locationID=";
        public const string TextRedeem = "redeemid=";
        /// <summary>
        /// ParaOrderId and ParaorderId differ only in the case of the parameter name ("orderId"
        /// versus "OrderId"), so the URL carries whichever spelling is chosen.
        /// </summary>
        public const string ParaorderId = "&OrderId=";
        /// <summary>
        /// These are further '&amp;'-prefixed pairs. For example, MethodToAddCart + TextRedeem + 7
        /// + TextQuantity + 2 gives "/api/AddToCartByRedeemID?redeemid=7&amp;Quantity=2".
        /// </summary>
        public const string ParaCount = "&count=";
        public const string TextQuantity = "&Quantity=";
        public const string TextCartid = "ProductCartID=";
        public const string TextSubReason = "&subreasonId=";
        public const string Textorderassignmentid = "orderAssignmentRequestId=";
        public const string TextSetupId = "RedeemSetupID=";
        public const string TextReasonwithAnd = "&reasonId=";
        public const string Keyapplicantcode = "applicantCode=";
        public const string TextReason = "&Reason=";
        /// <summary>
        /// This has no prefix, so it follows a path ending in '?'. ParaSearchValueWithAnd and
        /// SearchValueWithAnd are the forms for later in a query, and the second of them spells the
        /// name "SearchValue".
        /// </summary>
        public const string ParaSearchValue = "searchValue=";
        public const string ParaStartDate = "&startDate=";
        public const string ParaStartdate = "&startdate=";
        public const string TransactionTypeText = "&TransactionType=";

        public const string Textsaddr = "&saddr=";

        /// <summary>
        /// StartDate has no prefix and is the first-position form. ParaEndDate, ParaEnddate and
        /// EndDate are three casings of the end-date pair.
        /// </summary>
        public const string StartDate = "StartDate=";
        public const string ParaEndDate = "&endDate=";
        public const string ParaEnddate = "&enddate=";
        public const string EndDate = "&EndDate=";
        public const string KeyLocationId = "&locationId=";
        /// <summary>
        /// These are more '&amp;' pairs that add filters to a query already started.
        /// </summary>
        public const string KeyBillingTypeId = "&billingTypeId=";
        public const string Textacceptedorder = "&IsAcceptedOrder=";
        public const string TextemployeeCount = "&reqEmployeeCount=";
        public const string TextminCount = "&minEmployeeCount=";
        public const string ParaCompanyID = "&companyId=";

        /// <summary>
        /// These social-post fragments use '?' when the pair comes first and '&amp;' when it
        /// follows. Textsocialpost and TextsocialpostWithAnd are the two forms of the same
        /// parameter.
        /// </summary>
        public const string Textsocialpost = "?SocialPostID=";
        public const string TextsocialpostWithAnd = "&SocialPostID=";
        public const string TextPost = "&Post=";
        public const string Texttittle = "?Title=";
        public const string TextIDforLAstPost = "?idOfLatPost=";
        public const string TextComments = "&comments=";
        /// <summary>
        /// These chat-history fragments build a query such as
        /// "?senderId=5&amp;uniqueChatGroupId=g&amp;idOfLastMessage=10", with TextSender coming
        /// first.
        /// </summary>
        public const string TextSender = "?senderId=";
        public const string TextUniqueGroudID = "&uniqueChatGroupId=";
        public const string TextLastMsgID = "&idOfLastMessage=";
        public const string TextStatus = "&status=";
        /// <summary>
        /// These message-status fragments start with TextMessageId or TextChatMessageId and
        /// continue with TextStatus and TextCommon.
        /// </summary>
        public const string TextMessageId = "?textMessageID=";
        public const string TextCommon = "&commonID=";
        public const string TextChatMessageId = "?chatMessageID=";
        public const string TextChatNotification = "&isChatNotification=";
        public const string TextTextNotification = "&isTextNotification=";
        public const string TextEmailNotification = "&isEmailNotification=";
        public const string TextsocialpostComment = "?SocialPostCommentID=";
        /// <summary>
        /// This orderId pair has no prefix and fits directly after a path ending in '?'.
        /// </summary>
        public const string Textorderid = "orderId=";
        public const string Textredeemsetupid = "ReedemSetupID=";
        public const string ParaSearchValueWithAnd = "&searchValue=";
        public const string TextComment = "?comment=";
        public const string TextCommentID = "&commentID=";
        public const string SearchValueWithAnd = "&SearchValue=";
        public const string ComapanyIdWithAnd = "&CompanyID=";
        /// <summary>
        /// These are bare names with no '=' or separator, such as form-field or key names, not
        /// query fragments.
        /// </summary>
        public const string TextcompanyId = "CompanyId";
        public const string TextemployeeId = "EmployeeId";
        public const string TextIsComplete = "&isComplete=";
        public const string locationid = "&LocationID=";
        public const string locationidText = "LocationID=";
        public const string DepartmentID = "&DepartmentID=";
        public const string OrderDate = "&OrderDate=";
        public const string PageIndexWithAnd = "&pageIndex=";
        public const string CountTypeWithAnd = "&countType=";
        public const string ParaorderContainerItemId = "&orderContainerItemId=";
        public const string ParaOrderContainerItemId = "&OrderContainerItemId=";
        /// <summary>
        /// These are '&amp;'-prefixed pairs for check-in and container calls. Several come in two
        /// casings, for example ParacontainerNumber and ParaContainerNumber.
        /// </summary>
        public const string ParaOrderCheckedIn = "&OrderCheckInId=";
        public const string ParaOrderCheckedInTime = "&CheckInTime=";
        public const string ParacontainerNumber = "&containerNumber=";
        public const string ParaContainerNumber = "&ContainerNumber=";
        public const string ParaEmployeeNote = "&employeeNote=";
        public const string ParamLastName = "&lastName=";
        public const string ParaEmployeeID = "&employeeId=";
        public const string ParaemployeeID = "&EmployeeId=";
        public const string KeyEmpId = "EmployeeId";
        /// <summary>
        /// These document and applicant fragments have no prefix for first position.
        /// ApplicantIdWithAnd is the form used later in a query.
        /// </summary>
        public const string DocumentSend = "SendDocumentID=";
        public const string DocumentID = "DocumentID=";
        public const string TextdocumentID = "DocumentId";
        public const string ApplicantId = "ApplicantID=";
        public const string ApplicantIdWithAnd = "&ApplicantID=";
        /// <summary>
        /// KeyShiftDay has no prefix and comes first. It takes one of the shift names Textday,
        /// Textafternoon or Textgraveyard, and KeyShiftDuration then adds the duration.
        /// </summary>
        public const string KeyShiftDay = "Shiftday=";
        public const string Textday = "Day";
        public const string Textafternoon = "Afternoon";
        public const string Textgraveyard = "Graveyard";
        public const string KeyShiftDuration = "&Shiftduration=";
        /// <summary>
        /// In a .NET format string, '/' is the culture's date separator, so some cultures show dots
        /// or dashes instead. Pass CultureInfo.InvariantCulture to keep slashes.
        /// </summary>
        public const string DateFormat = "MM/dd/yyyy";
        public const string KeyAppID = "&AppID=";
        /// <summary>
        /// These are the first-position forms for phone, start date and email. KeyEmailName is
        /// "&amp;Email" with no '=', so the '=' has to be added along with the value.
        /// </summary>
        public const string Keyphone = "Phone=";
        public const string KeyStartDate = "startDate=";
        public const string KeyEmailName = "&Email";

        /// <summary>
        /// These are '&amp;'-prefixed pairs for saving preferences and experience.
        /// KeyExperienceWithEqual has no prefix because it opens the query after
        /// MethodSaveExperience.
        /// </summary>
        public const string KeySenderName = "&SenderName=";
        public const string KeyEmailWithEqual = "Email=";
        public const string KeyemailWithEqual = "email=";
        public const string KeyExperienceWithEqual = "Experience=";
        public const string KeyVehicleWithEqual = "&Vehicle=";
        public const string KeyTransportationWithEqual = "&Transportation=";
        public const string KeyLicensedWithEqual = "&Licensed=";
        public const string KeyLbsWithEqual = "&Lbs=";
        /// <summary>
        /// This is a plain status word used for comparison, not a query fragment.
        /// </summary>
        public const string KeySuccess = "Success";
        public const string KeyUnloadingExpWithEqual = "&UnloadingExperience=";
        public const string KeyAppIdWithEqual = "&AppID=";
        /// <summary>
        /// This starts with two ampersands, so appending it leaves an empty segment between them.
        /// KeyotpWithsingleAnd is the single-ampersand form of the same pair.
        /// </summary>
        public const string Keyotp = "&&Otp=";
        /// <summary>
        /// These paging fragments build a query such as "?NumberOfRecords=20&amp;StartIndex=40"
        /// when 20 and 40 are appended. NumberOfRecords has to come first because it carries the
        /// '?'.
        /// </summary>
        public const string KeyNoOfRecords = "?NumberOfRecords=";
        public const string KeyStartIndex = "&StartIndex=";
        public const string KeyotpWithsingleAnd = "&Otp=";

        /// <summary>
        /// These are '&amp;' pairs for a search filter and for payable and billable flags. Their
        /// Boolean values are appended as text, for example "True" from bool.ToString().
        /// </summary>
        public const string KeySearch = "&Search=";
        public const string KeyPayable = "&isPayable=";
        public const string KeyBillable = "&isBillable=";
        /// <summary>
        /// This is the time-zone offset pair, added with '&amp;' to a query already started. The
        /// offset value is appended as text.
        /// </summary>
        public const string TimeZoneOffset = "&timeZoneOffset=";
        #endregion


    }
}
