using System.Linq;
using System.Threading.Tasks;
using LorvoVio.Model.TransactionLimitManagement;
using Xunit;

namespace LorvoVio.Model.Tests
{
	/// <summary>
	/// The limits of a kind of transaction as the model reads them: the daily limit and the limit
	/// per transaction are told apart by their ids.
	/// </summary>
	[Collection(ModelCollection.Name)]
	public class TransactionLimitTests
	{
		[Fact]
		public async Task TheDailyLimitAndTheLimitPerTransactionAreToldApartByTheirIds()
		{
			await ModelFixture.LoginAsync("amina", "Amina#2024");
			var limits = new AccountHolderTransactionLimit();
			await limits.Initiate();
			var transfers = limits.TransactionLimits.Single(limit => limit.Type == "FT_OAC");
			Assert.Equal((1000000m, 500000m), (transfers.DailyLimit.Maximum.Amount, transfers.TransactLimit.Maximum.Amount));
		}
	}
}
