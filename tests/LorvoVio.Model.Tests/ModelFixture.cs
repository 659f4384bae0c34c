using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using GatewayServer;
using LorvoVio.Model;
using Obsato.DotNetStandard.Instrumentation;
using Obsato.DotNetStandard.IoC.MvvmCross;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Environment;
using Obsato.Xamarin.Platform;
using Xamarin.Library.Analytics.AppDynamics;
using LorvoVio.Tests.Shared;
using Xunit;

// StateModel, StateGatewayClient and the MvvmCross container are static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LorvoVio.Model.Tests
{
	[CollectionDefinition(Name)]
	public class ModelCollection : ICollectionFixture<ModelFixture>
	{
		public const string Name = "Model";
	}

	/// <summary>
	/// The model as StateModel.Initialise joins it once, with the device's values played by
	/// doubles, and the gateway stand-in on a free loopback port in place of the configured one.
	/// </summary>
	public class ModelFixture : IDisposable
	{
		private readonly BankGateway _gateway = new BankGateway(output: new StringWriter());

		/// <summary>
		/// The latest one-time password the gateway sent by SMS.
		/// </summary>
		public string LastSmsCode => Regex.Matches(_gateway.Output.ToString(), @"SMS to \S+: (\d+)").Last().Groups[1].Value;

		public ModelFixture()
		{
			var url = $"http://127.0.0.1:{Loopback.FreePort()}/";
			_gateway.Start(url);

			var container = new DependencyInjectionContainer();
			container.RegisterSingleton<ISecureStorage>(new SecureStorage());
			container.RegisterSingleton<IPreferences>(new Preferences());
			container.RegisterSingleton<IDeviceInfo>(new DeviceInfo());
			container.RegisterSingleton<IApplicationInformation>(new ApplicationInformation());
			container.RegisterSingleton<ISessionManager>(new SessionManager());
			StateModel.Initialise(container, Logger, new AppDynamicsAnalytics());

			// EnvironmentConfig.json names the stand-in's fixed port; tests use their own.
			container.Resolve<GatewayEnvironment>().Url = url + "gateway";
			container.Resolve<GeoLocationEnvironment>().Url = url + "geolocation";
		}

		public RecordingLogger Logger { get; } = new RecordingLogger();

		public void Dispose()
		{
			_gateway.Stop();
		}

		/// <summary>
		/// A new gateway session (the handshake), then a login with a new menu, as the app does.
		/// </summary>
		public static async Task<bool> LoginAsync(string username, string password)
		{
			await StateModel.Application.EstablishGatewaySessionAsync();
			StateModel.StartSession();
			return await StateModel.Authentication.LoginAsync(username, password);
		}


		public class RecordingLogger : ILogger
		{
			public List<string> GatewayDataErrors { get; } = new List<string>();
			public string CommandContext { get; set; }
			public string HttpRequestContext { get; set; }

			public void LogException(long durationInMS, Exception exception)
			{
			}

			public void LogGatewayDataError(string responseProperty, bool terminating, string message)
			{
				GatewayDataErrors.Add(responseProperty);
			}
		}





	}
}
