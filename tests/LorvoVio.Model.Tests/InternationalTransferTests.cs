using System.Linq;
using System.Threading.Tasks;
using Obsato.DotNetStandard.DataTypes;
using LorvoVio.Model.InternationalTransfer;
using Xunit;

namespace LorvoVio.Model.Tests
{
	/// <summary>
	/// A payment abroad at a rate negotiated against the bank's: the bank wants the deal's
	/// reference with it, and then prices the payment at that rate.
	/// </summary>
	[Collection(ModelCollection.Name)]
	public class InternationalTransferTests
	{
		[Fact]
		public async Task ANegotiatedRateNeedsItsReferenceAndThenPricesThePayment()
		{
			await ModelFixture.LoginAsync("amina", "Amina#2024");
			var transfer = new InternationalTransfer.InternationalTransfer(TransferType.International);
			await transfer.Initialize(true);
			var account = transfer.FromAccountList.First(item => item.CurrencyCode == CurrencyCode.KES);
			var rate = new NegotiatedRateDetail();
			await rate.Load(CurrencyCode.KES, CurrencyCode.USD, account.Number);
			Assert.Equal((CurrencyCode.KES, 129.5m, true), (rate.CurrentRate.Code, rate.CurrentRate.Amount, rate.IsRateEditable));

			var payment = new NewRecipientValidate
			{
				Bank = new RecipientNewBank { SWIFT = "CITIUS33", Name = "Citibank N.A.", Address1 = "New York" },
				Name = "John Smith",
				AccountNumber = "4012888812",
				Country = "US",
				Amount = new Money(CurrencyCode.USD, 100m),
				Charges = transfer.ChargeList.First().Key,
				PaymentReasonKey = transfer.PaymentReasonList.First().Key,
				FromAccountNumber = account.Number,
				FxRate = 128.1
			};
			var refused = await Assert.ThrowsAsync<GatewayException>(() => transfer.ValidateNewRecipient(account, payment));
			Assert.Equal("Please give the rate you negotiated with the bank and its reference.", refused.Message);

			payment.FxReference = "FX-2291";
			await transfer.ValidateNewRecipient(account, payment);
			Assert.Equal((128.1m, 12810m), (transfer.TransactionValidated.QuotedCurrency.Amount, transfer.TransactionValidated.ForeignExchangeEquivalentAmount.Amount));
		}
	}
}
