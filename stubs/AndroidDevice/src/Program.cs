// The device stand-in as a console program: launches the app, prints its screen, then reads
// commands from standard input, one a line, and prints the screen after each:
//   tap <text>                  a button, toolbar item, tab, list item, tappable label or span...
//   type <field> <text>         the field by its label or placeholder (quote a name to be exact)
//   enter                       the keyboard's action key (done, search) in the field typed last
//   pull                        pulls the page down (its refresh view refreshes)
//   back                        the back key
//   screen                      prints the screen again
//   quit                        ends the program (as does the end of the input)
// Options: --app <assembly name or .dll path> (default LorvoVio.Droid), --data <folder>,
// --timeout <seconds>.
using System;

namespace AndroidHost
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            var app = AndroidDevice.DefaultApp;
            string data = null;
            var timeout = 30.0;
            for (var i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--app": app = args[i + 1]; break;
                    case "--data": data = args[i + 1]; break;
                    case "--timeout": timeout = double.Parse(args[i + 1], System.Globalization.CultureInfo.InvariantCulture); break;
                    default:
                        Console.Error.WriteLine($"Unknown option {args[i]}. Options: --app <name or path>, --data <folder>, --timeout <seconds>.");
                        return 2;
                }
            }

            using var device = new AndroidDevice(data) { IdleTimeout = TimeSpan.FromSeconds(timeout) };
            if (!Do(device, () => device.Launch(app)))
            {
                return 1;
            }
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.Length == 0 || line.StartsWith("#"))
                {
                    continue;
                }
                if (Console.IsInputRedirected)
                {
                    Console.WriteLine("> " + line);
                }
                var space = line.IndexOf(' ');
                var verb = (space < 0 ? line : line.Substring(0, space)).ToLowerInvariant();
                var rest = space < 0 ? string.Empty : line.Substring(space + 1).Trim();
                switch (verb)
                {
                    case "tap":
                        Do(device, () => device.Tap(rest));
                        break;
                    case "type":
                        Do(device, () => device.TypeCommand(rest));
                        break;
                    case "enter":
                        Do(device, device.Enter);
                        break;
                    case "pull":
                        Do(device, device.Pull);
                        break;
                    case "back":
                        Do(device, device.Back);
                        break;
                    case "screen":
                        Do(device, () => { });
                        break;
                    case "quit":
                        return 0;
                    default:
                        Console.WriteLine("! Commands: tap <text>, type <field> <text>, enter, pull, back, screen, quit.");
                        break;
                }
            }
            return 0;
        }

        /// <summary>Runs the command, reports what went wrong, and prints the screen.</summary>
        private static bool Do(AndroidDevice device, Action command)
        {
            var ok = true;
            try
            {
                command();
            }
            catch (AndroidDeviceException e)
            {
                Console.WriteLine("! " + e.Message);
                ok = false;
            }
            catch (AppCrashedException e)
            {
                Console.WriteLine("!! " + e.InnerException);
                ok = false;
            }
            try
            {
                Console.WriteLine(device.IsAppRunning ? device.Screen() : "(the app is closed)");
            }
            catch (AndroidDeviceException e)
            {
                Console.WriteLine("! " + e.Message);
                return false;
            }
            Console.WriteLine();
            return ok;
        }
    }
}
