using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using GatewayServer;
using MvvmCross;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Environment;
using Obsato.Xamarin.Platform;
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
			var url = $"http://127.0.0.1:{FreePort()}/";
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

		private static int FreePort()
		{
			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			var port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			return port;
		}

		private class SecureStorage : ISecureStorage
		{
			private readonly Dictionary<string, string> _values = new Dictionary<string, string>();
			public Task<string> Get(string key) => Task.FromResult(_values.TryGetValue(key, out var value) ? value : null);
			public Task Set(string key, string value)
			{
				_values[key] = value;
				return Task.CompletedTask;
			}
		}

		private class Preferences : IPreferences
		{
			private readonly Dictionary<string, string> _values = new Dictionary<string, string>();
			public string Get(string key, string defaultValue) => _values.TryGetValue(key, out var value) ? value : defaultValue;
			public void Set(string key, string value) => _values[key] = value;
			public void Set(string key, bool value) => _values[key] = value.ToString();
		}

		private class DeviceInfo : IDeviceInfo
		{
			public string OperatingSystem => "Android";
			public string OperatingSystemVersion => "14";
			public string Manufacturer => "Test";
			public string ProxyHost => null;
			public string ProxyPort => null;
			public string HardwareDeviceId => "35-view-model-tests-id";
			public bool IsEmulator => false;
		}

		private class ApplicationInformation : IApplicationInformation
		{
			public string VersionString => "1.0.0";
		}

		private class SessionManager : ISessionManager
		{
			public int GatewaySessionDuration { get; set; }
			public event EventHandler EventOnGatewaySessionExpired;
			public void InactivitySessionExtend()
			{
			}
		}
	}
}
