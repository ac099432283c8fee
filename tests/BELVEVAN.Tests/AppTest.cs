using System.Text.Json.Nodes;
using BELVEVAN.Server;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.Extensions.DependencyInjection;
using PhoneStandIn;
using Xunit;

namespace BELVEVAN.Tests;

/// <summary>The server stand-in, started once per run on a free loopback port.</summary>
public sealed class ServerFixture : IDisposable
{
    public ServerFixture()
    {
        App = ServerHost.Build(["--urls", "http://127.0.0.1:0"]);
        Task.Run(() => App.StartAsync()).GetAwaiter().GetResult();
        Url = App.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>().Addresses.First();
        Store = App.Services.GetRequiredService<Store>();
    }

    public WebApplication App { get; }
    public string Url { get; }
    public Store Store { get; }

    public void Dispose() => Task.Run(() => App.StopAsync()).GetAwaiter().GetResult();
}

[CollectionDefinition("app", DisableParallelization = true)]
public sealed class AppCollection : ICollectionFixture<ServerFixture> { }

/// <summary>
/// A test of a job: the server back at its seed, and the phone started from the program's start
/// with new preferences. Tests run one at a time (the app's statics are per process).
/// </summary>
[Collection("app")]
public abstract class AppTest : IDisposable
{
    protected readonly string PrefsFile = Path.Combine(Path.GetTempPath(), "belvevan-tests", Guid.NewGuid().ToString("N") + ".json");

    protected AppTest(ServerFixture server)
    {
        Server = server;
        server.Store.Reset();
        server.Store.TokenLifetime = TimeSpan.FromHours(1);
        Start();
    }

    protected ServerFixture Server { get; }
    protected Store Store => Server.Store;
    protected Phone Phone { get; private set; }

    /// <summary>What the phone printed last.</summary>
    protected string Screen { get; private set; }

    /// <summary>Starts (or restarts) the phone, keeping its preferences file.</summary>
    protected string Start()
    {
        Phone?.Stop();
        Phone = Phone.Start(new PhoneOptions { Server = Server.Url, PrefsFile = PrefsFile });
        return Screen = Phone.StartOutput;
    }

    /// <summary>Runs phone commands, one a line, and returns the screen after the last.</summary>
    protected string Do(params string[] commands)
    {
        foreach (var command in commands)
            Screen = Phone.Do(command);
        return Screen;
    }

    /// <summary>Logs in from the login page.</summary>
    protected string LogIn(string user, string password) =>
        Do($"type #txtUsername {user}", $"type #txtpassword {password}", "tap Login");

    protected JsonObject Row(string table, string key, object value) => Store.Find(table, key, value);

    /// <summary>A preference the app saved, as text.</summary>
    protected string Prefs(string key) => File.Exists(PrefsFile) ? JsonNode.Parse(File.ReadAllText(PrefsFile))?["|" + key]?.ToString() : null;

    public void Dispose()
    {
        Phone?.Stop();
        File.Delete(PrefsFile);
        File.Delete(Path.ChangeExtension(PrefsFile, ".secure.json"));
    }
}
