// The stand-in device: runs the app on the device loop with typed commands from standard input,
// keeping the app's data (its Personal folder is HOME/Documents) in device-data beside the program.
using System;
using System.IO;
using System.Text;
using Android.Device;

var home = Path.Combine(AppContext.BaseDirectory, "device-data");
Directory.CreateDirectory(Path.Combine(home, "Documents"));
Environment.SetEnvironmentVariable("HOME", home);
Console.InputEncoding = Console.OutputEncoding = new UTF8Encoding(false);
DeviceLoop.Run(typeof(FenneVio.Droid.Resource).Assembly, Console.In, Console.Out);
