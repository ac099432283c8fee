// Stand-in for the app's REST backend: the in-memory state (tables of JSON records seeded from
// seed.json), the sessions, and the log of what the server would send (mails, codes).
//
// The tables every part shares (each route maps their rows to the shape the app reads):
// - users: every login. id is also the employee/admin/applicant id; role is Employee, Company,
//   Admin, SuperAdmin, Applicant or Executive; branchId (employee, admin), branchIds (the admin's
//   branches), companyId (a company's admin), companyIds (an executive's customers), applicantCode.
// - countries, states (countryId), branches (stateId, countryId).
// - companies (the customers: branchId, customerType, emailTo, emailCc), departments (companyId),
//   companyContainers (companyId, payType: Flat Rate, Per Piece, Per Weight, Per Pallet, Per Sku,
//   Per Foot; rate).
// - orders (companyId, departmentId, branchId, orderDate MM/dd/yyyy, startTime/endTime "h:mm tt",
//   status, note, containers[{id = orderContainerId, companyContainerId, departmentId,
//   noOfContainer}]). status is Unassigned (nobody offered), Unaccepted (offered, nobody accepted),
//   Accepted, In-Progress (a check-in is open), Completed (every container checked out), Approved,
//   Billed; each route that changes what it rests on sets it.
// - orderAssignments (orderId, employeeId, status Offered/Accepted/Declined, companyContainerId,
//   count, type Solo/Team, note).
// - checkIns (id = orderCheckInId, orderId, orderContainerId, employeeId, containerNumber,
//   startTime/endTime "MM/dd/yyyy HH:mm", isCheckOut, sku, pieces, weight, pallet, foot, waitTime,
//   note, images[url], isApproved).
// - miscPay (employeeId, date, description, amount).
// - sentDocuments (documents sent to a user to sign: documentId, userId, documentName,
//   documentDate, content HTML, signedDate null until signed).
// Other tables belong to one part and are named after what they hold.
using System.Globalization;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.StaticFiles;

namespace BELVEVAN.Server;

public sealed class Store
{
    readonly Dictionary<string, Session> sessions = new();
    readonly string seedPath;

    Store(string seedPath, TimeSpan tokenLifetime)
    {
        this.seedPath = seedPath;
        TokenLifetime = tokenLifetime;
        Reset();
    }

    public JsonObject Root { get; private set; }

    /// <summary>How long a token lasts (the TokenLifetimeSeconds setting).</summary>
    public TimeSpan TokenLifetime { get; set; }

    /// <summary>What the server would have mailed or texted, in order; each line is also printed on standard error.</summary>
    public List<string> Outbox { get; } = new();

    public object Lock { get; } = new();

    public static Store Load(string path, TimeSpan tokenLifetime) => new(path, tokenLifetime);

    /// <summary>Back to the seed: its tables, no sessions, nothing sent.</summary>
    public void Reset()
    {
        // Seed dates are written relative to the day the server starts: "{today}", "{today+1}", "{today-7}".
        var text = Regex.Replace(File.ReadAllText(seedPath), @"\{today([+-]\d+)?\}", m =>
            DateTime.Today.AddDays(m.Groups[1].Success ? int.Parse(m.Groups[1].Value) : 0).ToString("MM/dd/yyyy", CultureInfo.InvariantCulture));
        lock (Lock)
            Root = (JsonNode.Parse(text) as JsonObject) ?? new JsonObject();
        lock (sessions)
            sessions.Clear();
        lock (Outbox)
            Outbox.Clear();
        lock (files)
            files.Clear();
    }

    public JsonArray Table(string name)
    {
        if (Root[name] is not JsonArray table)
            Root[name] = table = new JsonArray();
        return table;
    }

    public IEnumerable<JsonObject> Rows(string table) => Table(table).OfType<JsonObject>();

    public JsonObject Find(string table, string key, object value) =>
        Rows(table).FirstOrDefault(r => Same(r[key], value));

    public int NextId(string table, string key = "id") =>
        Rows(table).Select(r => (int?)r[key] ?? 0).DefaultIfEmpty(0).Max() + 1;

    readonly Dictionary<string, (byte[] Data, string Type)> files = new();

    /// <summary>Stores an uploaded file and returns the URL it is served back at (GET /files/{name}).</summary>
    public string SaveFile(HttpRequest request, string fileName, byte[] data, string contentType = null)
    {
        var name = Guid.NewGuid().ToString("N")[..8] + "-" + Path.GetFileName(fileName ?? "file");
        if (string.IsNullOrEmpty(contentType) && !new FileExtensionContentTypeProvider().TryGetContentType(name, out contentType))
            contentType = "application/octet-stream";
        lock (files)
            files[name] = (data, contentType);
        return $"{request.Scheme}://{request.Host}/files/{Uri.EscapeDataString(name)}";
    }

    public bool TryGetFile(string name, out byte[] data, out string contentType)
    {
        lock (files)
        {
            var found = files.TryGetValue(name, out var file);
            (data, contentType) = file;
            return found;
        }
    }

    public static bool Same(JsonNode node, object value) =>
        node != null && string.Equals(node.ToString(), Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture), StringComparison.OrdinalIgnoreCase);

    public void Send(string line)
    {
        lock (Outbox)
            Outbox.Add(line);
        Console.Error.WriteLine(line);
    }

    public string Issue(JsonObject user)
    {
        var token = Convert.ToHexString(RandomNumberGenerator.GetBytes(24));
        lock (sessions)
            sessions[token] = new Session(user, DateTime.UtcNow + TokenLifetime);
        return token;
    }

    public void Revoke(string token)
    {
        lock (sessions)
            sessions.Remove(token);
    }

    public static string Bearer(HttpContext ctx)
    {
        var header = ctx.Request.Headers.Authorization.ToString();
        return header.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase) ? header[7..].Trim() : null;
    }

    /// <summary>The user of the request's token, or null when it is missing, unknown or expired.</summary>
    public JsonObject User(HttpContext ctx, bool allowExpired = false)
    {
        var token = Bearer(ctx);
        lock (sessions)
            return token != null && sessions.TryGetValue(token, out var s) && (allowExpired || s.Expires > DateTime.UtcNow) ? s.User : null;
    }

    sealed record Session(JsonObject User, DateTime Expires);
}
