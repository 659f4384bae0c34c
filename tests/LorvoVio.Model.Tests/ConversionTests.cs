using System;
using System.Linq;
using Newtonsoft.Json;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Login;
using Xunit;

namespace LorvoVio.Model.Tests
{
	/// <summary>
	/// How a portfolio the gateway sends becomes the account holder: money with the credit mark,
	/// day-first dates and account kinds by "typ"; a bad value is logged and left out, not thrown.
	/// </summary>
	[Collection(ModelCollection.Name)]
	public class ConversionTests
	{
		private readonly ModelFixture _model;

		public ConversionTests(ModelFixture model)
		{
			_model = model;
			_model.Logger.GatewayDataErrors.Clear();
		}

		[Theory]
		[InlineData("1,250.40", 1250.40)]
		[InlineData("1,250.40(Cr)", -1250.40)]
		[InlineData("12.5O", null)]
		public void MoneyReadsTheCreditMark(string amount, double? expected)
		{
			var accountHolder = FromGateway("{}", "{typ:'CASA',actNo:'1',curr:'KES',avblBal:{curr:'KES',amt:'" + amount + "'}}");

			Assert.Equal((decimal?)expected, accountHolder.Portfolio.ListAccounts<Account>().Single().AvailableBalance?.Amount);
			Assert.Equal(expected == null, _model.Logger.GatewayDataErrors.Contains("frmAct.avblBal"));
		}

		[Theory]
		[InlineData("12/05/2025 08:30:00", "2025-05-12T08:30:00")]
		[InlineData("2025-05-12 08:30", null)]
		public void DatesAreDayFirst(string value, string expected)
		{
			var accountHolder = FromGateway("{lastLgnTm:'" + value + "'}", "");

			Assert.Equal(expected == null ? (DateTime?)null : DateTime.Parse(expected), accountHolder.PreviousLogin);
			Assert.Equal(expected == null, _model.Logger.GatewayDataErrors.Contains("custProf.lastLgnTm"));
		}

		[Theory]
		[InlineData("CASA", typeof(AccountTransactional))]
		[InlineData("CCD", typeof(AccountCreditCard))]
		[InlineData("TMD", typeof(AccountTermDeposit))]
		[InlineData("LOAN", typeof(AccountLoan))]
		[InlineData("SAV", null)]
		public void AccountKindFollowsTyp(string typ, Type expected)
		{
			var accountHolder = FromGateway("{}", "{typ:'" + typ + "',actNo:'1',curr:'KES',matInstr:{}}");

			Assert.Equal(expected, accountHolder.Portfolio.ListAccounts<Account>().SingleOrDefault()?.GetType());
			Assert.Equal(expected == null, _model.Logger.GatewayDataErrors.Contains("custActs"));
		}

		/// <summary>
		/// The portfolio as the gateway client reads it from the login answer.
		/// </summary>
		private static AccountHolder FromGateway(string profile, string accounts)
		{
			var accountHolder = new AccountHolder();
			accountHolder.PopulateFromResponse(JsonConvert.DeserializeObject<AccountHolderResponse>("{custProf:" + profile + ",custActs:[" + accounts + "]}"));
			return accountHolder;
		}
	}
}
