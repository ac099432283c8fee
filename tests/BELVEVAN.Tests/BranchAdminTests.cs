using System.Text.Json.Nodes;
using BELVEVAN.Server;
using Xunit;

namespace BELVEVAN.Tests;

public class BranchAdminTests(ServerFixture server) : AppTest(server)
{
    /// <summary>
    /// Base64 bytes that the documents test writes to a temp file and uploads through the camera;
    /// the test then downloads the stored URL and compares the bytes with this same decoded value.
    /// </summary>
    const string Photo = "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNk+M9QDwADhgGAWjR9awAAAABJRU5ErkJggg==";

    /// <summary>
    /// Logs in as the branch admin and opens Manage Users, returning that screen. Tests that change
    /// rows the list or its permissions depend on do so before calling this.
    /// </summary>
    string Employees()
    {
        LogIn("admin", "Admin@1");
        return Do("tap menuButton", "tap \"Manage Users\"");
    }

    [Fact]
    public void Dashboard_MenuOpensTheAdminsPages_AndLogsOut()
    {
        LogIn("admin", "Admin@1");
        var menu = Do("tap menuButton");
        foreach (var item in new[] { "Manage Users", "Customers", "Dispatch Sheet", "Approvals", "Customer Orders", "Load Outs", "Logout" })
            Assert.Contains($"Label \"{item}\" (tap)", menu);

        // Menu items are reached by going back to the dashboard and reopening the menu each time.
        Assert.Contains("page: EmployeeListPage", Do("tap \"Manage Users\""));
        // The branch admin gets the load-outs' add menu.
        Assert.Contains("floatingMenu", Do("back", "tap menuButton", "tap \"Load Outs\""));
        Do("back", "tap menuButton");
        Assert.Contains("page: LoginPage", Do("tap Logout"));
        Assert.Null(Prefs("LogedIn"));

        // The next login in the same run gets none of the admin's permissions.
        LogIn("superadmin", "Super@1");
        // Logging in again in the same process checks that the admin's permissions are not kept
        // for the next user. That matters because the app's statics live for the whole run.
        var documents = Do("tap Employees", "tap lstOrderDetails/0 empdocument");
        Assert.DoesNotContain("Button \"Add New\"", documents);
        Assert.DoesNotContain("editIcon", documents);
    }

    [Theory]
    [InlineData("AddOnly,EditOnly,DeleteOnly")]
    [InlineData("EditOnly")]
    [InlineData("")]
    public void Permissions_FromTheServer_ShowTheAddEditAndDeleteControls(string permissions)
    {
        // Splitting "" gives one empty string, so the empty case stores [""]. That matches none of
        // AddOnly, EditOnly or DeleteOnly, so every control is expected to be hidden.
        var values = permissions.Split(',');
        Row("adminPermissions", "menus", "Employees")["values"] = new JsonArray(values.Select(v => (JsonNode)v).ToArray());
        var list = Employees();
        var documents = Do("tap lstOrderDetails/0 empdocument");
        // The same permissions must govern both the employee list and the documents page.
        foreach (var screen in new[] { list, documents })
        {
            Assert.Equal(values.Contains("AddOnly"), screen.Contains("Button \"Add New\""));
            Assert.Equal(values.Contains("EditOnly"), screen.Contains("| editIcon"));
            Assert.Equal(values.Contains("DeleteOnly"), screen.Contains("deleteIcon"));
        }
    }

    [Fact]
    public void Employees_TheBranchsActiveOnes_SearchAndDeleteAfterTheConfirm()
    {
        // Tara is active but in branch 2, and the test expects her to be missing from the admin's
        // list.
        Store.Table("users").Add(new JsonObject { ["id"] = 50, ["userName"] = "tara", ["role"] = "Employee", ["firstName"] = "Tara", ["lastName"] = "North", ["branchId"] = 2, ["isActive"] = true });
        var list = Employees();
        Assert.Contains("Ella Employee", list);
        Assert.Contains("Ben Worker", list);
        Assert.DoesNotContain("Tara North", list);

        // Searching "ben" hides Ella. Clearing the search field afterwards restores the full list,
        // so row 1 is Ben again when his delete icon is tapped.
        Assert.DoesNotContain("Ella Employee", Do("type [4] ben"));
        Do("type [4] ", "tap lstOrderDetails/1 deleteIcon");
        Assert.Contains("Are you sure you want to delete this employee?", Screen);
        // Cancel on the confirm keeps Ben; only OK sends the delete.
        Assert.Contains("Ben Worker", Do("answer Cancel"));
        Do("tap lstOrderDetails/1 deleteIcon", "answer OK");
        Assert.Contains("Employee deleted successfully.", Screen);
        Assert.DoesNotContain("Ben Worker", Do("answer Ok"));
        // Deleting an employee marks the row inactive rather than removing it.
        Assert.False((bool)Row("users", "id", 7)["isActive"]);
    }

    /// <summary>Fills the add form: names, GP id, e-mail, phone, address, country, state, city, postal code.</summary>
    string FillNewEmployee(string email, string country, string state, string postalCode) => Do(
        "tap \"Add New\"", "type [8] Anna", "type [12] Lee", "type [19] GP-2001", $"type [28] {email}", "type [32] 2015550199",
        "type [45] 5 Main Street", $"pick #pkrCountry {country}", $"pick #pkrState {state}", "type [55] Toronto", $"type [59] {postalCode}");

    [Fact]
    public void AddEmployee_IsSavedInTheStatesBranch_AndLogsInWithTheMailedPassword()
    {
        // Giving the admin branches 1 and 2 lets the Ontario address land in branch 2, which is
        // the branch the test expects.
        Row("users", "userName", "admin")["branchIds"] = new JsonArray(1, 2);
        Employees();
        // The username field is filled from the first and last name before anything is saved.
        Assert.Contains("Entry \"annalee\" placeholder=\"Username\"", FillNewEmployee("anna.lee@example.com", "Canada", "Ontario", "M5J1A1"));
        // Turns on the switch that the test later reads back as details.idPresented.
        Do("pick [98] on", "tap #btnAdd");
        Assert.Contains("Employee added successfully.", Screen);
        Assert.Contains("Anna Lee", Do("answer Ok"));

        var anna = Row("users", "userName", "annalee");
        Assert.Equal("Employee", anna.Str("role"));
        Assert.Equal(2, (int)anna["branchId"]);
        Assert.Equal("Toronto", anna["details"]["address"].Str("city"));
        Assert.True((bool)anna["details"]["idPresented"]);
        // The last Outbox line is the welcome mail. Its password is the one used to log in at the
        // end.
        Assert.Contains("your user name is annalee and your password is Welcome@1", Store.Outbox[^1]);

        Do("back", "tap menuButton", "tap Logout");
        Assert.Contains("page: Dashboard", LogIn("annalee", "Welcome@1"));
    }

    /// <summary>
    /// The first two cases are refused with validation messages; the third expects the generic
    /// failure message.
    /// </summary>
    [Theory]
    [InlineData("anna.lee@example.com", "0710", "Please enter Valid Postal/ZipCode.")]
    [InlineData("anna.lee@example", "M5J1A1", "Please enter Valid Email & Valid Postal/ZipCode.")]
    [InlineData("employee@example.com", "07102", "We could not process your request. Please try again.")]
    public void AddEmployee_Refused_ShowsWhy_AndSavesNothing(string email, string postalCode, string message)
    {
        var users = Store.Rows("users").Count();
        Employees();
        FillNewEmployee(email, "United States", "New Jersey", postalCode);
        Assert.Contains(message, Do("tap #btnAdd"));
        // An unchanged user count shows the refused form saved nothing.
        Assert.Equal(users, Store.Rows("users").Count());
        Assert.Matches(@"page: EmployeeEditPage[\s\S]*Entry ""Anna""", Do("answer Ok")); // the form stays as filled
    }

    [Fact]
    public void AddEmployee_WithNothingFilled_NamesEveryMissingField()
    {
        Employees();
        Do("tap \"Add New\"", "tap #btnAdd");
        // Every empty required field is named, in this fixed order.
        Assert.Contains("Please enter First Name, Gp Employee Id, Last Name, Email, Phone Number, Address Line 1, Country, State, City & Postal/ZipCode.", Screen);
    }

    [Fact]
    public void EditEmployee_ShowsTheStoredFields_AndAChangeIsSavedAndShown()
    {
        Employees();
        var form = Do("tap lstOrderDetails/0 editIcon");
        // The state picker offers only the states of the stored country and starts on the stored
        // state.
        foreach (var field in new[] { "Entry \"GP-1001\"", "DatePicker 04/12/1990", "Entry \"12 Elm Street\"", "#pkrPState Picker \"New Jersey\" title=\"Select State\" of [New York, New Jersey]", "[100] CheckBox on" })
            Assert.Contains(field, form);

        Do("pick #pkrPState New York", "type [59] 10001", "type [41] Call her sister", "tap #btnUpdate");
        Assert.Contains("Employee updated successfully.", Screen);
        Do("answer Ok");
        var address = Row("users", "id", 1)["details"]["address"];
        // Picking New York is expected to store stateID 1 in the address.
        Assert.Equal(1, (int)address["stateID"]);
        Assert.Equal("10001", address.Str("postalCode"));

        form = Do("tap lstOrderDetails/0 editIcon");
        Assert.Contains("#pkrPState Picker \"New York\"", form);
        Assert.Contains("Entry \"Call her sister\"", form);
    }

    [Theory]
    [InlineData("[8]", "", "Please enter First Name.")]
    [InlineData("[59]", "1000", "Please enter Valid Postal/ZipCode.")]
    public void EditEmployee_Refused_ShowsWhy(string field, string value, string message)
    {
        Employees();
        // A blank first name or a four-digit postal code is refused, and the stored first name
        // stays "Ella".
        Do("tap lstOrderDetails/0 editIcon", $"type {field} {value}", "tap #btnUpdate");
        Assert.Contains(message, Screen);
        Assert.Equal("Ella", Row("users", "id", 1).Str("firstName"));
    }

    [Fact]
    public void Documents_PreviewTheImageOrOpenTheFile_AndUploadAPhoto()
    {
        Employees();
        Assert.Contains("\"Work contract\" | \"Type\" | \"Contract\"", Do("tap lstOrderDetails/0 empdocument"));
        // The eye icon on an image opens the preview page. On the PDF it hands the URL to the
        // launcher, after backArrow leaves the preview.
        Assert.Matches(@"#imgPreview Image http://\S+id-card\.png", Do("tap [4]/0 eyeicon"));
        Assert.Matches(@"launcher: http://\S+contract\.pdf", Do("tap backArrow", "tap [4]/1 eyeicon"));

        var photo = Path.Combine(Path.GetTempPath(), "belvevan-tests", "licence.png");
        File.WriteAllBytes(photo, Convert.FromBase64String(Photo));
        // The "photo" command queues the file; choosing Camera takes it, and only once. The upload
        // is expected to carry employee 1 and company 1.
        Do("tap \"Add New\"", "pick #pkrPDocumentType Certificate", "type [12] Forklift licence", "type [15] Valid until 2027",
            $"photo {photo}", "tap attachmenticon", "answer Camera", "tap Submit");
        Assert.Contains("Document uploaded successfully.", Screen);
        Assert.Contains("\"Forklift licence\" | \"Type\" | \"Certificate\" | \"Note\" | \"Valid until 2027\"", Do("answer Ok"));

        var doc = Row("employeeDocuments", "name", "Forklift licence");
        Assert.Equal(1, (int)doc["employeeId"]);
        Assert.Equal(1, (int)doc["companyId"]);
        using var http = new HttpClient();
        // Fetching the stored URL goes through the server's /files route and must return the
        // uploaded bytes unchanged.
        Assert.Equal(Convert.FromBase64String(Photo), http.GetByteArrayAsync(doc.Str("url")).Result);
    }

    [Fact]
    public void Documents_EditTheNameAndNote_AndDeleteAfterTheConfirm()
    {
        Employees();
        Do("tap lstOrderDetails/0 empdocument", "tap [4]/1 editIcon", "type [9] Contract 2024", "type [12] Renewed", "tap Submit");
        Assert.Contains("Document updated successfully.", Screen);
        Assert.Contains("\"Contract 2024\" | \"Type\" | \"Contract\" | \"Note\" | \"Renewed\"", Do("answer Ok"));
        Assert.Equal("Renewed", Row("employeeDocuments", "id", 2).Str("note"));

        // Unlike an employee, a deleted document is removed from its table.
        Do("tap [4]/1 deleteIcon", "answer OK");
        Assert.Contains("Document deleted successfully.", Screen);
        Assert.DoesNotContain("Contract 2024", Do("answer Ok"));
        Assert.Null(Row("employeeDocuments", "id", 2));
    }

    [Theory]
    [InlineData("tap \"Add New\"", "pick #pkrPDocumentType Contract", "Please enter Name & Attachment.")]
    [InlineData("tap [4]/0 editIcon", "type [9] ", "Please enter a name.")]
    public void Documents_Refused_ShowsWhy(string open, string change, string message)
    {
        Employees();
        Do("tap lstOrderDetails/0 empdocument", open, change);
        Assert.Contains(message, Do("tap Submit"));
        // Both refusals leave employee 1 with two documents, and document 1 keeps its name.
        Assert.Equal(2, Store.Rows("employeeDocuments").Count(d => (int)d["employeeId"] == 1));
        Assert.Equal("ID card", Row("employeeDocuments", "id", 1).Str("name"));
    }

    [Fact]
    public void Documents_OfAnEmployeeTheServerNoLongerHas_ShowTheServersMessage()
    {
        Employees();
        // The row is removed after the list is already shown, so Ben is still listed. Opening his
        // documents then gets the server's "Unknown employee." reply.
        Store.Table("users").Remove(Row("users", "id", 7));
        Assert.Contains("Unknown employee.", Do("tap lstOrderDetails/1 empdocument"));
    }
}
