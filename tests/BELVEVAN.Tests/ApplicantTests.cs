/*
 * Drives the applicant and employee screens end to end: each test steps the UI with Do and LogIn
 * command strings, then checks both the Screen text and the rows in Store. Codes and passwords the
 * server sends are read back from the end of Store.Outbox, so each read must follow right after
 * the step that sent the message. The sign-up steps run in a fixed order, and each confirmation
 * alert is answered before the next step starts. The quiz tests all begin from the employee login
 * through OpenQuizzes.
 */
using System.Globalization;
using System.Text.RegularExpressions;
using BELVEVAN.ViewModel.ApplicantViewModel;
using Microsoft.Maui.Controls;
using Xunit;

namespace BELVEVAN.Tests;

public class ApplicantTests(ServerFixture server) : AppTest(server)
{
    /// <summary>
    /// A fixed temp-folder path. Tests write three bytes to it before a photo step picks it, and
    /// the additional-document test later expects exactly those bytes back from the saved url.
    /// </summary>
    static readonly string Photo = Path.Combine(Path.GetTempPath(), "belvevan-applicant-photo.png");
    /// <summary>
    /// Dates relative to today, in MM/dd/yyyy form. The invariant culture keeps the slashes
    /// whatever the machine's culture is. Day(-1) is yesterday and Day(0) is today.
    /// </summary>
    static string Day(int days) => DateTime.Today.AddDays(days).ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);

    /// <summary>The last code or password the server sent.</summary>
    string LastSent(string pattern) => Regex.Match(Store.Outbox[^1], pattern).Groups[1].Value;

    /// <summary>Step 1 of the sign-up, from the login page ([n] are the step's entries, in form order).</summary>
    string SignUpDetails(string method = "Email", string phone = "2015550199", string email = "nora@example.com", string zip = "07102") =>
        Do("tap \"Join Our Team\"", "pick \"Select Salutation\" Ms.", "type [17] Nora", "type [20] Quinn", $"type [23] {phone}",
            $"type [26] {email}", "pick \"Select Work Permit\" 0", $"pick \"Select Communication Method\" \"{method}\"",
            "pick \"Select Country\" \"United States\"", "pick \"Select State\" \"New Jersey\"", "type [41] 12 Elm Street",
            "type [44] Newark", $"type [47] {zip}", "pick \"Select\" Indeed", "tap Next");

    /// <summary>
    /// Walks the whole sign-up: step 1 creates the user, the mailed code verifies it, preferences
    /// and experience are saved, and the password from the newest outbox message logs the new
    /// applicant in.
    /// </summary>
    [Fact]
    public void SignUp_DetailsCodePreferencesExperience_ThenTheApplicantLogsIn()
    {
        // The photo step needs a real file, and three bytes are enough because this test checks
        // only the saved name.
        File.WriteAllBytes(Photo, [1, 2, 3]);
        Assert.Contains("You have registered successfully.", SignUpDetails());
        // The test expects the user name to be the first and last name joined in lower case, and
        // socialList to be 1 for the default Email method. user is reread nowhere, so the later
        // asserts count on this row object holding the writes of the following steps.
        var user = Row("users", "email", "nora@example.com");
        Assert.Equal("noraquinn", user["userName"].ToString());
        Assert.Equal(1, (int)user["socialList"]);

        // LastSent takes group 1 of the pattern from the newest outbox entry, so it must run
        // before any other message is sent.
        Do("answer Ok", "type \"Verification Code\" " + LastSent(@"code is (\d+)"), "tap Verify");
        Assert.Contains("Your email address has been verified successfully.", Screen);
        // The two switches turned on here are expected back as the two weekday entries in
        // shiftPreferences below.
        Do("answer Ok", "pick \"Select\" \"Full Time\"", "pick \"Select Shift\" \"Day shift\"", "pick [21] on", "pick [23] on", "tap Next");
        Assert.Contains("Your preferences have been saved successfully.", Screen);
        // The photo step comes before the galleryicon tap, so the tap has a file to attach. The
        // pick of 2 at [22] is expected to reach the row as experience 2.
        Do("answer Ok", "pick [14] on", "pick [19] on", "pick [22] 2", "pick [25] 5+", "pick \"Select Transportation\" Car",
            "pick \"Select Weight\" \"41 to 60 lbs\"", $"photo {Photo}", "tap galleryicon", "tap Submit");
        Assert.Contains("Your application has been submitted successfully.", Screen);

        Assert.True((bool)user["emailVerified"]);
        Assert.Equal("[\"Monday Day\",\"Tuesday Day\"]", user["shiftPreferences"].ToJsonString());
        Assert.Equal(2, (int)user["experience"]);
        // The stored resume name ends with a hyphen and the user id: for id 9 it would end in
        // -9.png.
        Assert.EndsWith("-" + user["id"] + ".png", user["resume"].ToString());
        Do("answer Ok");
        // The pattern takes the last run of non-space characters at the end of the newest message,
        // which is the password sent on submission.
        Assert.Contains("page: ApplicantDashBoard", LogIn("noraquinn", LastSent(@"password (\S+)$")));
        Assert.Contains("Nora Quinn", Screen);
        Assert.Contains("Application submitted", Screen);
    }

    /// <summary>
    /// Each row either breaks one step-1 field (a five-digit phone, an email with no domain, a
    /// four-digit ZIP) or reuses the seeded applicant's email.
    /// </summary>
    [Theory]
    [InlineData("20155", "nora@example.com", "07102", "Please enter a valid 10-digit phone number.")]
    [InlineData("2015550199", "nora@", "07102", "Please enter a valid email address.")]
    [InlineData("2015550199", "nora@example.com", "0710", "Please enter a valid ZIP/postal code.")]
    [InlineData("2015550199", "applicant@example.com", "07102", "This email is already registered.")]
    public void SignUp_DetailsRefused_ShowsWhy(string phone, string email, string zip, string message)
    {
        // Counting users before and after proves that a refused step writes no row.
        var users = Store.Rows("users").Count();
        Assert.Contains(message, SignUpDetails(phone: phone, email: email, zip: zip));
        Assert.Equal(users, Store.Rows("users").Count());
        // An empty outbox shows that no code was sent either, so the test relies on it being empty
        // when the test starts.
        Assert.Empty(Store.Outbox);
    }

    /// <summary>
    /// With the Both method a code goes to each channel. The mailed code is found by its [mail]
    /// prefix, and first is the newest message's code, which the test types in the phone field.
    /// </summary>
    [Fact]
    public void SignUp_BothCodes_AResentPhoneCodeVerifies_TheOldOneNoLonger_AndAWrongEmailCodeIsRefused()
    {
        SignUpDetails("Both");
        var mailed = Regex.Match(Store.Outbox.Last(m => m.StartsWith("[mail]")), @"code is (\d+)").Groups[1].Value;
        var first = LastSent(@"code is (\d+)");
        // Resending replaces the phone code, so first goes stale.
        Do("answer Ok", "tap \"Resend Phone Code\"");
        Assert.Contains("A new code has been sent to your phone.", Screen);
        // A right email code beside the stale phone code is still refused, so one bad code fails
        // the pair.
        Do("answer Ok", "type [16] " + mailed, "type [22] " + first, "tap Verify");
        Assert.Contains("Invalid verification code.", Screen);
        // Once the alert is answered, no busy indicator may remain on the screen.
        Assert.DoesNotContain("ActivityIndicator", Do("answer Ok"));
        // The fresh phone code is refused too when the email code is wrong.
        Assert.Contains("Invalid verification code.", Do("type [16] 000000", "type [22] " + LastSent(@"code is (\d+)"), "tap Verify"));

        // Only the email field is retyped here. The phone field still holds the fresh code from
        // the previous try, so the pair now passes.
        Do("answer Ok", "type [16] " + mailed, "tap Verify");
        Assert.Contains("Full Time / Part Time", Screen);
        // After verification the resend button is gone and step 3 shows.
        Assert.DoesNotContain("Resend Phone Code", Screen);
        var user = Row("users", "email", "nora@example.com");
        Assert.True((bool)user["phoneVerified"] && (bool)user["emailVerified"]);

        // Previous goes back to the codes, without step 3 under them.
        Do("answer Ok", "tap Previous");
        Assert.Contains("Resend Phone Code", Screen);
        Assert.DoesNotContain("Full Time / Part Time", Screen);
    }

    /// <summary>
    /// (?s) lets .* cross line breaks, so the pattern checks that the name, applicant code, email
    /// and status appear in this order.
    /// </summary>
    [Fact]
    public void Dashboard_ShowsTheApplicantsDetails_AndLogsOut()
    {
        LogIn("applicant", "Applicant@1");
        Assert.Matches(@"(?s)Andy Applicant.*APP1005.*applicant@example.com.*Status.*Applicant.*Document Send", Screen);
        Assert.Contains("\"Application Consent\"", Screen);

        // Logging out must both return to the login page and clear the LogedIn preference.
        Do("tap floatingMenu", "tap Logout");
        Assert.Contains("page: LoginPage", Screen);
        Assert.Null(Prefs("LogedIn"));
    }

    /// <summary>
    /// [8]/0 is row 0 of the list at position 8. The pencil opens signing for that document.
    /// </summary>
    [Fact]
    public void Documents_SignThePendingOne_ThenTheEyeShowsTheSignedCopy()
    {
        LogIn("applicant", "Applicant@1");
        Do("tap View", "tap [8]/0 pencil");
        // The pencil fetched the tapped document for the list's page.
        var list = (ApplicantDashboardViewModel)Application.Current.MainPage.Navigation.NavigationStack[^2].BindingContext;
        Assert.Equal("Application Consent", list.ApplicantDashboardPage.DocumentName);
        // The signing page loads from the local server for document 12, with the applicant code as
        // its query.
        Assert.Contains("WebView http://127.0.0.1", Screen);
        Assert.Contains("/Document/Sign/12?ApplicantCode=APP1005", Screen);

        // Submitting the web view completes the signing.
        Do("submit webView");
        Assert.Contains("All documents signed successfully.", Screen);
        // The row now shows the earlier date and today's signed date, with the read icon in place
        // of the pencil, and the stored sentDocuments row 2 matches.
        Assert.Contains($"0: \"Application Consent\" | \"{Day(-1)}\" | \"{Day(0)}\" | readIcon", Screen);
        Assert.Equal(Day(0), Row("sentDocuments", "id", 2)["signedDate"].ToString());

        // The read icon opens the signed copy, whose text carries today's date.
        Do("answer Ok", "tap [8]/0 readIcon");
        Assert.Contains("page: ViewSignedDocument", Screen);
        Assert.Contains("I agree to a background check. Signed on " + Day(0), Screen);
    }

    [Fact]
    public void Documents_NoneSent_SaysSo()
    {
        // Emptying sentDocuments before login makes View report that there is nothing to sign, and
        // the app stays on the dashboard.
        Store.Table("sentDocuments").Clear();
        LogIn("applicant", "Applicant@1");
        Assert.Contains("There are no documents to sign.", Do("tap View"));
        Assert.Contains("page: ApplicantDashBoard", Screen);
    }

    /// <summary>
    /// Adds a document with a photo, then checks the list row, the stored row under user id 5 and
    /// the file served at its url.
    /// </summary>
    [Fact]
    public void AdditionalDocuments_AddOne_ItShowsInTheList()
    {
        File.WriteAllBytes(Photo, [1, 2, 3]);
        LogIn("applicant", "Applicant@1");
        Assert.Contains("No records found.", Do("tap floatingMenu", "tap \"Additional Documents\""));

        Do("tap \"Add Document\"", "pick #pkrDocumnet \"Work Permit\"", "type \"Document Name\" Permit front",
            "type \"Document Note\" Valid to 2030", $"photo {Photo}", "tap cameraicon", "tap Submit");
        Assert.Contains("Your document has been uploaded successfully.", Screen);
        Do("answer Ok");
        Assert.Contains("0: \"Document Type\" | \"Work Permit\" | \"Document Name\" | \"Permit front\" | \"Document Note\" | \"Valid to 2030\"", Screen);
        var saved = Row("additionalDocuments", "name", "Permit front");
        Assert.Equal(5, (int)saved["userId"]);
        // .Result blocks until the response arrives, because the test method is synchronous.
        var file = new HttpClient().GetAsync(saved["url"].ToString()).Result.Content;
        Assert.Equal(new byte[] { 1, 2, 3 }, file.ReadAsByteArrayAsync().Result);
    }

    /// <summary>
    /// Each row leaves out one required part; the third row fills type and name but runs no photo
    /// step. In every case additionalDocuments must stay empty.
    /// </summary>
    [Theory]
    [InlineData("", "Permit front", "Please select a document type.")]
    [InlineData("Work Permit", "", "Please enter a name.")]
    [InlineData("Work Permit", "Permit front", "Please upload an image.")]
    public void AdditionalDocuments_MissingField_ShowsWhy(string type, string name, string message)
    {
        LogIn("applicant", "Applicant@1");
        Do("tap floatingMenu", "tap \"Additional Documents\"", "tap \"Add Document\"");
        // An empty type leaves the picker untouched instead of picking an empty value.
        if (type != "")
            Do($"pick #pkrDocumnet \"{type}\"");
        Do($"type \"Document Name\" {name}", "type \"Document Note\" Valid to 2030", "tap Submit");
        Assert.Contains(message, Screen);
        Assert.Empty(Store.Rows("additionalDocuments"));
    }

    /// <summary>The employee's quiz report, from the login (the Dashboard's own alert answered if one shows).</summary>
    string OpenQuizzes()
    {
        // The dashboard may raise an alert for this employee. It is answered only when one shows,
        // so the floating menu can be reached either way.
        LogIn("employee2", "Employee@2");
        if (Screen.Contains("** alert:"))
            Do("answer Ok");
        return Do("tap floatingMenu", "tap Quizzes");
    }

    [Fact]
    public void QuizList_SearchDateFilterAndRefresh()
    {
        // Three assignments are expected, in this order. Typing dock keeps only Loading Dock, so
        // the filter ignores case.
        Assert.Matches(@"(?s)0: .*Forklift Safety.*1: .*Warehouse Basics.*2: .*Loading Dock", OpenQuizzes());
        Assert.Contains("0: \"Quiz Name\" | \"Loading Dock\"", Do("type [5] dock"));
        Assert.DoesNotContain("1: \"Quiz Name\"", Screen);

        // The text is cleared and From is set five days back, which leaves only the first quiz.
        // This shows that the filter uses each assignment's sent date.
        Do("type [5] ", "tap searchicon", $"pick #datePkrFrom {Day(-5)}", "tap Search");
        Assert.Contains("0: \"Quiz Name\" | \"Forklift Safety\"", Screen);
        Assert.DoesNotContain("1: \"Quiz Name\"", Screen);

        // Moving assignment 2's sentDate to today puts it in range. The refresh must reapply the
        // filter and show it as row 1.
        Row("quizAssignments", "id", 2)["sentDate"] = Day(0);
        Assert.Contains("1: \"Quiz Name\" | \"Warehouse Basics\"", Do("refresh #lstQuizReportDetails"));
        Do("tap #lstQuizReportDetails/1 arrowdown");
        // Expanded, row 1 shows 1 allowed and 0 completed attempts, the QuizSent status and the
        // Start Video action.
        Assert.Contains("\"Warehouse Basics\" | arrowup | \"Allowed Attempts\" | \"1\" | \"Completed Attempts\" | \"0\" | \"Status\" | QuizSent | \"Quiz Sent\" | \"Action\" | \"Start Video\"", Screen);
    }

    [Fact]
    public void QuizList_EndBeforeStart_ShowsWhy()
    {
        OpenQuizzes();
        // To is set to yesterday while From keeps its value, which puts the end before the start.
        Do("tap searchicon", $"pick #datePkrTo {Day(-1)}", "tap Search");
        Assert.Contains("The end date must be the same as or later than the start date.", Screen);
    }

    /// <summary>
    /// Start Quiz appears only after the video ends. Confirming Yes counts one attempt on the
    /// server with the status Pending before any answer is given.
    /// </summary>
    [Fact]
    public void Quiz_WatchTheVideo_StartAnswerSubmit_TheServerGradesIt()
    {
        OpenQuizzes();
        Do("tap #lstQuizReportDetails/0 arrowdown", "tap #lstQuizReportDetails/0 \"Start Video\"");
        Assert.Contains("MediaElement \"https://training.example.com/forklift-safety.mp4\" Playing", Screen);
        Assert.DoesNotContain("Start Quiz", Screen);
        Do("ended mediaElement", "tap \"Start Quiz\"");
        Assert.Contains("You need 2 right answers to qualify.", Screen);

        Do("tap Yes");
        var sent = Row("quizAssignments", "id", 1);
        Assert.Equal((1, "Pending"), ((int)sent["employeeAttempts"], sent["status"].ToString()));
        Assert.Contains("What do you do before driving a forklift?", Screen);
        // Each answer shows at once whether it is right (checkmark) or wrong (cross).
        Assert.Contains("0: \"\" on | \"Check the brakes and horn\" | checkmark", Do("tap [5]/0 1"));
        // On the second question the chosen row 0 gets a cross, and the unchosen right answer in
        // row 1 still shows its checkmark.
        Assert.Contains("1: \"\" off | \"Just above the floor\" | checkmark", Do("tap Next", "tap [5]/0 1"));
        Assert.Contains("0: \"\" on | \"As high as possible\" | cross", Screen);
        // After the third answer, Submit asks for a confirmation that is answered Yes.
        Do("tap Next", "tap [5]/2 1", "tap Submit", "answer Yes");

        // Two right answers out of three meet the required 2, so the result is Qualified, and the
        // stored row says so too.
        Assert.Matches(@"(?s)Total Questions : 3.*Correct Answers : 2.*Wrong Answers : 1.*Status : Qualified", Screen);
        Assert.Equal("Qualified", sent["status"].ToString());
        Assert.Contains("page: QuizListPage", Do("answer Ok", "tap Ok"));
    }

    /// <summary>
    /// The second assignment's training is a PDF shown through the Google viewer, and both answers
    /// are wrong, so the score is 0 of 2.
    /// </summary>
    [Fact]
    public void Quiz_ThePdfTraining_AllWrong_IsDisqualified_AndCannotStartAgain()
    {
        OpenQuizzes();
        Do("tap #lstQuizReportDetails/1 arrowdown", "tap #lstQuizReportDetails/1 \"Start Video\"");
        Assert.Contains("WebView https://drive.google.com/viewerng/viewer?url=https://training.example.com/warehouse-basics.pdf", Screen);
        Do("tap \"Start Quiz\"", "tap Yes", "tap [5]/0 1", "tap Next", "tap [5]/1 1", "tap Submit", "answer Yes");

        Assert.Matches(@"(?s)Correct Answers : 0.*Wrong Answers : 2.*Status : Disqualified", Screen);
        Do("answer Ok", "tap Ok", "tap #lstQuizReportDetails/1 arrowdown");
        // Line endings are normalised before matching. The Action cell ends its line, so no Start
        // Video is offered once the one allowed attempt is used.
        Assert.Contains("\"Completed Attempts\" | \"1\" | \"Status\" | DisQualified | \"Disqualified\" | \"Action\"\n", Screen.Replace("\r", ""));
    }
}
