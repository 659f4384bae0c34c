// The device stand-in (DESIGN.md §2): plays the Android phone for the app. It launches the
// activity the app marks [Activity(MainLauncher = true)], runs the main looper, and after each
// action waits until the app has settled. Tests drive it in-process:
//   using var device = new AndroidHost.AndroidDevice();
//   device.Launch();                      // LorvoVio.Droid, or another app's assembly or its name
//   device.Type("Username", "amina");
//   device.Tap("Login");
//   string screen = device.Screen();
// One device runs at a time in a process; each Launch starts the app afresh, as a new process.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Android.App;
using Rg.Plugins.Popup;
using Rg.Plugins.Popup.Services;

namespace AndroidHost
{
    public sealed class AndroidDevice : IDisposable
    {
        /// <summary>The app the phone launches by default.</summary>
        public const string DefaultApp = "LorvoVio.Droid";

        /// <summary>The Xamarin.Essentials replacement keeps the app's files in the folder this names.</summary>
        private const string DataFolderVariable = "LORVOVIO_DEVICE_DATA";

        private readonly bool _ownsDataFolder;
        private MainThread _main;
        private ActivityManager _activities;
        private int _crashesSeen;

        /// <param name="dataFolder">The app's private data folder (preferences, secure storage);
        /// by default a new, empty one that is deleted with the device.</param>
        public AndroidDevice(string dataFolder = null)
        {
            _ownsDataFolder = dataFolder == null;
            DataFolder = Path.GetFullPath(dataFolder ?? Path.Combine(Path.GetTempPath(), "AndroidDevice", Guid.NewGuid().ToString("N")));
            Directory.CreateDirectory(DataFolder);
        }

        public string DataFolder { get; }

        /// <summary>How long an action may take to settle before the device gives up waiting.</summary>
        public TimeSpan IdleTimeout { get; set; } = TimeSpan.FromSeconds(30);

        /// <summary>Exceptions that escaped the app's code on the main thread; each ends an app on Android.</summary>
        public IReadOnlyList<Exception> Crashes => _main?.Crashes ?? Array.Empty<Exception>();

        /// <summary>Whether an activity of the app is on screen (it is not once back has closed the last one).</summary>
        public bool IsAppRunning => _main != null && _main.Invoke(() => _activities.Top != null);

        /// <summary>Launches the app by its assembly name or the path of its assembly file.</summary>
        public void Launch(string app = DefaultApp)
        {
            Assembly assembly;
            try
            {
                assembly = LoadApp(app);
            }
            catch (IOException e)
            {
                throw new AndroidDeviceException($"The app {app} is not installed: {e.Message}");
            }
            Launch(assembly);
        }

        /// <summary>Launches the app: creates its MainLauncher activity and waits until it has settled.</summary>
        public void Launch(Assembly app)
        {
            if (_main != null)
            {
                throw new AndroidDeviceException("The app is already launched.");
            }
            var launcher = app.GetTypes().FirstOrDefault(t => typeof(Activity).IsAssignableFrom(t) && t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true)
                           ?? throw new AndroidDeviceException($"{app.GetName().Name} has no activity marked [Activity(MainLauncher = true)].");
            Environment.SetEnvironmentVariable(DataFolderVariable, DataFolder);
            // Android gives the app its own documents folder (Environment.SpecialFolder.MyDocuments).
            Environment.SetEnvironmentVariable("XDG_DOCUMENTS_DIR", Directory.CreateDirectory(Path.Combine(DataFolder, "Documents")).FullName);
            // And its pictures folder (Environment.SpecialFolder.MyPictures).
            Environment.SetEnvironmentVariable("XDG_PICTURES_DIR", Path.Combine(DataFolder, "Pictures"));
            _main = new MainThread();
            _activities = new ActivityManager(_main, app.GetName().Name);
            _main.Invoke(() =>
            {
                // A new process starts with no popups or dialogs on screen.
                foreach (var popup in PopupNavigation.Instance.PopupStack.ToList())
                {
                    PopupNavigation.Instance.RemovePageAsync(popup, false);
                }
                foreach (var dialog in Dialog.Showing)
                {
                    dialog.Dismiss();
                }
                return true;
            });
            _main.Handler.Post(() => _activities.Launch(launcher));
            Settle();
        }

        /// <summary>The screen as text, once the app has settled.</summary>
        public string Screen()
        {
            EnsureRunning();
            _main.WaitForIdle(IdleTimeout);
            // List items first shown by a read are laid out then; the second read sees them as
            // their layout left them.
            _main.Invoke(() => ScreenReader.Read());
            _main.WaitForIdle(IdleTimeout);
            return _main.Invoke(() => ScreenReader.Read().Text);
        }

        /// <summary>
        /// Taps what shows the text: a button, toolbar item, tab, list item, tappable label or
        /// span, switch (by its label), image (by its name), or a dialog's button or item.
        /// </summary>
        public void Tap(string text)
        {
            Act(screen =>
            {
                var target = Find(screen.Targets.Where(t => t.Tap != null), text, "nothing to tap");
                return target.Tap;
            });
        }

        /// <summary>Types the text into the field with the label, placeholder or automation id.</summary>
        public void Type(string field, string text)
        {
            Act(screen =>
            {
                var target = Find(screen.Targets.Where(t => t.Type != null), field, "no field");
                return () => target.Type(text);
            });
        }

        /// <summary>Pulls the page down: its refresh view refreshes.</summary>
        public void Pull()
        {
            Act(screen => Find(screen.Targets.Where(t => t.Kind == "pull"), "pull", "nothing to pull").Tap);
        }

        /// <summary>The keyboard's action key (done, search) in the field typed into last.</summary>
        public void Enter()
        {
            Act(screen => ScreenReader.LastTyped is Xamarin.Forms.Entry entry ? entry.SendCompleted : throw new AndroidDeviceException("No field was typed into."));
        }

        /// <summary>
        /// The back key: closes the top dialog, else goes to the top popup, else to the activity
        /// (and so to the pages).
        /// </summary>
        public void Back()
        {
            Act(screen => () =>
            {
                var dialog = Dialog.Showing.LastOrDefault();
                if (dialog != null)
                {
                    dialog.Cancel();
                }
                else if (PopupNavigation.Instance.PopupStack.Count > 0)
                {
                    Popup.SendBackPressed();
                }
                else
                {
                    _activities.Top?.OnBackPressed();
                }
            });
        }

        /// <summary>Runs the function on the main thread, then waits until the app has settled.</summary>
        public T Run<T>(Func<T> function)
        {
            EnsureRunning();
            var result = _main.Invoke(function);
            Settle();
            return result;
        }

        /// <summary>Waits until the app has settled; false when it is still busy after the timeout.</summary>
        public bool WaitForIdle()
        {
            EnsureRunning();
            return _main.WaitForIdle(IdleTimeout);
        }

        /// <summary>Shuts the app down (its activities are destroyed) and switches the phone off.</summary>
        public void Dispose()
        {
            _main?.Invoke(() =>
            {
                _activities.CloseAll();
                return true;
            });
            _main?.Dispose();
            _main = null;
            if (_ownsDataFolder)
            {
                try
                {
                    Directory.Delete(DataFolder, true);
                }
                catch (IOException)
                {
                }
            }
        }

        /// <summary>
        /// "type" as the console reads it: the field's name, then the text. The name may be
        /// quoted; unquoted, the longest field name the line starts with is taken.
        /// </summary>
        internal void TypeCommand(string line)
        {
            line = line.Trim();
            if (line.StartsWith("\""))
            {
                var end = line.IndexOf('"', 1);
                if (end < 0)
                {
                    throw new AndroidDeviceException("The field's name has no closing quote.");
                }
                Type(line.Substring(1, end - 1), line.Substring(end + 1).Trim());
                return;
            }
            var names = _main.Invoke(() => ScreenReader.Read().Targets.Where(t => t.Type != null).SelectMany(t => t.Names).ToList());
            var name = names.Where(n => line.Equals(n, StringComparison.OrdinalIgnoreCase) || line.StartsWith(n + " ", StringComparison.OrdinalIgnoreCase))
                           .OrderByDescending(n => n.Length)
                           .FirstOrDefault()
                       ?? throw new AndroidDeviceException($"No field on screen is named at the start of \"{line}\". Fields: {string.Join(", ", names.Distinct())}.");
            Type(name, line.Substring(name.Length).Trim());
        }

        /// <summary>
        /// Finds the target on the current screen and acts on it as the user does (the activity
        /// is told of the interaction first), then waits until the app has settled.
        /// </summary>
        private void Act(Func<Screen, Action> find)
        {
            EnsureRunning();
            _main.WaitForIdle(IdleTimeout);
            _main.Invoke(() =>
            {
                var action = find(ScreenReader.Read());
                try
                {
                    _activities.Top?.OnUserInteraction();
                    action();
                }
                catch (Exception e) when (!(e is AndroidDeviceException))
                {
                    _main.Crash(e);
                }
                return true;
            });
            Settle();
        }

        private static Target Find(IEnumerable<Target> targets, string text, string nothing)
        {
            var wanted = ScreenReader.Clean(text);
            var candidates = targets.ToList();
            // The exact text first, so that "password" taps the link beside the field "Password".
            var matches = candidates.Where(t => t.Names.Any(n => string.Equals(n, wanted, StringComparison.Ordinal))).ToList();
            if (matches.Count == 0)
            {
                matches = candidates.Where(t => t.Names.Any(n => string.Equals(n, wanted, StringComparison.OrdinalIgnoreCase))).ToList();
            }
            if (matches.Count == 0)
            {
                matches = candidates.Where(t => t.Names.Any(n => n.IndexOf(wanted, StringComparison.OrdinalIgnoreCase) >= 0)).ToList();
            }
            // "name#2": the second of several targets named so, e.g. fields with the same label.
            var hash = text.LastIndexOf('#');
            if (matches.Count == 0 && hash > 0 && int.TryParse(text.Substring(hash + 1), out var position) && position > 0)
            {
                var same = candidates.Where(t => t.Names.Any(n => string.Equals(n, ScreenReader.Clean(text.Substring(0, hash)), StringComparison.OrdinalIgnoreCase))).ToList();
                matches = same.Skip(position - 1).Take(1).ToList();
            }
            if (matches.Count == 0)
            {
                throw new AndroidDeviceException($"There is {nothing} named \"{text}\" on the screen.");
            }
            return matches.FirstOrDefault(t => t.Enabled)
                   ?? throw new AndroidDeviceException($"The {matches[0].Kind} \"{text}\" is disabled.");
        }

        private void Settle()
        {
            var settled = _main.WaitForIdle(IdleTimeout);
            var crashes = _main.Crashes;
            if (crashes.Count > _crashesSeen)
            {
                var crash = crashes[_crashesSeen];
                _crashesSeen = crashes.Count;
                throw new AppCrashedException(crash);
            }
            if (!settled)
            {
                throw new AndroidDeviceException($"The app is still busy after {IdleTimeout.TotalSeconds:0} s.");
            }
        }

        private void EnsureRunning()
        {
            if (_main == null)
            {
                throw new AndroidDeviceException("The app is not launched.");
            }
            if (!IsAppRunning)
            {
                throw new AndroidDeviceException("The app is closed.");
            }
        }

        private static Assembly LoadApp(string app)
        {
            if (!app.EndsWith(".dll", StringComparison.OrdinalIgnoreCase))
            {
                return Assembly.Load(new AssemblyName(app));
            }
            // An app outside the device's folder: its references are looked for beside it.
            var folder = Path.GetDirectoryName(Path.GetFullPath(app));
            AppDomain.CurrentDomain.AssemblyResolve += (sender, e) =>
            {
                var candidate = Path.Combine(folder, new AssemblyName(e.Name).Name + ".dll");
                return File.Exists(candidate) ? Assembly.LoadFrom(candidate) : null;
            };
            return Assembly.LoadFrom(app);
        }
    }

    /// <summary>The device could not do what it was asked, e.g. nothing on screen has the text.</summary>
    public class AndroidDeviceException : Exception
    {
        public AndroidDeviceException(string message) : base(message)
        {
        }
    }

    /// <summary>An exception escaped the app's code on the main thread; on Android the app would end.</summary>
    public class AppCrashedException : Exception
    {
        public AppCrashedException(Exception crash) : base("The app crashed: " + crash.Message, crash)
        {
        }
    }
}
