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
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.MerchantManagement;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.PesaLink;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.QRPay;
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
		private const string DeviceId = "c0a8f1e2-5b7d-4e19-9a3c-device-under-test";

		private readonly StringWriter _gatewayOutput = new StringWriter();
		private readonly string _url = $"http://127.0.0.1:{Loopback.FreePort()}/";
		private BankGateway _gateway;
		private readonly ApplicationInformation _application = new ApplicationInformation { VersionString = "1.0.0" };

		public GatewayClientTests()
		{
			_gateway = new BankGateway(output: _gatewayOutput);
			_gateway.Start(_url);

			var container = new DependencyInjectionContainer();
			container.RegisterSingleton<IDeviceInfo>(new DeviceInfo { HardwareDeviceId = DeviceId });
			container.RegisterSingleton<IApplicationInformation>(_application);
			container.RegisterSingleton<ISessionManager>(new SessionManager());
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
			var accounts = confirmation == "OP0101"
				? (await Service<ILogon>().ConfirmOneTimePassword(request)).Content.CustActs
				: ((AccountHolderResponse)(await Service<IOneTimePassword>().ValidateOneTimePassword(request)).Content).CustActs;

			Assert.Equal(new[] { "2045678902", "2045678903", "6012345678", "5310000045678901" }, accounts.Select(account => account.ActNo));
		}

		[Fact]
		public async Task AnOperationHeldForAOneTimePasswordCompletesThroughTheEventAndOP0107()
		{
			// No operation of this issue asks a payment OTP yet, so the test gives OP0502 one.
			_gateway.Handle("OP0502", context => context.HoldForOneTimePassword(context.Customer,
				() => Reply.Success("RES0502", new JObject { ["refNo"] = "FT123", ["txnMsg"] = "Transfer done" })));
			await LoginAsync("amina", "Amina#2024");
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
				_gateway.SessionIdleTime = TimeSpan.Zero;
				await Task.Delay(20);
			}

			await Assert.ThrowsAsync<SessionExpiredException>(() => Service<IResetUserSession>().ExtendSession());
		}

		[Fact]
		public async Task AnInactiveCashierLogsInOnlyOnceActivatedAndNeverManagesTheMerchant()
		{
			var refused = await Assert.ThrowsAsync<GatewayException>(() => LoginAsync("otieno", "Otieno#2024"));
			Assert.Equal("This cashier profile is not active. Please ask the merchant to activate it.", refused.Message);

			await LoginAsync("kamau", "Kamau#2024");
			var merchant = await Service<IMerchantManagement>().Initialize();
			var taken = await Assert.ThrowsAsync<GatewayException>(() => Service<IMerchantManagement>().Registration(
				new MerchantRegistrationRequest { ActionFlag = "CASHIER", UserNm = "wanjiku", Pass = "Wanjiku#2025" }));
			Assert.Equal("The username wanjiku is taken. Please choose another.", taken.Message);
			await Service<IMerchantManagement>().UpdateCashier(new UpdateCashierRequest { UpdateType = "ACTIVATE", MerchantUserId = merchant.Content.CashierList.Single(cashier => cashier.LoginName == "otieno").UserId });

			await LoginAsync("otieno", "Otieno#2024");
			var manage = await Assert.ThrowsAsync<GatewayException>(() => Service<IMerchantManagement>().Initialize());
			Assert.Equal("Only the merchant's owner can manage the merchant.", manage.Message);
		}

		[Fact]
		public async Task AQRCodeWhoseCheckDigitsDoNotMatchPaysNoOneAndAPaymentIsKeptWithinTheLimit()
		{
			await LoginAsync("amina", "Amina#2024");
			var payload = GatewayServer.Operations.MerchantManagementOperations.QrPayload(_gateway.State, _gateway.State.FindCustomer("kamau").Merchant);
			var altered = await Assert.ThrowsAsync<GatewayException>(() => Service<IQRCodePayment>().Validate(new QRCodeValidateRequest { Qr = payload.Replace("Grocers", "Grocerz"), IsQrScanned = true }));
			Assert.Equal("This is not a merchant's QR code. Scan the code the merchant shows you.", altered.Message);

			var merchant = await Service<IQRCodePayment>().Validate(new QRCodeValidateRequest { Qr = payload, IsQrScanned = true });
			Assert.Equal("Kamau Fresh Grocers", merchant.Content.MerchantNm);
			var tooMuch = await Assert.ThrowsAsync<GatewayException>(() => Service<IQRCodePayment>().Execute(new Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.QRPay.ExecuteRequest { FrmAct = "2034567890", TxnAmt = "150000.01", Action = "PAY" }));
			Assert.Equal("A QR payment can be at most KES 150,000.00.", tooMuch.Message);
		}

		/// <summary>
		/// A PesaLink send to an account number finds it only at its own bank, is refused when the
		/// charge takes it over the balance, and to an account at this bank credits it.
		/// </summary>
		[Fact]
		public async Task APesalinkSendByAccountNumberIsCreditedAtThisBankWithTheChargeDebited()
		{
			var (current, brian) = (_gateway.State.FindCustomer("amina").Accounts.Single(account => account.Number == "2034567890"),
				_gateway.State.FindCustomer("brian").Accounts.Single(account => account.Number == "2045678902"));
			var (currentBalance, brianBalance) = (current.Balance, brian.Balance);
			await LoginAsync("amina", "Amina#2024");
			var pesalink = Service<IPesalink>();
			var banks = (await pesalink.TransactionInitiate(new PesalinkInitiateTransactionRequest { TxnTyp = "PSTA" })).Content.BnkLst;
			PesalinkTransactionValidateRequest Send(string amount, string bank) => new PesalinkTransactionValidateRequest
			{
				Amt = amount, Curr = "KES", FrActNo = current.Number, BnkNm = bank, BnkSrtCd = banks.Single(item => item.BnkNam == bank).SortCde, RefNo = brian.Number
			};

			var elsewhere = await Assert.ThrowsAsync<GatewayException>(() => pesalink.TransactionValidate(Send("1000.00", "Kenya Commercial Bank")));
			Assert.Equal("2045678902 has no account at Kenya Commercial Bank on PesaLink.", elsewhere.Message);
			var charge = await Assert.ThrowsAsync<GatewayException>(() => pesalink.TransactionValidate(Send((current.AvailableBalance - 10m).ToString("0.00"), "Obsato Bank Kenya")));
			Assert.StartsWith("The amount and the charge are more than the available balance", charge.Message);

			var validated = await pesalink.TransactionValidate(Send("1000.00", "Obsato Bank Kenya"));
			Assert.Equal("Brian Kiprotich Mutai", validated.Content.BenNm);
			await pesalink.TransactionExecute(new PesalinkTransactionExecuteRequest { TxnRefNo = validated.Content.TxnRefNo });
			Assert.Equal((currentBalance - 1050m, brianBalance + 1000m), (current.Balance, brian.Balance));
		}

		private static T Service<T>() where T : class
		{
			return StateGatewayClient.DependencyContainer.Resolve<T>();
		}

		private static async Task<GatewayClientResponse<AccountHolderResponse>> LoginAsync(string username, string password)
		{
			await Service<ILogon>().Handshake(new HandshakeRequest { DeviceIdentifier = DeviceId });
			return await Service<ILogon>().Login(new LoginRequest { Username = username, Password = password, IsRvmp = "Y" });
		}

		/// <summary>
		/// The code of the last SMS the gateway printed.
		/// </summary>
		private string PrintedCode()
		{
			return Regex.Matches(_gatewayOutput.ToString(), @"SMS to \S+: (\d{6}) is your one-time password").Last().Groups[1].Value;
		}




	}
}
