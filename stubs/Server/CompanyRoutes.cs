// Stand-in for the app's REST backend: the company's (and executive's) side of the orders. The
// dashboard's lists and tiles, the employees on an order, delete, approve, add a container, the
// customer filter, the customer-order list, create and edit an order, and the order view (its
// container items, a line's detail, edit, approve, images, force-complete).
//
// A container item is one physical container of an order's container line: the check-ins that
// share the line (orderContainerId) and a container number. Its id (orderContainerItemId) is the id
// of its first check-in. It is in progress while a check-in is open, completed once all are
// checked out, approved once all are approved. A line's containers not checked in yet show as
// items with id 0.
using System.Globalization;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace BELVEVAN.Server;

public static class CompanyRoutes
{
    static readonly string[] Statuses = ["Unassigned", "Unaccepted", "Accepted", "In-Progress", "Completed", "Approved", "Billed"];
    static readonly string[] Open = ["Unassigned", "Unaccepted", "Accepted"];

    public static void Map(WebApplication app, Store store)
    {
        app.MapGet("/api/GetInprocessOrders", (HttpContext ctx) => List(store, ctx, orders =>
            new { summaryDetails = Summary(store, orders), orders = Items(store, orders).Where(i => i.InProgress).Select(i => ItemRow(store, i)) }));

        app.MapGet("/api/GetCompletedOrders", (HttpContext ctx) => List(store, ctx, orders =>
            new { summaryDetails = Summary(store, orders), orders = Items(store, orders).Where(i => i.Completed && !i.Approved).Select(i => ItemRow(store, i)) }));

        // The approvals: every checked-out container, approved or not.
        app.MapGet("/api/GetApprovedOrdersUpdated", (HttpContext ctx) => List(store, ctx, orders =>
            new { summaryDetails = Summary(store, orders), orders = Items(store, orders).Where(i => i.Completed).Select(i => ItemRow(store, i)) }));

        app.MapGet("/api/GetOrderIndexData", (HttpContext ctx) => List(store, ctx, orders => orders.Select(o => new
        {
            orderID = (int)o["id"], status = Str(o, "status"), companyName = Name(store, "companies", o["companyId"]), companyID = (int)o["companyId"],
            departmentName = Name(store, "departments", o["departmentId"]), orderDate = Str(o, "orderDate"),
            startTime = Str(o, "startTime"), endTime = Str(o, "endTime"), locationID = (int?)o["branchId"] ?? 0,
        })));

        app.MapGet("/api/GetAllExecutiveCompanies", (HttpContext ctx) =>
        {
            var user = store.User(ctx);
            if (user == null)
                return Reply.Unauthorized();
            var list = new List<object> { new { text = "All Customer", value = "" } };
            list.AddRange(Companies(store, user).Select(c => new { text = Str(c, "name"), value = Str(c, "id") }));
            return Reply.Ok(Node(list));
        });

        app.MapGet("/api/GetDashboardInnerTableData", (HttpContext ctx, string orderId) => WithOrder(store, ctx, orderId, o =>
            Reply.Ok(Node(store.Rows("orderAssignments").Where(a => Store.Same(a["orderId"], o["id"]) && Str(a, "status") != "Declined").Select(a =>
            {
                var emp = store.Find("users", "id", (int)a["employeeId"]);
                // The employee's open check-in, else his first one.
                var ci = CheckIns(store, o).Where(c => Store.Same(c["employeeId"], a["employeeId"])).OrderBy(c => (bool?)c["isCheckOut"] == true).ThenBy(c => (int)c["id"]).FirstOrDefault();
                return new
                {
                    employeeID = (int)a["employeeId"], fullName = $"{Str(emp, "firstName")} {Str(emp, "lastName")}", email = Str(emp, "email"), phone = Str(emp, "phone"),
                    employeeStatus = ci == null ? Str(a, "status") : (bool?)ci["isCheckOut"] == true ? "Checked-Out" : "Checked-In",
                    checkInTime = ci == null ? "" : Time(Str(ci, "startTime")).ToString("h:mm tt", CultureInfo.InvariantCulture),
                    checkInDateTime = ci == null ? default : Time(Str(ci, "startTime")),
                };
            })))));

        app.MapPost("/api/DeleteOrderByCustomer", (HttpContext ctx, string orderId) => WithOrder(store, ctx, orderId, o =>
        {
            if (!Open.Contains(Str(o, "status")))
                return Reply.Fail(400, "This order can no longer be deleted.");
            lock (store.Lock)
            {
                store.Table("orders").Remove(o);
                foreach (var a in store.Rows("orderAssignments").Where(a => Store.Same(a["orderId"], o["id"])).ToList())
                    store.Table("orderAssignments").Remove(a);
            }
            return Reply.Ok(true, "The order has been deleted.");
        }));

        app.MapPost("/api/ApproveOrder", (HttpContext ctx, string orderId) => WithOrder(store, ctx, orderId, o =>
        {
            if (Str(o, "status") != "Completed")
                return No("Only a completed order can be approved.");
            lock (store.Lock)
            {
                foreach (var c in CheckIns(store, o))
                    c["isApproved"] = true;
                o["status"] = "Approved";
            }
            return Reply.Ok(1, "The order has been approved.");
        }));

        app.MapGet("/api/AddContainer", (HttpContext ctx, string orderId) => WithOrder(store, ctx, orderId, o =>
            Reply.Ok(Node(new
            {
                orderID = (int)o["id"], companyContainerID = 0, count = 0, departmentID = (int?)o["departmentId"] ?? 0,
                containerList = Pick(store, "companyContainers", o["companyId"], true), departmentList = Pick(store, "departments", o["companyId"], false),
            }))));

        app.MapPost("/api/AddContainer", async (HttpContext ctx) =>
        {
            var body = await Reply.Body(ctx.Request);
            return WithOrder(store, ctx, body.Str("OrderID"), o =>
            {
                if (Str(o, "status") is not ("Accepted" or "In-Progress"))
                    return Reply.Fail(400, "Containers can only be added to an accepted or in-progress order.");
                var error = Line(store, o, body.Str("CompanyContainerID"), body.Str("DepartmentID"), body.Str("Count"), out var cc, out var dept, out var count);
                if (error != null)
                    return Reply.Fail(400, error);
                lock (store.Lock)
                    AddLine(store, (JsonArray)o["containers"], cc, dept, count, 0);
                return Reply.Ok(true, "The container has been added to the order.");
            });
        });

        // The form of a new order: the caller's customers, and the lists of the only one.
        app.MapGet("/api/AddOrder", (HttpContext ctx) =>
        {
            var user = store.User(ctx);
            if (user == null)
                return Reply.Unauthorized();
            var companies = Companies(store, user).ToList();
            var one = companies.Count == 1 ? companies[0]["id"] : -1;
            return Reply.Ok(Node(new
            {
                departmentList = Pick(store, "departments", one, false), companyContainersList = Pick(store, "companyContainers", one, false),
                companiesList = companies.Select(c => new { text = Str(c, "name"), value = (int)c["id"] }),
                orderData = new { orderID = 0, locationID = companies.Count == 1 ? (int?)companies[0]["branchId"] ?? 0 : 0, items = Array.Empty<object>() },
            }));
        });

        app.MapGet("/api/EditOrder", (HttpContext ctx, string orderId) => WithOrder(store, ctx, orderId, o =>
        {
            if (!Open.Contains(Str(o, "status")))
                return Reply.Fail(400, "This order can no longer be edited.");
            return Reply.Ok(Node(new
            {
                departmentList = Pick(store, "departments", o["companyId"], false), companyContainersList = Pick(store, "companyContainers", o["companyId"], false),
                companiesList = Companies(store, store.User(ctx)).Select(c => new { text = Str(c, "name"), value = (int)c["id"] }),
                orderData = new
                {
                    orderID = (int)o["id"], orderDate = Day(Str(o, "orderDate")), companyID = (int)o["companyId"], companyName = Name(store, "companies", o["companyId"]),
                    departmentID = (int?)o["departmentId"] ?? 0, departmentName = Name(store, "departments", o["departmentId"]),
                    startTime = Str(o, "startTime"), endTime = Str(o, "endTime"), note = Str(o, "note"), locationID = (int?)o["branchId"] ?? 0,
                    locations = store.Rows("branches").Select(b => new { text = Str(b, "name"), value = Str(b, "id") }),
                    items = ((JsonArray)o["containers"]).OfType<JsonObject>().Select(c => new
                    {
                        orderID = (int)o["id"], orderContainerID = (int)c["id"], companyContainerID = (int)c["companyContainerId"],
                        companyContainer = Name(store, "companyContainers", c["companyContainerId"]), containerDepartmentID = (int?)c["departmentId"] ?? 0,
                        containerDepartment = Name(store, "departments", c["departmentId"]), count = (int)c["noOfContainer"], pieces = 0,
                    }),
                },
            }));
        }));

        app.MapPost("/api/SaveOrder", async (HttpContext ctx) =>
        {
            var user = store.User(ctx);
            if (user == null)
                return Reply.Unauthorized();
            var order = new JsonObject { ["status"] = "Unassigned", ["containers"] = new JsonArray() };
            var error = Fill(store, user, order, await Reply.Body(ctx.Request));
            if (error != null)
                return Reply.Fail(400, error);
            lock (store.Lock)
            {
                order["id"] = store.NextId("orders");
                store.Table("orders").Add(order);
            }
            return Reply.Ok((int)order["id"], "Order created successfully.");
        });

        app.MapPost("/api/EditOrder", async (HttpContext ctx) =>
        {
            var body = await Reply.Body(ctx.Request);
            return WithOrder(store, ctx, body.Str("OrderID"), o =>
            {
                if (!Open.Contains(Str(o, "status")))
                    return Reply.Fail(400, "This order can no longer be edited.");
                var copy = (JsonObject)o.DeepClone();
                var error = Fill(store, store.User(ctx), copy, body);
                if (error != null)
                    return Reply.Fail(400, error);
                lock (store.Lock)
                    foreach (var key in new[] { "companyId", "departmentId", "branchId", "orderDate", "startTime", "endTime", "note", "containers" })
                        o[key] = copy[key]?.DeepClone();
                return Reply.Ok((int)o["id"], "Order updated successfully.");
            });
        });

        app.MapGet("/api/GetCompanyContainers", (HttpContext ctx, string companyId) => WithCompany(store, ctx, companyId, c => Pick(store, "companyContainers", c["id"], false)));
        app.MapGet("/api/GetCompanyDepartmentes", (HttpContext ctx, string companyId) => WithCompany(store, ctx, companyId, c => Pick(store, "departments", c["id"], false)));

        // searchValue keeps the items whose container number holds it (the ones not checked in yet have none).
        app.MapGet("/api/GetViewScreenData", (HttpContext ctx, string orderId, string searchValue) => WithOrder(store, ctx, orderId, o =>
        {
            var dept = store.Find("departments", "id", (int?)o["departmentId"] ?? 0);
            var rows = new List<object>();
            var key = searchValue?.Trim() ?? "";
            foreach (var line in ((JsonArray)o["containers"]).OfType<JsonObject>())
            {
                var items = Items(store, [o]).Where(i => i.Line == line).ToList();
                rows.AddRange(items.Where(i => i.Number.Contains(key, StringComparison.OrdinalIgnoreCase)).Select(i => ItemRow(store, i)));
                for (var n = items.Count; n < ((int?)line["noOfContainer"] ?? 0) && key == ""; n++)
                    rows.Add(ItemRow(store, new Item(o, line, "", [])));
            }
            return Reply.Ok(Node(new
            {
                orderData = new
                {
                    customer = Name(store, "companies", o["companyId"]), department = Str(dept, "name"), orderDate = Str(o, "orderDate"),
                    fullAddress = dept == null ? "" : $"{Str(dept, "street")}, {Str(dept, "city")}, {Str(dept, "state")} {Str(dept, "postalCode")}, {Str(dept, "country")}",
                    startTime = Str(o, "startTime"), endTime = Str(o, "endTime"), status = Str(o, "status"),
                },
                containerDetails = rows,
            }));
        }));

        app.MapGet("/api/GetViewOrderInnerData", (HttpContext ctx, string orderId, string orderContainerItemId) => WithItem(store, ctx, orderId, orderContainerItemId, true, i =>
            Reply.Ok(Node(i.CheckIns.Select(c =>
            {
                var emp = store.Find("users", "id", (int?)c["employeeId"] ?? 0);
                var job = store.Rows("orderAssignments").FirstOrDefault(a => Store.Same(a["orderId"], i.Order["id"]) && Store.Same(a["employeeId"], c["employeeId"]));
                var images = ((c["images"] as JsonArray) ?? []).Count;
                // A check-in's photos are approved with it (isApproved).
                var approved = (bool?)c["isApproved"] == true ? images : 0;
                return new
                {
                    employeeName = $"{Str(emp, "firstName")} {Str(emp, "lastName")}", sku = Str(c, "sku"), pieces = Str(c, "pieces"), weight = Str(c, "weight"),
                    pallet = Str(c, "pallet"), payType = PayType(store, i, c), waitTime = Str(c, "waitTime"), note = Str(c, "note"),
                    orderContainerItemID = i.Id.ToString(), orderCheckInID = Str(c, "id"), imageCount = images, approvedImageCount = approved,
                    modifiedBy = Str(c, "modifiedBy") ?? $"{Str(emp, "firstName")} {Str(emp, "lastName")}", modifiedDate = Str(c, "modifiedDate") ?? Str(c, "endTime") ?? "",
                    isAssignedByAdmin = false, jobType = Str(job, "type"),
                };
            })))));

        app.MapGet("/api/GetCompletedOrderDetails", (HttpContext ctx, string orderId, string orderContainerItemId) => WithItem(store, ctx, orderId, orderContainerItemId, false, i =>
        {
            var c = i.CheckIns[0];
            var start = Time(Str(c, "startTime"));
            var end = c["endTime"] == null ? DateTime.Now : Time(Str(c, "endTime"));
            return Reply.Ok(Node(new
            {
                orderDetails = new
                {
                    containerNumber = i.Number, sku = Str(c, "sku"), pieces = Str(c, "pieces"), weight = Str(c, "weight"), pallet = Str(c, "pallet"), foot = double.TryParse(Str(c, "foot"), CultureInfo.InvariantCulture, out var foot) ? foot : 0,
                    waitTime = Str(c, "waitTime"), note = Str(c, "note"), startTime = start, endTime = end,
                    checkInDate = start.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture), checkOutDate = end.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture),
                    orderContainerItemID = i.Id.ToString(), orderCheckInID = Str(c, "id"), isApproved = i.Approved,
                    companyContainerID = Str(c, "companyContainerId") ?? Str(i.Line, "companyContainerId"), containerDepartmentID = Str(c, "departmentId") ?? Str(i.Line, "departmentId"),
                    payType = PayType(store, i, c),
                },
                containersList = Pick(store, "companyContainers", i.Order["companyId"], true), departmentsList = Pick(store, "departments", i.Order["companyId"], false),
                orderStatusID = Array.IndexOf(Statuses, Str(i.Order, "status")) + 1,
            }));
        }));

        app.MapPost("/api/UpdateContainerItem", async (HttpContext ctx) =>
        {
            var body = await Reply.Body(ctx.Request);
            return WithItem(store, ctx, body.Str("OrderID"), body.Str("OrderContainerItemID"), false, i =>
            {
                var c = i.CheckIns.FirstOrDefault(x => Store.Same(x["id"], body.Str("OrderCheckInID")));
                var number = body.Str("ContainerNumber")?.Trim();
                DateTime.TryParse(body.Str("StartTime"), CultureInfo.InvariantCulture, out var start);
                DateTime.TryParse(body.Str("EndTime"), CultureInfo.InvariantCulture, out var end);
                if (c == null)
                    return Reply.Fail(400, "Unknown line.");
                if (string.IsNullOrEmpty(number))
                    return Reply.Fail(400, "Please enter the container number.");
                if (Line(store, i.Order, body.Str("CompanyContainerID"), body.Str("ContainerDepartmentID"), "1", out var cc, out var dept, out _) is { } error)
                    return Reply.Fail(400, error);
                if (end < start)
                    return Reply.Fail(400, "The check-out time must be after the check-in time.");
                lock (store.Lock)
                {
                    foreach (var x in i.CheckIns)
                        x["containerNumber"] = number;
                    foreach (var key in new[] { "Sku", "Pieces", "Weight", "Pallet", "Foot", "WaitTime" })
                        c[char.ToLower(key[0]) + key[1..]] = double.TryParse(body.Str(key), CultureInfo.InvariantCulture, out var v) ? v : 0;
                    c["note"] = body.Str("Note");
                    c["startTime"] = start.ToString("MM/dd/yyyy HH:mm", CultureInfo.InvariantCulture);
                    if (c["endTime"] != null)
                        c["endTime"] = end.ToString("MM/dd/yyyy HH:mm", CultureInfo.InvariantCulture);
                    c["companyContainerId"] = (int)cc["id"];
                    c["departmentId"] = (int)dept["id"];
                    c["modifiedBy"] = $"{Str(store.User(ctx), "firstName")} {Str(store.User(ctx), "lastName")}";
                    c["modifiedDate"] = DateTime.Now.ToString("MM/dd/yyyy HH:mm", CultureInfo.InvariantCulture);
                }
                return Reply.Ok(true, "The container has been updated.");
            });
        });

        app.MapPost("/api/ApproveOrderContainerItem", (HttpContext ctx, string orderId, string orderContainerItemId) => WithItem(store, ctx, orderId, orderContainerItemId, false, i =>
        {
            if (!i.Completed)
                return No("The container is not checked out yet.");
            lock (store.Lock)
            {
                foreach (var c in i.CheckIns)
                    c["isApproved"] = true;
                if (Str(i.Order, "status") == "Completed" && Items(store, [i.Order]).All(x => x.Approved))
                    i.Order["status"] = "Approved";
            }
            return Reply.Ok(1, "The container has been approved.");
        }));

        app.MapGet("/api/GetOrderContainerItemImages", (HttpContext ctx, string orderCheckInID) =>
        {
            var user = store.User(ctx);
            if (user == null)
                return Reply.Unauthorized();
            var c = store.Find("checkIns", "id", orderCheckInID ?? "");
            var o = c == null ? null : store.Find("orders", "id", (int)c["orderId"]);
            if (o == null || !Companies(store, user).Any(x => Store.Same(x["id"], o["companyId"])))
                return Reply.Fail(400, "Unknown line.");
            var n = 0;
            return Reply.Ok(Node(((c["images"] as JsonArray) ?? []).Select(u => new { orderImageID = ++n, image = u?.ToString(), isApproved = (bool?)c["isApproved"] == true })));
        });

        app.MapPost("/api/CompleteOrder", (HttpContext ctx, string orderId) => WithOrder(store, ctx, orderId, o =>
        {
            if (Str(o, "status") != "In-Progress")
                return No("Only an order in progress can be completed.");
            lock (store.Lock)
            {
                foreach (var c in CheckIns(store, o).Where(c => (bool?)c["isCheckOut"] != true))
                {
                    c["isCheckOut"] = true;
                    c["endTime"] = DateTime.Now.ToString("MM/dd/yyyy HH:mm", CultureInfo.InvariantCulture);
                }
                o["status"] = "Completed";
            }
            return Reply.Ok(1, "The order has been completed.");
        }));
    }

    sealed record Item(JsonObject Order, JsonObject Line, string Number, List<JsonObject> CheckIns)
    {
        public int Id => CheckIns.Count == 0 ? 0 : (int)CheckIns[0]["id"];
        public bool InProgress => CheckIns.Any(c => (bool?)c["isCheckOut"] != true);
        public bool Completed => CheckIns.Count > 0 && !InProgress;
        public bool Approved => Completed && CheckIns.All(c => (bool?)c["isApproved"] == true);
    }

    static string Str(JsonNode node, string key) => node?[key]?.ToString();

    /// <summary>A refusal where the app reads data as a number.</summary>
    static IResult No(string message) => Results.Json(new JsonObject { ["code"] = 400, ["message"] = message, ["data"] = 0 });

    static JsonNode Node(object value) => JsonSerializer.SerializeToNode(value);

    static string Name(Store store, string table, JsonNode id) => Str(store.Find(table, "id", id?.ToString() ?? ""), "name");

    static DateTime Day(string text) => DateTime.TryParseExact(text, "MM/dd/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out var d) ? d : DateTime.MinValue;

    static DateTime Time(string text) => DateTime.TryParseExact(text, "MM/dd/yyyy HH:mm", CultureInfo.InvariantCulture, DateTimeStyles.None, out var d) ? d : DateTime.MinValue;

    /// <summary>The customers the caller may see: a company admin its own, an executive theirs, an admin its branches', a super admin all.</summary>
    static IEnumerable<JsonObject> Companies(Store store, JsonObject user) => store.Rows("companies").Where(c => Str(user, "role") switch
    {
        "Company" => Store.Same(user["companyId"], c["id"]),
        "Executive" => (user["companyIds"] as JsonArray ?? []).Any(id => Store.Same(id, c["id"])),
        "Admin" => (user["branchIds"] as JsonArray ?? []).Any(id => Store.Same(id, c["branchId"])),
        "SuperAdmin" => true,
        _ => false,
    });

    /// <summary>A {text, value} list of a company's containers or departments.</summary>
    static IEnumerable<object> Pick(Store store, string table, JsonNode companyId, bool textValue) =>
        store.Rows(table).Where(r => Store.Same(r["companyId"], companyId)).Select(r => textValue
            ? (object)new { text = Str(r, "name"), value = Str(r, "id") } : new { text = Str(r, "name"), value = (int)r["id"] });

    /// <summary>The orders the query asks for (dates, customer, branch, search words), as a reply built by <paramref name="reply"/>.</summary>
    /// <summary>GET /api/GetDashboardData for a company or an executive (EmployeeRoutes maps the route for every role).</summary>
    public static IResult Dashboard(Store store, HttpContext ctx) => List(store, ctx, orders =>
        new { summaryDetails = Summary(store, orders), orders = orders.Select(o => DashboardRow(store, o)) });

    static IResult List(Store store, HttpContext ctx, Func<List<JsonObject>, object> reply)
    {
        var user = store.User(ctx);
        if (user == null)
            return Reply.Unauthorized();
        var q = new Dictionary<string, string>(ctx.Request.Query.Select(p => KeyValuePair.Create(p.Key, p.Value.ToString())), StringComparer.OrdinalIgnoreCase);
        var from = Day(q.GetValueOrDefault("startDate"));
        var to = Day(q.GetValueOrDefault("endDate"));
        if (from == DateTime.MinValue || to == DateTime.MinValue)
            return Reply.Fail(400, "Please enter a valid date range.");
        var company = q.GetValueOrDefault("companyId") is { Length: > 0 } c && c != "0" ? c : null;
        var branch = q.GetValueOrDefault("LocationID") is { Length: > 0 } b && b != "0" ? b : null;
        var search = q.GetValueOrDefault("searchValue")?.Trim() ?? "";
        var ids = Companies(store, user).Select(x => Str(x, "id")).ToHashSet();
        var orders = store.Rows("orders").Where(o => ids.Contains(Str(o, "companyId")) && (company == null || Store.Same(o["companyId"], company))
            && (branch == null || Store.Same(o["branchId"], branch)) && Day(Str(o, "orderDate")) >= from && Day(Str(o, "orderDate")) <= to
            && (search == "" || new[] { Name(store, "companies", o["companyId"]), Name(store, "departments", o["departmentId"]), Str(o, "status"), Str(o, "id") }
                .Any(t => t?.Contains(search, StringComparison.OrdinalIgnoreCase) == true)))
            .OrderBy(o => Day(Str(o, "orderDate"))).ThenBy(o => (int)o["id"]).ToList();
        return Reply.Ok(Node(reply(orders)));
    }

    static object Summary(Store store, List<JsonObject> orders)
    {
        var items = Items(store, orders).ToList();
        return new
        {
            totalOrders = orders.Sum(o => ((JsonArray)o["containers"]).Sum(c => (int?)c["noOfContainer"] ?? 0)),
            inProgress = items.Count(i => i.InProgress), completed = items.Count(i => i.Completed && !i.Approved), approved = items.Count(i => i.Approved),
        };
    }

    static object DashboardRow(Store store, JsonObject o)
    {
        var dept = store.Find("departments", "id", (int?)o["departmentId"] ?? 0);
        return new
        {
            orderID = (int)o["id"], companyID = (int)o["companyId"], company = Name(store, "companies", o["companyId"]),
            containers = ((JsonArray)o["containers"]).Sum(c => (int?)c["noOfContainer"] ?? 0), status = Str(o, "status"),
            startTime = Str(o, "startTime"), endTime = Str(o, "endTime"), orderDate = Str(o, "orderDate"), locationID = (int?)o["branchId"] ?? 0,
            employeeID = 0, isAccepted = false, isDeleteAllowed = Open.Contains(Str(o, "status")), departmentName = Str(dept, "name"),
            departmentAddressDetails = dept == null ? null : new { street = Str(dept, "street"), city = Str(dept, "city"), state = Str(dept, "state"), postalCode = Str(dept, "postalCode"), country = Str(dept, "country") },
        };
    }

    static IEnumerable<JsonObject> CheckIns(Store store, JsonObject o) => store.Rows("checkIns").Where(c => Store.Same(c["orderId"], o["id"]));

    static IEnumerable<Item> Items(Store store, IEnumerable<JsonObject> orders) =>
        from o in orders
        from line in ((JsonArray)o["containers"]).OfType<JsonObject>()
        from g in CheckIns(store, o).Where(c => Store.Same(c["orderContainerId"], line["id"])).OrderBy(c => (int)c["id"]).GroupBy(c => Str(c, "containerNumber") ?? "")
        select new Item(o, line, g.Key, g.ToList());

    static object ItemRow(Store store, Item i)
    {
        var first = i.CheckIns.FirstOrDefault();
        var start = first == null ? Day(Str(i.Order, "orderDate")).Add(DateTime.Parse(Str(i.Order, "startTime"), CultureInfo.InvariantCulture).TimeOfDay) : Time(Str(first, "startTime"));
        var end = i.Completed ? i.CheckIns.Max(c => Time(Str(c, "endTime"))) : start;
        return new
        {
            orderID = (int)i.Order["id"], companyContainerID = (int)i.Line["companyContainerId"], companyContainer = Name(store, "companyContainers", i.Line["companyContainerId"]),
            containerNumber = i.Number, orderContainerID = (int)i.Line["id"], orderContainerItemID = i.Id,
            scheduledStartTime = start.ToString("h:mm tt", CultureInfo.InvariantCulture), scheduledEndTime = i.Completed ? end.ToString("h:mm tt", CultureInfo.InvariantCulture) : "",
            scheduledStartDateTime = start, scheduledEndDateTime = end, checkInTime = "", checkOutTime = "",
            customer = Name(store, "companies", i.Order["companyId"]), department = Name(store, "departments", i.Line["departmentId"] ?? i.Order["departmentId"]),
            containerDepartment = Name(store, "departments", i.Line["departmentId"] ?? i.Order["departmentId"]), isApproved = i.Approved,
        };
    }

    static string PayType(Store store, Item i, JsonObject c) =>
        Str(store.Find("companyContainers", "id", Str(c, "companyContainerId") ?? Str(i.Line, "companyContainerId")), "payType");

    /// <summary>Checks a container line: the customer's container and department and a count of one or more.</summary>
    static string Line(Store store, JsonObject o, string containerId, string departmentId, string countText, out JsonObject cc, out JsonObject dept, out int count)
    {
        cc = store.Rows("companyContainers").FirstOrDefault(c => Store.Same(c["id"], containerId ?? "") && Store.Same(c["companyId"], o["companyId"]));
        dept = store.Rows("departments").FirstOrDefault(d => Store.Same(d["id"], departmentId ?? "") && Store.Same(d["companyId"], o["companyId"]));
        int.TryParse(countText, out count);
        return cc == null ? "Please select a container." : dept == null ? "Please select a department." : count < 1 ? "Please enter the container count." : null;
    }

    /// <summary>Adds containers to an order: to its line of the same container and department, or as a new line.</summary>
    static void AddLine(Store store, JsonArray lines, JsonObject cc, JsonObject dept, int count, int id)
    {
        var line = lines.OfType<JsonObject>().FirstOrDefault(l => id > 0 ? (int)l["id"] == id : Store.Same(l["companyContainerId"], cc["id"]) && Store.Same(l["departmentId"], dept["id"]));
        if (line != null)
        {
            line["noOfContainer"] = id > 0 ? count : (int)line["noOfContainer"] + count;
            line["companyContainerId"] = (int)cc["id"];
            line["departmentId"] = (int)dept["id"];
            return;
        }
        var next = store.Rows("orders").SelectMany(o => ((JsonArray)o["containers"]).OfType<JsonObject>()).Concat(lines.OfType<JsonObject>()).Select(l => (int)l["id"]).DefaultIfEmpty(1000).Max() + 1;
        lines.Add(new JsonObject { ["id"] = next, ["companyContainerId"] = (int)cc["id"], ["departmentId"] = (int)dept["id"], ["noOfContainer"] = count });
    }

    /// <summary>Fills an order from the form the app sends (AddOrderRequest); returns what is wrong, or null.</summary>
    static string Fill(Store store, JsonObject user, JsonObject order, JsonNode body)
    {
        var company = Companies(store, user).FirstOrDefault(c => Store.Same(c["id"], body.Str("CompanyID") ?? ""));
        if (company == null)
            return "Please select a customer.";
        var dept = store.Rows("departments").FirstOrDefault(d => Store.Same(d["id"], body.Str("DepartmentID") ?? "") && Store.Same(d["companyId"], company["id"]));
        if (dept == null)
            return "Please select a department.";
        if (!DateTime.TryParse(body.Str("OrderDate"), CultureInfo.InvariantCulture, out var date))
            return "Please select the order date.";
        if (string.IsNullOrEmpty(body.Str("StartTime")) || string.IsNullOrEmpty(body.Str("EndTime")))
            return "Please select the start and end time.";
        var items = body.Get("Items") as JsonArray ?? [];
        if (items.Count == 0)
            return "Please add at least one container to the order.";
        order["companyId"] = (int)company["id"];
        order["branchId"] = (int?)company["branchId"] ?? 0;
        order["departmentId"] = (int)dept["id"];
        order["orderDate"] = date.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);
        order["startTime"] = body.Str("StartTime");
        order["endTime"] = body.Str("EndTime");
        order["note"] = body.Str("Note") ?? "";
        var lines = new JsonArray();
        var old = (JsonArray)order["containers"];
        foreach (var item in items)
        {
            if (Line(store, order, item.Str("CompanyContainerID"), item.Str("ContainerDepartmentID"), item.Str("Count"), out var cc, out var d, out var count) is { } error)
                return error;
            var id = int.TryParse(item.Str("OrderContainerID"), out var n) && old.OfType<JsonObject>().Any(l => (int)l["id"] == n) ? n : 0;
            if (id > 0)
                lines.Add(old.OfType<JsonObject>().First(l => (int)l["id"] == id).DeepClone());
            AddLine(store, lines, cc, d, count, id);
        }
        order["containers"] = lines;
        return null;
    }

    static IResult WithOrder(Store store, HttpContext ctx, string orderId, Func<JsonObject, IResult> then)
    {
        var user = store.User(ctx);
        if (user == null)
            return Reply.Unauthorized();
        var order = int.TryParse(orderId, out var id) ? store.Find("orders", "id", id) : null;
        // An employee reads the orders he is on (his order history's view).
        var onIt = HttpMethods.IsGet(ctx.Request.Method) && store.Rows("orderAssignments").Any(a => Store.Same(a["orderId"], id) && Store.Same(a["employeeId"], user["id"]));
        if (order == null || !onIt && !Companies(store, user).Any(c => Store.Same(c["id"], order["companyId"])))
            return Reply.Fail(400, "Unknown order.");
        return then(order);
    }

    static IResult WithCompany(Store store, HttpContext ctx, string companyId, Func<JsonObject, object> list)
    {
        var user = store.User(ctx);
        if (user == null)
            return Reply.Unauthorized();
        var company = Companies(store, user).FirstOrDefault(c => Store.Same(c["id"], companyId ?? ""));
        return company == null ? Reply.Fail(400, "Unknown customer.") : Reply.Ok(Node(list(company)));
    }

    /// <summary>A container item of an order; id 0 (a container not checked in yet) only where <paramref name="allowPending"/>.</summary>
    static IResult WithItem(Store store, HttpContext ctx, string orderId, string itemId, bool allowPending, Func<Item, IResult> then) =>
        WithOrder(store, ctx, orderId, o =>
        {
            var item = Items(store, [o]).FirstOrDefault(i => i.Id.ToString() == itemId);
            if (item == null && allowPending && itemId == "0")
                return Reply.Ok(new JsonArray());
            return item == null ? Reply.Fail(400, "This container has not been checked in yet.") : then(item);
        });
}
