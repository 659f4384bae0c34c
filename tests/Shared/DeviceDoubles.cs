/*
 * Provides fixed, in-memory versions of the platform interfaces for tests that run the gateway
 * client or model without a device. Device and app information return constants. Secure storage
 * and preferences are plain dictionaries, so their values live only as long as the instance does.
 * The session manager does nothing, and Loopback finds a port on the local machine.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Obsato.Xamarin.Platform;

namespace LorvoVio.Tests.Shared
{
	/// <summary>
	/// The device's values, played by doubles where a test joins the gateway client or the model
	/// without the Android side.
	/// </summary>
	public class DeviceInfo : IDeviceInfo
	{
		public string OperatingSystem => "Android";
		public string OperatingSystemVersion => "14";
		public string Manufacturer => "Test";
		public string ProxyHost => null;
		public string ProxyPort => null;
		/// <summary>
		/// Settable, unlike the other device values, so a test can present a different device.
		/// </summary>
		public string HardwareDeviceId { get; set; } = "35-test-device-hardware-id";
		public bool IsEmulator => false;
	}

	public class ApplicationInformation : IApplicationInformation
	{
		public string VersionString { get; set; } = "1.0.0";
	}

	public class SessionManager : ISessionManager
	{
		/// <summary>
		/// Nothing here raises EventOnGatewaySessionExpired, so these tests never see a session
		/// expire.
		/// </summary>
		public int GatewaySessionDuration { get; set; }
		public event EventHandler EventOnGatewaySessionExpired;
		public void InactivitySessionExtend()
		{
		}
	}

	public class SecureStorage : ISecureStorage
	{
		private readonly Dictionary<string, string> _values = new Dictionary<string, string>();
		/// <summary>
		/// A key never set comes back as null.
		/// </summary>
		public Task<string> Get(string key) => Task.FromResult(_values.TryGetValue(key, out var value) ? value : null);
		public Task Set(string key, string value)
		{
			_values[key] = value;
			return Task.CompletedTask;
		}
	}

	public class Preferences : IPreferences
	{
		private readonly Dictionary<string, string> _values = new Dictionary<string, string>();
		/// <summary>
		/// The default is returned only for keys never set; a stored value, even an empty one,
		/// wins.
		/// </summary>
		public string Get(string key, string defaultValue) => _values.TryGetValue(key, out var value) ? value : defaultValue;
		public void Set(string key, string value) => _values[key] = value;
		/// <summary>
		/// Booleans are kept as their ToString text, "True" or "False", and come back from Get as
		/// that string.
		/// </summary>
		public void Set(string key, bool value) => _values[key] = value.ToString();
	}

	public static class Loopback
	{
		/// <summary>A loopback port nothing listens on, for the gateway stand-in.</summary>
		public static int FreePort()
		{
			// Port 0 makes the operating system choose an unused port, which is read after Start.
			// Stop then releases it, so the port is unused when FreePort returns.
			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			var port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			return port;
		}
	}
}
