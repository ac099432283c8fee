// Stand-in for the app's REST backend: the super admin's branches and the admins of a branch
// (users rows with role Admin whose branchIds hold the branch; their locationAdminID is the user id),
// and setting a user's password.
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;

namespace BELVEVAN.Server;

public static class SuperAdminRoutes
{
    public static void Map(WebApplication app, Store store)
    {
        app.MapGet("/api/BranchList", (HttpContext ctx) =>
        {
            if (store.User(ctx) == null)
                return Reply.Unauthorized();
            lock (store.Lock)
                return Reply.Ok(new JsonObject { ["data"] = new JsonArray(store.Rows("branches").Select(b => (JsonNode)new JsonObject
                {
                    ["locationID"] = (int)b["id"],
                    ["name"] = b["name"]?.ToString(),
                    ["email"] = b["email"]?.ToString(),
                    ["phone"] = b["phone"]?.ToString(),
                    ["stateName"] = store.Find("states", "id", b["stateId"]?.ToString() ?? "")?["name"]?.ToString(),
                    ["countryName"] = store.Find("countries", "id", b["countryId"]?.ToString() ?? "")?["name"]?.ToString(),
                    ["isActive"] = (bool?)b["isActive"] ?? true,
                }).ToArray()) });
        });

        app.MapGet("/api/BranchAdminList", (HttpContext ctx, int? locationID) =>
        {
            if (store.User(ctx) == null)
                return Reply.Unauthorized();
            lock (store.Lock)
            {
                var branch = store.Find("branches", "id", locationID ?? 0);
                if (branch == null)
                    return Reply.Fail(400, "Unknown branch.");
                return Reply.Ok(new JsonObject { ["data"] = new JsonArray(Admins(store)
                    .Where(u => u["branchIds"] is JsonArray ids && ids.Any(i => Store.Same(i, branch["id"])))
                    .Select(u => (JsonNode)new JsonObject
                    {
                        ["locationAdminID"] = (int)u["id"],
                        ["userName"] = u["userName"]?.ToString(),
                        ["location"] = branch["name"]?.ToString(),
                        ["locationID"] = (int)branch["id"],
                        ["email"] = u["email"]?.ToString(),
                        ["fullName"] = $"{u["firstName"]} {u["lastName"]}".Trim(),
                        ["userId"] = u["id"]?.ToString(),
                        ["isActive"] = (bool?)u["isActive"] ?? true,
                        ["personId"] = (int)u["id"],
                        ["isEmailConfirmed"] = (bool?)u["isEmailConfirmed"] ?? true,
                    }).ToArray()) });
            }
        });

        app.MapPost("/api/DeleteBranch", (HttpContext ctx, int? id) =>
        {
            if (store.User(ctx) == null)
                return Reply.Unauthorized();
            lock (store.Lock)
            {
                var branch = store.Find("branches", "id", id ?? 0);
                if (branch == null)
                    return Reply.Fail(400, "Unknown branch.");
                store.Table("branches").Remove(branch);
            }
            return Reply.Ok(null, "The branch has been deleted.");
        });

        app.MapPost("/api/DeleteBranchAdmin", (HttpContext ctx, int? id) =>
        {
            if (store.User(ctx) == null)
                return Reply.Unauthorized();
            lock (store.Lock)
            {
                var admin = Admins(store).FirstOrDefault(u => Store.Same(u["id"], id ?? 0));
                if (admin == null)
                    return Reply.Fail(400, "Unknown branch admin.");
                store.Table("users").Remove(admin);
            }
            return Reply.Ok(null, "The branch admin has been deleted.");
        });

        // Also the customer admins' change password (the key icon on their list).
        app.MapPost("/api/UpdatePassword", (HttpContext ctx, string userName, string password) =>
        {
            if (store.User(ctx) == null)
                return Reply.Unauthorized();
            lock (store.Lock)
            {
                var user = store.Find("users", "userName", userName ?? "");
                if (user == null)
                    return Reply.Fail(400, "Unknown user.");
                // The app's rule (Constants.PasswordRegex1, told in MELVAVEL.PassRegexmessage).
                if (!Regex.IsMatch(password ?? "", @"^(?=.*\d)(?=.*[a-z])(?=.*[A-Z])(?=.*[\W_]).{6,20}$"))
                    return Reply.Fail(400, "The password is too weak.");
                user["password"] = password;
            }
            return Reply.Ok(new JsonObject { ["succeeded"] = true, ["errors"] = new JsonArray() }, "The password has been changed.");
        });
    }

    static IEnumerable<JsonObject> Admins(Store store) => store.Rows("users").Where(u => Store.Same(u["role"], "Admin"));
}
