/*
 * Tests the dispatch sheet and the approvals list from the branch admin's menu. On the sheet, it
 * checks assigning employees to an order, removing them and mailing the customer. On the approvals
 * list, it checks the billing ticks and processing the bill. The checks read the
 * `orderAssignments` and `orders` rows and the store's mail outbox. Dates are counted from today,
 * and some tests add or remove fixture rows first to set up the case they check.
 */
using System.Text.Json.Nodes;
using Xunit;

namespace BELVEVAN.Tests;

public class DispatchTests(ServerFixture server) : AppTest(server)
{
    /// <summary>
    /// Formats a date `days` from today for the pickers; with no argument it gives today.
    /// </summary>
    static string Today(int days = 0) => DateTime.Today.AddDays(days).ToString("MM/dd/yyyy");

    /// <summary>The admin's dispatch sheet of Newark: today's orders.</summary>
    string OpenSheet() => Do("tap #menuButton", "tap \"Dispatch Sheet\"", "pick #pkrAdminBranch Newark");

    /// <summary>The admin's billing orders of Newark and Acme Foods, of the last week.</summary>
    string OpenApprovals()
    {
        LogIn("admin", "Admin@1");
        return Do("tap #menuButton", "tap Approvals", "tap searchIcon", "pick [8] Newark", "pick [10] \"Acme Foods\"", "pick [12] " + Today(-7), "tap [21]");
    }

    /// <summary>
    /// Finds the assignment row for one order and one employee. It returns null when there is none,
    /// which lets tests check that a removal or a refusal left no row.
    /// </summary>
    JsonObject Offer(int order, int employee) =>
        Store.Rows("orderAssignments").SingleOrDefault(a => (int)a["orderId"] == order && (int)a["employeeId"] == employee);

    [Fact]
    public void DispatchSheet_AssignsAndRemovesAnEmployee_AndMailsTheCustomer()
    {
        // A container id of more than one digit is set first, so the test can check that the whole
        // id reaches the stored offer.
        Row("orders", "id", 102)["containers"][0]["companyContainerId"] = 1101; // an id of more than one digit
        LogIn("admin", "Admin@1");
        Assert.Contains("\"Warehouse B\" | \"Order Date\" | \"" + Today() + "\"", OpenSheet());

        Do("tap #lstDispatchSheet/1 blackuser", "tap #lstUnassignedEmployees/1 [1]", "pick #lstUnassignedEmployees/1 \"Total Containers\" 1",
            "tap #lstUnassignedEmployees/1 [5]", "type #lstUnassignedEmployees/1 Note \"bring gloves\"", "tap Save");
        Assert.Contains("The order request has been sent to the selected employees.", Screen);
        // The offer to employee 7 is stored as Offered and Solo, with a count of 1, the changed
        // container id and the typed note.
        var offer = Offer(102, 7);
        Assert.Equal(("Offered", "Solo", 1, 1101, "bring gloves"), (offer["status"].ToString(), offer["type"].ToString(), (int)offer["count"], (int)offer["companyContainerId"], offer["note"].ToString()));

        // Already-accepted employees show a check, while employees who are only offered show a
        // delete icon that removes their row.
        Assert.Matches("0: \"Ella Employee\" \\| check\\s+1: \"Ben Worker\" \\| deleteIcon", Do("answer Ok", "tap #lstDispatchSheet/1 eyeIcon"));
        Assert.Contains("The employee has been removed from the order.", Do("tap #lstAssignedEmployees/1 deleteIcon"));
        Assert.Null(Offer(102, 7));

        // The mail form is filled in from the customer's stored To and Cc addresses. With the Cc
        // cleared, exactly one mail is queued, addressed to the To address and naming order 101.
        Do("answer Ok", "tap crossIcon", "tap #lstDispatchSheet/0 cusEmail");
        Assert.Contains("#txtEmailTo Entry \"dispatch@acme.example.com\"", Screen);
        Assert.Contains("#txtEmailCc Entry \"manager@acme.example.com\"", Screen);
        Assert.Contains("The mail has been sent.", Do("type #txtEmailCc \"\"", "tap Send"));
        Assert.Contains("page: DispatchSheetPage", Do("answer Ok"));
        Assert.StartsWith("[mail] to dispatch@acme.example.com: dispatch of order 101", Assert.Single(Store.Outbox));
    }

    [Theory]
    [InlineData("tap Save", "Please select at least one employee.")]
    [InlineData("tap #lstUnassignedEmployees/1 [1]\ntap Save", "Please enter a container count of at least 1.")]
    public void Assign_WithoutAnEmployeeOrACount_SavesNothing(string commands, string message)
    {
        // With employee 1's offer removed, order 102 has no assignments. A refused save must keep
        // it that way.
        Store.Table("orderAssignments").Remove(Offer(102, 1)); // nobody offered order 102 yet
        LogIn("admin", "Admin@1");
        OpenSheet();
        Do("tap #lstDispatchSheet/1 blackuser");
        Assert.Contains(message, Do(commands.Split('\n')));
        Assert.DoesNotContain(Store.Rows("orderAssignments"), a => (int)a["orderId"] == 102);
    }

    [Theory]
    [InlineData("tap [8]", "Please select a branch.")]
    [InlineData("pick #pkrAdminBranch Newark\ntap searchIcon\npick #datePkrEnd {yesterday}\ntap [14]", "The end date must be the same as or later than the start date.")]
    public void Sheet_WithoutABranchOrWithAWrongRange_Alerts(string commands, string message)
    {
        LogIn("admin", "Admin@1");
        Do("tap #menuButton", "tap \"Dispatch Sheet\"");
        Assert.Contains(message, Do(commands.Replace("{yesterday}", Today(-1)).Split('\n')));
    }

    [Fact]
    public void Sheet_ABranchWithoutCustomers_ShowsNothing_AndTheNextBranchLoads()
    {
        // A branch with no customers shows an empty sheet, and picking another branch afterwards
        // still loads that branch's orders.
        Store.Table("branches").Add(new JsonObject { ["id"] = 90, ["name"] = "Empty", ["stateId"] = 1, ["countryId"] = 1 });
        LogIn("superadmin", "Super@1");
        Do("tap \"Dispatch Sheet\"", "pick #pkrBranch Newark", "pick #pkrCustomer \"Blue Freight\"");
        Assert.Contains("(no rows)", Do("pick #pkrBranch Empty"));
        Assert.Contains("\"Maple Goods\" | \"Branch\" | \"Toronto\"", Do("pick #pkrBranch Toronto"));
    }

    [Fact]
    public void Mail_WithoutAnAddress_IsNotSent()
    {
        LogIn("admin", "Admin@1");
        OpenSheet();
        // An empty To address shows an error alert and queues no mail.
        Assert.Contains("\"Network Error\"", Do("tap #lstDispatchSheet/0 cusEmail", "type #txtEmailTo \"\"", "tap Send"));
        Assert.Empty(Store.Outbox);
    }

    [Fact]
    public void Approvals_TicksAreStored_TheBillIsProcessed_AndTheEmployeesShow()
    {
        Assert.Matches("0: \"Customer\" \\| \"Acme Foods\" .* \"Completed\" .*\\s+1: .* \"Approved\"", OpenApprovals());

        Do("tap [4]/0 [16]", "tap [4]/1 [18]");
        // Tick [16] sets `isBillable` on row 0 (order 104) and tick [18] sets `isPayable` on row 1
        // (order 105). The fields that were not ticked stay unset.
        Assert.Equal((true, null, null, true), ((bool?)Row("orders", "id", 104)["isBillable"], (bool?)Row("orders", "id", 104)["isPayable"],
            (bool?)Row("orders", "id", 105)["isBillable"], (bool?)Row("orders", "id", 105)["isPayable"]));

        // Only order 104 is billable, so it alone is billed: the count is 1 and order 105 stays
        // Approved.
        Assert.Contains("The bill has been processed for 1 order(s)", Do("tap \"Process Bill\""));
        Assert.Equal("Billed", Row("orders", "id", 104)["status"].ToString());
        Assert.Equal("Approved", Row("orders", "id", 105)["status"].ToString());
        Assert.DoesNotContain("\"Completed\"", Do("answer Ok"));

        Assert.Contains("0: \"Full Name\" | \"Ella Employee\" | \"Status\" | \"Checked Out\" | \"Check-In Time\" | \"8:05 AM\"", Do("tap [4]/0 \"Acme Foods\""));
    }

    [Theory]
    [InlineData("tap \"Process Bill\"", "Please select Billable")]
    [InlineData("tap searchIcon\npick [15] {yesterday}\ntap [21]", "The end date must be the same as or later than the start date.")]
    public void Approvals_NothingTickedOrAWrongRange_Alerts(string commands, string message)
    {
        OpenApprovals();
        // Here `{yesterday}` is eight days back, one day before the seven-day start, so the range
        // is wrong. No order may become Billed in either case.
        Assert.Contains(message, Do(commands.Replace("{yesterday}", Today(-8)).Split('\n')));
        Assert.All(Store.Rows("orders"), o => Assert.NotEqual("Billed", o["status"]?.ToString()));
    }
}
