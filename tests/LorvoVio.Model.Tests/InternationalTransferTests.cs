using System.Linq;
using System.Threading.Tasks;
using Obsato.DotNetStandard.DataTypes;
using LorvoVio.Model.InternationalTransfer;
using Xunit;

namespace LorvoVio.Model.Tests
{
	/// <summary>
	/// The bank's current rate for a payment abroad, as the model reads it: priced in the currency
	/// the payment is made from.
	/// </summary>
	[Collection(ModelCollection.Name)]
	public class InternationalTransferTests
	{
		[Fact]
		public async Task TheBanksRateIsPricedInTheCurrencyPaidFrom()
		{
			await ModelFixture.LoginAsync("amina", "Amina#2024");
			var transfer = new InternationalTransfer.InternationalTransfer(TransferType.International);
			await transfer.Initialize(true);
			var account = transfer.FromAccountList.First(item => item.CurrencyCode == CurrencyCode.KES);
			var rate = new NegotiatedRateDetail();
			await rate.Load(CurrencyCode.KES, CurrencyCode.USD, account.Number);
			Assert.Equal((CurrencyCode.KES, 129.5m), (rate.CurrentRate.Code, rate.CurrentRate.Amount));
		}
	}
}
