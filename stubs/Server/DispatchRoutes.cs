// Stand-in for the app's REST backend: the dispatch sheet (branches and customers to pick, the
// orders of a date range, assigning employees, the assigned employees, the customer's mail) and
// the billing approvals (billing orders, billable and payable ticks, process the bill, the employees
// of an order).
// orderStatusID, as the dispatch sheet colours it: 1 Unassigned, 2 Unaccepted, 3 Accepted,
// 4 In-Progress, 5 Completed, 6 Approved, 7 Billed. orderRequestStatus of an assignment:
// 0 Offered, 1 Accepted, 2 Declined.
using System.Globalization;
using System.Text.Json.Nodes;

namespace BELVEVAN.Server;

public static class DispatchRoutes
{
    static readonly string[] Statuses = { "", "Unassigned", "Unaccepted", "Accepted", "In-Progress", "Completed", "Approved", "Billed" };
    static readonly string[] RequestStatuses = { "Offered", "Accepted", "Declined" };

    public static void Map(WebApplication app, Store store)
    {
        // The caller's branches: an admin's own (users.branchIds), every branch for a super admin.
        app.MapGet("/api/GetBranchByAdmin", (HttpContext ctx) =>
        {
            var user = store.User(ctx);
            if (user == null)
                return Reply.Unauthorized();
            return Reply.Ok(new JsonObject { ["branchList"] = Options(Branches(store, user), "name") });
        });

        app.MapGet("/api/GetCompaniesByLocationId", (HttpContext ctx) =>
        {
            if (store.User(ctx) == null)
                return Reply.Unauthorized();
            // Branch 0: none picked yet, so no customers.
            if (ctx.Request.Query["LocationID"] == "0")
                return Reply.Ok(new JsonArray());
            var branch = store.Find("branches", "id", ctx.Request.Query["LocationID"].ToString());
            if (branch == null)
                return Reply.Fail(400, "Unknown branch.");
            return Reply.Ok(Options(store.Rows("companies").Where(c => Store.Same(c["branchId"], branch["id"])), "name"));
        });

        // The orders of a branch (and customer, 0 = every customer) dated from startDate to enddate.
        app.MapPost("/api/DispatchReportData", (HttpContext ctx) =>
        {
            if (store.User(ctx) == null)
                return Reply.Unauthorized();
            var q = ctx.Request.Query;
            var branch = store.Find("branches", "id", q["locationId"].ToString());
            if (branch == null)
                return Reply.Fail(400, "Please select a branch.");
            if (!TryDate(q["startDate"], out var start) || !TryDate(q["enddate"], out var end))
                return Reply.Fail(400, "Please enter a valid date range.");
            var companyId = Int(q["companyId"]);
            var rows = new JsonArray();
            foreach (var o in store.Rows("orders").Where(o => Store.Same(o["branchId"], branch["id"]) && (companyId == 0 || Int(o["companyId"]) == companyId)
                && TryDate(o["orderDate"]?.ToString(), out var d) && d >= start.Date && d <= end.Date))
            {
                rows.Add(new JsonObject
                {
                    ["orderId"] = Int(o["id"]),
                    ["customerName"] = store.Find("companies", "id", Int(o["companyId"]))?["name"]?.ToString(),
                    ["branch"] = branch["name"]?.ToString(),
                    ["departmentName"] = store.Find("departments", "id", Int(o["departmentId"]))?["name"]?.ToString(),
                    ["orderDate"] = o["orderDate"]?.ToString(),
                    ["startTime"] = o["startTime"]?.ToString(),
                    ["containersCount"] = Containers(o).Sum(c => Int(c["noOfContainer"])),
                    ["note"] = o["note"]?.ToString(),
                    ["dispatchNote"] = o["dispatchNote"]?.ToString(),
                    ["orderStatusID"] = Array.IndexOf(Statuses, o["status"]?.ToString()),
                });
            }
            return Reply.Ok(new JsonObject { ["dispatches"] = rows, ["totalCount"] = rows.Count, ["branchName"] = branch["name"]?.ToString() });
        });

        // The branch's active employees for the order; those already offered it come ticked with
        // what they were offered (jobTypeId 2 = Solo, 1 = Team).
        app.MapGet("/api/GetUnAssignedEmployee", (HttpContext ctx) =>
        {
            if (store.User(ctx) == null)
                return Reply.Unauthorized();
            var order = store.Find("orders", "id", ctx.Request.Query["orderId"].ToString());
            if (order == null)
                return Reply.Fail(400, "Unknown order.");
            var search = ctx.Request.Query["SearchValue"].ToString();
            var rows = new JsonArray();
            foreach (var e in store.Rows("users").Where(u => u["role"]?.ToString() == "Employee" && (bool?)u["isActive"] != false
                && Store.Same(u["branchId"], order["branchId"]) && FullName(u).Contains(search, StringComparison.OrdinalIgnoreCase)))
            {
                var a = Assignment(store, order, e["id"]);
                rows.Add(new JsonObject
                {
                    ["employeeID"] = Int(e["id"]),
                    ["fullName"] = FullName(e),
                    ["email"] = e["email"]?.ToString(),
                    ["phone"] = e["phone"]?.ToString(),
                    ["userName"] = e["userName"]?.ToString(),
                    ["locationID"] = Int(order["branchId"]),
                    ["location"] = store.Find("branches", "id", Int(order["branchId"]))?["name"]?.ToString(),
                    ["isRequestSent"] = a != null,
                    ["containerId"] = Int(a?["companyContainerId"]),
                    ["containerCount"] = Int(a?["count"]),
                    ["jobTypeId"] = a?["type"]?.ToString() == "Solo" ? 2 : 1,
                    ["employeeNote"] = a?["note"]?.ToString(),
                });
            }
            return Reply.Ok(rows);
        });

        // The order's containers; value is the customer's container id.
        app.MapGet("/api/GetContainersByOrderId", (HttpContext ctx) =>
        {
            if (store.User(ctx) == null)
                return Reply.Unauthorized();
            var order = store.Find("orders", "id", ctx.Request.Query["orderId"].ToString());
            if (order == null)
                return Reply.Fail(400, "Unknown order.");
            var containers = new JsonArray();
            foreach (var c in Containers(order).Select(c => store.Find("companyContainers", "id", Int(c["companyContainerId"]))).Where(c => c != null).DistinctBy(c => Int(c["id"])))
                containers.Add(new JsonObject { ["text"] = c["name"]?.ToString(), ["value"] = c["id"]?.ToString() });
            return Reply.Ok(new JsonObject
            {
                ["containers"] = containers,
                ["totalContainers"] = Containers(order).Sum(c => Int(c["noOfContainer"])),
                ["note"] = order["note"]?.ToString(),
                ["customerName"] = store.Find("companies", "id", Int(order["companyId"]))?["name"]?.ToString(),
            });
        });

        // Offers the order to each employee sent ([{id, containerId, count, type, note}]); an offer
        // that stands is updated, a declined one offered again.
        app.MapPost("/api/SendOrderRequestToEmployee", async (HttpContext ctx) =>
        {
            if (store.User(ctx) == null)
                return Reply.Unauthorized();
            var order = store.Find("orders", "id", ctx.Request.Query["orderId"].ToString());
            if (order == null)
                return Reply.Fail(400, "Unknown order.");
            if (await Reply.Body(ctx.Request) is not JsonArray list || list.Count == 0)
                return Reply.Fail(400, "Please select at least one employee.");
            foreach (var item in list)
            {
                var employee = store.Find("users", "id", Int(item.Get("id")));
                if (employee?["role"]?.ToString() != "Employee")
                    return Reply.Fail(400, "Unknown employee.");
                if (!Containers(order).Any(c => Int(c["companyContainerId"]) == Int(item.Get("containerId"))))
                    return Reply.Fail(400, "The container is not on this order.");
                if (Int(item.Get("count")) < 1)
                    return Reply.Fail(400, "Please enter a container count of at least 1.");
            }
            lock (store.Lock)
            {
                foreach (var item in list)
                {
                    var a = store.Rows("orderAssignments").FirstOrDefault(r => Store.Same(r["orderId"], order["id"]) && Store.Same(r["employeeId"], item.Get("id")));
                    if (a == null)
                        store.Table("orderAssignments").Add(a = new JsonObject { ["id"] = store.NextId("orderAssignments"), ["orderId"] = Int(order["id"]), ["employeeId"] = Int(item.Get("id")), ["status"] = "Offered" });
                    else if (a["status"]?.ToString() == "Declined")
                        a["status"] = "Offered";
                    a["companyContainerId"] = Int(item.Get("containerId"));
                    a["count"] = Int(item.Get("count"));
                    a["type"] = item.Str("type") == "Solo" ? "Solo" : "Team";
                    a["note"] = item.Str("note") ?? "";
                }
                SetStatus(store, order);
            }
            return Reply.Ok(true, "The order request has been sent.");
        });

        app.MapGet("/api/GetAssignEmployeesByOrderId", (HttpContext ctx) =>
        {
            if (store.User(ctx) == null)
                return Reply.Unauthorized();
            var order = store.Find("orders", "id", ctx.Request.Query["orderId"].ToString());
            if (order == null)
                return Reply.Fail(400, "Unknown order.");
            var rows = new JsonArray();
            foreach (var a in store.Rows("orderAssignments").Where(r => Store.Same(r["orderId"], order["id"])))
                rows.Add(new JsonObject
                {
                    ["employeeId"] = Int(a["employeeId"]),
                    ["employeeName"] = FullName(store.Find("users", "id", Int(a["employeeId"]))),
                    ["orderAssignmentRequestID"] = Int(a["id"]),
                    ["orderRequestStatus"] = Array.IndexOf(RequestStatuses, a["status"]?.ToString()),
                    ["checkOutOrder"] = store.Rows("checkIns").Any(c => Store.Same(c["orderId"], order["id"]) && Store.Same(c["employeeId"], a["employeeId"]) && (bool?)c["isCheckOut"] == true) ? 1 : 0,
                });
            return Reply.Ok(rows);
        });

        app.MapPost("/api/DeleteOrderAssignmentRequest", (HttpContext ctx) =>
        {
            if (store.User(ctx) == null)
                return Reply.Unauthorized();
            var q = ctx.Request.Query;
            var a = store.Find("orderAssignments", "id", q["orderAssignmentRequestId"].ToString());
            if (a == null || !Store.Same(a["orderId"], q["orderId"].ToString()) || !Store.Same(a["employeeId"], q["employeeId"].ToString()))
                return Reply.Fail(400, "Unknown assignment.");
            lock (store.Lock)
            {
                store.Table("orderAssignments").Remove(a);
                SetStatus(store, store.Find("orders", "id", Int(a["orderId"])));
            }
            return Reply.Ok(true, "The employee has been removed from the order.");
        });

        app.MapGet("/api/GetOrderedMail", (HttpContext ctx) =>
        {
            if (store.User(ctx) == null)
                return Reply.Unauthorized();
            var order = store.Find("orders", "id", ctx.Request.Query["orderId"].ToString());
            var company = order == null ? null : store.Find("companies", "id", Int(order["companyId"]));
            if (company == null)
                return Reply.Fail(400, "Unknown order.");
            return Reply.Ok(new JsonObject
            {
                ["companyID"] = Int(company["id"]),
                ["name"] = company["name"]?.ToString(),
                ["emailto"] = company["emailTo"]?.ToString(),
                ["emailcc"] = company["emailCc"]?.ToString(),
            });
        });

        // Mails the order's dispatch (who works it) to the addresses the popup holds.
        app.MapPost("/api/SendCustomerMail", async (HttpContext ctx) =>
        {
            if (store.User(ctx) == null)
                return Reply.Unauthorized();
            var body = await Reply.Body(ctx.Request);
            var order = store.Find("orders", "id", Int(body.Get("orderid")));
            if (order == null)
                return Reply.Fail(400, "Unknown order.");
            var to = body.Str("emailto")?.Trim();
            if (string.IsNullOrEmpty(to) || !to.Contains('@'))
                return Reply.Fail(400, "Please enter a valid To address.");
            var names = store.Rows("orderAssignments").Where(a => Store.Same(a["orderId"], order["id"]) && a["status"]?.ToString() == "Accepted")
                .Select(a => FullName(store.Find("users", "id", Int(a["employeeId"]))));
            var cc = body.Str("emailcc");
            store.Send($"[mail] to {to}{(string.IsNullOrWhiteSpace(cc) ? "" : " cc " + cc)}: dispatch of order {order["id"]} on {order["orderDate"]} at {order["startTime"]}: {(names.Any() ? string.Join(", ", names) : "nobody has accepted it yet")}");
            return Reply.Ok(new JsonObject { ["culture"] = "en-US" }, "The mail has been sent");
        });

        app.MapGet("/api/GetBillingType", (HttpContext ctx) =>
            store.User(ctx) == null ? Reply.Unauthorized() : Reply.Ok(Options(store.Rows("billingTypes"), "name")));

        // Completed and approved orders not billed yet, of the caller's branches (or the one
        // asked for), the customer (0 = any) and the date range; searchValue matches the customer
        // or the order id.
        app.MapGet("/api/GetLoadFilteredBillingData", (HttpContext ctx) =>
        {
            var user = store.User(ctx);
            if (user == null)
                return Reply.Unauthorized();
            var q = ctx.Request.Query;
            if (!TryDate(q["startDate"], out var start) || !TryDate(q["endDate"], out var end))
                return Reply.Fail(400, "Please enter a valid date range.");
            var branches = Branches(store, user).Select(b => Int(b["id"])).Where(id => Int(q["locationId"]) == 0 || id == Int(q["locationId"])).ToList();
            var search = q["searchValue"].ToString();
            var rows = new JsonArray();
            foreach (var o in store.Rows("orders").Where(o => o["status"]?.ToString() is "Completed" or "Approved" && branches.Contains(Int(o["branchId"]))
                && (Int(q["companyId"]) == 0 || Int(o["companyId"]) == Int(q["companyId"]))
                && TryDate(o["orderDate"]?.ToString(), out var d) && d >= start.Date && d <= end.Date))
            {
                var company = store.Find("companies", "id", Int(o["companyId"]))?["name"]?.ToString() ?? "";
                if (search != "" && !company.Contains(search, StringComparison.OrdinalIgnoreCase) && o["id"]?.ToString() != search)
                    continue;
                rows.Add(new JsonObject
                {
                    ["orderID"] = Int(o["id"]),
                    ["companyID"] = Int(o["companyId"]),
                    ["company"] = company,
                    ["containers"] = Containers(o).Sum(c => Int(c["noOfContainer"])),
                    ["status"] = o["status"]?.ToString(),
                    ["billingType"] = "Unload",
                    ["startTime"] = o["startTime"]?.ToString(),
                    ["endTime"] = o["endTime"]?.ToString(),
                    ["orderDate"] = o["orderDate"]?.ToString(),
                    ["locationID"] = Int(o["branchId"]),
                    ["departmentName"] = store.Find("departments", "id", Int(o["departmentId"]))?["name"]?.ToString(),
                    ["isBillable"] = (bool?)o["isBillable"] ?? false,
                    ["isPayable"] = (bool?)o["isPayable"] ?? false,
                });
            }
            return Reply.Ok(rows);
        });

        app.MapPost("/api/UpdateBillableByID", (HttpContext ctx) => Tick(store, ctx, "isBillable"));
        app.MapPost("/api/UpdatePayableByID", (HttpContext ctx) => Tick(store, ctx, "isPayable"));

        // Bills the orders sent ([{orderId, customerId}]): each must be a billable, completed or
        // approved order of that customer.
        app.MapPost("/api/ProcessBill", async (HttpContext ctx) =>
        {
            if (store.User(ctx) == null)
                return Reply.Unauthorized();
            if (await Reply.Body(ctx.Request) is not JsonArray list || list.Count == 0)
                return Reply.Fail(400, "Please select the orders to bill.");
            var orders = list.Select(i => store.Find("orders", "id", Int(i.Get("orderId")))).ToList();
            for (var i = 0; i < list.Count; i++)
            {
                if (orders[i] == null || Int(orders[i]["companyId"]) != Int(list[i].Get("customerId")))
                    return Reply.Fail(400, $"Unknown order {list[i].Str("orderId")}.");
                if ((bool?)orders[i]["isBillable"] != true || orders[i]["status"]?.ToString() is not ("Completed" or "Approved"))
                    return Reply.Fail(400, $"Order {orders[i]["id"]} cannot be billed.");
            }
            lock (store.Lock)
                orders.ForEach(o => o["status"] = "Billed");
            return Reply.Ok(new JsonArray(orders.Select(o => (JsonNode)Int(o["id"])).ToArray()), $"The bill has been processed for {orders.Count} order(s)");
        });
    }

    static IResult Tick(Store store, HttpContext ctx, string field)
    {
        if (store.User(ctx) == null)
            return Reply.Unauthorized();
        var order = store.Find("orders", "id", ctx.Request.Query["orderId"].ToString());
        if (order == null)
            return Reply.Fail(400, "Unknown order.");
        if (!bool.TryParse(ctx.Request.Query[field], out var value))
            return Reply.Fail(400, $"Please send {field} as true or false.");
        lock (store.Lock)
            order[field] = value;
        return Reply.Ok(value);
    }

    /// <summary>An order's status from its offers, while nobody has started it.</summary>
    static void SetStatus(Store store, JsonObject order)
    {
        if (order?["status"]?.ToString() is not ("Unassigned" or "Unaccepted" or "Accepted"))
            return;
        var offers = store.Rows("orderAssignments").Where(a => Store.Same(a["orderId"], order["id"])).ToList();
        order["status"] = offers.Any(a => a["status"]?.ToString() == "Accepted") ? "Accepted" : offers.Count > 0 ? "Unaccepted" : "Unassigned";
    }

    static IEnumerable<JsonObject> Branches(Store store, JsonObject user) =>
        user["role"]?.ToString() == "Admin"
            ? store.Rows("branches").Where(b => (user["branchIds"] as JsonArray ?? new JsonArray()).Any(id => Store.Same(id, b["id"])))
            : store.Rows("branches");

    static JsonObject Assignment(Store store, JsonObject order, JsonNode employeeId) =>
        store.Rows("orderAssignments").FirstOrDefault(a => Store.Same(a["orderId"], order["id"]) && Store.Same(a["employeeId"], employeeId) && a["status"]?.ToString() != "Declined");

    static IEnumerable<JsonObject> Containers(JsonObject order) => (order["containers"] as JsonArray ?? new JsonArray()).OfType<JsonObject>();

    static JsonArray Options(IEnumerable<JsonObject> rows, string textField) =>
        new(rows.Select(r => (JsonNode)new JsonObject { ["text"] = r[textField]?.ToString(), ["value"] = r["id"]?.ToString() }).ToArray());

    static string FullName(JsonObject user) => $"{user?["firstName"]} {user?["lastName"]}".Trim();

    static int Int(object value) => int.TryParse(value?.ToString(), out var i) ? i : 0;

    /// <summary>A date the app sends in its culture's format (with or without the time), or a seed date.</summary>
    static bool TryDate(string text, out DateTime date)
    {
        var ok = DateTime.TryParseExact(text, "MM/dd/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out date)
            || DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out date)
            || DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out date);
        date = date.Date;
        return ok;
    }
}
