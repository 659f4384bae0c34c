using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Obsato.DotNetStandard.DataTypes;
using Xunit;

namespace LorvoVio.Model.Tests
{
	/// <summary>
	/// The bank's checks of a loan top-up, which the app leaves to it: the number of payments
	/// within the offer's terms, no more than the pre-qualified amount without a proof of income,
	/// and a proof of income of an accepted type when applying for more.
	/// </summary>
	[Collection(ModelCollection.Name)]
	public class LoanTopupTests
	{
		private readonly ModelFixture _fixture;

		public LoanTopupTests(ModelFixture fixture)
		{
			_fixture = fixture;
		}

		[Fact]
		public async Task TheBankRefusesATopUpOutsideItsOfferAndWorksOutOneWithinIt()
		{
			await ModelFixture.LoginAsync("brian", "Brian#2024");
			await StateModel.Authentication.ConfirmOneTimePassword(_fixture.LastSmsCode);
			var loan = StateModel.AccountHolder.Portfolio.ListAccounts<AccountLoan>().Single();
			await loan.GetDetail();
			var offer = loan.LoanDetail.LoanTopupOfferDetail;
			Assert.Equal((150000m, 6, 60, 24), (offer.PreQualifiedAmount.Amount, offer.MinimumLoanTerm, offer.MaximumLoanTerm, offer.DefaultNumberOfPayments));

			var term = await Assert.ThrowsAsync<GatewayException>(() => loan.ValidateLoanTopup(new Money(CurrencyCode.KES, 100000m), 61, false));
			Assert.Equal("The number of monthly payments must be between 6 and 60.", term.Message);
			var overOffer = await Assert.ThrowsAsync<GatewayException>(() => loan.ValidateLoanTopup(new Money(CurrencyCode.KES, 150000.01m), 24, false));
			Assert.Equal("You can top up by at most KES 150,000.00 without a proof of income.", overOffer.Message);
			var text = Encoding.UTF8.GetBytes("May payslip");
			var proof = await Assert.ThrowsAsync<GatewayException>(() =>
				loan.ValidateLoanTopup(new Money(CurrencyCode.KES, 200000m), 36, true, text, "payslip.txt", "text/plain", text.Length.ToString(), "Safaricom PLC", "EMP0003"));
			Assert.Equal("Please attach your proof of income: a PDF, JPEG or PNG file.", proof.Message);

			var pdf = Encoding.ASCII.GetBytes("%PDF-1.4 May payslip");
			await loan.ValidateLoanTopup(new Money(CurrencyCode.KES, 200000m), 36, true, pdf, "payslip.pdf", "application/pdf", pdf.Length.ToString(), "Safaricom PLC", "EMP0003");
			var calculation = loan.LoanDetail.LoanTopupViewDetail;
			Assert.Equal((612500m, 20637.55m, 36d), (calculation.NewLoanAmount.Amount, calculation.NewLoanInstallmentAmount.Amount, calculation.NumberOfPayments));
		}
	}
}
