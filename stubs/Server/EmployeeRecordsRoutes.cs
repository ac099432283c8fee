// Stand-in for the app's REST backend: the employee's records. Order history (past orders, their
// staff, containers and work), earning history (weekly pay computed from the check-outs and the
// miscellaneous pay), notification preferences, the documents sent to sign, and load-outs.
// A container item of an order is the check-ins on one order container with one container
// number; its OrderContainerItemID is the id of the first of those check-ins.
// Own tables: notificationPreferences (userId, isChatNotification, isTextNotification,
// isEmailNotification); loadOuts (id = loadOutOrderId, companyId, departmentId, branchId,
// companyContainerId, containerNumber, feetLoadedOut, orderDate MM/dd/yyyy, startTime/endTime
// "h:mm tt", note, status Completed/Approved, employees[{id = loadOutAssignedEmployeeId,
// employeeId, notes, images[{id, url, isApproved}]}]). Photos are approved with their load-out.
using System.Globalization;
using System.Text.Json.Nodes;

namespace BELVEVAN.Server;

public static class EmployeeRecordsRoutes
{
    const string Day = "MM/dd/yyyy";
    const int PageSize = 10;
    static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

    public static void Map(WebApplication app, Store store)
    {
        // ---- Order history ----
        app.MapGet("/api/GetHistoryDataByPageIndex", (HttpContext ctx, string pageIndex, string searchValue) =>
        {
            var user = store.User(ctx);
            if (user == null) return Reply.Unauthorized();
            if (!int.TryParse(pageIndex, out var page) || page < 1) return Reply.Fail(400, "Invalid page index.");
            var key = searchValue ?? "";
            var rows = store.Rows("orders")
                .Where(o => IsPast(o) && store.Rows("orderAssignments").Any(a => Store.Same(a["orderId"], o["id"])
                    && Store.Same(a["employeeId"], user["id"]) && Store.Same(a["status"], "Accepted")))
                .OrderByDescending(o => Date(o["orderDate"])).ThenByDescending(o => (int)o["id"])
                .Select(o => new JsonObject
                {
                    ["OrderID"] = (int)o["id"], ["CompanyID"] = (int)o["companyId"], ["LocationID"] = (int?)o["branchId"] ?? 0,
                    ["Company"] = Name(store, "companies", o["companyId"]), ["Status"] = o.Str("status"),
                    ["Containers"] = Containers(o).Sum(c => (int?)c["noOfContainer"] ?? 0),
                    ["OrderDate"] = o.Str("orderDate"), ["StartTime"] = o.Str("startTime"), ["EndTime"] = o.Str("endTime"),
                    ["EmployeeID"] = (int)user["id"], ["IsAccepted"] = true,
                })
                .Where(r => new[] { "Company", "Status", "OrderDate" }.Any(f => r.Str(f).Contains(key, StringComparison.OrdinalIgnoreCase)))
                .ToList();
            return Reply.Ok(new JsonObject { ["TotalRows"] = rows.Count, ["Orders"] = new JsonArray(rows.Skip((page - 1) * PageSize).Take(PageSize).ToArray<JsonNode>()) });
        });

        // The staff of an order: the employee's history reads it, and so do the branch admin's and the company's pages
        app.MapGet("/api/GetOrderHistoryInnerData", (HttpContext ctx, string orderId) =>
        {
            if (store.User(ctx) == null) return Reply.Unauthorized();
            var order = store.Find("orders", "id", orderId ?? "");
            if (order == null) return Reply.Fail(400, "Order not found.");
            var staff = CheckIns(store, order).GroupBy(c => c.Str("employeeId")).Select(g =>
            {
                var user = store.Find("users", "id", g.Key);
                return (JsonNode)new JsonObject
                {
                    ["EmployeeID"] = (int)user["id"], ["FullName"] = FullName(user), ["Email"] = user.Str("email"), ["Phone"] = user.Str("phone"),
                    ["EmployeeStatus"] = g.All(c => (bool?)c["isCheckOut"] == true) ? "Checked Out" : "Checked In",
                    ["CheckInDateTime"] = Iso(g.Min(c => Time(c["startTime"]))),
                };
            });
            return Reply.Ok(new JsonArray(staff.ToArray()));
        });

        // ---- Earning history ----
        app.MapGet("/api/LoadWeeklyEarningsHistoryByEmployee", (HttpContext ctx, string employeeId, string startdate, string enddate) =>
        {
            if (store.User(ctx) == null) return Reply.Unauthorized();
            var (employee, from, to) = Week(store, employeeId, startdate, enddate);
            if (employee == null) return Reply.Fail(400, "Unknown employee or dates.");
            var misc = Misc(store, employee, from, to).Sum(m => (double?)m["amount"] ?? 0);
            var rows = store.Rows("checkIns")
                .Where(c => Store.Same(c["employeeId"], employee["id"]) && (bool?)c["isCheckOut"] == true && Time(c["startTime"]).Date >= from && Time(c["startTime"]).Date <= to)
                .Select(c => Earning(store, c, misc)).ToList();
            rows.Add(new JsonObject { ["CustomerName"] = "", ["OrderDate"] = Iso(to), ["MiscellaneousEarning"] = misc, ["TotalPay"] = misc });
            return Reply.Ok(new JsonArray(rows.ToArray<JsonNode>()));
        });

        app.MapGet("/api/LoadMiscellaneousEarningsHistoryByEmployee", (HttpContext ctx, string employeeId, string startdate, string enddate) =>
        {
            if (store.User(ctx) == null) return Reply.Unauthorized();
            var (employee, from, to) = Week(store, employeeId, startdate, enddate);
            if (employee == null) return Reply.Fail(400, "Unknown employee or dates.");
            return Reply.Ok(new JsonArray(Misc(store, employee, from, to).Select(m => (JsonNode)new JsonObject
            {
                ["CustomerName"] = m.Str("description"), ["OrderDate"] = m.Str("date"), ["ContainerNumber"] = "", ["TotalPay"] = (double?)m["amount"] ?? 0,
            }).ToArray()));
        });

        // ---- Notification preferences ----
        app.MapPost("/api/UpdatePreferenceNotification", (HttpContext ctx, string userId, string isChatNotification, string isTextNotification, string isEmailNotification) =>
        {
            if (store.User(ctx) == null) return Reply.Unauthorized();
            if (store.Find("users", "id", userId ?? "") == null) return Reply.Fail(400, "User not found.");
            if (!bool.TryParse(isChatNotification, out var chat) || !bool.TryParse(isTextNotification, out var text) || !bool.TryParse(isEmailNotification, out var email))
                return Reply.Fail(400, "Invalid preference.");
            lock (store.Lock)
            {
                var row = store.Find("notificationPreferences", "userId", userId);
                if (row == null)
                    store.Table("notificationPreferences").Add(row = new JsonObject { ["id"] = store.NextId("notificationPreferences"), ["userId"] = int.Parse(userId) });
                row["isChatNotification"] = chat;
                row["isTextNotification"] = text;
                row["isEmailNotification"] = email;
            }
            return Reply.Ok(true, "Preferences saved.");
        });

        app.MapGet("/api/GetPreferenceNotification", (HttpContext ctx, string userId) =>
        {
            if (store.User(ctx) == null) return Reply.Unauthorized();
            if (store.Find("users", "id", userId ?? "") == null) return Reply.Fail(400, "User not found.");
            var person = store.Rows("notificationPreferences").Where(p => Store.Same(p["userId"], userId)).Select(p => (JsonNode)new JsonObject
            {
                ["personId"] = (int)p["id"], ["senderId"] = p.Str("userId"), ["isChatNotification"] = (bool)p["isChatNotification"],
                ["isTextNotification"] = (bool)p["isTextNotification"], ["isEmailNotification"] = (bool)p["isEmailNotification"],
            });
            return Reply.Ok(new JsonObject { ["person"] = new JsonArray(person.ToArray()) });
        });

        // ---- Documents to sign ----
        app.MapGet("/api/GetDocumentListForSignEmployee", (HttpContext ctx) =>
        {
            var user = store.User(ctx);
            if (user == null) return Reply.Unauthorized();
            return Reply.Ok(new JsonArray(store.Rows("sentDocuments").Where(d => Store.Same(d["userId"], user["id"])).Select(d => (JsonNode)new JsonObject
            {
                ["documentID"] = (int)d["documentId"], ["sendDocumentID"] = (int)d["id"], ["documentName"] = d.Str("documentName"),
                ["documentDate"] = d.Str("documentDate"), ["signedDate"] = d["signedDate"]?.ToString(), ["documentpdf"] = null,
            }).ToArray()));
        });

        // The signed copy of a sent document, for the employee and the applicant alike
        app.MapGet("/api/GetApplicantSignedDocument", (HttpContext ctx, string sendDocumentID) =>
        {
            var user = store.User(ctx);
            if (user == null) return Reply.Unauthorized();
            var doc = store.Rows("sentDocuments").FirstOrDefault(d => Store.Same(d["id"], sendDocumentID ?? "") && Store.Same(d["userId"], user["id"]));
            if (doc == null) return Reply.Fail(400, "Document not found.");
            if (doc["signedDate"] == null) return Reply.Fail(400, "The document is not signed yet.");
            return Reply.Ok(new JsonObject
            {
                ["documentID"] = (int)doc["documentId"], ["documentName"] = doc.Str("documentName"),
                ["documentContent"] = $"{doc["content"]}<p>Signed {(string.IsNullOrEmpty(doc.Str("signature")) ? "" : "by " + System.Net.WebUtility.HtmlEncode(doc.Str("signature")) + " ")}on {doc["signedDate"]}</p>",
            });
        });

        // ---- Load-outs ----
        app.MapGet("/api/GetLoadOutHistoryDataByPageIndex", (HttpContext ctx, string startDate, string endDate, string searchValue, string pageIndex, string countType, string companyId) =>
        {
            var user = store.User(ctx);
            if (user == null) return Reply.Unauthorized();
            if (!int.TryParse(pageIndex, out var page) || page < 1) return Reply.Fail(400, "Invalid page index.");
            DateTime from = DateTime.MinValue, to = DateTime.MaxValue;
            if (!string.IsNullOrEmpty(startDate) && !(DateTime.TryParseExact(startDate, Day, Inv, 0, out from) && DateTime.TryParseExact(endDate, Day, Inv, 0, out to)))
                return Reply.Fail(400, "Invalid date.");
            int.TryParse(companyId, out var company);
            var key = searchValue ?? "";
            var all = store.Rows("loadOuts").Where(l => Sees(user, l) && (company == 0 || Store.Same(l["companyId"], company))
                    && Date(l["orderDate"]) >= from && Date(l["orderDate"]) <= to)
                .Where(l => new[] { Name(store, "companies", l["companyId"]), Name(store, "departments", l["departmentId"]), l.Str("containerNumber"), l.Str("status") }
                    .Any(s => (s ?? "").Contains(key, StringComparison.OrdinalIgnoreCase)))
                .OrderByDescending(l => Date(l["orderDate"])).ThenByDescending(l => (int)l["id"]).ToList();
            var status = countType switch { "1" => "Completed", "2" => "Approved", _ => null };
            var shown = all.Where(l => status == null || Store.Same(l["status"], status)).ToList();
            return Reply.Ok(new JsonObject
            {
                ["TotalRows"] = shown.Count,
                ["Orders"] = new JsonArray(shown.Select((l, i) => (JsonNode)new JsonObject
                {
                    ["ID"] = i, ["LoadOutOrderID"] = (int)l["id"], ["Status"] = l.Str("status"), ["CompanyID"] = (int)l["companyId"],
                    ["CompanyName"] = Name(store, "companies", l["companyId"]), ["DepartmentName"] = Name(store, "departments", l["departmentId"]),
                    ["OrderDate"] = l.Str("orderDate"), ["StartTime"] = l.Str("startTime"), ["EndTime"] = l.Str("endTime"), ["LocationID"] = (int)l["branchId"],
                }).Skip((page - 1) * PageSize).Take(PageSize).ToArray()),
                ["loadOutCounts"] = new JsonObject
                {
                    ["AllOrders"] = all.Count, ["CompletedContainers"] = all.Count(l => Store.Same(l["status"], "Completed")),
                    ["ApprovedOrders"] = all.Count(l => Store.Same(l["status"], "Approved")),
                },
            });
        });

        app.MapPost("/api/ApproveLoadOutOrder", (HttpContext ctx, string loadOutOrderId) =>
        {
            var user = store.User(ctx);
            if (user == null) return Reply.Unauthorized();
            var loadOut = store.Find("loadOuts", "id", loadOutOrderId ?? "");
            if (loadOut == null || !Sees(user, loadOut)) return Reply.Fail(400, "Load-out not found.");
            if (user.Str("role") == "Employee") return Reply.Fail(400, "An employee cannot approve a load-out.");
            if (!Store.Same(loadOut["status"], "Completed")) return Reply.Fail(400, "Only a completed load-out can be approved.");
            lock (store.Lock)
            {
                loadOut["status"] = "Approved";
                foreach (var image in Assigned(loadOut).SelectMany(a => (a["images"] as JsonArray)?.OfType<JsonObject>() ?? []))
                    image["isApproved"] = true;
            }
            return Reply.Ok((int)loadOut["id"], "Load-out approved.");
        });

        app.MapPost("/api/DeleteLoadOutOrder", (HttpContext ctx, string id) =>
        {
            var user = store.User(ctx);
            if (user == null) return Reply.Unauthorized();
            var loadOut = store.Find("loadOuts", "id", id ?? "");
            if (loadOut == null || !Sees(user, loadOut)) return Reply.Fail(400, "Load-out not found.");
            if (user.Str("role") == "Employee") return Reply.Fail(400, "An employee cannot delete a load-out.");
            lock (store.Lock)
                store.Table("loadOuts").Remove(loadOut);
            return Reply.Ok(true, "Load-out deleted.");
        });

        app.MapGet("/api/GetLoadOutViewScreenData", (HttpContext ctx, string loadOutOrderId) =>
        {
            var user = store.User(ctx);
            if (user == null) return Reply.Unauthorized();
            var l = store.Find("loadOuts", "id", loadOutOrderId ?? "");
            if (l == null || !Sees(user, l)) return Reply.Fail(400, "Load-out not found.");
            return Reply.Ok(new JsonObject
            {
                ["LoadOutOrderData"] = new JsonObject
                {
                    ["LoadOutOrderID"] = (int)l["id"], ["CompanyID"] = (int)l["companyId"], ["Customer"] = Name(store, "companies", l["companyId"]),
                    ["DepartmentID"] = (int)l["departmentId"], ["Department"] = Name(store, "departments", l["departmentId"]),
                    ["FullAddress"] = Address(store.Find("departments", "id", (int)l["departmentId"])), ["OrderDate"] = l.Str("orderDate"),
                    ["StartTime"] = l.Str("startTime"), ["EndTime"] = l.Str("endTime"), ["Status"] = l.Str("status"), ["Note"] = l.Str("note"),
                    ["FeetLoadedOut"] = (int?)l["feetLoadedOut"] ?? 0, ["CompanyContainerID"] = (int)l["companyContainerId"],
                    ["Container"] = Name(store, "companyContainers", l["companyContainerId"]), ["ContainerNumber"] = l.Str("containerNumber"),
                },
                ["AssignedEmployees"] = new JsonArray(Assigned(l).Select(a =>
                {
                    var employee = store.Find("users", "id", (int)a["employeeId"]);
                    var images = (a["images"] as JsonArray)?.OfType<JsonObject>().ToList() ?? [];
                    return (JsonNode)new JsonObject
                    {
                        ["LoadOutAssignedEmployeeID"] = (int)a["id"], ["EmployeeID"] = (int)a["employeeId"], ["FullName"] = FullName(employee),
                        ["EmployeeNumber"] = employee.Str("employeeNumber"), ["Notes"] = a.Str("notes"), ["ImageCount"] = images.Count,
                        ["ApprovedImageCount"] = images.Count(i => (bool?)i["isApproved"] == true),
                    };
                }).ToArray()),
            });
        });

        app.MapGet("/api/GetLoadOutImages", (HttpContext ctx, string loadOutAssignedEmployeeId) =>
        {
            if (store.User(ctx) == null) return Reply.Unauthorized();
            var assigned = store.Rows("loadOuts").SelectMany(Assigned).FirstOrDefault(a => Store.Same(a["id"], loadOutAssignedEmployeeId ?? ""));
            if (assigned == null) return Reply.Fail(400, "Load-out employee not found.");
            return Reply.Ok(new JsonArray(((assigned["images"] as JsonArray)?.OfType<JsonObject>() ?? []).Select(i => (JsonNode)new JsonObject
            {
                ["OrderImageID"] = (int)i["id"], ["Image"] = i.Str("url"), ["IsApproved"] = (bool?)i["isApproved"] ?? false,
            }).ToArray()));
        });

        app.MapGet("/api/AddLoadOutOrder", (HttpContext ctx) =>
        {
            var user = store.User(ctx);
            if (user == null) return Reply.Unauthorized();
            return Reply.Ok(new JsonObject
            {
                ["companies"] = new JsonArray(Customers(store, user).Select(c => (JsonNode)new JsonObject { ["Text"] = c.Str("name"), ["Value"] = (int)c["id"] }).ToArray()),
                ["employees"] = new JsonArray(store.Rows("users").Where(u => u.Str("role") == "Employee" && InBranch(user, u["branchId"]))
                    .Select(u => (JsonNode)new JsonObject { ["EmployeeID"] = (int)u["id"], ["FullName"] = FullName(u) }).ToArray()),
            });
        });

        app.MapGet("/api/GetLoadOutOrderData", (HttpContext ctx, string companyId) =>
        {
            if (store.User(ctx) == null) return Reply.Unauthorized();
            var company = store.Find("companies", "id", companyId ?? "");
            if (company == null) return Reply.Fail(400, "Customer not found.");
            return Reply.Ok(new JsonObject
            {
                ["departmentsList"] = List(store.Rows("departments").Where(d => Store.Same(d["companyId"], company["id"])), false),
                ["companyContainersList"] = List(store.Rows("companyContainers").Where(c => Store.Same(c["companyId"], company["id"])), false),
                ["feetLoadedOutList"] = new JsonArray(new[] { 10, 20, 30, 40, 53 }.Select(f => (JsonNode)new JsonObject { ["text"] = $"{f}", ["value"] = $"{f}" }).ToArray()),
                ["loadOutEmployeesList"] = new JsonArray(store.Rows("users").Where(u => u.Str("role") == "Employee" && Store.Same(u["branchId"], company["branchId"]))
                    .Select(u => (JsonNode)new JsonObject { ["employeeID"] = (int)u["id"], ["fullName"] = FullName(u) }).ToArray()),
            });
        });

        app.MapPost("/api/SaveLoadOutOrder", async (HttpContext ctx) =>
        {
            var user = store.User(ctx);
            if (user == null) return Reply.Unauthorized();
            var body = await Reply.Body(ctx.Request);
            var company = store.Find("companies", "id", body.Str("CompanyID") ?? "");
            if (company == null) return Reply.Fail(400, "Please select a customer.");
            if (!store.Rows("departments").Any(d => Store.Same(d["id"], body.Str("DepartmentID")) && Store.Same(d["companyId"], company["id"])))
                return Reply.Fail(400, "Please select a department.");
            if (!store.Rows("companyContainers").Any(c => Store.Same(c["id"], body.Str("CompanyContainerID")) && Store.Same(c["companyId"], company["id"])))
                return Reply.Fail(400, "Please select a container.");
            if (string.IsNullOrWhiteSpace(body.Str("ContainerNumber"))) return Reply.Fail(400, "Please enter the container number.");
            if (!DateTime.TryParse(body.Str("StartDateTime"), Inv, out var start) || !DateTime.TryParse(body.Str("EndDateTime"), Inv, out var end) || end <= start)
                return Reply.Fail(400, "The end time must be after the start time.");
            var employees = (body.Get("Employees") as JsonArray ?? new JsonArray()).Select(e => e.Str("EmployeeID")).Where(e => e != null).ToList();
            if (user.Str("role") == "Employee") employees.Insert(0, user.Str("id"));
            int mine = 0;
            lock (store.Lock)
            {
                var next = NextAssigned(store);
                var assigned = new JsonArray();
                foreach (var id in employees.Distinct())
                {
                    if (store.Find("users", "id", id) == null) continue;
                    if (id == user.Str("id")) mine = next;
                    assigned.Add(new JsonObject { ["id"] = next++, ["employeeId"] = int.Parse(id), ["notes"] = "", ["images"] = new JsonArray() });
                }
                store.Table("loadOuts").Add(new JsonObject
                {
                    ["id"] = store.NextId("loadOuts"), ["companyId"] = (int)company["id"], ["departmentId"] = int.Parse(body.Str("DepartmentID")),
                    ["branchId"] = (int)company["branchId"], ["companyContainerId"] = int.Parse(body.Str("CompanyContainerID")),
                    ["containerNumber"] = body.Str("ContainerNumber").Trim(), ["feetLoadedOut"] = int.TryParse(body.Str("FeetLoadedOut"), out var feet) ? feet : 0,
                    ["orderDate"] = start.ToString(Day, Inv), ["startTime"] = start.ToString("h:mm tt", Inv), ["endTime"] = end.ToString("h:mm tt", Inv),
                    ["note"] = body.Str("Note") ?? "", ["status"] = "Completed", ["employees"] = assigned,
                });
            }
            return Reply.Ok(mine, "Load-out saved.");
        });

        app.MapPost("/api/UploadLoadOutImages", async (HttpContext ctx) =>
        {
            if (store.User(ctx) == null) return Reply.Unauthorized();
            var form = await ctx.Request.ReadFormAsync();
            var assigned = store.Rows("loadOuts").SelectMany(Assigned).FirstOrDefault(a => Store.Same(a["id"], form["LoadOutAssignedEmployeeID"].ToString()));
            if (assigned == null) return Reply.Fail(400, "Load-out employee not found.");
            if (form.Files.Count == 0) return Reply.Fail(400, "No image was sent.");
            foreach (var file in form.Files)
            {
                using var ms = new MemoryStream();
                await file.CopyToAsync(ms);
                var url = store.SaveFile(ctx.Request, file.FileName, ms.ToArray(), file.ContentType);
                lock (store.Lock)
                {
                    var images = assigned["images"] as JsonArray ?? (JsonArray)(assigned["images"] = new JsonArray());
                    images.Add(new JsonObject { ["id"] = images.Count + 1, ["url"] = url, ["isApproved"] = false });
                }
            }
            return Reply.Ok(true, "Images uploaded.");
        });

        app.MapGet("/api/GetCustomerListForLoadOutOrder", (HttpContext ctx) =>
        {
            var user = store.User(ctx);
            if (user == null) return Reply.Unauthorized();
            return Reply.Ok(new JsonArray(Customers(store, user).Select(c => (JsonNode)new JsonObject { ["Text"] = c.Str("name"), ["Value"] = (int)c["id"] }).ToArray()));
        });

        app.MapGet("/api/GetDepartmentListForLoadOutOrder", (HttpContext ctx, string companyId) =>
        {
            if (store.User(ctx) == null) return Reply.Unauthorized();
            if (store.Find("companies", "id", companyId ?? "") == null) return Reply.Fail(400, "Customer not found.");
            return Reply.Ok(List(store.Rows("departments").Where(d => Store.Same(d["companyId"], companyId)), false));
        });

        app.MapGet("/api/GetFilteredLoadOutOrders", (HttpContext ctx, string companyID, string departmentID, string orderDate, string containerNumber) =>
        {
            var user = store.User(ctx);
            if (user == null) return Reply.Unauthorized();
            DateTime day = default;
            if (!string.IsNullOrEmpty(orderDate) && !DateTime.TryParseExact(orderDate, Day, Inv, 0, out day)) return Reply.Fail(400, "Invalid date.");
            var rows = store.Rows("loadOuts").Where(l => InBranch(user, l["branchId"]) && !Assigned(l).Any(a => Store.Same(a["employeeId"], user["id"]))
                    && (companyID is null or "0" || Store.Same(l["companyId"], companyID)) && (departmentID is null or "0" || Store.Same(l["departmentId"], departmentID))
                    && (string.IsNullOrEmpty(orderDate) || Date(l["orderDate"]) == day)
                    && l.Str("containerNumber").Contains(containerNumber ?? "", StringComparison.OrdinalIgnoreCase))
                .Select(l => (JsonNode)new JsonObject
                {
                    ["LoadOutOrderID"] = (int)l["id"], ["OrderDate"] = l.Str("orderDate"), ["CompanyID"] = (int)l["companyId"], ["DepartmentID"] = (int)l["departmentId"],
                    ["CompanyName"] = Name(store, "companies", l["companyId"]), ["DepartmentName"] = Name(store, "departments", l["departmentId"]),
                    ["StartTime"] = l.Str("startTime"), ["EndTime"] = l.Str("endTime"), ["CompanyContainerID"] = (int)l["companyContainerId"],
                    ["Container"] = Name(store, "companyContainers", l["companyContainerId"]), ["ContainerNumber"] = l.Str("containerNumber"),
                    ["FeetLoadedOut"] = (int?)l["feetLoadedOut"] ?? 0, ["status"] = l.Str("status"),
                });
            return Reply.Ok(new JsonArray(rows.ToArray()));
        });

        app.MapPost("/api/JoinLoadOutOrder", (HttpContext ctx, string loadOutOrderId, string employeeNote) =>
        {
            var user = store.User(ctx);
            if (user == null) return Reply.Unauthorized();
            var loadOut = store.Find("loadOuts", "id", loadOutOrderId ?? "");
            if (loadOut == null || !InBranch(user, loadOut["branchId"])) return Reply.Fail(400, "Load-out not found.");
            if (Assigned(loadOut).Any(a => Store.Same(a["employeeId"], user["id"]))) return Reply.Fail(400, "You have already joined this load-out.");
            int id;
            lock (store.Lock)
            {
                id = NextAssigned(store);
                (loadOut["employees"] as JsonArray ?? (JsonArray)(loadOut["employees"] = new JsonArray()))
                    .Add(new JsonObject { ["id"] = id, ["employeeId"] = (int)user["id"], ["notes"] = employeeNote ?? "", ["images"] = new JsonArray() });
            }
            return Reply.Ok(new JsonObject { ["Id"] = id, ["OperationStatus"] = 1, ["StatusMessage"] = "Joined" }, "You have joined the load-out.");
        });

    }

    // ---- helpers ----
    static DateTime Date(JsonNode value) => DateTime.TryParseExact(value?.ToString(), Day, Inv, 0, out var d) ? d : DateTime.MinValue;

    static DateTime Time(JsonNode value) => DateTime.TryParseExact(value?.ToString(), "MM/dd/yyyy HH:mm", Inv, 0, out var d) ? d : DateTime.MinValue;

    static string Iso(DateTime d) => d.ToString("yyyy-MM-ddTHH:mm:ss", Inv);

    static bool IsPast(JsonObject order) => order.Str("status") is "Completed" or "Approved" or "Billed" || Date(order["orderDate"]) < DateTime.Today;

    static IEnumerable<JsonObject> Containers(JsonObject order) => (order["containers"] as JsonArray)?.OfType<JsonObject>() ?? [];

    static JsonObject Container(JsonObject order, int orderContainerId) => Containers(order).FirstOrDefault(c => (int?)c["id"] == orderContainerId);

    static IEnumerable<JsonObject> CheckIns(Store store, JsonObject order) =>
        store.Rows("checkIns").Where(c => Store.Same(c["orderId"], order["id"])).OrderBy(c => (int)c["id"]);

    static string Name(Store store, string table, JsonNode id) => id == null ? null : store.Find(table, "id", id.ToString())?.Str("name");

    static string FullName(JsonObject user) => user == null ? null : $"{user.Str("firstName")} {user.Str("lastName")}";

    static string Address(JsonObject d) => d == null ? null : $"{d.Str("street")}, {d.Str("city")}, {d.Str("state")} {d.Str("postalCode")}, {d.Str("country")}";

    static JsonArray List(IEnumerable<JsonObject> rows, bool textValue) =>
        new(rows.Select(r => (JsonNode)new JsonObject { ["text"] = r.Str("name"), ["value"] = textValue ? (JsonNode)r.Str("id") : (int)r["id"] }).ToArray());

    /// <summary>The employee and the week's first and last day; no employee when any is missing or unknown.</summary>
    static (JsonObject, DateTime, DateTime) Week(Store store, string employeeId, string start, string end)
    {
        var employee = store.Find("users", "id", employeeId ?? "");
        var ok = DateTime.TryParseExact(start, Day, Inv, 0, out var from) & DateTime.TryParseExact(end, Day, Inv, 0, out var to);
        return (ok ? employee : null, from, to);
    }

    static IEnumerable<JsonObject> Misc(Store store, JsonObject employee, DateTime from, DateTime to) =>
        store.Rows("miscPay").Where(m => Store.Same(m["employeeId"], employee["id"]) && Date(m["date"]) >= from && Date(m["date"]) <= to);

    /// <summary>A checked-out job's pay: the container type's rate times the unit its pay type counts.</summary>
    static JsonObject Earning(Store store, JsonObject c, double misc)
    {
        var order = store.Find("orders", "id", (int)c["orderId"]);
        var type = store.Find("companyContainers", "id", (int?)Container(order, (int)c["orderContainerId"])?["companyContainerId"] ?? 0);
        double rate = (double?)type?["rate"] ?? 0;
        double N(string f) => (double?)c[f] ?? 0;
        var pay = type?.Str("payType") switch
        {
            "Per Piece" => ("PieceBonus", N("pieces") * rate),
            "Per Sku" => ("SkuBonus", N("sku") * rate),
            "Per Weight" => ("PerWeight", N("weight") * rate),
            "Per Pallet" => ("PerPallet", N("pallet") * rate),
            "Per Foot" => ("FlatRate", N("foot") * rate),
            _ => ("FlatRate", rate),
        };
        var row = new JsonObject
        {
            ["OrderID"] = (int)order["id"], ["OrderCheckinID"] = (int)c["id"], ["CustomerName"] = Name(store, "companies", order["companyId"]),
            ["CompanyName"] = Name(store, "companies", order["companyId"]), ["OrderDate"] = Iso(Time(c["startTime"]).Date), ["Size"] = type?.Str("name"),
            ["ContainerNumber"] = c.Str("containerNumber"), ["Pieces"] = N("pieces"), ["NumberofSKU"] = N("sku"), ["Weight"] = N("weight"),
            ["Pallet"] = N("pallet"), ["WaitTime"] = N("waitTime"), ["Hours"] = Math.Round((Time(c["endTime"]) - Time(c["startTime"])).TotalHours, 2),
            ["PayRate"] = rate, ["FlatRate"] = 0.0, ["PieceBonus"] = 0.0, ["SkuBonus"] = 0.0, ["PerWeight"] = 0.0, ["PerPallet"] = 0.0,
            ["PerHour"] = 0.0, ["WaitTimePay"] = 0.0, ["MiscPay"] = 0.0, ["TotalPay"] = Math.Round(pay.Item2, 2), ["MiscellaneousEarning"] = misc,
        };
        row[pay.Item1] = Math.Round(pay.Item2, 2);
        return row;
    }

    /// <summary>Whether the user's role lets them see the load-out.</summary>
    static bool Sees(JsonObject user, JsonObject loadOut) => user.Str("role") switch
    {
        "Employee" => Assigned(loadOut).Any(a => Store.Same(a["employeeId"], user["id"])),
        "Company" => Store.Same(loadOut["companyId"], user["companyId"]),
        "Executive" => (user["companyIds"] as JsonArray)?.Any(i => Store.Same(i, loadOut["companyId"])) == true,
        "Admin" => InBranch(user, loadOut["branchId"]),
        _ => user.Str("role") == "SuperAdmin",
    };

    static bool InBranch(JsonObject user, JsonNode branchId) =>
        Store.Same(user["branchId"], branchId) || (user["branchIds"] as JsonArray)?.Any(b => Store.Same(b, branchId)) == true;

    static IEnumerable<JsonObject> Customers(Store store, JsonObject user) => store.Rows("companies").Where(c => InBranch(user, c["branchId"]));

    static IEnumerable<JsonObject> Assigned(JsonObject loadOut) => (loadOut["employees"] as JsonArray)?.OfType<JsonObject>() ?? [];

    static int NextAssigned(Store store) => store.Rows("loadOuts").SelectMany(Assigned).Select(a => (int)a["id"]).DefaultIfEmpty(0).Max() + 1;
}
