// Stand-in for the app's REST backend: run with `dotnet run --project stubs/Server`
// (listens on http://127.0.0.1:5080 unless --urls says otherwise).
BELVEVAN.Server.ServerHost.Build(args).Run();
