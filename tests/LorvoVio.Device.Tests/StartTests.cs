using System;
using System.Collections.Generic;
using System.IO;
using AndroidHost;
using GatewayServer;
using MvvmCross;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Environment;
using LorvoVio.Tests.Shared;
using Xunit;

// One device runs at a time in a process, and the app's state is static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LorvoVio.Device.Tests
{
	[CollectionDefinition(Name)]
	public class DeviceCollection : ICollectionFixture<GatewayFixture>
	{
		public const string Name = "Device";
	}

	/// <summary>
	/// The gateway stand-in on a free loopback port, which each launched app is pointed at in
	/// place of the configured one.
	/// </summary>
	public class GatewayFixture : IDisposable
	{
		public GatewayFixture()
		{
			Url = $"http://127.0.0.1:{Loopback.FreePort()}/";
			Gateway.Start(Url);
		}

		public BankGateway Gateway { get; } = new BankGateway(output: new StringWriter());

		public string Url { get; }

		/// <summary>
		/// Launches the app on a new phone, or again on the phone whose data folder is given; the
		/// welcome screen sends nothing, so the gateway is repointed before the first request.
		/// </summary>
		public AndroidDevice Launch(string dataFolder = null)
		{
			var device = new AndroidDevice(dataFolder);
			device.Launch();
			device.Run(() =>
			{
				Mvx.IoCProvider.Resolve<GatewayEnvironment>().Url = Url + "gateway";
				Mvx.IoCProvider.Resolve<GeoLocationEnvironment>().Url = Url + "geolocation";
				return true;
			});
			return device;
		}

		public void Dispose()
		{
			Gateway.Stop();
		}
	}

	[Collection(DeviceCollection.Name)]
	public class StartTests
	{
		private readonly GatewayFixture _fixture;

		public StartTests(GatewayFixture fixture)
		{
			_fixture = fixture;
		}

		[Fact]
		public void LaunchShowsTheWelcomeScreen()
		{
			using var device = _fixture.Launch();

			var screen = device.Screen();
			Assert.Contains("(WelcomePage)", screen);
			Assert.Contains("[Get started]", screen);
		}

		/// <summary>
		/// Get started opens the gateway session and the pre-login shell: login in the detail,
		/// the bank's pre-login menu in the drawer. Login refuses an empty form.
		/// </summary>
		[Fact]
		public void GettingStartedShowsTheLoginAndTheBanksPreLoginMenu()
		{
			using var device = _fixture.Launch();

			device.Tap("Get started");
			var login = device.Screen();
			Assert.Contains("(LoginPage)", login);
			Assert.Contains("Username: []", login);
			Assert.Contains("Password: []", login);

			device.Tap("Log in");
			Assert.Contains("[This field is required.]", device.Screen());

			device.Tap("Menu");
			var menu = device.Screen();
			foreach (var item in new[] { "Find a branch or ATM", "Contact us", "Security tips", "About us", "Language" })
			{
				Assert.Contains($"[{item}]", menu);
			}
		}

		/// <summary>
		/// Picking Swahili on the language page: the gateway is asked in Swahili from then on
		/// (the menu, whose labels it gives, is asked again).
		/// </summary>
		[Fact]
		public void ChoosingALanguageChangesTheLanguageTheGatewayIsAskedIn()
		{
			var languages = new List<string>();
			_fixture.Gateway.Handle("OP0657", context =>
			{
				lock (languages)
				{
					languages.Add(context.Language);
				}
				return Reply.Success(null, context.State.Menus.DeepClone());
			}, requiresLogin: false);
			using var device = _fixture.Launch();

			device.Tap("Get started");
			device.Tap("Menu");
			device.Tap("Language");
			device.Type("Select language", "Swahili");

			Assert.Equal(new[] { "en", "sw" }, languages);
		}
	}
}
