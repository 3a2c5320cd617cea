// Stands in for the platform part of Xamarin.Essentials (Platform, MainThread, DeviceDisplay, Connectivity), which the served package leaves unimplemented on net10.
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using AndroidHost;

namespace Xamarin.Essentials
{
    public static class Platform
    {
        public static Context AppContext { get; private set; }

        public static Activity CurrentActivity { get; private set; }

        public static void Init(Activity activity, Bundle bundle)
        {
            CurrentActivity = activity;
            AppContext = activity.ApplicationContext;
        }

        public static void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults) { }
    }

    public static class MainThread
    {
        // As in Essentials: on the main thread the action runs at once, otherwise it is posted there.
        public static void BeginInvokeOnMainThread(Action action)
        {
            if (Device.IsUiThread)
                action();
            else
                Device.Post(action);
        }
    }

    public static class DeviceDisplay
    {
        // A plain phone display.
        public static DisplayInfo MainDisplayInfo => new DisplayInfo(1080, 2.75);
    }

    public readonly struct DisplayInfo
    {
        public DisplayInfo(double width, double density)
        {
            Width = width;
            Density = density;
        }

        public double Width { get; }

        public double Density { get; }
    }

    public enum NetworkAccess { Unknown, None, Local, ConstrainedInternet, Internet }

    public enum ConnectionProfile { Unknown, Bluetooth, Cellular, Ethernet, WiFi }

    public class ConnectivityChangedEventArgs : EventArgs
    {
        public ConnectivityChangedEventArgs(NetworkAccess access, IEnumerable<ConnectionProfile> connectionProfiles)
        {
            NetworkAccess = access;
            ConnectionProfiles = connectionProfiles;
        }

        public NetworkAccess NetworkAccess { get; }

        public IEnumerable<ConnectionProfile> ConnectionProfiles { get; }
    }

    public static class Connectivity
    {
        private static volatile NetworkAccess access = NetworkAccess.Internet;

        public static NetworkAccess NetworkAccess => access;

        public static event EventHandler<ConnectivityChangedEventArgs> ConnectivityChanged;

        // For the host and tests only: the network changes to `newAccess`; the event is raised on the UI thread.
        public static void Raise(NetworkAccess newAccess)
        {
            access = newAccess;
            var args = new ConnectivityChangedEventArgs(newAccess,
                newAccess == NetworkAccess.None ? new ConnectionProfile[0] : new[] { ConnectionProfile.WiFi });
            Device.Post(() => ConnectivityChanged?.Invoke(null, args));
        }
    }
}
