/*
 * Drives the company-side screens of the app with text commands and checks both the screen text
 * and the rows the server stores. Most tests log in as the company user, then use Do to tap, pick,
 * type and answer alerts. They read Screen for what is shown and Row or Store for what was saved.
 * Some tests write a stored row between steps so the server sees a change the open page does not
 * show yet. The row positions used in taps (#lstOrders/0 is order 101, #lstOrders/2 is order 109)
 * depend on the seeded data and on list order.
 */
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Http;
using Xunit;

namespace BELVEVAN.Tests;

public class CompanyTests(ServerFixture server) : AppTest(server)
{
    /// <summary>
    /// Gives today plus the offset in month/day/year form, the form the date pickers take and the
    /// form the stored orderDate is compared with; Day(-2) is the day before yesterday.
    /// </summary>
    static string Day(int days) => DateTime.Today.AddDays(days).ToString("MM/dd/yyyy");

    /// <summary>The number a dashboard tile shows.</summary>
    string Tile(string name) => Regex.Match(Screen, $@"Label ""(\d+)""\s*\n\s*\[\d+\] Label ""{name}""").Groups[1].Value;

    /// <summary>How many list rows the screen shows.</summary>
    int Rows() => Regex.Matches(Screen, @"\n\s+\d+: ").Count;

    string LogInCompany() => LogIn("company", "Company@1");

    /// <summary>The dashboard's list over a range of days from today.</summary>
    string Search(int fromDays) => Do("tap searchicon", $"pick [24] {Day(fromDays)}", "tap Search");

    [Fact]
    public void Dashboard_ShowsTheTiles_AndEachOpensItsList()
    {
        LogInCompany();
        // These are the seeded counts: five containers in total, one in progress, one completed
        // and none approved yet.
        Assert.Equal(new[] { "5", "1", "1", "0" }, new[] { Tile("Total Containers"), Tile("In Progress"), Tile("Completed"), Tile("Approved") });
        Assert.Equal(3, Rows());

        // Tapping a tile swaps the list control, so each pattern names the list it expects before
        // checking row 0.
        Assert.Matches(@"#lstProcCompOrders ListView:\s+0: .*CMAU7001234", Do("tap \"In Progress\""));
        Assert.Equal(1, Rows());
        Assert.Matches(@"#lstProcCompOrders ListView:\s+0: .*OOLU4455667", Do("tap Completed"));
        Assert.Matches(@"#lstApprovedOrders ListView:\s+0: .*OOLU4455667.*""Approve""", Do("tap Approved"));
        // Switching the day and back keeps the approved list on screen instead of returning to the
        // main list.
        Assert.Contains("#lstApprovedOrders", Do("tap Tomorrow", "tap Today"));
        Assert.Contains("Unaccepted", Do("tap \"Total Containers\""));
    }

    [Fact]
    public void Dashboard_ShowsTheEmployeesOnAnOrder()
    {
        LogInCompany();
        // The order in row 0 lists its two assigned employees in this order.
        Assert.Matches(@"#lstEmployee ListView:\s+0: .*Ella Employee.*\n\s+1: .*Ben Worker", Do("tap #lstOrders/0 \"Assigned Employees\""));
        // Ben Worker checked out OOLU4455667 at 7:05 and is checked in to CMAU7001234 since 10:00.
        Assert.Matches(@"#lstEmployee ListView:\s+0: .*Ben Worker.*Checked-In.*10:00 AM", Do("tap crossIcon", "tap Approved", "tap #lstApprovedOrders/0 \"Assigned Employees\""));
    }

    [Fact]
    public void Dashboard_DeletesAnOrder_AfterItsConfirm()
    {
        LogInCompany();
        // Answering Cancel to the confirm must leave order 101 stored, so the delete only happens
        // after Yes.
        Assert.Contains("Are you sure you want to delete this order?", Do("tap #lstOrders/0 Delete"));
        Do("answer Cancel");
        Assert.NotNull(Row("orders", "id", 101));

        Assert.Contains("The order has been deleted.", Do("tap #lstOrders/0 Delete", "answer Yes"));
        Assert.Null(Row("orders", "id", 101));
        // After the delete no row reads Unaccepted, which ties that status to order 101 in the
        // seed. Its assignment rows go along with it.
        Assert.DoesNotContain("Unaccepted", Do("answer Ok"));
        Assert.Empty(Store.Rows("orderAssignments").Where(a => (int)a["orderId"] == 101));
    }

    [Theory]
    [InlineData("Delete", "This order can no longer be deleted.")]
    [InlineData("Edit", "This order can no longer be edited.")]
    public void Dashboard_AnOrderInProgress_CannotBeDeletedOrEdited(string button, string message)
    {
        LogInCompany();
        // Row 2 is order 109, which is In-Progress. Both buttons are refused, the status stays the
        // same and the page stays on the Dashboard.
        Assert.Contains(message, Do($"tap #lstOrders/2 {button}"));
        Assert.Equal("In-Progress", Row("orders", "id", 109)["status"].ToString());
        Assert.Contains("page: Dashboard", Screen);
    }

    [Fact]
    public void Dashboard_ApprovesACompletedOrder()
    {
        LogInCompany();
        // Searching from two days back brings the completed order 104 to row 0 with its Approve
        // button.
        Assert.Matches(@"0: .*""Completed"".*""Approve""", Search(-2));
        Assert.Contains("The order has been approved.", Do("tap #lstOrders/0 Approve", "answer Yes"));
        Assert.Equal("Approved", Row("orders", "id", 104)["status"].ToString());
        // Approving the order also marks its check-in 5001 as approved.
        Assert.True((bool)Row("checkIns", "id", 5001)["isApproved"]);
        Assert.Matches(@"0: .*""Status"" \| ""Approved""", Do("answer Ok"));
    }

    [Fact]
    public void Dashboard_ApproveOfAnOrderApprovedMeanwhile_ShowsTheServersReason()
    {
        LogInCompany();
        Search(-2);
        // The status changes in the store after the list has loaded, so the Approve button still
        // shows and the alert text comes from the server's refusal.
        Row("orders", "id", 104)["status"] = "Approved";
        Assert.Contains("Only a completed order can be approved.", Do("tap #lstOrders/0 Approve", "answer Yes"));
    }

    [Fact]
    public void Dashboard_ApprovesAContainerOnTheApprovedTile()
    {
        LogInCompany();
        Assert.Contains("The container has been approved.", Do("tap Approved", "tap #lstApprovedOrders/0 Approve", "answer Yes"));
        Assert.True((bool)Row("checkIns", "id", 5005)["isApproved"]);
        Assert.Matches(@"0: .*OOLU4455667.*""Approved""", Do("answer Ok"));
        // The Approved tile read "0" at login, so the single approved container raises it to "1".
        Assert.Equal("1", Tile("Approved"));
    }

    [Fact]
    public void Dashboard_AddsAContainerToAnOrderInProgress()
    {
        LogInCompany();
        Assert.Contains("Label \"Count\"", Do("tap #lstOrders/2 \"Add Container\""));
        // Saving with no container picked is refused before anything is sent.
        Assert.Contains("Please select a container.", Do("tap Save"));
        Do("answer Ok", "pick [22] \"20ft Container\"", "pick [24] \"Warehouse B\"", "type [26] 3", "tap Save");
        Assert.Contains("The container has been added to the order.", Screen);
        // The 20ft Container is companyContainerId 1, and Warehouse B is stored as departmentId 2.
        var line = ((JsonArray)Row("orders", "id", 109)["containers"]).OfType<JsonObject>().Single(l => (int)l["companyContainerId"] == 1);
        Assert.Equal((2, 3), ((int)line["departmentId"], (int)line["noOfContainer"]));
        // Order 109 showed 2 containers, and adding 3 makes row 2 read 5.
        Assert.Matches(@"2: .*""Containers"" \| ""5""", Screen);
    }

    [Fact]
    public void CustomerOrders_ListsTheOrdersBetweenTwoDates_WithTheirStatus()
    {
        LogInCompany();
        Do("tap floatingMenu", "tap Orders");
        // With no search the Orders page lists the three open orders in this status order.
        Assert.Matches(@"page: CustomerOrders[\s\S]*0: .*""Unaccepted"".*\n\s+1: .*""Accepted"".*\n\s+2: .*""In-Progress""", Screen);
        // Pickers [10] and [11] are the start and end dates. A range from five days back to two
        // days back holds only the approved and the completed order.
        Do("tap searchicon", $"pick [10] {Day(-5)}", $"pick [11] {Day(-2)}", "tap Search");
        Assert.Matches(@"0: .*""Approved"" \| ""View""\s*\n\s+1: .*""Completed"" \| ""View""", Screen);
        Assert.Equal(2, Rows());
    }

    [Fact]
    public void CustomerOrders_TheBranchAdminApprovesACompletedOrder()
    {
        LogIn("admin", "Admin@1");
        // The branch admin reaches the same list through the side menu and approves order 104
        // there, as the company user does.
        Do("tap #menuButton", "tap \"Customer Orders\"", "tap searchicon", $"pick [10] {Day(-2)}", "tap Search");
        Assert.Contains("The order has been approved.", Do("tap #lstOrders/0 Approve", "answer Yes"));
        Assert.Equal("Approved", Row("orders", "id", 104)["status"].ToString());
    }

    /// <summary>Orders menu, New Order: the form of a new order.</summary>
    string NewOrder() => Do("tap floatingMenu", "tap Orders", "tap floatingMenu", "tap \"New Order\"");

    [Fact]
    public void NewOrder_IsStored_AndShowsOnTheDashboard()
    {
        LogInCompany();
        NewOrder();
        // The id is read before saving so that it matches the id the new order receives.
        var id = Store.NextId("orders");
        Do("pick [4] \"Acme Foods\"", $"pick [8] {Day(1)}", "pick [11] \"8:00 AM\"", "pick [12] \"4:00 PM\"", "pick [6] \"Warehouse B\"",
            "tap \"Add Container\"", "pick [24] \"20ft Container\"", "pick [26] Receiving", "type [28] 2", "tap Add", "type [20] Rush order", "tap Save");
        Assert.Contains("Order created successfully.", Screen);
        var order = Row("orders", "id", id);
        // The stored order reads: company 1, Warehouse B as department 2, branch 1, the picked
        // date and times, status Unassigned, and the typed note.
        Assert.Equal($"1 2 1 {Day(1)} 8:00 AM 4:00 PM Unassigned Rush order",
            string.Join(" ", new[] { "companyId", "departmentId", "branchId", "orderDate", "startTime", "endTime", "status", "note" }.Select(k => order[k])));
        // The container line keeps its own department, Receiving, stored as 1, apart from the
        // order's department.
        Assert.Equal((2, 1), ((int)order["containers"][0]["noOfContainer"], (int)order["containers"][0]["departmentId"]));
        Assert.Matches(@"0: .*""Warehouse B"" \| ""Containers"" \| ""2"".*8:00 AM - 4:00 PM.*Unassigned", Do("answer Ok", "tap Tomorrow"));
    }

    [Theory]
    [InlineData(false, "Please select Customer, Department, Start Time & End Time.")]
    [InlineData(true, "Please add at least one container to the order.")]
    public void NewOrder_Refused_ShowsWhy(bool filled, string message)
    {
        LogInCompany();
        NewOrder();
        // The count taken before Save proves that a refused save stores no order.
        var orders = Store.Rows("orders").Count();
        // When filled is false every field is left empty, so the first check, on the required
        // fields, fires. When it is true only the container list is missing.
        if (filled)
            Do("pick [4] \"Acme Foods\"", $"pick [8] {Day(1)}", "pick [11] \"8:00 AM\"", "pick [12] \"4:00 PM\"", "pick [6] Receiving");
        Assert.Contains(message, Do("tap Save"));
        Assert.Equal(orders, Store.Rows("orders").Count());
        Assert.Contains("page: EditCustomerOrder", Screen);
    }

    [Fact]
    public void EditOrder_FromARow_StoresTheChanges()
    {
        LogInCompany();
        // The edit form opens filled with order 101's department, times and its single container
        // line.
        Assert.Matches(@"#lblTitle Label ""Edit Order""[\s\S]*Picker ""Receiving""[\s\S]*Picker ""8:00 AM""[\s\S]*Picker ""4:00 PM""[\s\S]*0: ""20ft Container"" \| ""Receiving"" \| ""2""",
            Do("tap #lstOrders/0 Edit"));
        // Container line ids are counted across all orders, so the new line's id is the highest
        // line id in the store plus one.
        var line = Store.Rows("orders").SelectMany(o => (JsonArray)o["containers"]).Max(c => (int)c["id"]) + 1;
        Do($"pick [8] {Day(1)}", "pick [12] \"5:00 PM\"", "pick [6] \"Warehouse B\"", "tap \"Add Container\"", "pick [24] \"40ft Container\"", "pick [26] \"Warehouse B\"", "type [28] 1", "tap Add", "tap Save");
        Assert.Contains("Order updated successfully.", Screen);
        var order = Row("orders", "id", 101);
        Assert.Equal($"{Day(1)} 5:00 PM 2", $"{order["orderDate"]} {order["endTime"]} {order["departmentId"]}");
        Assert.Equal(new[] { (1001, 2), (line, 1) }, ((JsonArray)order["containers"]).Select(c => ((int)c["id"], (int)c["noOfContainer"])));
    }

    [Fact]
    public void EditOrder_StartedMeanwhile_IsRefusedWithAnAlert_AndThePageStays()
    {
        LogInCompany();
        Do("tap #lstOrders/0 Edit", $"pick [8] {Day(1)}");
        // The order starts in the store after the form opened, so the save is refused with the
        // general error and the form stays open.
        Row("orders", "id", 101)["status"] = "In-Progress";
        Assert.Contains("We could not process your request. Please try again.", Do("tap Save"));
        Assert.Contains("page: EditCustomerOrder", Screen);
    }

    [Fact]
    public void NewOrder_TheBranchAdminPicksTheBranch_ThenItsCustomers()
    {
        LogIn("admin", "Admin@1");
        // The branch admin's customer picker stays empty until a branch is picked in [4]. Picking
        // Newark fills it with that branch's three customers.
        Assert.Contains("Picker \"\" title=\"Select Customer\" of []", Do("tap #menuButton", "tap \"Customer Orders\"", "tap floatingMenu", "tap \"New Order\""));
        Assert.Contains("Picker \"\" title=\"Select Customer\" of [Acme Foods, Blue Freight, Harbor Supply]", Do("pick [4] Newark"));
    }

    /// <summary>Dashboard, View on the order in progress (109).</summary>
    string ViewOrder() => Do("tap #lstOrders/2 View");

    [Fact]
    public void OrderView_ShowsTheOrder_AndSavesAnEditedLine()
    {
        LogInCompany();
        // The view shows the customer, the full address, the shift times, the Complete Order
        // button and both container lines, with 9:40 AM on the first line.
        Assert.Matches(@"page: CustomerView[\s\S]*""Acme Foods""[\s\S]*""1 Market Street, Newark, New Jersey 07102, United States""[\s\S]*""7:00 AM/3:00 PM""\s*\n\s*\[13\] Button ""Complete Order""[\s\S]*0: .*OOLU4455667.*""9:40 AM""[\s\S]*1: .*CMAU7001234",
            ViewOrder());
        Assert.Contains("[24] Label \"Flat Rate\"", Do("tap #lstContainers/0 View"));
        // The fields are SKU [26], pieces [28], end time [38] and note [40].
        Do("tap Edit", "type [26] 5", "type [28] 300", "pick [38] 10:15", "type [40] Recounted", "tap Save");
        Assert.Contains("The container has been updated.", Screen);
        var line = Row("checkIns", "id", 5005);
        // The stored endTime joins today's date to the picked time.
        Assert.Equal($"5 300 Recounted {Day(0)} 10:15", $"{line["sku"]} {line["pieces"]} {line["note"]} {line["endTime"]}");
        Assert.Matches(@"0: .*OOLU4455667.*""10:15 AM""", Screen);
    }

    [Theory]
    [InlineData(0, "tap Edit|type [26] x2|tap Save", "Please enter a valid SKU Number.")]
    [InlineData(1, "tap Approve|answer Yes", "The container is not checked out yet.")]
    public void OrderView_LineRefused_ShowsWhy(int row, string commands, string message)
    {
        LogInCompany();
        ViewOrder();
        // Each case's commands are split on '|' and run after opening the row's view. Row 0 is
        // check-in 5005 and row 1 is 5006.
        Assert.Contains(message, Do([$"tap #lstContainers/{row} View", .. commands.Split('|')]));
        // Neither refusal changes anything: 5005 keeps SKU 2 and 5006 stays unapproved.
        Assert.Equal(new[] { "2", "false" }, new[] { Row("checkIns", "id", 5005)["sku"].ToString(), Row("checkIns", "id", 5006)["isApproved"].ToString() });
    }

    [Fact]
    public void OrderView_ALineWithItsFootCleared_IsNotSaved_AndSaysSo()
    {
        // This is set before login, so the first line's container (company container 2) is edited
        // with a foot field [30] that starts at 0.
        Row("companyContainers", "id", 2)["payType"] = "Per Foot";
        LogInCompany();
        ViewOrder();
        Assert.Contains("[30] Entry \"0\"", Do("tap #lstContainers/0 View", "tap Edit"));
        // When that field is cleared the server refuses the save, so the new SKU of 5 is not
        // stored.
        Assert.Contains("We could not process your request. Please try again.", Do("type [26] 5", "type [30] ", "tap Save"));
        Assert.Equal("2", Row("checkIns", "id", 5005)["sku"].ToString());
    }

    [Fact]
    public void OrderView_ApprovesALine_AndCompletesTheOrder()
    {
        LogInCompany();
        ViewOrder();
        Assert.Contains("The container has been approved.", Do("tap #lstContainers/0 View", "tap Approve", "answer Yes"));
        Assert.True((bool)Row("checkIns", "id", 5005)["isApproved"]);

        Assert.Contains("The order has been completed.", Do("answer Ok", "tap \"Complete Order\""));
        Assert.Equal("Completed", Row("orders", "id", 109)["status"].ToString());
        // Completing the order also marks 5006 as checked out, though it had not been checked out
        // before.
        Assert.True((bool)Row("checkIns", "id", 5006)["isCheckOut"]);
        Assert.Matches(@"page: Dashboard[\s\S]*2: .*""Completed"".*""Approve""", Screen);
    }

    [Fact]
    public void OrderView_ShowsALinesEmployees_AndTheirImages()
    {
        // The request takes its scheme and host from the test server, so the saved file gets a URL
        // the app can open.
        var request = new DefaultHttpContext().Request;
        request.Scheme = "http";
        request.Host = new HostString(new Uri(Server.Url).Authority);
        var url = Store.SaveFile(request, "door.jpg", [1, 2, 3], "image/jpeg");
        Row("checkIns", "id", 5005)["images"] = new JsonArray(url);

        LogInCompany();
        ViewOrder();
        // While check-in 5005 is not approved its Employees popup shows no Images entry.
        Assert.DoesNotContain("\"Images\"", Do("tap #lstContainers/0 Employees"));
        Row("checkIns", "id", 5005)["isApproved"] = true; // its photos are approved with it
        Assert.Matches(@"CollectionView:\s+0: ""Employee Name"" \| ""Ben Worker"".*""Door 2"".*""Images""", Do("tap crossIcon", "tap #lstContainers/0 Employees"));
        // The popup's index changes with the screen, so it is read from the screen text before
        // tapping.
        var list = Regex.Match(Screen, @"\[(\d+)\] CollectionView").Groups[1].Value;
        Assert.Contains(url, Do($"tap [{list}]/0 Images"));
    }

    [Fact]
    public void Executive_TheCustomerPickerFiltersTheLists()
    {
        // The executive gets a customer picker that starts on All Customer, and both the list and
        // the tiles follow its choice.
        Assert.Contains("Picker \"All Customer\" title=\"Select Customer\" of [All Customer, Acme Foods, Blue Freight]", LogIn("executive", "Executive@1"));
        Assert.Matches(@"3: .*""Blue Freight""", Screen);
        Do("pick [16] \"Blue Freight\"");
        Assert.Matches(@"#lstOrders ListView:\s+0: .*""Blue Freight"".*\n\s+1: .*""Blue Freight""", Screen);
        // With Blue Freight picked, two rows remain and the total tile reads 3.
        Assert.Equal(2, Rows());
        Assert.Equal("3", Tile("Total Containers"));
        // The In Progress list follows the picker too. Blue Freight shows CMAU1111111 but not
        // Acme's CMAU7001234, and picking Acme reverses that.
        Assert.DoesNotContain("CMAU7001234", Do("tap \"In Progress\""));
        Assert.Contains("CMAU1111111", Screen);
        Assert.Contains("CMAU7001234", Do("pick [16] \"Acme Foods\""));
        Assert.DoesNotContain("CMAU1111111", Screen);
    }
}
