/*
 * Drives the app through the employee's record screens and checks both the rendered screen dump
 * and the store rows behind it. Each test goes through Open, which logs in and clears the
 * Dashboard's alerts before tapping the floating menu item. Rows and Row read the dump as text. A
 * list appears as its name followed by " ListView:" and indented numbered lines, and the helpers
 * count those lines or return one of them. Some tests seed store tables before Open so the page
 * shows that data. Others change rows after the page has loaded, so the next server call is
 * refused.
 */
using System.Globalization;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using Xunit;

namespace BELVEVAN.Tests;

/// <summary>The employee's records from the Dashboard's menu: order and earning history, notification
/// preferences, documents to sign, load-outs.</summary>
public class EmployeeRecordsTests(ServerFixture server) : AppTest(server)
{
    /// <summary>
    /// Adds the offset to today and formats the result with the invariant culture, so "/" stays the
    /// separator on any machine. Day(-2) is the day before yesterday in MM/dd/yyyy form, which is
    /// how the screens print dates.
    /// </summary>
    static string Day(int days) => DateTime.Today.AddDays(days).ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);

    /// <summary>Answers the open alerts (the Dashboard's own ones included).</summary>
    string Dismiss()
    {
        // Answers one alert per pass while the "** alert" marker is still on the screen, so
        // stacked alerts are answered one after another.
        while (Screen.Contains("** alert"))
            Do("answer Ok");
        return Screen;
    }

    /// <summary>Logs in and opens an item of the Dashboard's menu.</summary>
    string Open(string item, string user = "employee", string password = "Employee@1")
    {
        LogIn(user, password);
        // The alerts are cleared before the menu taps, so the taps reach the floating menu.
        Dismiss();
        // The item is quoted so that multi-word entries such as Earning History stay a single
        // target.
        return Do("tap floatingMenu", $"tap \"{item}\"");
    }

    /// <summary>
    /// Captures the indented "n: ..." lines that follow "&lt;list&gt; ListView:" and counts the
    /// non-empty ones. Ten lines numbered 0 to 9 give 10. A list that is not on the screen, or one
    /// showing only "(no rows)", gives an empty group and therefore 0. Regex.Escape lets names like
    /// [6] or #lstLoadOut match literally.
    /// </summary>
    static int Rows(string screen, string list) =>
        Regex.Match(screen, $@"{Regex.Escape(list)} ListView:\n((?:\s+\d+: .*\n?)*)").Groups[1].Value.Split('\n', StringSplitOptions.RemoveEmptyEntries).Length;

    /// <summary>
    /// Returns the text after the first indented "row:" line anywhere in the dump, whatever list it
    /// belongs to, or an empty string when there is none.
    /// </summary>
    static string Row(string screen, int row) => Regex.Match(screen, $@"\n\s+{row}: (.*)").Groups[1].Value;

    // ---- Order history ----

    [Fact]
    public void OrderHistory_ShowsPastOrders_TheirStaffAndContainerWork()
    {
        Open("History");
        Assert.Contains("page: History", Screen);
        // Ten rows make the first page. The paging test below shows that a scroll brings the list
        // to twelve.
        Assert.Equal(10, Rows(Screen, "[6]"));
        Assert.Contains($"\"Acme Foods\"", Row(Screen, 0));
        Assert.Contains(Day(-2), Row(Screen, 0));

        // Tapping the customer name opens a popup of the staff on the order, each with a status.
        Do("tap [6]/0 \"Acme Foods\"");
        Assert.Matches("\"Ella Employee\" \\| \"Status\" \\| \"Checked Out\"", Screen);

        // crossIcon closes the staff popup, then the View taps open the order and then its first
        // container.
        Do("tap crossIcon", "tap [6]/0 View", "tap #lstOrderDetails/0 View");
        Assert.Contains("page: HistoryView", Screen);
        Assert.Contains("\"MSCU1234567\"", Screen);
        // The detail view shows the container's pay type and count as labels.
        Assert.Contains("Label \"Per Piece\"", Screen);
        Assert.Contains("Label \"480\"", Screen);
        // After the view closes, Assigned Employees lists each employee with their SKU count.
        Do("tap crossIcon", "tap #lstOrderDetails/0 \"Assigned Employees\"");
        Assert.Matches("#lstInnerData ListView:\n\\s+0: \"Employee Name\" \\| \"Ella Employee\" \\| \"SKU #\" \\| \"3\"", Screen);
    }

    [Fact]
    public void OrderHistory_PagesAsTheListScrolls_AndAResetStartsAgainAtPageOne()
    {
        Open("History");
        // One scroll appends the next page: ten rows plus two gives 12.
        Assert.Equal(12, Rows(Do("scroll [6]"), "[6]"));

        // Typing a search and then tapping closeIcon resets the list to its first page of ten,
        // with the same first row as before.
        Do("type [5] Maple", "tap closeIcon");
        Assert.Equal(10, Rows(Screen, "[6]"));
        Assert.Contains("\"Acme Foods\"", Row(Screen, 0));
    }

    [Theory]
    [InlineData("Ma", 10, "Acme Foods")]
    [InlineData("Blue", 0, null)]
    [InlineData("Maple", 10, "Maple Goods")]
    public void OrderHistory_SearchesFromThreeLetters(string key, int rows, string first)
    {
        Open("History");
        Do($"type [5] {key}");
        // From three letters the results appear in a separate list, [7]. A shorter key such as
        // "Ma" leaves list [6] unfiltered, with its ten rows and its usual first row.
        var list = key.Length >= 3 ? "[7]" : "[6]";
        Assert.Equal(rows, Rows(Screen, list));
        if (first != null) Assert.Contains(first, Row(Screen, 0));
        else Assert.Contains("No records found.", Screen);
    }

    [Fact]
    public void OrderHistory_AnOrderGoneFromTheServer_ShowsItsMessage()
    {
        Open("History");
        // Order 104 is removed from the store after the list has loaded, so tapping View on the
        // first row gets the server's refusal text.
        Store.Table("orders").Remove(Row("orders", "id", 104));
        Assert.Contains("\"Unknown order.\"", Do("tap [6]/0 View"));
    }

    // ---- Earning history ----

    [Fact]
    public void EarningHistory_ComputesTheWeekFromCheckOutsAndMiscPay()
    {
        // Both tables are emptied so that the week holds exactly the one check-out and the one
        // misc payment added below.
        Store.Table("checkIns").Clear();
        Store.Table("miscPay").Clear();
        // A check-out of 100 pieces from 08:00 to 10:30 today, which shows below as 2.5 hours.
        Store.Table("checkIns").Add(JsonNode.Parse($$"""
            { "id": 9001, "orderId": 104, "orderContainerId": 1004, "employeeId": 1, "containerNumber": "TEST0000001", "startTime": "{{Day(0)}} 08:00",
              "endTime": "{{Day(0)}} 10:30", "isCheckOut": true, "sku": 2, "pieces": 100, "weight": 0, "pallet": 0, "foot": 0, "waitTime": 0, "note": "", "images": [] }
            """));
        Store.Table("miscPay").Add(JsonNode.Parse($$"""{ "id": 9, "employeeId": 1, "date": "{{Day(0)}}", "description": "Bonus", "amount": 10 }"""));

        Open("Earning History");
        // The tiles are expected to read 1 container, $25.00 from the check-out (100 pieces at
        // $0.25), $10 misc pay and a $35 total (25 + 10).
        Assert.Matches("\\[9\\] Label \"1\"\n.*\"Containers\"\n.*\"\\$25.00\"\n.*\n.*\"\\$10\"\n.*\n.*\"\\$35\"", Screen);
        // Tapping CSV puts a .csv path on the screen's launcher line. The file holds a header row
        // and one row for the single check-out.
        var csv = File.ReadAllLines(Regex.Match(Do("tap CSV"), @"launcher: (.*\.csv)").Groups[1].Value);
        Assert.Equal(2, csv.Length);
        Assert.StartsWith("Customer Name, Order Date,", csv[0]);
        Assert.StartsWith("Acme Foods,", csv[1]);
        // The detail popup repeats the same arithmetic: a $0.25 pay rate times 100 pieces gives a
        // $25 piece bonus over 2.5 hours.
        Do("tap #lstEarnHistory/0 \"Acme Foods\"");
        Assert.Matches("Label \"Piece Bonus\"\n.*Label \"\\$25\"", Screen);
        Assert.Matches("Label \"Pay Rate\"\n.*Label \"\\$0.25\"", Screen);
        Assert.Matches("Label \"Hours\"\n.*Label \"2.5\"", Screen);

        Do("tap crossIcon", "tap \"Miscellaneous Pay\"");
        // The misc pay row shows the Bonus description under the Customer column, followed by
        // today's date.
        Assert.Matches("#lstMiscellaneousPay ListView:\n\\s+0: \"Customer\" \\| \"Bonus\" \\| \"Order Date\" \\| \"" + Regex.Escape(Day(0)), Screen);
    }

    [Fact]
    public void EarningHistory_RecentPayIsTheLatestDaysJobs_NotTheWholeWeek()
    {
        Store.Table("checkIns").Clear();
        Store.Table("miscPay").Clear();
        // DayOfWeek counts Sunday as 0, so this offset goes back to this week's Sunday. On a
        // Wednesday (3) it is -3, and sunday + 6 is the Saturday of the same week.
        var sunday = -(int)DateTime.Today.DayOfWeek;
        // Adds two identical check-outs worth $25 each, one on the week's first day and one on its
        // last. id % 10 makes the container numbers end in 1 and 2.
        foreach (var (id, day) in new[] { (9001, Day(sunday)), (9002, Day(sunday + 6)) })
            Store.Table("checkIns").Add(JsonNode.Parse($$"""
                { "id": {{id}}, "orderId": 104, "orderContainerId": 1004, "employeeId": 1, "containerNumber": "TEST000000{{id % 10}}", "startTime": "{{day}} 08:00",
                  "endTime": "{{day}} 10:30", "isCheckOut": true, "sku": 2, "pieces": 100, "weight": 0, "pallet": 0, "foot": 0, "waitTime": 0, "note": "", "images": [] }
                """));

        Open("Earning History");
        // Recent Pay counts only the later day's $25.00, while Weekly Earnings counts both days:
        // $50.
        Assert.Matches("Label \"\\$25.00\"\n.*\"Recent Pay\"\n(.*\n){2}.*\"\\$50\"\n.*\"Weekly Earnings\"", Screen);
    }

    [Fact]
    public void EarningHistory_AnotherYear_LoadsItsLatestWeek()
    {
        Open("Earning History");
        // Picking last year loads that year's latest week, whose ending label falls in December.
        // The store has no records for that week.
        Do($"pick #pkrYear {DateTime.Today.Year - 1}");
        Assert.Matches("#pkrWeek Picker \"Week \\d+ - Week Ending Dec \\d\\d\"", Screen);
        Assert.Contains("No records found.", Screen);
    }

    // ---- Notification preferences ----

    [Fact]
    public void ChatPreference_LoadsTheSavedChoices_SavesAChange_AndShowsItAgain()
    {
        Open("Chat Preference");
        // The saved choices load as email only: text [3] off, email [5] on, chat [7] off.
        Assert.Matches("\\[3\\] CheckBox off\n.*\n\\[5\\] CheckBox on\n.*\n\\[7\\] CheckBox off", Screen);

        // After text is turned on and email off, the store row holds text true and both email and
        // chat false.
        Do("pick [3] on", "pick [5] off", "tap OK");
        Assert.Contains("Your chat preferences have been updated.", Screen);
        var saved = Row("notificationPreferences", "userId", 1);
        Assert.Equal((true, false, false), ((bool)saved["isTextNotification"], (bool)saved["isEmailNotification"], (bool)saved["isChatNotification"]));

        Dismiss();
        // Reopening the page after the alert shows the changed boxes.
        Assert.Matches("\\[3\\] CheckBox on\n.*\n\\[5\\] CheckBox off", Do("tap floatingMenu", "tap \"Chat Preference\""));
    }

    [Fact]
    public void ChatPreference_NoneTicked_ShowsTheAlertAndSavesNothing()
    {
        Open("Chat Preference");
        // Unticking email leaves no box ticked, because text and chat start off. The page stays
        // open and the stored email flag stays true.
        Do("pick [5] off", "tap OK");
        Assert.Contains("Please turn on at least one notification method.", Screen);
        Assert.Contains("page: ChatPreference", Screen);
        Assert.True((bool)Row("notificationPreferences", "userId", 1)["isEmailNotification"]);
    }

    // ---- Documents to sign ----

    [Fact]
    public void Documents_SignOnTheWebPage_ThenTheListShowsItSigned_AndTheEyeShowsTheCopy()
    {
        Open("Documents to Sign");
        // The unsigned document shows the date it was sent (yesterday), an empty signed date and a
        // pencil icon.
        Assert.Contains("0: \"Safety Policy\" | \"" + Day(-1) + "\" | \"\" | pencil", Screen);

        // The pencil opens a web view on an http address. Submitting that view is the signing
        // step.
        Do("tap #lstDocuments/0 pencil");
        Assert.Contains("#webView WebView http://", Screen);
        Do("submit #webView");
        Assert.Contains("** alert: \"Thank You\"", Screen);
        // After the alert the row shows today as the signed date and readIcon in place of the
        // pencil. The store row for document 11 holds the same date.
        Assert.Contains("0: \"Safety Policy\" | \"" + Day(-1) + "\" | \"" + Day(0) + "\" | readIcon", Dismiss());
        Assert.Equal(Day(0), Row("sentDocuments", "documentId", 11)["signedDate"]?.ToString());

        Do("tap #lstDocuments/0 readIcon");
        Assert.Contains("page: ViewSignDocumentForEmployee", Screen);
        Assert.Contains("I will wear the safety gear on every job.", Screen);
    }

    // ---- Load-outs ----

    [Fact]
    public void LoadOuts_ListCountsAndTiles_AndADetailWithTheEmployeesNote()
    {
        Open("Load Out History");
        // The count tiles show 2 orders, 1 completed and 1 approved, matching the two list rows.
        Assert.Matches("Label \"Orders\"\n.*Label \"2\"\n.*\n.*Label \"Completed\"\n.*Label \"1\"\n.*\n.*Label \"Approved\"\n.*Label \"1\"", Screen);
        Assert.Equal(2, Rows(Screen, "#lstLoadOut"));

        // Tapping tile [16] narrows the list to one row. Tile [10] is tapped before the first row
        // is opened.
        Assert.Equal(1, Rows(Do("tap [16]"), "#lstLoadOut"));
        Assert.Contains("\"Warehouse B\"", Row(Screen, 0));

        Do("tap [10]", "tap #lstLoadOut/0 View");
        Assert.Contains("page: LoadOutDetails", Screen);
        Assert.Contains("Label \"LOU1000001\"", Screen);
        // The container row's view shows the employee's note.
        Assert.Contains("Label \"Heavy boxes at the back\"", Do("tap #lstOrderDetails/0 View"));
    }

    [Fact]
    public void LoadOuts_SearchByDatesAndKeyword_AndAStartAfterTheEndIsRefused()
    {
        Open("Load Out History");
        // A start date of tomorrow, with the end date left unchanged, brings the date-order alert.
        Do("tap searchicon", $"pick #datePkrFrom {Day(1)}", "tap Search");
        Assert.Contains("The end date must be the same as or later than the start date.", Screen);

        // After the alert is answered, a start a week back and the keyword LOU1 narrow the list to
        // one load-out.
        Do("answer Ok", $"pick #datePkrFrom {Day(-7)}", "type [27] LOU1", "tap Search");
        Assert.Equal(1, Rows(Screen, "#lstLoadOut"));
        Assert.Contains("\"Receiving\"", Row(Screen, 0));
    }

    [Fact]
    public void AddLoadOut_WithAPhoto_IsStoredListedAndItsPhotoShownOnceApproved()
    {
        // The photo file goes next to the preferences file, and its directory is created first.
        // The file holds just four bytes.
        var photo = Path.ChangeExtension(PrefsFile, ".jpg");
        Directory.CreateDirectory(Path.GetDirectoryName(photo));
        File.WriteAllBytes(photo, [0xFF, 0xD8, 0xFF, 0xD9]);
        Open("Load Out History");
        // Fills in the whole form, chooses the staged photo through the Add Photo prompt's Camera
        // answer, then saves.
        Do("tap floatingMenu", "tap \"Add Load Out\"", "pick #pkrCustomer \"Blue Freight\"", "pick #pkrDepartment Dock", "pick #pkrContainer 0",
            "type #txtContainerNumber NEWU1234567", "pick #pkrFeet 40", "pick #tpStart 13:00", "pick #tpEnd 15:30", "type #txtNote Loaded fast",
            $"photo {photo}", "tap \"Add Photo\"", "answer Camera", "tap Save");
        Assert.Contains("Load-out saved.", Screen);
        // After the alert, row 0 is the new load-out. Its 13:00–15:30 window shows as 1:00 PM -
        // 3:30 PM after today's date.
        Assert.Contains("\"Blue Freight\" | \"Department\" | \"Dock\" | \"Order Date\" | \"" + Day(0) + "  1:00 PM - 3:30 PM\"", Row(Dismiss(), 0));

        var saved = Row("loadOuts", "containerNumber", "NEWU1234567");
        // The row is stored as Completed with the note and 40 feet. The first employee's first
        // image url is kept so the approved view can be checked later.
        Assert.Equal(("Completed", "Loaded fast", 40), (saved["status"].ToString(), saved["note"].ToString(), (int)saved["feetLoadedOut"]));
        var image = saved["employees"][0]["images"][0]["url"].ToString();

        // The preferences file is removed before Start, so the next login is the executive's.
        File.Delete(PrefsFile);
        Start();
        Open("Load Out History", "executive", "Executive@1");
        // Approving asks for confirmation. Afterwards the container view shows the image at the
        // stored url.
        Do("tap #lstLoadOut/0 Approve", "answer Yes");
        Assert.Contains("Load-out approved.", Screen);
        Dismiss();
        Do("tap #lstLoadOut/0 View", "tap #lstOrderDetails/0 View");
        Assert.Contains("Image " + image, Screen);
    }

    [Fact]
    public void AddLoadOut_EndingBeforeItStarts_ShowsTheServersMessage_AndStoresNothing()
    {
        Open("Load Out History");
        Do("tap floatingMenu", "tap \"Add Load Out\"", "pick #pkrCustomer \"Acme Foods\"", "pick #pkrDepartment Receiving", "pick #pkrContainer 0",
            "type #txtContainerNumber BADU0000001", "pick #tpStart 13:00", "pick #tpEnd 12:00", "tap Save");
        // An end at 12:00 before a 13:00 start brings the server's message. The form stays open
        // and no row with that container number is stored.
        Assert.Contains("The end time must be after the start time.", Screen);
        Assert.Contains("page: AddLoadOut", Screen);
        Assert.Null(Row("loadOuts", "containerNumber", "BADU0000001"));
    }

    [Fact]
    public void JoinLoadOut_WithANote_PutsTheEmployeeOnIt()
    {
        Open("Load Out History");
        Do("tap floatingMenu", "tap \"Join Load Out\"");
        // The join list offers a single load-out, LOU2000002.
        Assert.Equal(1, Rows(Screen, "#lstLoadOut"));
        Assert.Contains("LOU2000002", Row(Screen, 0));

        Do("tap #lstLoadOut/0 Join", "type #txtJoinNote Helped with pallets", "tap #btnJoin");
        Assert.Contains("You have joined the load-out.", Screen);
        // After the join the history list grows from two rows to three.
        Assert.Equal(3, Rows(Dismiss(), "#lstLoadOut"));
        // The employee is appended last to load-out 202's employees, with id 1 and the typed note.
        var joined = Row("loadOuts", "id", 202)["employees"].AsArray().Last();
        Assert.Equal(("1", "Helped with pallets"), (joined["employeeId"].ToString(), joined["notes"].ToString()));
    }

    [Theory]
    [InlineData("Blue Freight", 1, "\"Dock\"")]
    public void LoadOuts_TheExecutivesCustomerFilter(string customer, int rows, string shown)
    {
        Open("Load Out History", "executive", "Executive@1");
        // The executive sees all three load-outs, and picking a customer in [16] narrows them.
        Assert.Equal(3, Rows(Screen, "#lstLoadOut"));
        Do($"pick [16] \"{customer}\"");
        Assert.Equal(rows, Rows(Screen, "#lstLoadOut"));
        Assert.Contains(shown, Screen);
    }
}
