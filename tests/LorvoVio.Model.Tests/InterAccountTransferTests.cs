using System.Linq;
using System.Threading.Tasks;
using Obsato.DotNetStandard.DataTypes;
using Xunit;

namespace LorvoVio.Model.Tests
{
	/// <summary>
	/// A transfer into an account of another currency: the model prices the rate the validation
	/// quotes in the currency of the source's equivalent.
	/// </summary>
	[Collection(ModelCollection.Name)]
	public class InterAccountTransferTests
	{
		[Fact]
		public async Task ATransferToTheDollarAccountIsQuotedInShillings()
		{
			await ModelFixture.LoginAsync("chloe", "Chloe#2024");
			await StateModel.Authentication.VerifySecurityAnswerAsync("Simba");
			var transfer = new InterAccountTransfer.InterAccountTransfer();
			await transfer.Initialize();
			transfer.FromAccountSelected(transfer.FromAccounts.Single(account => account.CurrencyCode == CurrencyCode.KES));
			transfer.ToAccountSelected(transfer.ToAccounts.Single(account => account.CurrencyCode == CurrencyCode.USD));

			await transfer.Validate(new Money(CurrencyCode.USD, 100m), "Dollars");
			Assert.Equal((CurrencyCode.KES, 129.5m), (transfer.QuotedCurrency.Code, transfer.QuotedCurrency.Amount));
		}
	}
}
