// Stand-in for the app's REST backend: the Dashboard (the employee's offered and accepted orders
// with the earning tiles; a company's or executive's orders with their counts), accept and decline,
// the check-in/check-out screen (OrderView) and the earning details of the tiles.
// A check-in row is one employee's work on one container item (one physical container of an order
// container). The item's id (orderContainerItemId) is the id of its first check-in; who joins it
// gets a check-in of their own with that item id. An item is done when all its check-ins are out.
// Pay of a check-out: the rate of its container type times the count its pay type names (Flat Rate:
// the rate). The weekly earning is the last seven days, today included, with the misc pay.
using System.Globalization;
using System.Text.Json.Nodes;

namespace BELVEVAN.Server;

/// <summary>
/// Serves the employee side of the API from the in-memory Store: each handler finds the caller from
/// the request, and the order, container and check-in routes go through Accepted, Container or Own,
/// so an employee must accept an order before opening, checking in to or joining it, and can check
/// out only their own check-in. Refusals share the No envelope, with 401 for the Unauthorized
/// message and 400 otherwise. Row writes happen under store.Lock, while pending and completed
/// counts are recomputed from check-in rows on each call. Rows whose date strings fail to parse
/// drop out of date filters.
/// </summary>
public static class EmployeeRoutes
{
    const string DayFormat = "MM/dd/yyyy", TimeFormat = "MM/dd/yyyy HH:mm";
    static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

    public static void Map(WebApplication app, Store store)
    {
        app.MapGet("/api/GetDashboardData", (HttpContext ctx, string searchValue, string startDate, string endDate, int? companyId, int? locationId) =>
        {
            var user = store.User(ctx);
            if (user == null)
                return Reply.Unauthorized();
            if (Store.Same(user["role"], "Applicant"))
                return ApplicantRoutes.Dashboard(store, user);
            if (Store.Same(user["role"], "Company") || Store.Same(user["role"], "Executive"))
                return CompanyRoutes.Dashboard(store, ctx);
            if (Day(startDate) is not { } from || Day(endDate) is not { } to)
                return No("Please enter a valid date range.");
            var role = user["role"]?.ToString();
            var orders = store.Rows("orders").Where(o => Day(o["orderDate"]?.ToString()) is { } d && d >= from && d <= to
                && (locationId is null or 0 || (int?)o["branchId"] == locationId) && Matches(store, o, searchValue)).OrderBy(o => Day(o["orderDate"].ToString())).ThenBy(o => (int)o["id"]);
            if (role == "Employee")
            {
                var mine = orders.Select(o => (o, a: Assignment(store, o, user))).Where(x => x.a != null && !Store.Same(x.a["status"], "Declined")).ToList();
                var recent = CheckOuts(store, (int)user["id"]).FirstOrDefault();
                return Reply.Ok(new JsonObject
                {
                    ["summaryDetails"] = new JsonObject
                    {
                        ["availableJobs"] = mine.Count(x => Store.Same(x.a["status"], "Offered")).ToString(),
                        ["recentEarning"] = Money(recent == null ? 0 : Pay(store, recent).Amount),
                        ["weeklyEarning"] = Money(Week(store, (int)user["id"]).Sum(r => Num(r["total"]))),
                    },
                    ["orders"] = new JsonArray(mine.Select(x => (JsonNode)OrderRow(store, x.o, (int)user["id"], Store.Same(x.a["status"], "Accepted"))).ToArray()),
                });
            }
            return No("The dashboard is for employees and customers.");
        });

        app.MapPost("/api/AcceptOrder", (HttpContext ctx, int? orderId) => Answer(store, ctx, orderId, "Accepted"));
        app.MapPost("/api/DeclineOrder", (HttpContext ctx, int? orderId) => Answer(store, ctx, orderId, "Declined"));

        app.MapGet("/api/IsCheckIn", (HttpContext ctx, int? orderId) =>
        {
            var (_, order, error) = Accepted(store, ctx, orderId);
            if (error == null && (Store.Same(order["status"], "Completed") || Store.Same(order["status"], "Approved") || Store.Same(order["status"], "Billed")))
                error = "This order is already completed.";
            return error == null ? Reply.Ok(true) : No(error, false);
        }).AllowAnonymous(); // checks the token itself: its 401 carries the bool the app reads

        app.MapGet("/api/GetOrderDataByOrderId", (HttpContext ctx, int? orderId) =>
        {
            var (user, order, error) = Accepted(store, ctx, orderId);
            if (error != null)
                return No(error);
            var dept = store.Find("departments", "id", (int)order["departmentId"]);
            return Reply.Ok(new JsonObject
            {
                ["orderDetails"] = new JsonObject
                {
                    ["orderID"] = (int)order["id"], ["customer"] = store.Find("companies", "id", (int)order["companyId"])?["name"]?.ToString(),
                    ["companyID"] = (int)order["companyId"], ["department"] = dept?["name"]?.ToString(), ["departmentID"] = (int)order["departmentId"],
                    ["orderDate"] = order["orderDate"]?.ToString(), ["startTime"] = order["startTime"]?.ToString(), ["endTime"] = order["endTime"]?.ToString(),
                    ["status"] = order["status"]?.ToString(), ["fullAddress"] = Address(dept), ["employeeID"] = (int)user["id"],
                },
                ["containerItems"] = new JsonArray(order["containers"].AsArray().Select(c => (JsonNode)ContainerItem(store, order, (JsonObject)c, (int)user["id"])).ToArray()),
            });
        });

        app.MapGet("/api/GetContainerCheckInDetailsUpdated", (HttpContext ctx, int? orderId, int? orderContainerId) =>
        {
            var (user, order, container, error) = Container(store, ctx, orderId, orderContainerId);
            if (error != null)
                return No(error);
            // Colleagues in on an item not done yet that the caller has not joined.
            var open = CheckIns(store, container).GroupBy(ItemId).Where(g => g.Any(c => !IsOut(c)) && !g.Any(c => Store.Same(c["employeeId"], user["id"])));
            var companyId = (int)order["companyId"];
            return Reply.Ok(new JsonObject
            {
                ["containerItem"] = ContainerItem(store, order, container, (int)user["id"]),
                ["checkedInEmployees"] = new JsonArray(open.Select(g =>
                {
                    var first = g.First(c => !IsOut(c));
                    var who = store.Find("users", "id", (int)first["employeeId"]);
                    return (JsonNode)new JsonObject
                    {
                        ["employeeId"] = (int)who["id"], ["employeeName"] = $"{who["firstName"]} {who["lastName"]}", ["phone"] = who["phone"]?.ToString(),
                        ["email"] = who["email"]?.ToString(), ["containerNumber"] = first["containerNumber"]?.ToString(), ["orderContainerItemID"] = g.Key,
                    };
                }).ToArray()),
                ["containers"] = new JsonArray(store.Rows("companyContainers").Where(c => (int)c["companyId"] == companyId)
                    .Select(c => (JsonNode)new JsonObject { ["text"] = c["name"]?.ToString(), ["value"] = c["id"].ToString() }).ToArray()),
                ["departments"] = new JsonArray(store.Rows("departments").Where(d => (int)d["companyId"] == companyId)
                    .Select(d => (JsonNode)new JsonObject { ["text"] = d["name"]?.ToString(), ["value"] = (int)d["id"] }).ToArray()),
            });
        });

        app.MapPost("/api/ContainerCheckInUpdated", async (HttpContext ctx) =>
        {
            var body = await Reply.Body(ctx.Request);
            var (user, order, container, error) = Container(store, ctx, Int(body, "orderID"), Int(body, "orderContainerID"));
            if (error != null)
                return No(error);
            var number = body.Str("containerNumber")?.Trim();
            if (string.IsNullOrEmpty(number))
                return No("Please enter the container number.");
            if (store.Rows("checkIns").Any(c => Store.Same(c["orderId"], order["id"]) && Store.Same(c["containerNumber"], number)))
                return No($"Container {number} is already checked in on this order.");
            if ((int)ContainerItem(store, order, container, (int)user["id"])["pending"] <= 0)
                return No("Every container of this order is already checked in.");
            var type = Int(body, "companyContainerID");
            if (store.Find("companyContainers", "id", type ?? 0) is not { } kind || !Store.Same(kind["companyId"], order["companyId"]))
                return No("Please select a container.");
            lock (store.Lock)
            {
                var id = store.NextId("checkIns");
                store.Table("checkIns").Add(NewCheckIn(id, id, order, container, user, number, Start(body), type.Value, Int(body, "containerDepartmentID")));
                order["status"] = "In-Progress";
            }
            return Reply.Ok(new JsonObject { ["checkInStatus"] = 1 }, $"Checked in to container {number}.");
        });

        app.MapPost("/api/JoinCheckedInOrderItemNew", async (HttpContext ctx) =>
        {
            var body = await Reply.Body(ctx.Request);
            var first = store.Find("checkIns", "id", Int(body, "OrderContainerItemId") ?? 0);
            if (first == null || ItemId(first) != (int)first["id"] || !Store.Same(first["orderId"], Int(body, "OrderID")))
                return No("This container is not checked in.");
            var (user, order, container, error) = Container(store, ctx, (int)first["orderId"], (int)first["orderContainerId"]);
            if (error != null)
                return No(error);
            var item = CheckIns(store, container).Where(c => ItemId(c) == (int)first["id"]).ToList();
            if (item.Any(c => Store.Same(c["employeeId"], user["id"])))
                return No("You are already checked in to this container.");
            if (item.All(IsOut))
                return No("This container is already checked out.");
            lock (store.Lock)
                store.Table("checkIns").Add(NewCheckIn(store.NextId("checkIns"), (int)first["id"], order, container, user, first["containerNumber"].ToString(),
                    Start(body), (int?)first["companyContainerId"] ?? (int)container["companyContainerId"], (int?)first["departmentId"]));
            return Reply.Ok(new JsonObject { ["joinContainerStatus"] = 1 }, $"Joined container {first["containerNumber"]}.");
        });

        app.MapGet("/api/CheckedInDataUpdated", (HttpContext ctx, int? orderId, int? orderContainerId) =>
        {
            var (user, order, container, error) = Container(store, ctx, orderId, orderContainerId);
            if (error != null)
                return No(error);
            var all = CheckIns(store, container).ToList();
            return Reply.Ok(new JsonObject
            {
                ["containerItem"] = ContainerItem(store, order, container, (int)user["id"]),
                ["checkedInOrderContainer"] = new JsonArray(all.Where(c => Store.Same(c["employeeId"], user["id"])).Select(c => (JsonNode)new JsonObject
                {
                    ["orderContainerItemID"] = ItemId(c), ["containerNumber"] = c["containerNumber"]?.ToString(),
                    ["isCompleted"] = all.Where(o => ItemId(o) == ItemId(c)).All(IsOut), ["isCheckOut"] = IsOut(c),
                    ["checkInTime"] = Time(c["startTime"]?.ToString())?.ToString("h:mm tt", Inv), ["orderCheckInID"] = (int)c["id"],
                    ["checkInDateTime"] = Time(c["startTime"]?.ToString())?.ToString("s", Inv), ["note"] = c["note"]?.ToString(),
                }).ToArray()),
            });
        });

        app.MapGet("/api/GetCheckOutDataUpdated", (HttpContext ctx, int? orderCheckInId) =>
        {
            var (user, checkIn, error) = Own(store, ctx, orderCheckInId);
            if (error != null)
                return No(error);
            var order = store.Find("orders", "id", (int)checkIn["orderId"]);
            var container = OrderContainer(order, (int)checkIn["orderContainerId"]);
            var kind = store.Find("companyContainers", "id", (int?)checkIn["companyContainerId"] ?? (int)container["companyContainerId"]);
            var dept = store.Find("departments", "id", (int?)checkIn["departmentId"] ?? (int)container["departmentId"]);
            // The counts a colleague entered on the same item are shown (read only) to who checks out after.
            var other = IsOut(checkIn) ? null : CheckIns(store, container).FirstOrDefault(c => ItemId(c) == ItemId(checkIn) && IsOut(c));
            var from = other ?? checkIn;
            var details = new JsonObject
            {
                ["containerNumber"] = checkIn["containerNumber"]?.ToString(), ["sku"] = Count(from, "sku"), ["pieces"] = Count(from, "pieces"),
                ["foot"] = Num(from["foot"]), ["weight"] = Count(from, "weight"), ["pallet"] = Count(from, "pallet"), ["hours"] = from["hours"]?.ToString(),
                ["waitTime"] = (int)Num(from["waitTime"]), ["note"] = from["note"]?.ToString(), ["orderContainerItemID"] = ItemId(checkIn),
                ["orderCheckInID"] = checkIn["id"].ToString(), ["startTime"] = Time(checkIn["startTime"]?.ToString())?.ToString("s", Inv),
                ["isApproved"] = (bool?)checkIn["isApproved"] ?? false, ["IsCheckedOutByOther"] = other != null,
            };
            if (IsOut(checkIn))
                details["endTime"] = Time(checkIn["endTime"]?.ToString())?.ToString("s", Inv);
            var item = ContainerItem(store, order, container, (int)user["id"]);
            item["departmentName"] = dept?["name"]?.ToString();
            item["payTypeName"] = kind?["payType"]?.ToString();
            item["companyContainer"] = kind?["name"]?.ToString();
            return Reply.Ok(new JsonObject { ["containerItemDetails"] = item, ["itemCheckoutDetails"] = details });
        });

        app.MapPost("/api/UploadCheckOutImages", async (HttpContext ctx) =>
        {
            if (store.User(ctx) == null)
                return No(Unauthorized, false);
            var form = await ctx.Request.ReadFormAsync();
            var (_, checkIn, error) = Own(store, ctx, int.TryParse(form["OrderCheckInId"], out var id) ? id : null);
            var files = form.Files.GetFiles("Image");
            if (error != null || files.Count == 0)
                return No(error ?? "Please upload an image.", false);
            var urls = new List<string>();
            foreach (var file in files)
            {
                using var data = new MemoryStream();
                await file.CopyToAsync(data);
                urls.Add(store.SaveFile(ctx.Request, file.FileName, data.ToArray(), file.ContentType));
            }
            lock (store.Lock)
            {
                if (checkIn["images"] is not JsonArray images)
                    checkIn["images"] = images = new JsonArray();
                urls.ForEach(u => images.Add(u));
                checkIn["imageNote"] = form["note"].ToString();
            }
            return Reply.Ok(true, $"{urls.Count} image(s) uploaded.");
        }).AllowAnonymous(); // checks the token itself: its 401 carries the bool the app reads

        app.MapPost("/api/CheckOutItem", async (HttpContext ctx) =>
        {
            var body = await Reply.Body(ctx.Request);
            var (_, checkIn, error) = Own(store, ctx, Int(body, "OrderCheckInID"));
            if (error == null && IsOut(checkIn))
                error = "This container is already checked out.";
            var parsed = DateTime.TryParse(body.Str("StartTime"), Inv, DateTimeStyles.None, out var start) & DateTime.TryParse(body.Str("EndTime"), Inv, DateTimeStyles.None, out var end);
            if (!parsed || end < start)
                error ??= "The end time must be later than the start time.";
            if (error != null)
                return No(error, 0);
            var order = store.Find("orders", "id", (int)checkIn["orderId"]);
            lock (store.Lock)
            {
                foreach (var (field, name) in new[] { ("sku", "SKU"), ("pieces", "Pieces"), ("weight", "Weight"), ("pallet", "Pallet"), ("foot", "Foot"), ("waitTime", "WaitTime"), ("hours", "Hours") })
                    checkIn[field] = double.TryParse(body.Str(name), NumberStyles.Float, Inv, out var n) ? n : 0;
                checkIn["note"] = body.Str("Note") ?? "";
                checkIn["startTime"] = start.ToString(TimeFormat, Inv);
                checkIn["endTime"] = end.ToString(TimeFormat, Inv);
                checkIn["isCheckOut"] = true;
                if (order["containers"].AsArray().All(c => (int)ContainerItem(store, order, (JsonObject)c, 0)["completed"] >= (int)c["noOfContainer"]))
                    order["status"] = "Completed";
            }
            return Reply.Ok((int)checkIn["id"], $"Checked out of container {checkIn["containerNumber"]}.");
        }).AllowAnonymous(); // checks the token itself: its 401 carries the number the app reads

        app.MapGet("/api/GetWeeklyEarning", (HttpContext ctx, string searchValue) =>
        {
            var user = store.User(ctx);
            if (user == null)
                return Reply.Unauthorized();
            return Reply.Ok(new JsonArray(Week(store, (int)user["id"]).Where(r => Search(searchValue, r["customerName"], r["containerNumber"]))
                .Select(r => (JsonNode)new JsonObject { ["orderDate"] = r["orderDate"]?.ToString(), ["customerName"] = r["customerName"]?.ToString(),
                    ["containerNumber"] = r["containerNumber"]?.ToString(), ["totalPay"] = Money(Num(r["total"])) }).ToArray()));
        });

        app.MapGet("/api/GetRecentEarning", (HttpContext ctx, string searchValue) =>
        {
            var user = store.User(ctx);
            if (user == null)
                return Reply.Unauthorized();
            var rows = CheckOuts(store, (int)user["id"]).Select(c =>
            {
                var (field, amount) = Pay(store, c);
                var row = Job(store, c);
                foreach (var name in new[] { "containerPay", "skuBonus", "pieceBonus", "waitTimePay", "perPallet", "perHour", "perWeight", "miscPay" })
                    row[name] = name == field ? amount : 0;
                row["totalPay"] = amount;
                return row;
            }).Where(r => Search(searchValue, r["customerName"], r["containerNumber"]));
            return Reply.Ok(new JsonArray(rows.Take(1).Select(r => (JsonNode)r).ToArray()));
        });

    }

    /// <summary>Accept or decline: the caller's offer of the order changes, then the order's status.</summary>
    static IResult Answer(Store store, HttpContext ctx, int? orderId, string status)
    {
        var user = store.User(ctx);
        if (user == null)
            return Reply.Unauthorized();
        var order = store.Find("orders", "id", orderId ?? 0);
        if (order == null)
            return No("Order not found.");
        var offer = Assignment(store, order, user);
        if (offer == null || Store.Same(offer["status"], "Declined"))
            return No("This order is not offered to you.");
        if (Store.Same(offer["status"], status))
            return No($"You have already {status.ToLowerInvariant()} this order.");
        lock (store.Lock)
        {
            offer["status"] = status;
            var offers = store.Rows("orderAssignments").Where(a => Store.Same(a["orderId"], order["id"])).ToList();
            if (Store.Same(order["status"], "Unaccepted") || Store.Same(order["status"], "Accepted"))
                order["status"] = offers.Any(a => Store.Same(a["status"], "Accepted")) ? "Accepted" : offers.Any(a => Store.Same(a["status"], "Offered")) ? "Unaccepted" : "Unassigned";
        }
        return Reply.Ok(null, $"The order has been {status.ToLowerInvariant()}.");
    }

    static JsonObject Assignment(Store store, JsonObject order, JsonObject user) =>
        store.Rows("orderAssignments").FirstOrDefault(a => Store.Same(a["orderId"], order["id"]) && Store.Same(a["employeeId"], user["id"]));

    /// <summary>The caller and the order, if the caller accepted it; else the reply that says why not.</summary>
    static (JsonObject User, JsonObject Order, string Error) Accepted(Store store, HttpContext ctx, int? orderId)
    {
        var user = store.User(ctx);
        if (user == null)
            return (null, null, Unauthorized);
        var order = store.Find("orders", "id", orderId ?? 0);
        if (order == null)
            return (user, null, "Order not found.");
        return (user, order, Store.Same(Assignment(store, order, user)?["status"], "Accepted") ? null : "You have not accepted this order.");
    }

    static (JsonObject User, JsonObject Order, JsonObject Container, string Error) Container(Store store, HttpContext ctx, int? orderId, int? orderContainerId)
    {
        var (user, order, error) = Accepted(store, ctx, orderId);
        var container = order == null ? null : OrderContainer(order, orderContainerId ?? 0);
        return (user, order, container, error ?? (container == null ? "Container not found on this order." : null));
    }

    /// <summary>The caller's own check-in, or the reply that says why not.</summary>
    static (JsonObject User, JsonObject CheckIn, string Error) Own(Store store, HttpContext ctx, int? orderCheckInId)
    {
        var user = store.User(ctx);
        if (user == null)
            return (null, null, Unauthorized);
        var checkIn = store.Find("checkIns", "id", orderCheckInId ?? 0);
        return checkIn != null && Store.Same(checkIn["employeeId"], user["id"]) ? (user, checkIn, null) : (user, null, "Check-in not found.");
    }

    const string Unauthorized = "Unauthorized";

    /// <summary>A refusal (401 for Unauthorized, else 400). Where the app reads data as a bool or a
    /// number, the refusal carries one: the app cannot read a null there.</summary>
    static IResult No(string error, JsonNode data = null) =>
        Results.Json(new JsonObject { ["code"] = error == Unauthorized ? 401 : 400, ["message"] = error, ["data"] = data });

    static JsonObject OrderContainer(JsonObject order, int id) =>
        order["containers"].AsArray().OfType<JsonObject>().FirstOrDefault(c => (int)c["id"] == id);

    static IEnumerable<JsonObject> CheckIns(Store store, JsonObject container) =>
        store.Rows("checkIns").Where(c => Store.Same(c["orderContainerId"], container["id"]));

    static int ItemId(JsonObject checkIn) => (int?)checkIn["orderContainerItemId"] ?? (int)checkIn["id"];

    static bool IsOut(JsonObject checkIn) => (bool?)checkIn["isCheckOut"] ?? false;

    static JsonObject NewCheckIn(int id, int itemId, JsonObject order, JsonObject container, JsonObject user, string number, DateTime start, int type, int? dept) => new()
    {
        ["id"] = id, ["orderContainerItemId"] = itemId, ["orderId"] = (int)order["id"], ["orderContainerId"] = (int)container["id"],
        ["employeeId"] = (int)user["id"], ["containerNumber"] = number, ["companyContainerId"] = type,
        ["departmentId"] = dept is > 0 ? dept : (int)container["departmentId"], ["startTime"] = start.ToString(TimeFormat, Inv), ["endTime"] = null,
        ["isCheckOut"] = false, ["sku"] = 0, ["pieces"] = 0, ["weight"] = 0, ["pallet"] = 0, ["foot"] = 0, ["waitTime"] = 0, ["note"] = "",
        ["images"] = new JsonArray(), ["isApproved"] = false,
    };

    /// <summary>A container row of OrderView: items pending and done for all; checked in and out by the employee.</summary>
    static JsonObject ContainerItem(Store store, JsonObject order, JsonObject container, int employeeId)
    {
        var all = CheckIns(store, container).ToList();
        var items = all.GroupBy(ItemId).ToList();
        var mine = all.Where(c => Store.Same(c["employeeId"], employeeId)).ToList();
        var kind = store.Find("companyContainers", "id", (int)container["companyContainerId"]);
        var dept = store.Find("departments", "id", (int)container["departmentId"]);
        var done = items.Count(g => g.All(IsOut));
        return new JsonObject
        {
            ["orderID"] = (int)order["id"], ["orderContainerID"] = (int)container["id"], ["companyContainerID"] = (int)container["companyContainerId"],
            ["companyContainer"] = kind?["name"]?.ToString(), ["noOfContainer"] = (int)container["noOfContainer"],
            ["pending"] = Math.Max(0, (int)container["noOfContainer"] - items.Count), ["completed"] = done, ["containerCompleted"] = done,
            ["checkedIn"] = mine.Count, ["checkedOut"] = mine.Count(IsOut), ["employeeID"] = employeeId,
            ["containerNumber"] = string.Join(", ", mine.Select(c => c["containerNumber"]?.ToString())),
            ["departmentName"] = dept?["name"]?.ToString(), ["containerDepartment"] = dept?["name"]?.ToString(),
            ["containerDepartmentID"] = (int)container["departmentId"], ["departmentAddress"] = Address(dept),
        };
    }

    static JsonObject OrderRow(Store store, JsonObject order, int employeeId, bool accepted)
    {
        var dept = store.Find("departments", "id", (int)order["departmentId"]);
        var status = order["status"]?.ToString();
        return new JsonObject
        {
            ["orderID"] = (int)order["id"], ["companyID"] = (int)order["companyId"], ["company"] = store.Find("companies", "id", (int)order["companyId"])?["name"]?.ToString(),
            ["containers"] = order["containers"].AsArray().Sum(c => (int)c["noOfContainer"]), ["status"] = status,
            ["startTime"] = order["startTime"]?.ToString(), ["endTime"] = order["endTime"]?.ToString(), ["orderDate"] = order["orderDate"]?.ToString(),
            ["locationID"] = (int?)order["branchId"] ?? 0, ["employeeID"] = employeeId, ["isAccepted"] = accepted,
            ["isDeleteAllowed"] = status is "Unassigned" or "Unaccepted" or "Accepted", ["departmentName"] = dept?["name"]?.ToString(), ["departmentAddress"] = Address(dept),
            ["departmentAddressDetails"] = dept == null ? null : new JsonObject
            {
                ["street"] = dept["street"]?.ToString(), ["city"] = dept["city"]?.ToString(), ["state"] = dept["state"]?.ToString(),
                ["postalCode"] = dept["postalCode"]?.ToString(), ["country"] = dept["country"]?.ToString(),
            },
        };
    }

    static bool Matches(Store store, JsonObject order, string search) => Search(search, order["id"],
        store.Find("companies", "id", (int)order["companyId"])?["name"], store.Find("departments", "id", (int)order["departmentId"])?["name"]);

    static bool Search(string search, params JsonNode[] fields) =>
        string.IsNullOrWhiteSpace(search) || fields.Any(f => f?.ToString().Contains(search.Trim(), StringComparison.OrdinalIgnoreCase) == true);

    static string Address(JsonObject dept) =>
        dept == null ? "" : $"{dept["street"]}, {dept["city"]}, {dept["state"]} {dept["postalCode"]}, {dept["country"]}";

    /// <summary>The employee's check-outs, the latest first.</summary>
    static IEnumerable<JsonObject> CheckOuts(Store store, int employeeId) =>
        store.Rows("checkIns").Where(c => Store.Same(c["employeeId"], employeeId) && IsOut(c))
            .OrderByDescending(c => Time(c["endTime"]?.ToString())).ThenByDescending(c => (int)c["id"]);

    /// <summary>The pay of a check-out: the field of the earning details it counts in, and the amount.</summary>
    static (string Field, double Amount) Pay(Store store, JsonObject checkIn)
    {
        var order = store.Find("orders", "id", (int)checkIn["orderId"]);
        var container = order == null ? null : OrderContainer(order, (int)checkIn["orderContainerId"]);
        var kind = store.Find("companyContainers", "id", (int?)checkIn["companyContainerId"] ?? (int?)container?["companyContainerId"] ?? 0);
        var rate = Num(kind?["rate"]);
        double N(string f) => Num(checkIn[f]);
        var (field, amount) = kind?["payType"]?.ToString() switch
        {
            "Per Piece" => ("pieceBonus", rate * N("pieces")),
            "Per Sku" => ("skuBonus", rate * N("sku")),
            "Per Weight" => ("perWeight", rate * N("weight")),
            "Per Pallet" => ("perPallet", rate * N("pallet")),
            "Per Foot" => ("containerPay", rate * N("foot")),
            _ => ("containerPay", rate),
        };
        return (field, Math.Round(amount, 2));
    }

    /// <summary>A job row of the earnings: the order's date, customer and container of a check-out.</summary>
    static JsonObject Job(Store store, JsonObject checkIn)
    {
        var order = store.Find("orders", "id", (int)checkIn["orderId"]);
        return new JsonObject
        {
            ["orderDate"] = order?["orderDate"]?.ToString(), ["containerNumber"] = checkIn["containerNumber"]?.ToString(),
            ["customerName"] = store.Find("companies", "id", (int?)order?["companyId"] ?? 0)?["name"]?.ToString(),
        };
    }

    /// <summary>The employee's check-outs and misc pay of the last seven days, each with its total.</summary>
    static IEnumerable<JsonObject> Week(Store store, int employeeId)
    {
        var from = DateTime.Today.AddDays(-6);
        var jobs = CheckOuts(store, employeeId).Where(c => Time(c["endTime"]?.ToString()) >= from).Select(c =>
        {
            var row = Job(store, c);
            row["total"] = Pay(store, c).Amount;
            return row;
        });
        var misc = store.Rows("miscPay").Where(m => Store.Same(m["employeeId"], employeeId) && Day(m["date"]?.ToString()) >= from).Select(m => new JsonObject
        {
            ["orderDate"] = m["date"]?.ToString(), ["customerName"] = m["description"]?.ToString(), ["containerNumber"] = "", ["total"] = Num(m["amount"]),
        });
        return jobs.Concat(misc).OrderBy(r => Day(r["orderDate"]?.ToString())).ToList();
    }

    static string Money(double amount) => amount.ToString("0.00", Inv);

    /// <summary>A count entered at check-out, as the form shows it (empty until then).</summary>
    static string Count(JsonObject checkIn, string field) => IsOut(checkIn) ? Num(checkIn[field]).ToString(Inv) : null;

    static double Num(JsonNode n) => double.TryParse(n?.ToString(), NumberStyles.Float, Inv, out var v) ? v : 0;

    static DateTime? Day(string s) => DateTime.TryParseExact(s, DayFormat, Inv, DateTimeStyles.None, out var d) ? d : null;

    static DateTime? Time(string s) => DateTime.TryParseExact(s, TimeFormat, Inv, DateTimeStyles.None, out var d) ? d : null;

    static DateTime Start(JsonNode body) => DateTime.TryParse(body.Str("startTime"), Inv, DateTimeStyles.None, out var d) ? d : DateTime.Now;

    static int? Int(JsonNode body, string name) => int.TryParse(body.Str(name), out var n) ? n : null;
}
