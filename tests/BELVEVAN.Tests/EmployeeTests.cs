/*
 * Drives the employee side of the app: the offered orders, their tiles and search, accepting and
 * declining offers, checking in to and out of containers with photos, directions, earnings,
 * language and token refresh. Each test logs in, acts through Do, and checks Screen and the stored
 * rows. Several tests write to the store first to stand for a change made by someone else, then
 * check the message the server sends back.
 */
using System.Globalization;
using BELVEVAN.LanguageResources;
using Xunit;

namespace BELVEVAN.Tests;

public class EmployeeTests(ServerFixture server) : AppTest(server)
{
    /// <summary>
    /// Today plus the offset in the month/day/year form the pickers and the list rows use.
    /// </summary>
    static string Day(int days) => DateTime.Today.AddDays(days).ToString("MM/dd/yyyy");

    string Employee() => LogIn("employee", "Employee@1");

    [Fact]
    public void Dashboard_ShowsTodaysOffersAndTiles_TomorrowSearchAndResetChangeTheRange()
    {
        Employee();
        // At login the seeded employee has one new offer, and the two earning tiles read $120.00
        // and $280.00.
        Assert.Matches(@"Label ""1""\s+\[\d+\] Label ""New Orders""", Screen);
        Assert.Contains("Label \"$120.00\"", Screen);
        Assert.Contains("Label \"$280.00\"", Screen);
        Assert.Contains("2: \"Customer\" | \"Blue Freight\"", Screen);

        Do("tap Tomorrow");
        // Tomorrow's list holds only the Blue Freight order.
        Assert.Contains($"0: \"Customer\" | \"Blue Freight\" | \"Department\" | \"Dock\" | \"Containers\" | \"1\" | \"Order Date\" | \"{Day(1)}", Screen);
        Assert.DoesNotContain("1: \"Customer\"", Screen);

        // Pickers [21] and [23] set the range and [26] is the search text. "dock" keeps the Dock
        // orders on both days and drops Acme Foods.
        Do("tap searchicon", $"pick [21] {Day(-7)}", $"pick [23] {Day(7)}", "type [26] dock", "tap Search");
        Assert.Contains($"\"{Day(1)}  7:00 AM", Screen);
        Assert.Contains($"\"{Day(0)}  7:00 AM", Screen);
        Assert.DoesNotContain("Acme Foods", Screen);

        // Reset puts today's list back with Acme Foods first.
        Do("tap filtericon", "tap Reset");
        Assert.Contains("0: \"Customer\" | \"Acme Foods\" | \"Department\" | \"Receiving\"", Screen);

        // The renamed company has an ampersand in its name, and searching for it matches that
        // company but not Blue Freight.
        Row("companies", "id", 1)["name"] = "Blue & Green Foods";
        Do("tap searchicon", $"pick [21] {Day(-7)}", $"pick [23] {Day(7)}", "type [26] Blue & Green", "tap Search");
        Assert.Contains("\"Blue & Green Foods\"", Screen);
        Assert.DoesNotContain("\"Blue Freight\"", Screen);

        // A phone whose culture writes dates as 17-12-2026 still sends the server MM/dd/yyyy.
        var culture = CultureInfo.DefaultThreadCurrentCulture;
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.GetCultureInfo("nl-NL");
        try { Assert.Contains("0: \"Customer\"", Start()); }
        finally { CultureInfo.DefaultThreadCurrentCulture = culture; }
    }

    [Fact]
    public void Search_EndBeforeStart_ShowsTheAppsAlert()
    {
        Employee();
        // An end date two days before the start date is refused with the app's own alert.
        Do("tap searchicon", $"pick [21] {Day(3)}", $"pick [23] {Day(1)}", "tap Search");
        Assert.Contains("The end date must be the same as or later than the start date.", Screen);
    }

    [Fact]
    public void AcceptOrder_RecordsIt_AndTheRowAndTileChange()
    {
        Employee();
        Do("tap #lstOrders/0 Accept");
        Assert.Contains("\"The order has been accepted.\"", Screen);
        // After Ok, row 0 shows Accepted with a Check In button.
        Assert.Matches(@"0: ""Customer"" \| ""Acme Foods"" .*""Accepted"" .*""Check In""", Do("answer Ok"));
        // The New Orders tile drops from 1 to 0.
        Assert.Matches(@"Label ""0""\s+\[\d+\] Label ""New Orders""", Screen);
        Assert.Equal("Accepted", Row("orderAssignments", "id", 1)["status"].ToString());
        // Accepting changes both the assignment and the order to Accepted.
        Assert.Equal("Accepted", Row("orders", "id", 101)["status"].ToString());
    }

    [Fact]
    public void AcceptOrder_WithAQuizPending_SaysSoFirst()
    {
        LogIn("employee2", "Employee@2");
        // For employee2 the quiz alert comes first, and the accept goes on after Ok.
        Assert.Contains("\"You have a quiz\"", Do("tap #lstOrders/0 Accept"));
        Assert.Contains("\"The order has been accepted.\"", Do("answer Ok"));
        Assert.Equal("Accepted", Row("orderAssignments", "id", 2)["status"].ToString());
    }

    [Fact]
    public void AcceptOrder_RefusedByTheServer_ShowsItsMessage()
    {
        Employee();
        Row("orderAssignments", "id", 1)["status"] = "Declined"; // withdrawn while the list was open
        Assert.Contains("\"This order is not offered to you.\"", Do("tap #lstOrders/0 Accept"));
    }

    [Fact]
    public void DeclineOrder_AfterTheConfirm_TheRowLeavesTheList()
    {
        Employee();
        // Tomorrow's row 0 is order 103, offered through assignment 4.
        Do("tap Tomorrow", "tap #lstOrders/0 Decline");
        Assert.Contains("\"Are you sure you want to decline this order?\" [Yes] [No]", Screen);
        Do("answer No");
        Assert.Equal("Offered", Row("orderAssignments", "id", 4)["status"].ToString());

        // After Yes the only row leaves the list, and the order returns to Unassigned so it can be
        // offered again.
        Do("tap #lstOrders/0 Decline", "answer Yes");
        Assert.Contains("\"The order has been declined.\"", Screen);
        Assert.Contains("(no rows)", Screen);
        Assert.Equal("Declined", Row("orderAssignments", "id", 4)["status"].ToString());
        Assert.Equal("Unassigned", Row("orders", "id", 103)["status"].ToString());
    }

    [Fact]
    public async Task CheckInAndOut_OfAContainer_StoresTheWorkAndThePhoto()
    {
        var photo = Path.Combine(Path.GetTempPath(), "belvevan-tests", "door.jpg");
        // These four bytes form the photo, and the download below expects exactly four.
        File.WriteAllBytes(photo, [0xFF, 0xD8, 0xFF, 0xD9]);
        Employee();
        // Row 1 is order 102. The container number is typed into [34] for a new container on its
        // first line.
        Do("tap #lstOrders/1 \"Check In\"", "tap #lstContainers/0 \"Check In\"", "tap \"Add Container\"", "type [34] TGHU1000001", "tap \"Check In\"");
        Assert.Contains("\"Checked in to container TGHU1000001.\"", Screen);
        // The counts show one container checked in and none pending or checked out.
        Assert.Contains("\"Pending\" | \"0\" | \"Checked In\" | \"1\" | \"Checked Out\" | \"0\"", Do("answer Ok"));
        var checkIn = Store.Rows("checkIns").Single(c => c["containerNumber"]?.ToString() == "TGHU1000001");
        // The first check-in moves the order to In-Progress.
        Assert.Equal("In-Progress", Row("orders", "id", 102)["status"].ToString());

        // The image note [31] and the photo file are set before the image source is picked.
        Do("tap #lstContainers/0 \"Check Out\"", "tap #lstCheckedIn/0 Photos", "type [31] door 3", "photo " + photo, "tap \"Select Image From\"", "answer Camera", "tap Submit");
        Assert.Contains("\"1 image(s) uploaded.\"", Screen);
        using (var http = new HttpClient())
            Assert.Equal(4, (await http.GetByteArrayAsync(checkIn["images"][0].ToString())).Length);

        // SKU [40] is 3 and pieces [42] is 250.
        Do("answer Ok", "tap #lstCheckedIn/0 \"Check Out\"", "type [40] 3", "type [42] 250", "tap \"Check Out\"");
        Assert.Contains("\"Checked out of container TGHU1000001.\"", Screen);
        Assert.Contains("\"Completed\" | \"1\" | \"Completed\"", Do("answer Ok"));
        Assert.True((bool)checkIn["isCheckOut"]);
        Assert.Equal(250, (double)checkIn["pieces"]);
        Assert.Equal("door 3", checkIn["imageNote"].ToString());
        Assert.Equal("Completed", Row("orders", "id", 102)["status"].ToString());
        // The weekly tile goes from $280.00 to $400.00, so this check-out adds $120.00.
        Assert.Contains("Label \"$400.00\"", Do("tap backArrow")); // the weekly tile counts the new check-out
    }

    [Fact]
    public void JoinContainer_ThatAnotherEmployeeCheckedIn()
    {
        LogIn("employee2", "Employee@2");
        // employee2 (employeeId 7) opens order 107 and sees that Ella Employee is already checked
        // in to CMAU1111111.
        Do("tap #lstOrders/1 \"Check In\"", "tap #lstContainers/0 \"Check In\"");
        Assert.Contains("0: \"Ella Employee\" | \"Container Number: CMAU1111111\"", Screen);
        Do("tap #lstCheckedInEmployees/0 Join");
        Assert.Contains("\"Joined container CMAU1111111.\"", Screen);
        var joined = Store.Rows("checkIns").Single(c => (int)c["employeeId"] == 7 && (int)c["orderId"] == 107);
        // Joining makes a new check-in on the same container item, 5003, rather than a new item.
        Assert.Equal(5003, (int)joined["orderContainerItemId"]);
        Assert.Contains("\"CMAU1111111\"", Do("answer Ok", "tap #lstContainers/0 \"Check Out\""));
    }

    [Theory]
    [InlineData("", "Please enter Container Number.")]
    [InlineData("CMAU1111111", "Container CMAU1111111 is already checked in on this order.")]
    public void CheckIn_Refused_ShowsWhy(string number, string message)
    {
        Employee();
        // Row 2 is order 107. A blank number is refused, and so is a number already checked in on
        // the order.
        Do("tap #lstOrders/2 \"Check In\"", "tap #lstContainers/0 \"Check In\"", "tap \"Add Container\"", $"type [34] {number}", "tap \"Check In\"");
        Assert.Contains(message, Screen);
        // In both cases the order keeps its single check-in.
        Assert.Single(Store.Rows("checkIns"), c => (int)c["orderId"] == 107);
    }

    [Fact]
    public void CheckOut_WithoutTheCountsThePayTypeAsks_ShowsWhatToEnter()
    {
        Employee();
        Do("tap #lstOrders/2 \"Check In\"", "tap #lstContainers/0 \"Check Out\"", "tap #lstCheckedIn/0 \"Check Out\"");
        // The pay type decides which counts are asked for. Per Pallet needs a SKU and pallets, so
        // a blank check-out leaves 5003 checked in.
        Assert.Contains("Label \"Per Pallet\"", Screen);
        Assert.Contains("\"Please enter SKU Number & Pallets.\"", Do("tap \"Check Out\""));
        Assert.False((bool)Row("checkIns", "id", 5003)["isCheckOut"]);
    }

    [Fact]
    public void CheckIn_OnACompletedOrder_ShowsTheServersMessage()
    {
        Employee();
        // The order is marked completed after the list loaded, so the app shows the server's
        // message and stays on the Dashboard.
        Row("orders", "id", 102)["status"] = "Completed";
        Assert.Contains("\"This order is already completed.\"", Do("tap #lstOrders/1 \"Check In\""));
        Assert.Contains("page: Dashboard", Screen);
    }

    [Fact]
    public void Directions_TheAddressPopup_ThenTheMapFromThePhonesPosition()
    {
        Employee();
        Do("tap #lstOrders/0 \"1 Market Street\"");
        Assert.Contains("Label \"1 Market Street, Newark, New Jersey 07102, United States\"", Screen);
        Do("tap crossIcon", "tap #lstOrders/0 Directions");
        // The destination is built from the order's address and the start from the phone's
        // position.
        Assert.Contains("launcher: https://maps.google.com/?daddr=Newark 1 Market Street New Jersey 07102&saddr=1 Downtown New York NY 10007 United States", Screen);
    }

    [Fact]
    public void EarningDetails_FromTheRecentAndWeeklyTiles()
    {
        Employee();
        Do("tap \"Recent Earnings\"");
        Assert.Contains("Label \"Recent Earning Details\"", Screen);
        // The recent details show the container and a piece bonus of $120.
        Assert.Matches(@"""MSCU1234567""[\s\S]*Piece Bonus""\s+\[\d+\] Label ""\$120""", Screen);

        Do("back", "tap \"Weekly Earnings\"");
        // The weekly list has one row per earning day: five, three and two days ago, with the
        // middle one paid as Training.
        Assert.Contains($"0: \"Order Date\" | \"{Day(-5)}\" | \"Customer\" | \"Acme Foods\" | \"Container Number\" | \"TGHU7654321\" | \"Weekly Earnings\" | \"$120.00\"", Screen);
        Assert.Contains("1: \"Order Date\" | \"" + Day(-3) + "\" | \"Customer\" | \"Training\"", Screen);
        Assert.Contains("2: \"Order Date\" | \"" + Day(-2) + "\"", Screen);
    }

    [Theory]
    [InlineData("French", "Tableau de bord", "Nouvelles commandes")]
    public void Language_ChangesTheDashboard_AndEnglishBringsItBack(string language, string title, string tile)
    {
        try
        {
            Employee();
            Do("tap floatingMenu", "tap Language", "tap " + language);
            Assert.Contains($"page: Dashboard \"{title}\"", Screen);
            Assert.Contains($"Label \"{tile}\"", Screen);
            // The chosen language is saved under LanguageChange.
            Assert.Equal(language, Prefs("LanguageChange"));

            Do("tap floatingMenu", "tap Language", "tap English");
            Assert.Contains("Label \"New Orders\"", Screen);
        }
        finally
        {
            MELVAVEL.Culture = null; // the culture is a static of the app, shared by the tests
        }
    }

    [Fact]
    public void TokenRefresh_AfterTheLifetime_TheAppRefreshesTheTokenAndGoesOn()
    {
        // Tokens last two seconds, and Expire sleeps three, so the next call always finds the
        // token expired.
        Store.TokenLifetime = TimeSpan.FromSeconds(2);
        Employee();
        var token = Prefs("AccessToken");
        void Expire() => Thread.Sleep(TimeSpan.FromSeconds(3));
        Expire();

        // Tomorrow's list loads without a new login, and a different token is stored afterward.
        Assert.Contains($"0: \"Customer\" | \"Blue Freight\" | \"Department\" | \"Dock\" | \"Containers\" | \"1\" | \"Order Date\" | \"{Day(1)}", Do("tap Tomorrow"));
        Assert.NotEqual(token, Prefs("AccessToken"));

        // Each call below is the first after its token ran out.
        Do("tap Today");
        Expire();
        // The refresh also works for the check-in, check-out and both earnings lists.
        Assert.Contains("page: OrderView", Do("tap #lstOrders/2 \"Check In\""));
        Do("tap #lstContainers/0 \"Check Out\"", "tap #lstCheckedIn/0 \"Check Out\"", "type [40] 3", "type [42] 5");
        Expire();
        Assert.Contains("\"Checked out of container CMAU1111111.\"", Do("tap \"Check Out\""));
        Do("answer Ok", "tap backArrow");
        Expire();
        Assert.Contains("\"CMAU1111111\"", Do("tap \"Recent Earnings\""));
        Do("back");
        Expire();
        Assert.Contains("\"CMAU1111111\"", Do("tap \"Weekly Earnings\""));
    }
}
