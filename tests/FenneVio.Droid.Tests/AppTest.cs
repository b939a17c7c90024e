/*
 * Gives every test a fresh process-wide environment: the constructor points HOME at a new temp
 * folder with a Documents subfolder, so each test's app data starts empty. StartServer and
 * StartApp are optional and independent, and tests call only what they need. Tests drive the app
 * with Do, which sends device loop text commands, and read views through View and Text. Parallel
 * runs are turned off for the assembly, because HOME and the fixed port are shared by the whole
 * process.
 */
using System;
using System.IO;
using System.Linq;
using Android.Device;
using Microsoft.AspNetCore.Builder;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FenneVio.Droid.Tests
{
    /// <summary>
    /// Each test gets its own data folder (HOME), the company server stand-in on the address the
    /// app's settings_url names, and the app started on the device loop as a user starts it.
    /// </summary>
    public abstract class AppTest : IDisposable
    {
        /// <summary>
        /// Null until StartServer runs. A test that disposes early sets it back to null so that the
        /// later Dispose from xUnit skips it.
        /// </summary>
        protected WebApplication Server;

        protected AppTest()
        {
            // Dispose never deletes this folder, so each test's files stay in their own unique
            // folder.
            var home = Directory.CreateTempSubdirectory("fennevio-").FullName;
            Directory.CreateDirectory(Path.Combine(home, "Documents"));
            Environment.SetEnvironmentVariable("HOME", home);
        }

        protected void StartServer(string dataFile = null)
        {
            var args = new[] { "--urls", "http://127.0.0.1:5080" };
            Server = CompanyServer.Create(dataFile == null ? args : args.Concat(new[] { "--data", dataFile }).ToArray());
            // Blocks until the server is listening, so the app's first request right after this
            // can reach it.
            Server.StartAsync().GetAwaiter().GetResult();
        }

        protected void StartApp()
        {
            DeviceLoop.Start(typeof(Resource).Assembly);
        }

        protected string Do(params string[] commands)
        {
            // Commands run in order, and their outputs are joined with newlines. A test can then
            // search one string for a "toast:" or "intent:" line produced by any of the commands.
            return string.Join("\n", commands.Select(DeviceLoop.Command));
        }

        protected static T View<T>(int id) where T : Android.Views.View
        {
            return DeviceLoop.Current.FindViewById<T>(id);
        }

        protected static string Text(int id)
        {
            return View<Android.Widget.TextView>(id).Text;
        }

        protected string Login(string name = "رضا", string code = "1001", string password = "1234")
        {
            // Fills txtName, txtSureName and txtPass, then taps btnLogin. The defaults are a
            // holder that the tests expect the server data to contain.
            return Do($"type txtName {name}", $"type txtSureName {code}", $"type txtPass {password}", "tap btnLogin");
        }

        public void Dispose()
        {
            Server?.StopAsync().GetAwaiter().GetResult();
            Server?.DisposeAsync().AsTask().GetAwaiter().GetResult();
        }
    }
}
