/*
 * Drives the app's screens as the super admin through command strings and checks both the screen
 * text returned and the rows left in the server-side store. Every test starts by logging in as
 * superadmin. Tests that change server data do so under Store.Lock, the lock on tables shared with
 * the running server. The tests then confirm the app reflects those changes only after a refresh
 * or a new search.
 */
using System.Text.Json.Nodes;
using Xunit;

namespace BELVEVAN.Tests;

public class SuperAdminTests(ServerFixture server) : AppTest(server)
{
    /// <summary>
    /// The same text is expected both for a short password and for an unknown user name.
    /// </summary>
    const string WeakPassword = "The password must be 6 to 20 characters long";

    /// <summary>
    /// The row index goes straight into the list path. In these tests row "0" is Newark and row "1"
    /// is Toronto.
    /// </summary>
    string Open(string branchRow) =>
        Do("tap Branches", $"tap #lstBranchDetails/{branchRow} BranchAdmin");

    /// <summary>
    /// The back control's name differs per page, so the Customers row passes "backarrow" in lower
    /// case. The quotes keep "Dispatch Sheet" as one target.
    /// </summary>
    [Theory]
    [InlineData("Branches", "SuperAdminBranches", "backArrow")]
    [InlineData("Customers", "CustomerPage", "backarrow")]
    [InlineData("Employees", "EmployeeListPage", "backArrow")]
    [InlineData("\"Dispatch Sheet\"", "DispatchSheetPage", "backArrow")]
    public void Dashboard_OpensAPage_WhoseBackReturnsToIt(string button, string page, string back)
    {
        LogIn("superadmin", "Super@1");
        Assert.Contains("page: " + page, Do("tap " + button));
        Assert.Contains("page: SuperAdminDashboard", Do("tap " + back));
        Assert.Contains("page: SuperAdminDashboard", Do("back")); // popped back, not pushed on top
    }

    [Fact]
    public void Dashboard_CustomerOrdersMenuReturnsToIt_AndTheMenuLogsOut()
    {
        LogIn("superadmin", "Super@1");
        Assert.Contains("page: CustomerOrders", Do("tap \"Customer Orders\""));
        Assert.Contains("page: SuperAdminDashboard", Do("tap floatingMenu", "tap Dashboard"));
        Assert.Contains("page: LoginPage", Do("tap floatingMenu", "tap Logout"));
        // Logging out must clear the saved LogedIn preference, not just change the page.
        Assert.Null(Prefs("LogedIn"));
    }

    [Fact]
    public void Branches_ListSearchRefreshAndDeleteAfterTheConfirm()
    {
        LogIn("superadmin", "Super@1");
        // Without (?s) the dot stops at line ends, so the name, state and country must appear on
        // one line.
        Assert.Matches("Newark.*New Jersey.*United States", Do("tap Branches"));
        Assert.DoesNotContain("Newark", Do("type [3] TOR"));
        Assert.Contains("Toronto", Screen);
        lock (Store.Lock)
            Store.Table("branches").Add(new JsonObject { ["id"] = 9, ["name"] = "Trenton", ["phone"] = "(609) 555-0900", ["stateId"] = 2, ["countryId"] = 1 });
        // A row added on the server appears only after the filter is cleared and the list is
        // refreshed.
        Assert.Contains("Trenton", Do("type [3] ", "refresh #lstBranchDetails"));

        // Cancel must leave branch 2 in the store.
        Do("tap #lstBranchDetails/1 deleteIcon", "answer Cancel");
        Assert.NotNull(Row("branches", "id", 2));
        // Filtering on "o" leaves Toronto, branch 2, as row 0.
        Do("type [3] o", "tap #lstBranchDetails/0 deleteIcon", "answer OK");
        Assert.Contains("The branch has been deleted.", Screen);
        Assert.Null(Row("branches", "id", 2));
        // Dismissing the message returns to a list that no longer shows the deleted branch.
        Assert.DoesNotContain("Toronto", Do("answer Ok"));
        Assert.Contains("Trenton", Do("type [3] "));
        Assert.Contains("Newark", Screen);
    }

    [Fact]
    public void Branches_DeleteOfABranchGoneFromTheServer_ShowsItsMessage()
    {
        LogIn("superadmin", "Super@1");
        Do("tap Branches");
        lock (Store.Lock)
            Store.Table("branches").Remove(Row("branches", "id", 2));
        Assert.Contains("Unknown branch.", Do("tap #lstBranchDetails/1 deleteIcon", "answer OK"));
    }

    [Fact]
    public void BranchAdmins_ListSearchAndDelete()
    {
        LogIn("superadmin", "Super@1");
        Assert.Matches("Toronto.*admin2.*Tina Branchadmin", Open("1"));
        Assert.DoesNotContain("Adam Admin", Screen);
        // (?s) lets the match span lines and fixes the order in which the two admins appear.
        Assert.Matches("(?s)Newark.*\"admin\".*Adam Admin.*Newark.*\"admin2\"", Do("tap backArrow", "tap #lstBranchDetails/0 BranchAdmin"));

        // Filtering on "2" leaves only admin2, so row 0 is that admin.
        Assert.DoesNotContain("Adam Admin", Do("type [3] 2"));
        Do("tap #lstOrderDetails/0 deleteIcon", "answer OK");
        Assert.Contains("The branch admin has been deleted.", Screen);
        Assert.Null(Row("users", "userName", "admin2"));
        Assert.Contains("Adam Admin", Do("answer Ok", "type [3] "));
        Assert.DoesNotContain("Tina", Screen);
    }

    [Fact]
    public void BranchAdmins_ChangePassword_ThenTheAdminLogsInWithIt()
    {
        LogIn("superadmin", "Super@1");
        Open("0");
        Assert.Contains("Change Password", Do("tap #lstOrderDetails/0 blacklock"));
        Do("type [8] New@Pass9", "tap Submit");
        Assert.Contains("The password has been updated successfully.", Screen);
        Assert.Equal("New@Pass9", Row("users", "userName", "admin")["password"].ToString());

        // Two backArrows lead to the dashboard, whose floating menu holds Logout.
        Do("answer Ok", "tap backArrow", "tap backArrow", "tap floatingMenu", "tap Logout");
        Assert.Contains("page: BranchAdminDashboard", LogIn("admin", "New@Pass9"));
    }

    [Theory]
    [InlineData("admin", "", "Please enter Password")]
    [InlineData("admin", "abcdef", WeakPassword)]
    [InlineData("nobody", "New@Pass9", WeakPassword)]
    public void BranchAdmins_ChangePasswordRefused_ShowsWhy(string user, string password, string message)
    {
        LogIn("superadmin", "Super@1");
        Open("0");
        Do("tap #lstOrderDetails/0 blacklock", $"type [6] {user}", $"type [8] {password}", "tap Submit");
        Assert.Contains(message, Screen);
        // Every refusal must leave the stored password at its starting value.
        Assert.Equal("Admin@1", Row("users", "userName", "admin")["password"].ToString());
    }
}
