// Stand-in for the app's REST backend: builds the web app, loads the seed and maps each part's routes.
namespace BELVEVAN.Server;

public static class ServerHost
{
    /// <summary>Builds the server; settings: --urls, --TokenLifetimeSeconds, --Seed (a seed file).</summary>
    public static WebApplication Build(string[] args)
    {
        var builder = WebApplication.CreateBuilder(new WebApplicationOptions { Args = args, ContentRootPath = AppContext.BaseDirectory });
        if (string.IsNullOrEmpty(builder.Configuration["urls"]))
            builder.WebHost.UseUrls("http://127.0.0.1:5080");
        builder.Logging.SetMinimumLevel(LogLevel.Warning);
        var store = Store.Load(builder.Configuration["Seed"] ?? Path.Combine(AppContext.BaseDirectory, "seed.json"),
            TimeSpan.FromSeconds(builder.Configuration.GetValue("TokenLifetimeSeconds", 3600)));
        builder.Services.AddSingleton(store);
        var app = builder.Build();
        app.Use(async (ctx, next) =>
        {
            // A token, where one is sent, is checked on every call but the refresh and the logout,
            // which also take an expired one, and the routes anyone may call (AllowAnonymous).
            if (ctx.Request.Headers.Authorization.Count > 0 && ctx.Request.Path != "/api/RefreshToken"
                && ctx.Request.Path != "/api/Revoke" && ctx.GetEndpoint()?.Metadata.GetMetadata<Microsoft.AspNetCore.Authorization.IAllowAnonymous>() == null
                && store.User(ctx) == null)
            {
                await Reply.Unauthorized().ExecuteAsync(ctx);
                return;
            }
            await next();
        });
        app.MapGet("/files/{name}", (string name) =>
            store.TryGetFile(name, out var data, out var type) ? Results.File(data, type) : Results.NotFound());
        LoginRoutes.Map(app, store);
        SignRoutes.Map(app, store);
        SuperAdminRoutes.Map(app, store);
        DispatchRoutes.Map(app, store);
        BranchAdminRoutes.Map(app, store);
        ApplicantRoutes.Map(app, store);
        EmployeeRecordsRoutes.Map(app, store);
        EmployeeRoutes.Map(app, store);
        CompanyRoutes.Map(app, store);
        CustomerRoutes.Map(app, store);
        return app;
    }
}
