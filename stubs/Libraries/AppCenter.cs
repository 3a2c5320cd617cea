// Stands in for Microsoft App Center (AppCenter, Analytics, Crashes): Start and reported errors are recorded in Device.Log, nothing is sent.
using System;
using System.Collections.Generic;
using System.Linq;
using AndroidHost;

namespace Microsoft.AppCenter
{
    public static class AppCenter
    {
        public static void Start(string appSecret, params Type[] services)
        {
            Device.Record(Device.Log, "appcenter start " + string.Join(" ", services.Select(s => s.Name)));
        }
    }
}

namespace Microsoft.AppCenter.Analytics
{
    public class Analytics { }
}

namespace Microsoft.AppCenter.Crashes
{
    public class Crashes
    {
        public static void TrackError(Exception exception, IDictionary<string, string> properties = null)
        {
            string props = properties == null ? "" : " " + string.Join(", ", properties.Select(p => p.Key + "=" + p.Value));
            Device.Record(Device.Log, "crashes track " + exception.GetType().Name + ": " + exception.Message + props);
        }
    }
}
