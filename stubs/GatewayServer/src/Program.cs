// Stand-in for the bank's gateway: the console program.
//   dotnet run --project stubs/GatewayServer -- http://127.0.0.1:5311/ [--session-idle-seconds N]
// It runs until stopped (Ctrl+C or a termination signal), printing each request and each SMS.
using System;
using System.Threading;

namespace GatewayServer
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			var url = "http://127.0.0.1:5311/";
			var gateway = new BankGateway();
			for (var i = 0; i < args.Length; i++)
			{
				if (args[i] == "--session-idle-seconds" && i + 1 < args.Length)
					gateway.SessionIdleTime = TimeSpan.FromSeconds(int.Parse(args[++i]));
				else
					url = args[i];
			}

			var stopped = new ManualResetEventSlim();
			Console.CancelKeyPress += (sender, e) =>
			{
				e.Cancel = true;
				stopped.Set();
			};
			AppDomain.CurrentDomain.ProcessExit += (sender, e) => stopped.Set();

			gateway.Start(url);
			Console.WriteLine($"{gateway.State.Bank.Name} gateway stand-in listening at {url} ({gateway.State.Customers.Count} customers)");
			stopped.Wait();
			gateway.Stop();
			return 0;
		}
	}
}
