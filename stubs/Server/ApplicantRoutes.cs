// Stand-in for the app's REST backend: the applicant's sign-up (user name, registration, the e-mail
// and phone codes, shift preferences, experience and résumé), the applicant's dashboard, documents to
// sign and additional documents, and the employee's training quizzes.
// Tables: users (an applicant is a user with role Applicant: applicantCode, applicantStatus, city,
// comments, the sign-up answers), shifts (the days and shifts offered at sign-up), verificationCodes
// (userId, channel email|phone, to, code), documentTypes, additionalDocuments (userId,
// documentTypeId, name, note, url), quizzes (name, attempts allowed, url of the training video or PDF,
// instructions HTML, passPercent, timer, questions[{id, title, options[], correct = 1-based option}]),
// quizAssignments (the quizzes sent to employees: quizId, employeeId, sentDate, employeeAttempts,
// status Quiz Sent, Pending once started, Qualified or Disqualified once graded).
using System.Globalization;
using System.Security.Cryptography;
using System.Text.Json.Nodes;

namespace BELVEVAN.Server;

public static class ApplicantRoutes
{
    public static void Map(WebApplication app, Store store)
    {
        // ---- Sign-up: the applicant has no login yet, so these take no token (so do CreateUserName and
        // GetStatesByCountryId, in BranchAdminRoutes).
        app.MapGet("/api/GetPrefrence", () => Reply.Ok(new JsonArray(store.Rows("shifts").Select(s => (JsonNode)new JsonObject
        {
            ["shiftID"] = (int)s["id"], ["shiftName"] = s["name"]?.ToString(), ["shiftDay"] = s["day"]?.ToString(), ["isChecked"] = false,
        }).ToArray()))).AllowAnonymous();

        app.MapPost("/api/RegisterApplicant", async (HttpRequest req) =>
        {
            var body = await Reply.Body(req);
            string email = body.Str("email"), userName = body.Str("userName"), method = body.Str("communicationMethod");
            if (string.IsNullOrWhiteSpace(body.Str("firstName")) || string.IsNullOrWhiteSpace(email) || string.IsNullOrWhiteSpace(userName))
                return Reply.Fail(400, "Please enter the name, e-mail and user name.");
            if (store.Find("users", "email", email) != null)
                return Reply.Fail(400, "This email is already registered.");
            if (store.Find("users", "userName", userName) != null)
                return Reply.Fail(400, "This user name is taken.");
            JsonObject user;
            lock (store.Lock)
            {
                int id = store.NextId("users");
                user = new JsonObject
                {
                    ["id"] = id, ["userName"] = userName, ["password"] = null, ["role"] = "Applicant",
                    ["salutation"] = body.Str("salutation"), ["firstName"] = body.Str("firstName"), ["lastName"] = body.Str("lastName"),
                    ["email"] = email, ["phone"] = body.Str("contact1"), ["address"] = body.Str("address1"), ["city"] = body.Str("city"),
                    ["postalCode"] = body.Str("postalCode"), ["stateId"] = (int?)body.Get("stateID"), ["countryId"] = (int?)body.Get("countryID"),
                    ["workPermission"] = body.Str("workPermission"), ["communicationMethod"] = method, ["socialList"] = (int?)body.Get("socialList"),
                    ["applicantCode"] = "APP" + (1000 + id), ["applicantStatus"] = "Applicant", ["comments"] = "Registered",
                    ["createdDate"] = Today(), ["isDeleted"] = false, ["isActive"] = true,
                };
                store.Table("users").Add(user);
            }
            // The codes go out on registration, by the method the applicant chose.
            if (method is "Email" or "Both")
                SendCode(store, user, "email");
            if (method is "Phone Number" or "Both")
                SendCode(store, user, "phone");
            return Reply.Ok((int)user["id"], "You have registered successfully.");
        }).AllowAnonymous();

        app.MapPost("/api/SendEmailOtp", (string email) =>
        {
            var user = Applicant(store, store.Find("users", "email", email ?? ""));
            if (user == null)
                return Reply.Fail(400, "No applicant is registered with this email.");
            SendCode(store, user, "email");
            return Reply.Ok(true, "A new code has been sent to your email.");
        }).AllowAnonymous();

        app.MapPost("/api/SendMobileOTP", (string phone, int? applicantId) =>
        {
            var user = Applicant(store, store.Find("users", "id", applicantId));
            if (user == null || !Store.Same(user["phone"], phone))
                return Reply.Fail(400, "Unknown applicant or phone number.");
            SendCode(store, user, "phone");
            return Reply.Ok(true, "A new code has been sent to your phone.");
        }).AllowAnonymous();

        app.MapPost("/api/ValidateEmailOTP", (string email, string otp) => Verify(store, ("email", email, otp))).AllowAnonymous();
        app.MapPost("/api/ValidatePhoneOTP", (string phone, string otp) => Verify(store, ("phone", phone, otp))).AllowAnonymous();
        // The phone code as otp and the e-mail code as emailOtp: both must match.
        app.MapPost("/api/ValidateBothOTP", (string phone, string otp, string email, string emailOtp) =>
            Verify(store, ("phone", phone, otp), ("email", email, emailOtp))).AllowAnonymous();

        app.MapPost("/api/SavePrefrence", async (HttpRequest req, int? shiftday, int? shiftduration, int? appId) =>
        {
            var user = Applicant(store, store.Find("users", "id", appId));
            var days = (await Reply.Body(req)) as JsonArray;
            if (user == null)
                return Reply.Fail(400, "Unknown applicant.");
            if (shiftday is not (1 or 2) || shiftduration is not (1 or 2 or 3) || days == null || days.Count == 0
                || days.Any(d => store.Find("shifts", "name", d?.ToString() ?? "") == null))
                return Reply.Fail(400, "Please choose the time, the shift and the days.");
            lock (store.Lock)
            {
                user["shiftDay"] = shiftday;
                user["shiftDuration"] = shiftduration;
                user["shiftPreferences"] = days.DeepClone();
            }
            return Reply.Ok(true, "Your preferences have been saved.");
        }).AllowAnonymous();

        // Multipart; the app reads only the HTTP status. Completing the application mails the login.
        app.MapPost("/api/SaveExperience", async (HttpRequest req, int? appId) =>
        {
            var user = Applicant(store, store.Find("users", "id", appId));
            var form = await req.ReadFormAsync();
            var file = form.Files["file"];
            if (user == null || file == null)
                return Results.BadRequest(new { code = 400, message = "Unknown applicant or no résumé." });
            using var data = new MemoryStream();
            await file.CopyToAsync(data);
            var password = "Join@" + RandomNumberGenerator.GetInt32(1000, 10000);
            lock (store.Lock)
            {
                foreach (var key in new[] { "Experience", "Vehicle", "Transportation", "Licensed", "Lbs", "UnloadingExperience" })
                    user[char.ToLowerInvariant(key[0]) + key[1..]] = int.TryParse(form[key], out int v) ? v : null;
                user["resume"] = store.SaveFile(req, file.FileName, data.ToArray(), file.ContentType);
                user["comments"] = "Application submitted";
                user["password"] = password;
            }
            store.Send($"[mail] to {user["email"]}: thank you for applying. Log in with user name {user["userName"]} and password {password}");
            return Reply.Ok(true, "Your application has been submitted.");
        }).AllowAnonymous();

        // ---- The applicant's documents (the dashboard's data: Dashboard, below).

        app.MapGet("/api/GetDocumentListForSign", (HttpContext ctx, int? applicantId) =>
        {
            var user = store.User(ctx);
            if (user == null)
                return Reply.Unauthorized();
            if (!Store.Same(user["id"], applicantId))
                return Reply.Fail(400, "Unknown applicant.");
            return Reply.Ok(new JsonArray(store.Rows("sentDocuments").Where(d => Store.Same(d["userId"], user["id"])).Select(d => (JsonNode)new JsonObject
            {
                ["documentID"] = (int)d["documentId"], ["documentName"] = d["documentName"]?.ToString(), ["documentSubjectName"] = d["documentName"]?.ToString(),
                ["documentDate"] = d["documentDate"]?.ToString(), ["signedDate"] = d["signedDate"]?.ToString(), ["sendDocumentID"] = (int)d["id"],
                ["documentStatus"] = d["signedDate"] == null ? "Pending" : "Signed", ["isvisbleEyeIcon"] = d["signedDate"] != null,
            }).ToArray()));
        });

        app.MapGet("/api/GetDocumentForSign", (HttpContext ctx, int? documentId) =>
        {
            var user = store.User(ctx);
            if (user == null)
                return Reply.Unauthorized();
            var sent = store.Rows("sentDocuments").FirstOrDefault(d => Store.Same(d["documentId"], documentId) && Store.Same(d["userId"], user["id"]));
            if (sent == null)
                return Reply.Fail(400, "Unknown document.");
            return Reply.Ok(new JsonObject
            {
                ["documentID"] = (int)sent["documentId"], ["documentName"] = sent["documentName"]?.ToString(),
                ["documentSubjectName"] = sent["documentName"]?.ToString(), ["documentContent"] = sent["content"]?.ToString(),
            });
        });

        app.MapGet("/api/GetDocumentTypeList", (HttpContext ctx) =>
        {
            var user = store.User(ctx);
            if (user == null)
                return Reply.Unauthorized();
            return Reply.Ok(new JsonObject
            {
                ["documentTypes"] = new JsonArray(store.Rows("documentTypes").Select(t => (JsonNode)new JsonObject
                {
                    ["text"] = t["name"]?.ToString(), ["value"] = t["id"]?.ToString(), ["disabled"] = false, ["group"] = null, ["selected"] = false,
                }).ToArray()),
                ["employeeID"] = (int)user["id"], ["documentID"] = 0, ["companyID"] = 0,
            });
        });

        app.MapGet("/api/GetAdditionalDocuments", (HttpContext ctx, string applicantCode) =>
        {
            var user = store.User(ctx);
            if (user == null)
                return Reply.Unauthorized();
            if (!Store.Same(user["applicantCode"], applicantCode ?? ""))
                return Reply.Fail(400, "Unknown applicant.");
            return Reply.Ok(new JsonArray(store.Rows("additionalDocuments").Where(d => Store.Same(d["userId"], user["id"])).Select(d => (JsonNode)new JsonObject
            {
                ["documentID"] = (int)d["id"], ["documentTypeID"] = (int)d["documentTypeId"], ["name"] = d["name"]?.ToString(), ["note"] = d["note"]?.ToString(),
                ["type"] = store.Find("documentTypes", "id", (int)d["documentTypeId"])?["name"]?.ToString(),
                ["file"] = null, ["companyID"] = 0, ["employeeID"] = (int)d["userId"], ["url"] = d["url"]?.ToString(),
            }).ToArray()));
        });

        // Multipart; the app reads only the HTTP status.
        app.MapPost("/api/SaveAdditionalDocument", async (HttpContext ctx) =>
        {
            var user = store.User(ctx);
            if (user == null)
                return Reply.Unauthorized();
            var form = await ctx.Request.ReadFormAsync();
            var file = form.Files["file"];
            int.TryParse(form["DocumentTypeId"], out int typeId);
            if (!Store.Same(user["id"], form["EmployeeId"].ToString()) || store.Find("documentTypes", "id", typeId) == null
                || string.IsNullOrWhiteSpace(form["Name"]) || file == null)
                return Results.BadRequest(new { code = 400, message = "Unknown applicant or document type, or no name or file." });
            using var data = new MemoryStream();
            await file.CopyToAsync(data);
            var url = store.SaveFile(ctx.Request, file.FileName, data.ToArray(), file.ContentType);
            lock (store.Lock)
                store.Table("additionalDocuments").Add(new JsonObject
                {
                    ["id"] = store.NextId("additionalDocuments"), ["userId"] = (int)user["id"], ["documentTypeId"] = typeId,
                    ["name"] = form["Name"].ToString(), ["note"] = form["Note"].ToString(), ["url"] = url,
                });
            return Reply.Ok(true, "Your document has been uploaded.");
        });

        // ---- The employee's quizzes.
        app.MapGet("/api/GetQuizDeatilsSentToEmployee", (HttpContext ctx, string startDate, string endDate, bool? allData) =>
        {
            var user = store.User(ctx);
            if (user == null)
                return Reply.Unauthorized();
            bool all = allData ?? false;
            DateTime from = default, to = default;
            if (!all && (!TryDate(startDate, out from) || !TryDate(endDate, out to) || from > to))
                return Reply.Fail(400, "Please enter a valid date range.");
            return Reply.Ok(new JsonArray(store.Rows("quizAssignments")
                .Where(a => Store.Same(a["employeeId"], user["id"]) && (all || TryDate(a["sentDate"]?.ToString(), out var d) && d >= from && d <= to))
                .Select(a => (a, q: store.Find("quizzes", "id", (int)a["quizId"]))).Select(x => (JsonNode)new JsonObject
                {
                    ["employeeID"] = (int)user["id"], ["employeeName"] = $"{user["firstName"]} {user["lastName"]}", ["quizID"] = (int)x.q["id"],
                    ["quizName"] = x.q["name"]?.ToString(), ["attempts"] = (int)x.q["attempts"], ["employeeAttempts"] = (int)x.a["employeeAttempts"],
                    ["status"] = x.a["status"]?.ToString(), ["url"] = x.q["url"]?.ToString(),
                }).ToArray()));
        });

        app.MapGet("/api/GetQuizQuestionsForEmployee", (HttpContext ctx, int? id) =>
        {
            var (user, sent, quiz) = Assigned(store, ctx, id);
            if (user == null)
                return Reply.Unauthorized();
            if (sent == null)
                return Reply.Fail(400, "This quiz was not sent to you.");
            return Reply.Ok(new JsonObject
            {
                ["data"] = quiz["instructions"]?.ToString(),
                ["result"] = new JsonArray(quiz["questions"].AsArray().Select(q =>
                {
                    var options = q["options"].AsArray().Select(o => o.ToString()).ToList();
                    int correct = (int)q["correct"];
                    return (JsonNode)new JsonObject
                    {
                        ["quizID"] = (int)quiz["id"], ["quizName"] = quiz["name"]?.ToString(), ["questionSetupID"] = (int)q["id"], ["title"] = q["title"]?.ToString(),
                        ["options"] = new JsonArray(options.Select((o, i) => (JsonNode)new JsonObject { ["option"] = ((char)('A' + i)).ToString(), ["optionID"] = i + 1, ["value"] = o }).ToArray()),
                        ["correctOption"] = options[correct - 1], ["correctOptionID"] = correct, ["quesURL"] = null,
                        ["timer"] = quiz["timer"]?.ToString(), ["description"] = q["note"]?.ToString(), ["summary"] = q["note"]?.ToString(),
                    };
                }).ToArray()),
            });
        });

        app.MapPost("/api/UpdateEmployeeQuizAttempt", (HttpContext ctx, int? quizId) =>
        {
            var (user, sent, quiz) = Assigned(store, ctx, quizId);
            if (user == null)
                return Reply.Unauthorized();
            if (sent == null)
                return Reply.Fail(400, "This quiz was not sent to you.");
            lock (store.Lock)
            {
                if ((int)sent["employeeAttempts"] >= (int)quiz["attempts"])
                    return Reply.Fail(400, "You have no attempts left.");
                sent["employeeAttempts"] = (int)sent["employeeAttempts"] + 1;
                sent["status"] = "Pending";
                return Reply.Ok((int)sent["employeeAttempts"]);
            }
        });

        app.MapPost("/api/GetQuizResultAfterSubmit", async (HttpContext ctx) =>
        {
            var body = await Reply.Body(ctx.Request);
            var (user, sent, quiz) = Assigned(store, ctx, (int?)body.Get("quizID"));
            if (user == null)
                return Reply.Unauthorized();
            if (sent == null)
                return Reply.Fail(400, "This quiz was not sent to you.");
            var answers = (body.Get("finalsubmit") as JsonArray ?? new JsonArray()).OfType<JsonObject>().ToList();
            var questions = quiz["questions"].AsArray();
            int right = questions.Count(q => answers.Any(a => Store.Same(a.Get("questionID"), q["id"]) && Store.Same(a.Get("option"), q["correct"])));
            var status = right * 100 >= (int)quiz["passPercent"] * questions.Count ? "Qualified" : "Disqualified";
            lock (store.Lock)
            {
                sent["status"] = status;
                sent["correctAnswers"] = right;
            }
            return Reply.Ok(new JsonObject { ["totalQuestions"] = questions.Count, ["correctAnswers"] = right, ["wrongAnswers"] = questions.Count - right, ["status"] = status });
        });
    }

    static string Today() => DateTime.Today.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);

    static bool TryDate(string text, out DateTime date) =>
        DateTime.TryParseExact(text, "MM/dd/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out date);

    static JsonObject Applicant(Store store, JsonObject user) => user != null && Store.Same(user["role"], "Applicant") ? user : null;

    /// <summary>Issues a new six-digit code to the applicant's e-mail or phone (printed on the server's output).</summary>
    static void SendCode(Store store, JsonObject user, string channel)
    {
        var to = user[channel == "email" ? "email" : "phone"]?.ToString();
        var code = RandomNumberGenerator.GetInt32(100000, 1000000).ToString();
        lock (store.Lock)
        {
            store.Table("verificationCodes").Add(new JsonObject { ["userId"] = (int)user["id"], ["channel"] = channel, ["to"] = to, ["code"] = code });
        }
        store.Send($"[{(channel == "email" ? "mail" : "text")}] to {to}: your verification code is {code}");
    }

    /// <summary>Checks the last code sent to each address or number and, when all match, marks them verified.</summary>
    static IResult Verify(Store store, params (string Channel, string To, string Otp)[] codes)
    {
        var sent = codes.Select(c => store.Rows("verificationCodes").LastOrDefault(s => Store.Same(s["channel"], c.Channel) && Store.Same(s["to"], c.To ?? ""))).ToList();
        if (codes.Zip(sent).Any(p => p.Second == null || string.IsNullOrEmpty(p.First.Otp) || p.Second["code"]?.ToString() != p.First.Otp.Trim()))
            return Reply.Fail(400, "Invalid verification code.");
        lock (store.Lock)
            foreach (var s in sent)
                store.Find("users", "id", (int)s["userId"])[s["channel"] + "Verified"] = true;
        return Reply.Ok(true, codes.Length > 1 ? "Your email and phone number have been verified." : codes[0].Channel == "email" ? "Your email has been verified." : "Your phone number has been verified.");
    }

    /// <summary>The caller, the quiz's row in quizAssignments for the caller (null if not sent), and the quiz.</summary>
    static (JsonObject User, JsonObject Sent, JsonObject Quiz) Assigned(Store store, HttpContext ctx, int? quizId)
    {
        var user = store.User(ctx);
        var sent = user == null ? null : store.Rows("quizAssignments").FirstOrDefault(a => Store.Same(a["quizId"], quizId) && Store.Same(a["employeeId"], user["id"]));
        return (user, sent, sent == null ? null : store.Find("quizzes", "id", quizId));
    }

    /// <summary>GET /api/GetDashboardData for an applicant (EmployeeRoutes maps the route for every role).</summary>
    public static IResult Dashboard(Store store, JsonObject user)
    {
        var location = store.Find("states", "id", (int?)user["stateId"] ?? 0);
        return Reply.Ok(new JsonArray(new JsonObject
        {
            ["applicantID"] = (int)user["id"], ["applicantName"] = $"{user["firstName"]} {user["lastName"]}",
            ["phoneNumber"] = user["phone"]?.ToString(), ["email"] = user["email"]?.ToString(),
            ["jobType"] = (int?)user["shiftDay"] switch { 1 => "Full Time", 2 => "Part Time", _ => null },
            ["applicantStatus"] = user["applicantStatus"]?.ToString(),
            ["jobTime"] = (int?)user["shiftDuration"] switch { 1 => "Day shift", 2 => "Afternoon shift", 3 => "Graveyard shift", _ => null },
            ["resume"] = user["resume"]?.ToString(), ["applicantCode"] = user["applicantCode"]?.ToString(),
            ["warehouseExperience"] = (int?)user["experience"] ?? 0, ["comments"] = user["comments"]?.ToString(),
            ["locationName"] = location?["name"]?.ToString(), ["createdDate"] = user["createdDate"]?.ToString(), ["city"] = user["city"]?.ToString(),
        }));
    }
}
