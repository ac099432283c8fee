// Stand-in for the app's REST backend: the customers (companies) of the super admin's and the branch
// admin's customer pages, their admins (users of role Company), departments, containers and
// documents. Customer types are the table customerTypes; a customer's documents are the table
// companyDocuments (companyId, documentTypeId, name, note, type, contentType, content as text).
using System.Text;
using System.Text.Json.Nodes;

namespace BELVEVAN.Server;

/// <summary>
/// Registers the customer endpoints on the web app through Map, and every handler first resolves
/// the caller with store.User and answers Unauthorized when there is none. Handlers that change the
/// store read the request body before taking store.Lock, then check and write inside the lock:
/// CheckCompany or Taken gives a refusal message or null, and FillCompany or FillAdmin copy the
/// body's fields onto the row, with absent strings stored as empty. Read handlers shape stored rows
/// into JSON, where S turns a missing row or field into an empty string and Item builds the text
/// and value entries used for the branch, type, country and state lists. Deletes of a customer,
/// department or container are refused while an order refers to them, and deleting a customer also
/// removes the rows that carry its companyId.
/// </summary>
public static class CustomerRoutes
{
    public static void Map(WebApplication app, Store store)
    {
        // The branches the caller may see (the dispatch sheet and the order form ask too): all of
        // them for a super admin, an admin's own.
        app.MapGet("/api/GetAllBranch", (HttpContext ctx) =>
        {
            var user = store.User(ctx);
            if (user == null)
                return Reply.Unauthorized();
            return Reply.Ok(new JsonArray(Branches(store, user).Select(b => Item(b["name"], b["id"])).ToArray()));
        });

        app.MapGet("/api/CustomerTypeList", (HttpContext ctx) =>
            store.User(ctx) == null ? Reply.Unauthorized()
                : Reply.Ok(new JsonArray(store.Rows("customerTypes").Select(t => Item(t["text"], t["value"])).ToArray())));

        // locationId 0 is every branch the caller may see; an empty customerType is every type.
        app.MapGet("/api/CustomerList", (HttpContext ctx, string customerType, int? locationId) =>
        {
            var user = store.User(ctx);
            if (user == null)
                return Reply.Unauthorized();
            var branchIds = Branches(store, user).Select(b => (int)b["id"]).ToList();
            var rows = store.Rows("companies").Where(c => branchIds.Contains((int?)c["branchId"] ?? 0)
                && (locationId is null or 0 || (int?)c["branchId"] == locationId)
                && (string.IsNullOrEmpty(customerType) || Store.Same(c["customerType"], customerType)));
            return Reply.Ok(new JsonArray(rows.Select(c => new JsonObject
            {
                ["companyID"] = (int)c["id"],
                ["name"] = S(c, "name"),
                ["email"] = S(c, "email"),
                ["phone"] = S(c, "phone"),
                ["location"] = S(store.Find("branches", "id", (int?)c["branchId"] ?? 0), "name"),
                ["locationID"] = (int?)c["branchId"] ?? 0,
                ["stateID"] = (int?)c["stateId"] ?? 0,
                ["stateName"] = S(store.Find("states", "id", (int?)c["stateId"] ?? 0), "name"),
                ["countryName"] = S(store.Find("countries", "id", (int?)c["countryId"] ?? 0), "name"),
                ["type"] = S(c, "customerType"),
                ["isActive"] = (bool?)c["isActive"] ?? true,
                ["isApproved"] = true,
            }).ToArray()));
        });

        app.MapPost("/api/AddCompany", async (HttpContext ctx) =>
        {
            if (store.User(ctx) == null)
                return Reply.Unauthorized();
            var body = await Reply.Body(ctx.Request);
            lock (store.Lock)
            {
                if (CheckCompany(store, body, 0) is { } error)
                    return Reply.Fail(400, error);
                var row = new JsonObject { ["id"] = store.NextId("companies") };
                FillCompany(store, row, body);
                store.Table("companies").Add(row);
            }
            return Reply.Ok("Customer added successfully.");
        });

        app.MapGet("/api/GetCustomerDetails", (HttpContext ctx, int? id) =>
        {
            if (store.User(ctx) == null)
                return Reply.Unauthorized();
            var c = store.Find("companies", "id", id ?? 0);
            if (c == null)
                return Reply.Fail(400, "No customer has this id.");
            int countryId = (int?)c["countryId"] ?? 0, stateId = (int?)c["stateId"] ?? 0;
            return Reply.Ok(new JsonObject
            {
                ["companyID"] = (int)c["id"],
                ["name"] = S(c, "name"),
                ["customerNumber"] = S(c, "customerNumber"),
                ["email"] = S(c, "email"),
                ["phoneNumber"] = S(c, "phone"),
                ["telePhoneNumber"] = S(c, "telePhoneNumber"),
                ["address"] = new JsonObject
                {
                    ["address1"] = S(c, "address"),
                    ["address2"] = S(c, "address2"),
                    ["address3"] = S(c, "address3"),
                    ["city"] = S(c, "city"),
                    ["postalCode"] = S(c, "postalCode"),
                    ["stateID"] = stateId,
                    ["countryID"] = countryId,
                    ["states"] = States(store, countryId),
                    ["countries"] = Countries(store),
                },
                ["countryID"] = countryId,
                ["stateID"] = stateId,
                ["locationID"] = (int?)c["branchId"] ?? 0,
                ["locations"] = new JsonArray(store.Rows("branches").Select(b => Item(b["name"], b["id"])).ToArray()),
                ["type"] = S(c, "customerType"),
                ["typeList"] = new JsonArray(store.Rows("customerTypes").Select(t => Item(t["text"], t["value"])).ToArray()),
                ["emailTo"] = S(c, "emailTo"),
                ["emailCC"] = S(c, "emailCc"),
                ["website"] = S(c, "website"),
                ["headOffice"] = S(c, "headOffice"),
                ["profileNote"] = S(c, "profileNote"),
                ["companyDescription"] = S(c, "companyDescription"),
                ["heardAboutUs"] = S(c, "heardAboutUs"),
                ["siteID"] = S(c, "siteID"),
                ["isActive"] = (bool?)c["isActive"] ?? true,
                ["isEmail"] = true,
            });
        });

        app.MapPost("/api/EditCompany", async (HttpContext ctx, int? id) =>
        {
            if (store.User(ctx) == null)
                return Reply.Unauthorized();
            var body = await Reply.Body(ctx.Request);
            lock (store.Lock)
            {
                var row = store.Find("companies", "id", id ?? 0);
                if (row == null)
                    return Reply.Fail(400, "No customer has this id.");
                if (CheckCompany(store, body, (int)row["id"]) is { } error)
                    return Reply.Fail(201, error);
                FillCompany(store, row, body);
            }
            return Reply.Ok("Customer updated successfully.");
        });

        // A customer with orders stays; otherwise it goes with its admins, departments, containers
        // and documents.
        app.MapGet("/api/DeleteCustomer", (HttpContext ctx, int? id) =>
        {
            if (store.User(ctx) == null)
                return Reply.Unauthorized();
            lock (store.Lock)
            {
                var row = store.Find("companies", "id", id ?? 0);
                if (row == null)
                    return Reply.Fail(400, "No customer has this id.");
                if (store.Rows("orders").Any(o => Store.Same(o["companyId"], id)))
                    return Reply.Fail(201, "This customer has orders and cannot be deleted.");
                store.Table("companies").Remove(row);
                Remove(store, "users", u => Store.Same(u["role"], "Company") && Store.Same(u["companyId"], id));
                foreach (var table in new[] { "departments", "companyContainers", "companyDocuments" })
                    Remove(store, table, r => Store.Same(r["companyId"], id));
            }
            return Reply.Ok("Customer deleted successfully.");
        });

        // A customer's admins are the users of role Company with its companyId.
        app.MapGet("/api/CompanyAdminsList", (HttpContext ctx, int? companyId) =>
        {
            if (store.User(ctx) == null)
                return Reply.Unauthorized();
            var company = store.Find("companies", "id", companyId ?? 0);
            if (company == null)
                return Reply.Fail(400, "No customer has this id.");
            return Reply.Ok(new JsonArray(Admins(store, companyId.Value).Select(u => new JsonObject
            {
                ["companyAdminID"] = (int)u["id"],
                ["companyID"] = companyId.Value,
                ["personID"] = (int)u["id"],
                ["userID"] = u["id"].ToString(),
                ["company"] = S(company, "name"),
                ["fullName"] = $"{S(u, "firstName")} {S(u, "lastName")}".Trim(),
                ["userName"] = S(u, "userName"),
                ["email"] = S(u, "email"),
                ["isActive"] = (bool?)u["isActive"] ?? true,
                ["isEmailConfirmed"] = (bool?)u["isEmailConfirmed"] ?? true,
            }).ToArray()));
        });

        app.MapPost("/api/AddCompanyAdmin", async (HttpContext ctx, int? id) =>
        {
            if (store.User(ctx) == null)
                return Reply.Unauthorized();
            var body = await Reply.Body(ctx.Request);
            lock (store.Lock)
            {
                if (store.Find("companies", "id", id ?? 0) == null)
                    return Reply.Fail(400, "No customer has this id.");
                if (string.IsNullOrWhiteSpace(body.Str("userName")) || string.IsNullOrEmpty(body.Str("password")))
                    return Reply.Fail(201, "Please enter the user name and password.");
                if (Taken(store, body, 0) is { } taken)
                    return Reply.Fail(201, taken);
                var user = new JsonObject
                {
                    ["id"] = store.NextId("users"),
                    ["userName"] = body.Str("userName"),
                    ["password"] = body.Str("password"),
                    ["role"] = "Company",
                    ["companyId"] = id.Value,
                    ["isActive"] = true,
                };
                FillAdmin(user, body);
                store.Table("users").Add(user);
            }
            return Reply.Ok("Customer admin added successfully.");
        });

        app.MapGet("/api/GetCompanyAdminDetails", (HttpContext ctx, int? id) =>
        {
            if (store.User(ctx) == null)
                return Reply.Unauthorized();
            var u = Admin(store, id);
            if (u == null)
                return Reply.Fail(400, "No customer admin has this id.");
            var company = store.Find("companies", "id", (int?)u["companyId"] ?? 0);
            return Reply.Ok(new JsonObject
            {
                ["companyAdmin"] = new JsonObject
                {
                    ["companyAdminID"] = (int)u["id"],
                    ["companyID"] = (int?)u["companyId"] ?? 0,
                    ["userID"] = u["id"].ToString(),
                    ["personID"] = (int)u["id"],
                    ["locationID"] = (int?)company?["branchId"] ?? 0,
                    ["nameFirst"] = S(u, "firstName"),
                    ["nameMiddle"] = S(u, "middleName"),
                    ["nameLast"] = S(u, "lastName"),
                    ["userName"] = S(u, "userName"),
                    ["email"] = S(u, "email"),
                    ["phoneNumber"] = S(u, "phone"),
                    ["isActive"] = (bool?)u["isActive"] ?? true,
                },
            });
        });

        // The app sends a placeholder password with an edit; a password changes only through
        // UpdatePassword.
        app.MapPost("/api/EditCustomerAdmin", async (HttpContext ctx, int? id) =>
        {
            if (store.User(ctx) == null)
                return Reply.Unauthorized();
            var body = await Reply.Body(ctx.Request);
            lock (store.Lock)
            {
                var user = Admin(store, id);
                if (user == null)
                    return Reply.Fail(400, "No customer admin has this id.");
                if (Taken(store, body, (int)user["id"]) is { } taken)
                    return Reply.Fail(201, taken);
                if (!string.IsNullOrWhiteSpace(body.Str("userName")))
                    user["userName"] = body.Str("userName");
                FillAdmin(user, body);
            }
            return Reply.Ok("Customer admin updated successfully.");
        });

        app.MapGet("/api/DeleteCompanyAdmin", (HttpContext ctx, int? id) =>
        {
            if (store.User(ctx) == null)
                return Reply.Unauthorized();
            lock (store.Lock)
            {
                var user = Admin(store, id);
                if (user == null)
                    return Reply.Fail(400, "No customer admin has this id.");
                store.Table("users").Remove(user);
            }
            return Reply.Ok("Customer admin deleted successfully.");
        });

        // A department's address is street, city, state and country (names), postalCode.
        app.MapGet("/api/CompanyDepartmentsList", (HttpContext ctx, int? companyId) =>
        {
            if (store.User(ctx) == null)
                return Reply.Unauthorized();
            var company = store.Find("companies", "id", companyId ?? 0);
            if (company == null)
                return Reply.Fail(400, "No customer has this id.");
            return Reply.Ok(new JsonArray(store.Rows("departments").Where(d => Store.Same(d["companyId"], companyId)).Select(d => new JsonObject
            {
                ["departmentID"] = (int)d["id"],
                ["companyID"] = companyId.Value,
                ["company"] = S(company, "name"),
                ["name"] = S(d, "name"),
                ["email"] = S(d, "email"),
                ["phone"] = S(d, "phone"),
                ["stateName"] = S(d, "state"),
                ["countryName"] = S(d, "country"),
                ["locationID"] = (int?)company["branchId"] ?? 0,
                ["isActive"] = true,
            }).ToArray()));
        });

        app.MapGet("/api/GetCompanyDepartmentDetails", (HttpContext ctx, int? id) =>
        {
            if (store.User(ctx) == null)
                return Reply.Unauthorized();
            var d = store.Find("departments", "id", id ?? 0);
            if (d == null)
                return Reply.Fail(400, "No department has this id.");
            var country = (int?)store.Find("countries", "name", S(d, "country"))?["id"] ?? 0;
            var state = (int?)store.Rows("states").FirstOrDefault(s => Store.Same(s["name"], S(d, "state")) && Store.Same(s["countryId"], country))?["id"] ?? 0;
            return Reply.Ok(new JsonObject
            {
                ["department"] = new JsonObject
                {
                    ["departmentID"] = (int)d["id"],
                    ["companyID"] = (int?)d["companyId"] ?? 0,
                    ["name"] = S(d, "name"),
                    ["email"] = S(d, "email"),
                    ["phoneNumber"] = S(d, "phone"),
                    ["billCode"] = S(d, "billCode"),
                    ["countryID"] = country,
                    ["stateID"] = state,
                    ["address"] = new JsonObject
                    {
                        ["address1"] = S(d, "street"),
                        ["address2"] = S(d, "address2"),
                        ["address3"] = S(d, "address3"),
                        ["city"] = S(d, "city"),
                        ["postalCode"] = S(d, "postalCode"),
                        ["countryID"] = country,
                        ["stateID"] = state,
                    },
                },
                ["listofCountry"] = Countries(store),
                ["listofStates"] = States(store, country),
            });
        });

        app.MapPost("/api/EditCustomerDepartment", async (HttpContext ctx, int? id) =>
        {
            if (store.User(ctx) == null)
                return Reply.Unauthorized();
            var body = await Reply.Body(ctx.Request);
            lock (store.Lock)
            {
                var d = store.Find("departments", "id", id ?? 0);
                if (d == null)
                    return Reply.Fail(400, "No department has this id.");
                var state = store.Find("states", "id", (int?)body.Get("stateID") ?? 0);
                var country = store.Find("countries", "id", (int?)body.Get("countryID") ?? 0);
                if (string.IsNullOrWhiteSpace(body.Str("name")) || state == null || country == null)
                    return Reply.Fail(201, "Please enter the name, state and country.");
                if (store.Rows("departments").Any(o => o != d && Store.Same(o["companyId"], d["companyId"]) && Store.Same(o["name"], body.Str("name").Trim())))
                    return Reply.Fail(201, "The customer has a department of this name.");
                var address = body.Get("address");
                d["name"] = body.Str("name").Trim();
                d["email"] = body.Str("email") ?? "";
                d["phone"] = body.Str("phoneNumber") ?? "";
                d["billCode"] = body.Str("billCode") ?? "";
                d["street"] = address.Str("address1") ?? "";
                d["address2"] = address.Str("address2") ?? "";
                d["address3"] = address.Str("address3") ?? "";
                d["city"] = address.Str("city") ?? "";
                d["postalCode"] = address.Str("postalCode") ?? "";
                d["state"] = S(state, "name");
                d["country"] = S(country, "name");
            }
            return Reply.Ok("Department updated successfully.");
        });

        app.MapGet("/api/DeleteCompanyDepartment", (HttpContext ctx, int? id) =>
        {
            if (store.User(ctx) == null)
                return Reply.Unauthorized();
            lock (store.Lock)
            {
                var d = store.Find("departments", "id", id ?? 0);
                if (d == null)
                    return Reply.Fail(400, "No department has this id.");
                if (store.Rows("orders").Any(o => Store.Same(o["departmentId"], id)
                        || o["containers"] is JsonArray cs && cs.Any(c => Store.Same(c?["departmentId"], id))))
                    return Reply.Fail(201, "This department has orders and cannot be deleted.");
                store.Table("departments").Remove(d);
            }
            return Reply.Ok("Department deleted successfully.");
        });

        // A container's rate is paid per its payType (Flat Rate, Per Piece, Per Foot, ...);
        // billRate, billPerPiece and billPerFoot are what the customer is billed, where set.
        app.MapGet("/api/CompanyContainersList", (HttpContext ctx, int? companyId) =>
        {
            if (store.User(ctx) == null)
                return Reply.Unauthorized();
            var company = store.Find("companies", "id", companyId ?? 0);
            if (company == null)
                return Reply.Fail(400, "No customer has this id.");
            return Reply.Ok(new JsonArray(store.Rows("companyContainers").Where(c => Store.Same(c["companyId"], companyId)).Select(c => new JsonObject
            {
                ["companyContainerId"] = (int)c["id"],
                ["companyId"] = companyId.Value,
                ["company"] = S(company, "name"),
                ["name"] = S(c, "name"),
                ["payRate"] = Store.Same(c["payType"], "Flat Rate") ? (double?)c["rate"] ?? 0 : 0,
                ["payPerPiece"] = Store.Same(c["payType"], "Per Piece") ? (double?)c["rate"] ?? 0 : 0,
                ["payPerFoot"] = Store.Same(c["payType"], "Per Foot") ? (double?)c["rate"] ?? 0 : 0,
                ["billRate"] = (double?)c["billRate"] ?? 0,
                ["billPerPiece"] = (double?)c["billPerPiece"] ?? 0,
                ["billPerFoot"] = (double?)c["billPerFoot"] ?? 0,
                ["isActive"] = true,
            }).ToArray()));
        });

        app.MapGet("/api/DeleteCompanyContainer", (HttpContext ctx, int? id) =>
        {
            if (store.User(ctx) == null)
                return Reply.Unauthorized();
            lock (store.Lock)
            {
                var c = store.Find("companyContainers", "id", id ?? 0);
                if (c == null)
                    return Reply.Fail(400, "No container has this id.");
                if (store.Rows("orders").Any(o => o["containers"] is JsonArray cs && cs.Any(x => Store.Same(x?["companyContainerId"], id))))
                    return Reply.Fail(201, "This container is on orders and cannot be deleted.");
                store.Table("companyContainers").Remove(c);
            }
            return Reply.Ok("Container deleted successfully.");
        });

        app.MapGet("/api/CompanyDocumentsList", (HttpContext ctx, int? companyId) =>
        {
            if (store.User(ctx) == null)
                return Reply.Unauthorized();
            if (store.Find("companies", "id", companyId ?? 0) == null)
                return Reply.Fail(400, "No customer has this id.");
            return Reply.Ok(new JsonArray(store.Rows("companyDocuments").Where(d => Store.Same(d["companyId"], companyId)).Select(d => new JsonObject
            {
                ["documentID"] = (int)d["id"],
                ["documentTypeID"] = (int?)d["documentTypeId"] ?? 0,
                ["companyID"] = companyId.Value,
                ["name"] = S(d, "name"),
                ["note"] = S(d, "note"),
                ["type"] = S(d, "type"),
            }).ToArray()));
        });

        // The document itself, not in the envelope: its content type and its bytes in base64.
        app.MapGet("/api/ViewCompanyDocument", (HttpContext ctx, int? fileUploadId) =>
        {
            if (store.User(ctx) == null)
                return Reply.Unauthorized();
            var d = store.Find("companyDocuments", "id", fileUploadId ?? 0);
            if (d == null)
                return Reply.Fail(400, "No document has this id.");
            return Results.Json(new JsonObject
            {
                ["companyDocumentID"] = (int)d["id"],
                ["companyID"] = (int?)d["companyId"] ?? 0,
                ["documentTypeID"] = (int?)d["documentTypeId"] ?? 0,
                ["name"] = S(d, "name"),
                ["note"] = S(d, "note"),
                ["contentType"] = S(d, "contentType"),
                ["file"] = Convert.ToBase64String(Encoding.UTF8.GetBytes(S(d, "content"))),
                ["isActive"] = true,
            });
        });
    }

    static JsonObject Item(JsonNode text, JsonNode value) => Item(text?.ToString(), value?.ToString());

    static JsonObject Item(string text, string value) =>
        new() { ["text"] = text, ["value"] = value, ["disabled"] = false, ["group"] = null, ["selected"] = false };

    static string S(JsonObject row, string key) => row?[key]?.ToString() ?? "";

    static JsonArray Countries(Store store) => new(store.Rows("countries").Select(c => Item(c["name"], c["id"])).ToArray());

    static JsonArray States(Store store, int countryId) =>
        new(store.Rows("states").Where(s => Store.Same(s["countryId"], countryId)).Select(s => Item(s["name"], s["id"])).ToArray());

    /// <summary>The branches the user may see: an admin's own, everyone else's all.</summary>
    static IEnumerable<JsonObject> Branches(Store store, JsonObject user) => Store.Same(user["role"], "Admin")
        ? store.Rows("branches").Where(b => user["branchIds"] is JsonArray ids && ids.Any(i => Store.Same(i, b["id"])))
        : store.Rows("branches");

    static IEnumerable<JsonObject> Admins(Store store, int companyId) =>
        store.Rows("users").Where(u => Store.Same(u["role"], "Company") && Store.Same(u["companyId"], companyId));

    static JsonObject Admin(Store store, int? id)
    {
        var u = store.Find("users", "id", id ?? 0);
        return u != null && Store.Same(u["role"], "Company") ? u : null;
    }

    static void Remove(Store store, string table, Func<JsonObject, bool> match)
    {
        foreach (var row in store.Rows(table).Where(match).ToList())
            store.Table(table).Remove(row);
    }

    /// <summary>Why a customer's add or edit is refused, or null.</summary>
    static string CheckCompany(Store store, JsonNode body, int id)
    {
        var name = body.Str("name")?.Trim();
        if (string.IsNullOrEmpty(name))
            return "Please enter the customer's name.";
        if (store.Find("branches", "id", (int?)body.Get("locationID") ?? 0) == null)
            return "No branch has this id.";
        if (store.Find("states", "id", (int?)body.Get("stateID") ?? 0) == null || store.Find("countries", "id", (int?)body.Get("countryID") ?? 0) == null)
            return "Please select the country and state.";
        if (store.Rows("companies").Any(c => (int)c["id"] != id && Store.Same(c["name"], name)))
            return "A customer with this name already exists.";
        return null;
    }

    static void FillCompany(Store store, JsonObject row, JsonNode body)
    {
        var address = body.Get("address");
        row["name"] = body.Str("name").Trim();
        row["branchId"] = (int)body.Get("locationID");
        row["customerType"] = body.Str("type") ?? "Active";
        row["stateId"] = (int)body.Get("stateID");
        row["countryId"] = (int)body.Get("countryID");
        row["isActive"] = (bool?)body.Get("isActive") ?? true;
        foreach (var (key, field) in new[] { ("email", "email"), ("emailTo", "emailTo"), ("emailCc", "emailCC"), ("phone", "phoneNumber"),
                     ("telePhoneNumber", "telePhoneNumber"), ("customerNumber", "customerNumber"), ("website", "website"), ("headOffice", "headOffice"),
                     ("heardAboutUs", "heardAboutUs"), ("profileNote", "profileNote"), ("companyDescription", "companyDescription"), ("siteID", "siteID") })
            row[key] = body.Str(field) ?? "";
        foreach (var (key, field) in new[] { ("address", "address1"), ("address2", "address2"), ("address3", "address3"), ("city", "city"), ("postalCode", "postalCode") })
            row[key] = address.Str(field) ?? "";
    }

    static void FillAdmin(JsonObject user, JsonNode body)
    {
        user["firstName"] = body.Str("nameFirst") ?? "";
        user["middleName"] = body.Str("nameMiddle") ?? "";
        user["lastName"] = body.Str("nameLast") ?? "";
        user["email"] = body.Str("email") ?? "";
        user["phone"] = body.Str("phoneNumber") ?? "";
    }

    /// <summary>Why the user name or e-mail of an admin is refused (another user has it), or null.</summary>
    static string Taken(Store store, JsonNode body, int id)
    {
        string name = body.Str("userName"), email = body.Str("email");
        if (!string.IsNullOrEmpty(name) && store.Rows("users").Any(u => (int)u["id"] != id && Store.Same(u["userName"], name)))
            return "This user name is taken.";
        if (!string.IsNullOrEmpty(email) && store.Rows("users").Any(u => (int)u["id"] != id && Store.Same(u["email"], email)))
            return "A user with this email already exists.";
        return null;
    }
}
