// Stand-in for Microsoft.AppCenter, .Analytics and .Crashes (an analytics and crash-report service):
// Crashes.TrackError writes the exception to standard error; the rest does nothing.
using System;
using System.Collections.Generic;

namespace Microsoft.AppCenter
{
    public static class AppCenter
    {
        public static void Start(string appSecret, params Type[] services)
        {
        }
    }
}

namespace Microsoft.AppCenter.Analytics
{
    public static class Analytics
    {
    }
}

namespace Microsoft.AppCenter.Crashes
{
    public static class Crashes
    {
        public static void TrackError(Exception exception, IDictionary<string, string> properties = null)
        {
            Console.Error.WriteLine("[Crashes.TrackError] " + exception);
        }
    }
}
