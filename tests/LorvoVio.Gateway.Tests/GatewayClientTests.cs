/*
 * Exercises the gateway client's services end to end against a BankGateway started on a free
 * loopback port, with a new gateway and client setup for every test. The constructor fills a
 * container and initializes the static StateGatewayClient with gateway and geolocation URLs under
 * that port. Each test then resolves services from the static container. Logins are a handshake
 * followed by a login request, and one-time passwords are taken from the SMS lines the gateway
 * writes to the shared StringWriter.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using GatewayServer;
using Newtonsoft.Json.Linq;
using Obsato.DotNetStandard.DataTypes;
using Obsato.DotNetStandard.IoC.MvvmCross;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Environment;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Login;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Transfer;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services;
using Obsato.Xamarin.Platform;
using Xamarin.Library.Analytics.AppDynamics;
using LorvoVio.Tests.Shared;
using Xunit;

// StateGatewayClient and the MvvmCross container are static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LorvoVio.Gateway.Tests
{
	/// <summary>
	/// The gateway client's services as StateGatewayClient.Initialize joins them, against the
	/// gateway stand-in on a free loopback port; a new gateway and client for each test.
	/// </summary>
	public class GatewayClientTests : IDisposable
	{
		/// <summary>
		/// Given both to the registered device info and to every handshake, so the gateway sees one
		/// device throughout a test.
		/// </summary>
		private const string DeviceId = "c0a8f1e2-5b7d-4e19-9a3c-device-under-test";

		private readonly StringWriter _gatewayOutput = new StringWriter();
		/// <summary>
		/// Chosen once per test instance, and the restart test starts its second gateway on this
		/// same URL, so the client's endpoints stay valid.
		/// </summary>
		private readonly string _url = $"http://127.0.0.1:{Loopback.FreePort()}/";
		private BankGateway _gateway;
		/// <summary>
		/// Kept as a field so a test can change VersionString after initialization, as the upgrade
		/// test does.
		/// </summary>
		private readonly ApplicationInformation _application = new ApplicationInformation { VersionString = "1.0.0" };

		public GatewayClientTests()
		{
			_gateway = new BankGateway(output: _gatewayOutput);
			_gateway.Start(_url);

			var container = new DependencyInjectionContainer();
			container.RegisterSingleton<IDeviceInfo>(new DeviceInfo { HardwareDeviceId = DeviceId });
			container.RegisterSingleton<IApplicationInformation>(_application);
			container.RegisterSingleton<ISessionManager>(new SessionManager());
			// The gateway and geolocation services sit under separate paths of the same loopback
			// URL.
			StateGatewayClient.Initialize("BARCKENX", container, DeviceId,
				new GatewayEnvironment { Url = _url + "gateway" }, new GeoLocationEnvironment { Url = _url + "geolocation" },
				"en", new AppDynamicsAnalytics(), null, null);
			StateGatewayClient.SetGatewaySessionTimeout();
		}

		public void Dispose()
		{
			_gateway.Stop();
		}

		[Fact]
		public async Task LoginWithTheRightPasswordReturnsThePortfolioAndLogoutSummarisesTheSession()
		{
			var login = await LoginAsync("amina", "Amina#2024");

			Assert.Equal("RES0100", login.Id);
			Assert.Equal("Amina", login.Content.CustProf.CustNam);
			Assert.Equal(new[] { "CASA", "CASA", "CCD", "TMD" }, login.Content.CustActs.Select(account => account.Typ));
			Assert.Equal("150,340.50", login.Content.CustActs[0].GetAvailableBalance().Amt);
			Assert.Contains(login.Content.MenuLst.PostLoginLeftLst, item => item.TypKey == "FT_OAC");

			var logout = await Service<ILogon>().Logout();

			Assert.Equal("Login", Assert.Single(logout.Content.SsnActvLst).TxnTyp);
		}

		[Fact]
		public async Task WrongPasswordRaisesTheGatewayErrorWithTheServersMessage()
		{
			var exception = await Assert.ThrowsAsync<GatewayException>(() => LoginAsync("amina", "Amina#2025"));

			Assert.Equal("The username or password you entered is incorrect.", exception.Message);
		}

		[Theory]
		[InlineData("OP0101")]
		[InlineData("OP0107")]
		public async Task TheOneTimePasswordPrintedAsSmsCompletesTheLogin(string confirmation)
		{
			var login = await LoginAsync("brian", "Brian#2024");
			Assert.Equal("RES0101", login.Id);

			var request = new ValidateOneTimePasswordRequest { Otp = PrintedCode(), TxnRefNo = login.Content.TxnRefNo };
			// OP0101 confirms through ILogon and returns the accounts directly. OP0107 goes
			// through IOneTimePassword, whose Content must be cast to AccountHolderResponse.
			var accounts = confirmation == "OP0101"
				? (await Service<ILogon>().ConfirmOneTimePassword(request)).Content.CustActs
				: ((AccountHolderResponse)(await Service<IOneTimePassword>().ValidateOneTimePassword(request)).Content).CustActs;

			Assert.Equal(new[] { "2045678902", "2045678903", "6012345678", "5310000045678901" }, accounts.Select(account => account.ActNo));
		}

		[Fact]
		public async Task AnOperationHeldForAOneTimePasswordCompletesThroughTheEventAndOP0107()
		{
			// The test gives OP0502 a payment OTP of its own.
			_gateway.Handle("OP0502", context => context.HoldForOneTimePassword(context.Customer,
				() => Reply.Success("RES0502", new JObject { ["refNo"] = "FT123", ["txnMsg"] = "Transfer done" })));
			await LoginAsync("amina", "Amina#2024");
			// The handler validates the printed code against the held transaction's reference and
			// stores the answer on the event arguments. The asserts below expect Execute to then
			// return the reply registered for OP0502.
			EventHandlerAsync<EventArgs> confirm = async arguments =>
			{
				var otp = (EventArgsOneTimePassword)arguments;
				otp.OneTimePasswordVerificationResponse = await Service<IOneTimePassword>().ValidateOneTimePassword(
					new ValidateOneTimePasswordRequest { Otp = PrintedCode(), TxnRefNo = otp.Response.TxnRefNo });
			};
			StateGatewayClient.EventAsync += confirm;
			try
			{
				var transfer = await Service<ITransferDomesticOnObsato>().Execute(new TransferDomesticOnObsatoExecuteRequest { TxnRefNo = "V1" });

				Assert.Equal("RES0502", transfer.Id);
				Assert.Equal("FT123", transfer.Content.RefNo);
			}
			finally
			{
				// The event is static, so the handler is removed even on failure to keep it out of
				// later tests.
				StateGatewayClient.EventAsync -= confirm;
			}
		}

		[Fact]
		public async Task AnswerWithForcedUpgradeRaisesForceUpgradeException()
		{
			_application.VersionString = "0.9.5";

			await Assert.ThrowsAsync<ForceUpgradeException>(() => LoginAsync("amina", "Amina#2024"));
		}

		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public async Task ExpiredOrUnknownSessionRaisesSessionExpiredException(bool gatewayRestarted)
		{
			await LoginAsync("amina", "Amina#2024");
			if (gatewayRestarted)
			{
				// The cookie then names a session the new gateway does not know (HTTP 401).
				_gateway.Stop();
				_gateway = new BankGateway(output: _gatewayOutput);
				_gateway.Start(_url);
			}
			else
			{
				// With zero idle time and a short wait, the session is already past its limit when
				// ExtendSession is sent.
				_gateway.SessionIdleTime = TimeSpan.Zero;
				await Task.Delay(20);
			}

			await Assert.ThrowsAsync<SessionExpiredException>(() => Service<IResetUserSession>().ExtendSession());
		}

		private static T Service<T>() where T : class
		{
			return StateGatewayClient.DependencyContainer.Resolve<T>();
		}

		private static async Task<GatewayClientResponse<AccountHolderResponse>> LoginAsync(string username, string password)
		{
			// The handshake runs before every login, so each attempt starts a new gateway session
			// for this device.
			await Service<ILogon>().Handshake(new HandshakeRequest { DeviceIdentifier = DeviceId });
			return await Service<ILogon>().Login(new LoginRequest { Username = username, Password = password, IsRvmp = "Y" });
		}

		/// <summary>
		/// The code of the last SMS the gateway printed.
		/// </summary>
		private string PrintedCode()
		{
			// Last picks the newest code, since earlier steps in the same test may have printed
			// others.
			return Regex.Matches(_gatewayOutput.ToString(), @"SMS to \S+: (\d{6}) is your one-time password").Last().Groups[1].Value;
		}




	}
}
