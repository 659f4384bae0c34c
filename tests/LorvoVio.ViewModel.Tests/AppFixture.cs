using System;
using System.IO;
using System.Threading.Tasks;
using GatewayServer;
using MvvmCross;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Environment;
using Obsato.Xamarin.Platform;
using LorvoVio.Tests.Shared;
using Xunit;

// MvvmCross' container, StateModel and StateViewModel are static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LorvoVio.ViewModel.Tests
{
	[CollectionDefinition(Name)]
	public class AppCollection : ICollectionFixture<AppFixture>
	{
		public const string Name = "App";
	}

	/// <summary>
	/// The app as it starts: the platform's services registered first (the Android setup's part,
	/// played here by doubles), then MvvmCrossApp.Initialize, with the gateway stand-in on a free
	/// loopback port in place of the configured one.
	/// </summary>
	public class AppFixture : IDisposable
	{
		public AppFixture()
		{
			var url = $"http://127.0.0.1:{Loopback.FreePort()}/";
			Gateway.Start(url);

			var ioc = Mvx.IoCProvider;
			ioc.RegisterSingleton<ISecureStorage>(new SecureStorage());
			ioc.RegisterSingleton<IPreferences>(new Preferences());
			ioc.RegisterSingleton<IDeviceInfo>(new DeviceInfo());
			ioc.RegisterSingleton<IApplicationInformation>(new ApplicationInformation());
			ioc.RegisterSingleton<ISessionManager>(new SessionManager());

			new MvvmCrossApp().Initialize();

			ioc.Resolve<GatewayEnvironment>().Url = url + "gateway";
			ioc.Resolve<GeoLocationEnvironment>().Url = url + "geolocation";
		}

		public BankGateway Gateway { get; } = new BankGateway(output: new StringWriter());

		public void Dispose()
		{
			Gateway.Stop();
		}






	}
}
