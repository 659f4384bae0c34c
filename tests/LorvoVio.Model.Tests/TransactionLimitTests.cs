using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using GatewayServer;
using LorvoVio.Model.TransactionLimitManagement;
using LorvoVio.Tests.Shared;
using Obsato.DotNetStandard.DataTypes;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Environment;
using Xunit;

namespace LorvoVio.Model.Tests
{
	/// <summary>
	/// The gateway keeps a new limit only within the bank's range and not below the limit per
	/// transaction, and holds transfers to what is left of the day's limit: a second transfer
	/// that the first leaves no room for is refused.
	/// </summary>
	[Collection(ModelCollection.Name)]
	public class TransactionLimitTests
	{
		[Fact]
		public async Task TheDailyLimitCountsTheTransfersMadeThatDay()
		{
			// A gateway of its own, so the other tests find amina's balances and limits as seeded.
			using var gateway = new BankGateway(output: new StringWriter());
			var url = $"http://127.0.0.1:{Loopback.FreePort()}/";
			gateway.Start(url);
			var environment = StateModel.DependencyInjectionContainer.Resolve<GatewayEnvironment>();
			var fixtureUrl = environment.Url;
			environment.Url = url + "gateway";
			try
			{
				await LowerTheLimitAndTransfer();
			}
			finally
			{
				environment.Url = fixtureUrl;
			}
		}

		private static async Task LowerTheLimitAndTransfer()
		{
			await ModelFixture.LoginAsync("amina", "Amina#2024");
			var limits = new AccountHolderTransactionLimit();
			await limits.Initiate();
			var transfers = limits.TransactionLimits.Single(limit => limit.Type == "FT_OAC");
			Assert.Equal((1000000m, 500000m), (transfers.DailyLimit.Maximum.Amount, transfers.TransactLimit.Maximum.Amount));

			var aboveMaximum = await Assert.ThrowsAsync<GatewayException>(() => limits.Execute(new List<string> { "FT_OAC" }, new List<string> { "1000001" }, new List<string> { "5000" }));
			Assert.Equal("The daily limit for transfers between my accounts must be between KES 1,000.00 and KES 1,000,000.00.", aboveMaximum.Message);
			await Assert.ThrowsAsync<GatewayException>(() => limits.Execute(new List<string> { "FT_OAC" }, new List<string> { "5000" }, new List<string> { "6000" }));
			await limits.Execute(new List<string> { "FT_OAC" }, new List<string> { "5000" }, new List<string> { "5000" });

			await Transfer(3000m);
			var refused = await Assert.ThrowsAsync<GatewayException>(() => Transfer(3000m));
			Assert.Equal("The amount is more than what is left today (KES 2,000.00) of your daily limit of KES 5,000.00 for transfers between my accounts.", refused.Message);
			await Transfer(2000m);
		}

		private static async Task Transfer(decimal amount)
		{
			var transfer = new InterAccountTransfer.InterAccountTransfer();
			await transfer.Initialize();
			transfer.FromAccountSelected(transfer.FromAccounts.Single(account => account.Description == "Current Account"));
			transfer.ToAccountSelected(transfer.ToAccounts.Single(account => account.Description == "Savings Account"));
			await transfer.Validate(new Money(CurrencyCode.KES, amount), "Limit");
			await transfer.Execute();
		}
	}
}
