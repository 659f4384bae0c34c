using System.Linq;
using System.Threading.Tasks;
using Obsato.DotNetStandard.DataTypes;
using Xunit;

namespace LorvoVio.Model.Tests
{
	/// <summary>
	/// The bank's checks of an airtime purchase for a number typed in: the number must be a
	/// mobile number, on the prefixes of the network chosen.
	/// </summary>
	[Collection(ModelCollection.Name)]
	public class AirtimeTests
	{
		[Theory]
		[InlineData("0700123456", "Airtel", "0700123456 is not on the Airtel network.")]
		[InlineData("073344455", "Airtel", "073344455 is not a mobile number. Please enter it as 07XXXXXXXX or +2547XXXXXXXX.")]
		[InlineData("+254733444555", "Airtel", null)]
		public async Task TheNumberMustBeOnTheNetworkChosen(string number, string network, string refused)
		{
			await ModelFixture.LoginAsync("amina", "Amina#2024");
			var payment = new Payment.Payment();
			await payment.Initialise(Payment.PaymentGroup.BillPayment, Payment.PaymentType.Airtime);
			await payment.SelectRecipient(RecipientType.Airtime_OnceOff);
			var payee = payment.Payees.Single(item => item.Name == network);
			await payment.SetNewRecipient(new RecipientDetailedNew(null, new PayeeReferenceCollection { Value = number }, payee, false));
			var validate = payment.Validate(payment.FromAccounts.First(), new Money(CurrencyCode.KES, 100m), string.Empty);

			if (refused == null)
			{
				await validate;
				Assert.NotEmpty(payment.ValidateTransactionReferenceNumber);
			}
			else
			{
				Assert.Equal(refused, (await Assert.ThrowsAsync<GatewayException>(() => validate)).Message);
			}
		}
	}
}
