// Stand-in for the device's host side: launches the app's activities, owns the main thread and its
// queue, and reads the user's typed commands (screen, type, tap, done, pick, back, wait).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;

namespace Android.Device
{
    public static class DeviceLoop
    {
        static readonly List<(DateTime Due, Action Work)> queue = new List<(DateTime, Action)>();
        static readonly List<Activity> stack = new List<Activity>();
        static readonly HashSet<object> dialogs = new HashSet<object>();
        static readonly StringBuilder buffer = new StringBuilder();
        static readonly MainContext context = new MainContext();
        static Dictionary<string, Type> viewTypes;
        static Thread main;
        static int pending;

        internal static string Folder;
        internal static string Package;
        internal static string VersionName;
        internal static List<string> Permissions = new List<string>();

        public static List<string> Printed { get; } = new List<string>();

        public static int QuietMilliseconds { get; set; } = 500;

        public static Activity Current => stack.LastOrDefault();

        static void Reset()
        {
            lock (queue)
            {
                queue.Clear();
                dialogs.Clear();
            }
            lock (buffer)
            {
                buffer.Clear();
                Printed.Clear();
            }
            stack.Clear();
            pending = 0;
        }

        public static void Start(Assembly app)
        {
            Reset();
            Folder = Path.GetDirectoryName(app.Location);
            XNamespace ns = "http://schemas.android.com/apk/res/android";
            var manifest = XElement.Load(Path.Combine(Folder, "Properties", "AndroidManifest.xml"));
            Package = (string)manifest.Attribute("package");
            VersionName = (string)manifest.Attribute(ns + "versionName");
            Permissions = manifest.Elements("uses-permission").Select(e => (string)e.Attribute(ns + "name")).ToList();
            Resources.Load(app, Folder);
            viewTypes = new Dictionary<string, Type>();
            foreach (var type in typeof(View).Assembly.GetTypes().Concat(app.GetTypes()).Where(typeof(View).IsAssignableFrom))
            {
                viewTypes[type.FullName.ToLowerInvariant()] = type;
            }
            Application.Context = new Application();
            var launcher = app.GetTypes().First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            OnMain(() =>
            {
                Run(() => Launch(launcher));
                Pump(0);
            });
        }

        public static string Command(string line)
        {
            OnMain(() =>
            {
                Action action = null;
                try
                {
                    action = Parse(line.Trim().Split(' ', 3));
                }
                catch (Exception e)
                {
                    Write("error: " + e.Message);
                }
                if (action != null)
                {
                    Run(action);
                }
                Pump(0);
            });
            return Drain();
        }

        public static void Run(Assembly app, TextReader input, TextWriter output)
        {
            Start(app);
            output.Write(Drain());
            string line;
            while ((line = input.ReadLine()) != null)
            {
                output.Write(Command(line));
                output.Flush();
            }
        }

        static string Drain()
        {
            lock (buffer)
            {
                var text = buffer.ToString();
                buffer.Clear();
                return text;
            }
        }

        static Action Parse(string[] words)
        {
            var arg = words.Length > 1 ? words[1] : null;
            switch (words[0])
            {
                case "":
                    return null;
                case "screen":
                    return Screen;
                case "type":
                    var text = Find<TextView>(arg);
                    return () => text.Text = words.Length > 2 ? words[2] : "";
                case "tap":
                    var view = Find<View>(arg);
                    return () => view.PerformClick();
                case "done":
                    var edit = Find<TextView>(arg);
                    return () => edit.OnEditorAction(ImeAction.Done);
                case "pick":
                    return Find<View>(arg).Pick(int.Parse(words.Length > 2 ? words[2] : "x"));
                case "back":
                    return () =>
                    {
                        if (Current == null)
                        {
                            Print("app closed");
                        }
                        else
                        {
                            Current.OnBackPressed();
                        }
                    };
                case "wait":
                    var milliseconds = double.Parse(arg ?? "x", CultureInfo.InvariantCulture) * 1000;
                    return () => Pump(milliseconds);
            }
            throw new ArgumentException("unknown command " + words[0]);
        }

        static IEnumerable<View> Walk(View view) => new[] { view }.Concat(view.Shown.SelectMany(Walk));

        static T Find<T>(string name) where T : View
        {
            var id = Resources.Id("Id", name ?? "");
            var view = Current?.Content == null || id == 0 ? null : Walk(Current.Content).FirstOrDefault(v => v.Id == id);
            return view == null ? throw new ArgumentException("no view " + name) : view as T ?? throw new ArgumentException($"{name} is not a {typeof(T).Name}");
        }

        static void Screen()
        {
            if (Current == null)
            {
                Write("app closed");
                return;
            }
            Write($"activity: {Current.GetType().Name}  title: {Current.Title}");
            if (Current.Content != null)
            {
                Line(Current.Content, 0, "");
            }
        }

        static void Line(View view, int depth, string row)
        {
            Write($"{new string(' ', depth * 2)}{row}{Resources.Name("Id", view.Id) ?? "-"} {view.Kind ?? view.GetType().Name}{view.State}");
            var rows = view is ListView || view is RecyclerView;
            var i = 0;
            foreach (var child in view.Shown)
            {
                Line(child, depth + 1, rows ? $"[{i++}] " : "");
            }
        }

        internal static Type ViewType(string tag)
        {
            var name = tag.ToLowerInvariant();
            return viewTypes.GetValueOrDefault(name) ?? viewTypes.GetValueOrDefault("android.widget." + name) ?? viewTypes.GetValueOrDefault("android.views." + name);
        }

        static void Launch(Type type)
        {
            var activity = (Activity)Activator.CreateInstance(type);
            activity.Title = type.GetCustomAttribute<ActivityAttribute>()?.Label;
            stack.Add(activity);
            // Only OnCreate runs here, with no saved state. Real Android goes on to call OnStart
            // and OnResume once OnCreate returns, and this method calls neither.
            activity.OnCreate(null);
        }

        internal static void StartActivity(Intent intent)
        {
            if (intent.Type != null)
            {
                // An intent without a target class is only printed here. Real Android resolves it
                // to a matching activity, possibly in another app, and throws
                // ActivityNotFoundException when none matches.
                Launch(intent.Type);
            }
            else
            {
                Print($"intent: {intent.Action} {intent.Data}");
            }
        }

        internal static void Finish(Activity activity)
        {
            if (stack.Remove(activity) && stack.Count == 0)
            {
                Print("app closed");
            }
        }

        internal static void Print(string line)
        {
            lock (buffer)
            {
                Printed.Add(line);
                buffer.Append(line).Append('\n');
            }
        }

        static void Write(string line)
        {
            lock (buffer)
            {
                buffer.Append(line).Append('\n');
            }
        }

        internal static void Showing(object dialog, bool shown)
        {
            lock (queue)
            {
                if (shown)
                {
                    dialogs.Add(dialog);
                }
                else
                {
                    dialogs.Remove(dialog);
                }
            }
        }

        // The calling thread is the main thread, with the main context, while the device works.
        static void OnMain(Action action)
        {
            var previous = SynchronizationContext.Current;
            main = Thread.CurrentThread;
            SynchronizationContext.SetSynchronizationContext(context);
            try
            {
                action();
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(previous);
            }
        }

        internal static void Post(Action work, long delayMillis)
        {
            lock (queue)
            {
                queue.Add((DateTime.UtcNow.AddMilliseconds(delayMillis), work));
                Monitor.PulseAll(queue);
            }
        }

        internal static void RunOnUiThread(Action work)
        {
            if (Thread.CurrentThread == main)
            {
                work();
            }
            else
            {
                Post(work, 0);
            }
        }

        /// <summary>
        /// Work that throws is reported and printed, and the loop carries on with the next command.
        /// On a real device, an exception left unhandled on the main thread ends the app.
        /// </summary>
        static void Run(Action work)
        {
            try
            {
                work();
            }
            catch (Exception e)
            {
                AndroidEnvironment.Raise(e);
                Print($"exception: {e.GetType().Name}: {e.Message}");
            }
        }

        // Runs posted work for at least the given time, then until nothing has run for QuietMilliseconds
        // while no progress dialog shows, no async void handler is in flight and no pool work waits to
        // start (for at most 10 s more).
        static void Pump(double milliseconds)
        {
            var start = DateTime.UtcNow;
            var quiet = start;
            while (true)
            {
                Action work = null;
                lock (queue)
                {
                    var now = DateTime.UtcNow;
                    var elapsed = (now - start).TotalMilliseconds;
                    var busy = pending > 0 || dialogs.Count > 0 || ThreadPool.PendingWorkItemCount > 0;
                    var i = queue.FindIndex(q => q.Due <= now);
                    if (i >= 0)
                    {
                        work = queue[i].Work;
                        queue.RemoveAt(i);
                    }
                    else if (elapsed >= milliseconds && (now - quiet).TotalMilliseconds >= QuietMilliseconds && (!busy || elapsed >= milliseconds + 10000))
                    {
                        // Returning leaves any later-due work waiting until the next command pumps
                        // again. A real main looper keeps running between user inputs, but here
                        // posted work and delays advance only inside Start and Command.
                        return;
                    }
                    else
                    {
                        Monitor.Wait(queue, 20);
                    }
                }
                if (work != null)
                {
                    Run(work);
                    quiet = DateTime.UtcNow;
                }
            }
        }

        // The main thread's context: await continuations come back through the queue.
        sealed class MainContext : SynchronizationContext
        {
            public override void Post(SendOrPostCallback d, object state) => DeviceLoop.Post(() => d(state), 0);

            public override void OperationStarted() => Interlocked.Increment(ref pending);

            public override void OperationCompleted() => Interlocked.Decrement(ref pending);
        }
    }
}
