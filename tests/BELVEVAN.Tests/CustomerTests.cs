using System.Collections.ObjectModel;
using System.Text;
using System.Text.RegularExpressions;
using BELVEVAN.APIServices.APIModels.ResponseModels;
using BELVEVAN.Helper;
using Xunit;

namespace BELVEVAN.Tests;

public class CustomerTests(ServerFixture server) : AppTest(server)
{
    /// <summary>The super admin's customer list (the Active customers of every branch).</summary>
    string OpenCustomers()
    {
        LogIn("superadmin", "Super@1");
        return Do("tap Customers");
    }

    static int Count(string screen, string text) => Regex.Matches(screen, Regex.Escape(text)).Count;

    /// <summary>The add form filled in, for a Canadian customer of the Toronto branch.</summary>
    string FillNewCustomer(string name, string postalCode) => Do("tap \"Add New\"", $"type 6 {name}", "type 13 info@zeta.com",
        "type 17 2015550199", "type 24 9 Canal Street", "pick 34 Canada", "pick 38 Ontario", "pick 50 Toronto", "type 42 Toronto",
        $"type 46 {postalCode}", "pick 53 Prospect", "type 57 to@zeta.com", "type 61 cc@zeta.com");

    [Fact]
    public void CustomerList_FiltersByBranchAndType_AndSearches()
    {
        OpenCustomers();
        Assert.Equal(1, Count(Screen, "\"Acme Foods\""));
        Assert.Contains("\"Maple Goods\"", Screen);
        Assert.DoesNotContain("Harbor Supply", Screen);

        Assert.DoesNotContain("Acme Foods", Do("pick #pkrsuperadminBranch Toronto"));
        Assert.Contains("\"Maple Goods\"", Screen);
        Do("pick #pkrsuperadminBranch Newark", "pick #pkrCustomer Inactive");
        Assert.Contains("\"Harbor Supply\"", Screen);
        Assert.DoesNotContain("Acme Foods", Screen);

        Do("pick #pkrCustomer Active", "type 8 blue");
        Assert.Contains("\"Blue Freight\"", Screen);
        Assert.DoesNotContain("Acme Foods", Screen);
        Assert.Contains("No records found.", Do("type 8 nobody"));
        Assert.Contains("\"Harbor Supply\"", Do("type 8 \"\"", "pick #pkrCustomer Inactive"));
    }

    [Fact]
    public void AddCustomer_SavesIt_AndItShowsInTheList()
    {
        OpenCustomers();
        Assert.Contains("Please enter Name, Branch, Email, EmailCC, EmailTo, Phone Number, Address Line 1, Country, State, City & Postal/ZipCode.",
            Do("tap \"Add New\"", "tap Save"));
        Do("answer Ok", "back");

        FillNewCustomer("Zeta Logistics", "M5J2N8");
        Assert.Contains("Customer added successfully.", Do("tap Save"));
        Assert.Contains("\"Zeta Logistics\"", Do("answer Ok", "pick #pkrCustomer Prospect"));
        var row = Row("companies", "name", "Zeta Logistics");
        Assert.Equal(2, (int)row["branchId"]);
        Assert.Equal("Prospect", row["customerType"].ToString());
        Assert.Equal("(201) 555-0199", row["phone"].ToString());
    }

    [Theory]
    [InlineData("Zeta Logistics", "12345", "Please enter Valid Postal/ZipCode.")] // Canada: six characters
    [InlineData("Acme Foods", "M5J2N8", "A customer with this name already exists.")] // the server's 400
    public void AddCustomer_Refused_ShowsWhy(string name, string postalCode, string message)
    {
        OpenCustomers();
        FillNewCustomer(name, postalCode);
        Assert.Contains(message, Do("tap Save"));
        Assert.Contains("page: AddCustomerPage", Screen);
        Assert.Equal(4, Store.Rows("companies").Count());
    }

    [Fact]
    public void EditCustomer_LoadsTheStoredFields_AndSavesAChange()
    {
        OpenCustomers();
        Do("pick #pkrCustomer Inactive", "tap lstcustomerDetails/0 editicon");
        Assert.Contains("page: CustomerEditPage", Screen);
        foreach (var shown in new[] { "\"Harbor Supply\"", "\"12\" placeholder=\"Extension\"", "Picker \"Newark\"", "Picker \"Inactive\"", "\"Trade show\"", "\"HS-1\"" })
            Assert.Contains(shown, Screen);

        Do("type 6 Harbor Supply Co", "type 76 Open all year", "tap Save");
        Assert.Contains("Customer Edit successfully.", Screen);
        Assert.Contains("\"Harbor Supply Co\"", Do("answer Ok"));
        Assert.Contains("page: CustomerPage", Screen);
        var row = Row("companies", "id", 1101);
        Assert.Equal("Harbor Supply Co", row["name"].ToString());
        Assert.Equal("Open all year", row["profileNote"].ToString());
        Assert.Equal("Inactive", row["customerType"].ToString());
        Assert.Equal("Trade show", row["heardAboutUs"].ToString());
    }

    [Theory]
    [InlineData("\"\"", "Please enter Name.")]
    [InlineData("Acme Foods", "A customer with this name already exists.")] // the server's 201
    public void EditCustomer_Refused_ShowsWhy(string name, string message)
    {
        OpenCustomers();
        Do("pick #pkrCustomer Inactive", "tap lstcustomerDetails/0 editicon", $"type 6 {name}", "tap Save");
        Assert.Contains(message, Screen);
        Assert.Contains("page: CustomerEditPage", Screen);
        Assert.Equal("Harbor Supply", Row("companies", "id", 1101)["name"].ToString());
    }

    [Fact]
    public void DeleteCustomer_AfterTheConfirm()
    {
        OpenCustomers();
        Do("pick #pkrCustomer Inactive", "tap lstcustomerDetails/0 deleteicon");
        Assert.Contains("Are you sure you want to delete this customer?", Screen);
        Do("answer Cancel");
        Assert.Contains("\"Harbor Supply\"", Screen);
        Assert.DoesNotContain("ActivityIndicator running", Screen);
        Assert.NotNull(Row("companies", "id", 1101));

        Do("tap lstcustomerDetails/0 deleteicon", "answer Ok");
        Assert.Contains("Customer deleted successfully.", Screen);
        Assert.Contains("(no rows)", Do("answer Ok"));
        Assert.Null(Row("companies", "id", 1101));
        Assert.Null(Row("users", "userName", "harboradmin"));
    }

    [Fact]
    public void DeleteCustomer_WithOrders_IsRefused()
    {
        OpenCustomers();
        Do("tap lstcustomerDetails/0 deleteicon", "answer Ok");
        Assert.Contains("This customer has orders and cannot be deleted.", Screen);
        Assert.Contains("\"Acme Foods\"", Do("answer Ok"));
        Assert.DoesNotContain("ActivityIndicator running", Screen);
        Assert.NotNull(Row("companies", "id", 1));
    }

    /// <summary>Blue Freight has no admin yet: its admins page, where the super admin adds the first.</summary>
    string AddAdmin(string password, string email)
    {
        OpenCustomers();
        Do("tap lstcustomerDetails/1 branchadmin");
        Assert.Contains("No records found.", Screen);
        Do("tap \"Add New\"", "type 6 Dana", "type 13 Reyes");
        Assert.Contains("Entry \"danareyes\" placeholder=\"Username\"", Screen);
        return Do($"type 21 {password}", $"type 25 {email}", "type 29 2015550142", "tap Save");
    }

    [Fact]
    public void CustomerAdmins_AddTheFirst_ItIsAUserOfTheCompany()
    {
        Assert.Contains("Customer admin added successfully.", AddAdmin("Dana@123", "dana@blue.com"));
        Assert.Matches("0: \"Customer Name\" \\| \"Blue Freight\" \\| \"User Name\" \\| \"danareyes\"", Do("answer Ok"));
        var user = Row("users", "userName", "danareyes");
        Assert.Equal("Company", user["role"].ToString());
        Assert.Equal(2, (int)user["companyId"]);
        Assert.Equal("Dana@123", user["password"].ToString());
    }

    [Theory]
    [InlineData("weak", "dana@blue.com", "Please enter at least 8 charater, one upper case,one special character and one number in password..")]
    [InlineData("Dana@123", "dana@blue", "Please enter Valid Email.")]
    [InlineData("Dana@123", "hana@harbor.com", "A user with this email already exists.")] // the server's 201
    public void CustomerAdmins_AddRefused_ShowsWhy(string password, string email, string message)
    {
        Assert.Contains(message, AddAdmin(password, email));
        Assert.Contains("page: AddCustomerAdminPage", Screen);
        Assert.Null(Row("users", "userName", "danareyes"));
    }

    [Fact]
    public void CustomerAdmins_EditOne_ThenDeleteIt()
    {
        OpenCustomers();
        Do("pick #pkrCustomer Inactive", "tap lstcustomerDetails/0 branchadmin", "tap lstcustomeradminDetails/0 editicon");
        Assert.Contains("Entry \"Hana\"", Screen);
        Assert.Contains("Entry \"(201) 555-1101\"", Screen);
        Do("type 13 Harbour", "type 25 2015550177", "tap Save");
        Assert.Contains("Customer admin edit successfully", Screen);
        Assert.Contains("\"Hana Harbour\"", Do("answer Ok"));
        var user = Row("users", "id", 1101);
        Assert.Equal("(201) 555-0177", user["phone"].ToString());
        Assert.Equal("Harbor@1", user["password"].ToString());

        Do("tap lstcustomeradminDetails/0 deleteicon", "answer Ok");
        Assert.Contains("Customer admin deleted successfully.", Screen);
        Assert.Null(Row("users", "id", 1101));
    }

    [Fact]
    public void CustomerAdmins_ChangePassword_ThenTheAdminLogsInWithIt()
    {
        OpenCustomers();
        Do("pick #pkrCustomer Inactive", "tap lstcustomerDetails/0 branchadmin", "tap lstcustomeradminDetails/0 key");
        Assert.Contains("Entry \"harboradmin\" placeholder=\"Username\"", Screen);
        Do("type 11 abc", "tap Submit");
        Assert.Contains("The password must be 6 to 20 characters long", Screen);
        Assert.Equal("Harbor@1", Row("users", "id", 1101)["password"].ToString());

        Do("answer Ok", "type 11 Hana@789", "tap Submit");
        Assert.Contains("The password has been updated successfully.", Screen);
        Assert.Equal("Hana@789", Row("users", "id", 1101)["password"].ToString());
        File.Delete(PrefsFile);
        Start();
        Assert.Contains("page: Dashboard", LogIn("harboradmin", "Hana@789"));
    }

    [Fact]
    public void Departments_ListSearchEditDelete()
    {
        OpenCustomers();
        Do("tap lstcustomerDetails/0 department");
        Assert.Contains("\"Receiving\"", Screen);
        Assert.DoesNotContain("\"Receiving\"", Do("type 3 ware"));
        Assert.Contains("\"Warehouse B\"", Screen);
        Do("back", "pick #pkrCustomer Inactive", "tap lstcustomerDetails/0 department", "tap lstdepartmentdetails/0 editicon");
        Assert.Contains("page: EditCompanyDepartmentPage", Screen);
        Assert.Contains("Entry \"desk@harbor.com\"", Screen);
        Assert.Contains("Entry \"HS01\"", Screen);

        Do("type 6 Reception", "tap Save");
        Assert.Contains("Department Edited successfully.", Screen);
        Assert.Contains("\"Reception\"", Do("answer Ok"));
        Assert.Equal("Reception", Row("departments", "id", 1101)["name"].ToString());

        Do("tap lstdepartmentdetails/0 deleteIcon", "answer Ok");
        Assert.Contains("Department deleted successfully.", Screen);
        Assert.Null(Row("departments", "id", 1101));
    }

    [Theory]
    [InlineData("\"\"", "Please enter Name.")]
    [InlineData("Loading Bay", "The customer has a department of this name.")] // the server's 201
    public void Departments_EditRefused_ShowsWhy(string name, string message)
    {
        OpenCustomers();
        Do("pick #pkrCustomer Inactive", "tap lstcustomerDetails/0 department", "tap lstdepartmentdetails/0 editicon", $"type 6 {name}", "tap Save");
        Assert.Contains(message, Screen);
        Assert.Equal("Front Desk", Row("departments", "id", 1101)["name"].ToString());
    }

    [Fact]
    public void Departments_DeleteOneWithOrders_IsRefused()
    {
        OpenCustomers();
        Do("tap lstcustomerDetails/0 department", "tap lstdepartmentdetails/0 deleteIcon", "answer Ok");
        Assert.Contains("This department has orders and cannot be deleted.", Screen);
        Assert.NotNull(Row("departments", "id", 1));
    }

    [Fact]
    public void Containers_ListSearch_AndDeleteOne()
    {
        OpenCustomers();
        Do("tap lstcustomerDetails/0 container");
        Assert.Contains("\"20ft Container\"", Screen);
        Assert.Contains("\"40ft Container\"", Do("type 3 40ft"));
        Assert.DoesNotContain("20ft", Screen);

        Do("type 3 \"\"", "tap lstcontainerdetails/0 deleteicon", "answer Ok");
        Assert.Contains("This container is on orders and cannot be deleted.", Screen);
        Assert.NotNull(Row("companyContainers", "id", 1));

        Do("answer Ok", "back", "pick #pkrCustomer Inactive", "tap lstcustomerDetails/0 container", "tap lstcontainerdetails/0 deleteicon", "answer Ok");
        Assert.Contains("Container deleted successfully.", Screen);
        Assert.Null(Row("companyContainers", "id", 1101));
    }

    [Fact]
    public void Documents_ListSearch_AndViewOne()
    {
        OpenCustomers();
        Do("tap lstcustomerDetails/0 viewdocument");
        Assert.Contains("\"Service Agreement\"", Screen);
        Assert.DoesNotContain("Service Agreement", Do("type 3 insur"));
        Assert.Contains("\"Insurance Certificate\"", Screen);

        Do("tap lstDocumentDetails/0 \"Insurance Certificate\"");
        var content = Convert.ToBase64String(Encoding.UTF8.GetBytes(Row("companyDocuments", "id", 1102)["content"].ToString()));
        Assert.Contains("WebView data:text/plain;base64," + content, Screen);
        Assert.DoesNotContain("WebView", Do("tap Close"));
    }

    [Fact]
    public void BranchAdmin_SeesItsBranchsCustomers_AndTheirAdmins()
    {
        var before = Utility.InnerPermissionsList;
        try
        {
            LogIn("admin", "Admin@1");
            // The admin's permissions, as the code reads them, in place of those the app loaded after the login.
            Utility.InnerPermissionsList = new ObservableCollection<Userpermissiondetails>
            {
                new() { Menus = "Customers", Values = ["EditOnly"] },
            };
            Do("tap menuButton", "tap Customers");
            Assert.Contains("page: CustomerForBranchAdmin", Screen);
            Assert.Contains("of [Newark]", Screen);
            Assert.Equal(1, Count(Screen, "\"Acme Foods\""));
            Assert.DoesNotContain("Maple Goods", Screen);
            Assert.DoesNotContain("Acme Foods", Do("type 8 blue"));

            Do("type 8 \"\"", "pick 7 Inactive");
            Assert.Contains("\"Harbor Supply\"", Screen);
            Assert.Contains("viewdocument\n", Screen); // no delete icon without DeleteOnly
            Do("tap 9/0 branchadmin");
            Assert.Contains("page: CustomerAdminsPage", Screen);
            Assert.Contains("\"harboradmin\" | \"Email\" | \"hana@harbor.com\" | \"Full Name\" | \"Hana Harbor\" | key | editicon\n", Screen);
        }
        finally
        {
            Utility.InnerPermissionsList = before;
        }
    }
}
