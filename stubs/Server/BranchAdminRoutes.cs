// Stand-in for the app's REST backend: the branch admin's part. The admin's permissions
// (table adminPermissions: userId, menus, values), the employees (users with role Employee; the
// rest of what the employee form sends is kept in the user's "details"), the country, state,
// location and branch lists, and the employees' documents (table employeeDocuments: employeeId,
// companyId, documentTypeId, name, note, file, url; a seeded row carries its file as base64 "data"
// and gets its URL on first read) with their types (table documentTypes).
using System.Text.Json.Nodes;

namespace BELVEVAN.Server;

public static class BranchAdminRoutes
{
    /// <summary>The password a new employee is given; it is mailed with the user name.</summary>
    public const string NewEmployeePassword = "Welcome@1";

    public static void Map(WebApplication app, Store store)
    {
        app.MapGet("/api/GetAdminAccessList", (HttpContext ctx) =>
        {
            var me = store.User(ctx);
            if (me == null)
                return Reply.Unauthorized();
            return Reply.Ok(new JsonArray(store.Rows("adminPermissions").Where(p => Store.Same(p["userId"], me["id"]))
                .Select(p => (JsonNode)new JsonObject { ["menus"] = p.Str("menus"), ["values"] = p["values"]?.DeepClone() }).ToArray()));
        });

        app.MapGet("/api/EmployeeList", (HttpContext ctx, int? empStatus, int? locationId) =>
        {
            var me = store.User(ctx);
            if (me == null)
                return Reply.Unauthorized();
            // Location 0 is the caller's branches (every branch for the super admin).
            int[] branches = locationId > 0 ? [locationId.Value] : Branches(me);
            var rows = store.Rows("users").Where(u => Store.Same(u["role"], "Employee") && ((bool?)u["isActive"] ?? true) == (empStatus != 0)
                && (branches == null || branches.Contains((int?)u["branchId"] ?? 0)));
            return Reply.Ok(new JsonObject
            {
                ["data"] = new JsonArray(rows.Select(u => (JsonNode)new JsonObject
                {
                    ["employeeID"] = (int)u["id"], ["userID"] = u["id"].ToString(), ["fullName"] = $"{u["firstName"]} {u["lastName"]}",
                    ["email"] = u.Str("email"), ["phone"] = u.Str("phone"), ["userName"] = u.Str("userName"),
                    ["locationID"] = (int?)u["branchId"] ?? 0, ["isActive"] = (bool?)u["isActive"] ?? true, ["personTypeID"] = 2,
                }).ToArray()),
            });
        });

        app.MapPost("/api/Delete", (HttpContext ctx, int? id) =>
        {
            if (store.User(ctx) == null)
                return Reply.Unauthorized();
            var employee = Employee(store, id);
            if (employee == null)
                return Reply.Fail(400, "Unknown employee.");
            lock (store.Lock)
                employee["isActive"] = false;
            return Reply.Ok("Employee deleted successfully.");
        });

        // The applicant's sign-up asks for these before any login, so they take no token.
        app.MapGet("/api/CreateUserName", (string firstName, string lastName) =>
        {
            var name = new string(((firstName ?? "") + (lastName ?? "")).ToLowerInvariant().Where(char.IsLetterOrDigit).ToArray());
            if (name == "")
                return Reply.Fail(400, "Please enter the first and last name.");
            var unique = name;
            for (var n = 1; store.Find("users", "userName", unique) != null; n++)
                unique = name + n;
            return Reply.Ok(unique);
        }).AllowAnonymous();

        app.MapPost("/api/AddEmployee", async (HttpContext ctx) =>
        {
            var me = store.User(ctx);
            if (me == null)
                return Reply.Unauthorized();
            var body = await Reply.Body(ctx.Request);
            var error = Check(store, body, null);
            if (error != null)
                return Reply.Fail(400, error);
            var branchId = (int?)body.Get("locationID") ?? 0;
            var user = new JsonObject
            {
                ["userName"] = body.Str("userName"), ["password"] = NewEmployeePassword, ["role"] = "Employee",
                ["branchId"] = branchId > 0 ? branchId : Branches(me)?.FirstOrDefault() ?? 0, ["isActive"] = true,
            };
            lock (store.Lock)
            {
                user["id"] = store.NextId("users");
                Save(user, body);
                store.Table("users").Add(user);
            }
            store.Send($"[mail] to {user["email"]}: your user name is {user["userName"]} and your password is {NewEmployeePassword}");
            return Reply.Ok(null, "Employee added successfully.");
        });

        app.MapGet("/api/EditEmployee", (HttpContext ctx, int? id) =>
        {
            if (store.User(ctx) == null)
                return Reply.Unauthorized();
            var employee = Employee(store, id);
            if (employee == null)
                return Reply.Fail(400, "Unknown employee.");
            var d = employee["details"]?.DeepClone() as JsonObject ?? new JsonObject();
            d["address"] ??= new JsonObject();
            d["personID"] = (int)employee["id"];
            d["userID"] = employee["id"].ToString();
            d["nameFirst"] = employee.Str("firstName");
            d["nameLast"] = employee.Str("lastName");
            d["email"] = employee.Str("email");
            d["contact1"] = employee.Str("phone");
            d["userName"] = employee.Str("userName");
            d["employeeNumber"] = employee.Str("employeeNumber");
            d["locationID"] = (int?)employee["branchId"] ?? 0;
            d["isActive"] = (bool?)employee["isActive"] ?? true;
            return Reply.Ok(new JsonObject { ["countryList"] = List(store.Rows("countries")), ["employee"] = d });
        });

        app.MapPost("/api/EditEmployee", async (HttpContext ctx, int? id) =>
        {
            if (store.User(ctx) == null)
                return Reply.Unauthorized();
            var employee = Employee(store, id);
            if (employee == null)
                return Reply.Fail(400, "Unknown employee.");
            var body = await Reply.Body(ctx.Request);
            var error = Check(store, body, employee);
            if (error != null)
                return Reply.Fail(400, error);
            lock (store.Lock)
            {
                Save(employee, body);
                if ((int?)body.Get("locationID") > 0)
                    employee["branchId"] = (int)body.Get("locationID");
            }
            return Reply.Ok(null, "Employee updated successfully.");
        });

        // The country list of the add forms (the employee's and the customer's).
        app.MapGet("/api/AddCustomer", (HttpContext ctx) =>
            store.User(ctx) == null ? Reply.Unauthorized()
                : Reply.Ok(new JsonObject { ["address"] = new JsonObject { ["countries"] = List(store.Rows("countries")) } }));

        app.MapGet("/api/GetStatesByCountryId", (int? countryId) =>
        {
            if (store.Find("countries", "id", countryId ?? 0) == null)
                return Reply.Fail(400, "Unknown country.");
            return Reply.Ok(List(store.Rows("states").Where(s => Store.Same(s["countryId"], countryId))));
        }).AllowAnonymous();

        app.MapGet("/api/GetLocations", (HttpContext ctx, int? stateID) =>
        {
            if (store.User(ctx) == null)
                return Reply.Unauthorized();
            if (store.Find("states", "id", stateID ?? 0) == null)
                return Reply.Fail(400, "Unknown state.");
            // A first "Select Branch" entry (value 0), which the add-customer form drops.
            var items = List(store.Rows("branches").Where(b => Store.Same(b["stateId"], stateID)));
            items.Insert(0, new JsonObject { ["text"] = "Select Branch", ["value"] = "0" });
            return Reply.Ok(items);
        });

        app.MapGet("/api/GetBranch", (HttpContext ctx) =>
        {
            var me = store.User(ctx);
            if (me == null)
                return Reply.Unauthorized();
            var branches = Branches(me);
            return Reply.Ok(List(store.Rows("branches").Where(b => branches == null || branches.Contains((int)b["id"]))));
        });

        app.MapGet("/api/DocumentsTypeList", (HttpContext ctx) =>
            store.User(ctx) == null ? Reply.Unauthorized()
                : Reply.Ok(new JsonObject { ["documentTypes"] = List(store.Rows("documentTypes")) }));

        app.MapPost("/api/LoadDataDocuments", (HttpContext ctx, int? employeeId) =>
        {
            if (store.User(ctx) == null)
                return Reply.Unauthorized();
            if (Employee(store, employeeId) == null)
                return Reply.Fail(400, "Unknown employee.");
            var docs = store.Rows("employeeDocuments").Where(d => Store.Same(d["employeeId"], employeeId)).ToList();
            return Reply.Ok(new JsonArray(docs.Select(d => (JsonNode)Document(store, ctx.Request, d)).ToArray()));
        });

        app.MapPost("/api/Documents", async (HttpContext ctx) =>
        {
            if (store.User(ctx) == null)
                return Reply.Unauthorized();
            var form = await ctx.Request.ReadFormAsync();
            int.TryParse(form["EmployeeId"], out var employeeId);
            int.TryParse(form["DocumentTypeId"], out var typeId);
            int.TryParse(form["CompanyId"], out var companyId);
            var employee = Employee(store, employeeId);
            var file = form.Files["file"];
            if (employee == null)
                return Reply.Fail(400, "Unknown employee.");
            if (string.IsNullOrWhiteSpace(form["Name"]) || store.Find("documentTypes", "id", typeId) == null || file == null)
                return Reply.Fail(400, "Please send the name, the document type and the file.");
            using var data = new MemoryStream();
            await file.CopyToAsync(data);
            var url = store.SaveFile(ctx.Request, file.FileName, data.ToArray(), file.FileName.EndsWith(".png") ? "image/png" : file.ContentType);
            lock (store.Lock)
                store.Table("employeeDocuments").Add(new JsonObject
                {
                    ["id"] = store.NextId("employeeDocuments"), ["employeeId"] = employeeId,
                    // Company 0 is the employee's branch, as the employee list's location 0 is.
                    ["companyId"] = companyId > 0 ? companyId : (int?)employee["branchId"] ?? 0,
                    ["documentTypeId"] = typeId, ["name"] = form["Name"].ToString(), ["note"] = form["Note"].ToString(),
                    ["file"] = file.FileName, ["url"] = url,
                });
            return Reply.Ok(url, "Document uploaded successfully.");
        });

        app.MapPost("/api/EditDocuments", async (HttpContext ctx) =>
        {
            if (store.User(ctx) == null)
                return Reply.Unauthorized();
            var body = await Reply.Body(ctx.Request);
            var doc = store.Find("employeeDocuments", "id", body.Str("documentID") ?? "");
            if (doc == null)
                return Reply.Fail(400, "Unknown document.");
            if (string.IsNullOrWhiteSpace(body.Str("name")))
                return Reply.Fail(400, "Please enter the name.");
            // The app sends the document's type name as contentType.
            var type = store.Find("documentTypes", "name", body.Str("contentType") ?? "");
            lock (store.Lock)
            {
                doc["name"] = body.Str("name");
                doc["note"] = body.Str("note") ?? "";
                if (type != null)
                    doc["documentTypeId"] = (int)type["id"];
            }
            return Reply.Ok((int)doc["id"], "Document updated successfully.");
        });

        app.MapPost("/api/DeleteDocument", (HttpContext ctx, int? id) =>
        {
            if (store.User(ctx) == null)
                return Reply.Unauthorized();
            var doc = store.Find("employeeDocuments", "id", id ?? 0);
            if (doc == null)
                return Reply.Fail(400, "Unknown document.");
            lock (store.Lock)
                store.Table("employeeDocuments").Remove(doc);
            return Reply.Ok("Document deleted successfully.");
        });
    }

    /// <summary>The branches the user works in; null for the super admin (every branch).</summary>
    static int[] Branches(JsonObject user) =>
        Store.Same(user["role"], "SuperAdmin") ? null
        : user["branchIds"] is JsonArray ids ? ids.Select(i => (int)i).ToArray()
        : [(int?)user["branchId"] ?? 0];

    static JsonObject Employee(Store store, int? id) =>
        store.Rows("users").FirstOrDefault(u => Store.Same(u["id"], id ?? 0) && Store.Same(u["role"], "Employee"));

    /// <summary>Rows as the app's select-list items {text, value}.</summary>
    static JsonArray List(IEnumerable<JsonObject> rows) =>
        new(rows.Select(r => (JsonNode)new JsonObject { ["text"] = r.Str("name"), ["value"] = r["id"].ToString() }).ToArray());

    /// <summary>What the employee form must carry; null when it may be saved.</summary>
    static string Check(Store store, JsonNode body, JsonObject employee)
    {
        if (new[] { "nameFirst", "nameLast", "email", "userName" }.Any(k => string.IsNullOrWhiteSpace(body.Str(k))))
            return "Please enter the first name, last name, user name and email.";
        bool Taken(string key, string value) => store.Rows("users").Any(u => u != employee && Store.Same(u[key], value));
        if (Taken("email", body.Str("email")))
            return "An account with this email already exists.";
        if (Taken("userName", body.Str("userName")))
            return "This user name is taken.";
        var branchId = (int?)body.Get("locationID") ?? 0;
        return branchId > 0 && store.Find("branches", "id", branchId) == null ? "Unknown branch." : null;
    }

    /// <summary>Stores the employee form on the user: the shared fields, and the rest as details.</summary>
    static void Save(JsonObject user, JsonNode body)
    {
        user["firstName"] = body.Str("nameFirst");
        user["lastName"] = body.Str("nameLast");
        user["email"] = body.Str("email");
        user["phone"] = body.Str("contact1");
        user["employeeNumber"] = body.Str("employeeNumber");
        var details = body.DeepClone().AsObject();
        foreach (var key in new[] { "personID", "userID", "nameFirst", "nameLast", "email", "contact1", "userName", "employeeNumber", "locationID", "isActive", "password" })
            details.Remove(key);
        user["details"] = details;
    }

    /// <summary>A document as the app reads it; a seeded file is stored on first read.</summary>
    static JsonObject Document(Store store, HttpRequest request, JsonObject d)
    {
        lock (store.Lock)
            if (d["url"] == null && d["data"] != null)
                d["url"] = store.SaveFile(request, d.Str("file"), Convert.FromBase64String(d.Str("data")),
                    d.Str("file").EndsWith(".pdf") ? "application/pdf" : "image/png");
        return new JsonObject
        {
            ["documentID"] = (int)d["id"], ["documentTypeID"] = (int?)d["documentTypeId"] ?? 0, ["companyID"] = d["companyId"]?.ToString(),
            ["employeeID"] = (int)d["employeeId"], ["name"] = d.Str("name"), ["note"] = d.Str("note"),
            ["type"] = store.Find("documentTypes", "id", (int?)d["documentTypeId"] ?? 0)?.Str("name"),
            ["file"] = d.Str("file"), ["url"] = d.Str("url"), ["isActive"] = true,
        };
    }
}
