using System.Linq;
using System.Threading.Tasks;
using Obsato.DotNetStandard.DataTypes;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient;
using LorvoVio.Model.Payment;
using Xunit;

namespace LorvoVio.Model.Tests
{
	/// <summary>
	/// A presented bill paid in part to a biller saved on the way: the biller refuses a reference
	/// outside its rule, and the saved biller, chosen next time, presents what is still due.
	/// </summary>
	[Collection(ModelCollection.Name)]
	public class BillPaymentTests
	{
		[Fact]
		public async Task ASavedBillerPresentsTheBillThatIsStillDue()
		{
			await ModelFixture.LoginAsync("amina", "Amina#2024");
			var payment = new Payment.Payment();
			await payment.Initialise(PaymentGroup.BillPayment, Payment.PaymentType.BillPayment);
			await payment.SelectRecipient(RecipientType.BillPayment_OnceOff);
			var water = payment.Payees.Single(payee => payee.Name == "Nairobi City Water");

			var refused = await Assert.ThrowsAsync<GatewayException>(() => payment.SetNewRecipient(
				new RecipientDetailedNew("Water", new PayeeReferenceCollection { Value = "nw204511" }, water, true)));
			Assert.Equal("nw204511 is not a valid account number for Nairobi City Water. Two letters and six digits, as on your bill.", refused.Message);

			await payment.SetNewRecipient(new RecipientDetailedNew("Water", new PayeeReferenceCollection { Value = "NW204511" }, water, true));
			Assert.Equal(1240m, ((PayeePresentment)water).OutstandingBalance.Amount);
			var savings = payment.FromAccounts.Single(account => account.Number == "2034567891");
			await payment.Validate(savings, new Money(CurrencyCode.KES, 500m), string.Empty);
			await payment.Execute();

			var next = new Payment.Payment();
			await next.Initialise(PaymentGroup.BillPayment, Payment.PaymentType.BillPayment);
			await next.SelectRecipient(next.Recipients.Single(recipient => recipient.Name == "Water"), RecipientType.BillPayment_Existing);
			await next.QueryBillerForPaymentDetails();
			var bill = (PayeePresentment)next.GetRecipient<RecipientDetailed>().Payee;
			Assert.Equal((PayeePresentmentInvoiceStatus.PartiallyPaid, 740m, "NW204511"), (bill.InvoiceStatus, bill.OutstandingBalance.Amount, bill.ReferenceValues.Value));
		}
	}
}
