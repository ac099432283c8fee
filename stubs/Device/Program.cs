// The phone stand-in as a program: starts the app, prints its screen, and runs the commands read
// from standard input (one a line) until "quit" or the end of the input.
//   dotnet run --project stubs/Device -- [--server http://127.0.0.1:5080] [--prefs FILE]
using PhoneStandIn;

var options = new PhoneOptions();
for (int i = 0; i < args.Length; i++)
{
    switch (args[i])
    {
        case "--server" when i + 1 < args.Length: options.Server = args[++i]; break;
        case "--prefs" when i + 1 < args.Length: options.PrefsFile = args[++i]; break;
        default:
            Console.Error.WriteLine("usage: Device [--server URL] [--prefs FILE]   (preferences default to " + PhoneOptions.DefaultPrefsFile + ")");
            return 2;
    }
}

Phone phone;
try
{
    phone = Phone.Start(options);
}
catch (InvalidOperationException e)
{
    Console.Write(e.Message);
    return 1;
}
Console.Write(phone.StartOutput);
string line;
while (phone.IsRunning && (line = Console.ReadLine()) != null)
{
    if (Console.IsInputRedirected) Console.WriteLine("> " + line);
    Console.Write(phone.Do(line));
}
phone.Stop();
return 0;
