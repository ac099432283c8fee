// Stand-in for the app's REST backend: log in, forgot and reset password, token refresh and logout.
using System.Security.Cryptography;
using System.Text.Json.Nodes;

namespace BELVEVAN.Server;

public static class LoginRoutes
{
    public static void Map(WebApplication app, Store store)
    {
        app.MapPost("/api/Login", async (HttpRequest req) =>
        {
            var body = await Reply.Body(req);
            var user = store.Rows("users").FirstOrDefault(u =>
                Store.Same(u["userName"], body.Str("userName")) && u["password"]?.ToString() == body.Str("password"));
            if (user == null)
                return Reply.Fail(400, "Invalid user name or password.");
            if ((bool?)user["isActive"] == false)
                return Reply.Fail(400, "This account is no longer active.");
            return Reply.Ok(Session(store, user));
        });

        app.MapPost("/api/RefreshToken", (HttpContext ctx) =>
        {
            // An expired token may be refreshed; a revoked or unknown one may not.
            var user = store.User(ctx, allowExpired: true);
            if (user == null)
                return Reply.Unauthorized();
            store.Revoke(Store.Bearer(ctx));
            return Reply.Ok(Session(store, user));
        });

        app.MapPost("/api/Revoke", (HttpContext ctx) =>
        {
            if (store.User(ctx, allowExpired: true) == null)
                return Reply.Unauthorized();
            store.Revoke(Store.Bearer(ctx));
            return Reply.Ok(true, "Logged out.");
        });

        app.MapPost("/api/ForgotPassword", async (HttpRequest req) =>
        {
            var email = (await Reply.Body(req)).Str("Email");
            var user = store.Rows("users").FirstOrDefault(u => Store.Same(u["email"], email));
            if (user == null)
                return Reply.Fail(400, "No account is registered with this email.");
            var code = Guid.NewGuid().ToString("N");
            var otp = RandomNumberGenerator.GetInt32(100000, 1000000).ToString();
            lock (store.Lock)
                store.Table("passwordResets").Add(new JsonObject { ["code"] = code, ["otp"] = otp, ["userId"] = (int)user["id"] });
            store.Send($"[mail] to {email}: your password reset OTP is {otp}");
            return Reply.Ok(code, "An OTP has been sent to your email.");
        });

        app.MapPost("/api/PasswordReset", async (HttpRequest req) =>
        {
            var body = await Reply.Body(req);
            var reset = store.Find("passwordResets", "code", body.Str("Code") ?? "");
            if (reset == null || reset["otp"]?.ToString() != body.Str("Otp"))
                return Reply.Fail(400, "Invalid OTP.");
            if (string.IsNullOrEmpty(body.Str("Password")))
                return Reply.Fail(400, "Please enter a password.");
            lock (store.Lock)
            {
                store.Find("users", "id", (int)reset["userId"])["password"] = body.Str("Password");
                store.Table("passwordResets").Remove(reset);
            }
            return Reply.Ok(true, "Your password has been changed.");
        });
    }

    static JsonObject Session(Store store, JsonObject user) => new()
    {
        ["accessToken"] = store.Issue(user),
        ["expiresIn"] = (int)store.TokenLifetime.TotalSeconds,
        ["userId"] = user["id"]?.ToString(),
        ["type"] = "Bearer",
        ["role"] = user["role"]?.ToString(),
        ["isDeleted"] = (bool?)user["isDeleted"] ?? false,
    };
}
