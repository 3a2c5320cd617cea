// Plays the device: starts the app's launcher activity, then runs the host's commands read from standard input, one a line.
using System;
using System.IO;
using AndroidHost;

Device.DataDir = args.Length > 0 ? args[0] : Path.Combine(AppContext.BaseDirectory, "device-data");
try { Device.Launch(typeof(aguide.MainActivity).Assembly); }
catch (Exception e) { Console.WriteLine("error: " + Device.Explain(e)); }
string startup = Device.Command("");
if (startup.Length > 0) Console.WriteLine(startup);

string line;
while (!Device.Quit && !(Device.CurrentActivity?.IsFinishing ?? false) && (line = Console.ReadLine()) != null)
{
    string output = Device.Command(line);
    if (output.Length > 0) Console.WriteLine(output);
}
if (Device.CurrentActivity?.IsFinishing ?? false) { Device.Idle(); Console.WriteLine("the activity finished"); }
