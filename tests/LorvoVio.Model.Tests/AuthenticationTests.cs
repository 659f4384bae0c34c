using System;
using System.Linq;
using System.Threading.Tasks;
using Obsato.DotNetStandard.DataTypes;
using Xunit;

namespace LorvoVio.Model.Tests
{
	/// <summary>
	/// Sign-in and sign-out through AccountHolderAuthentication against the gateway stand-in.
	/// </summary>
	[Collection(ModelCollection.Name)]
	public class AuthenticationTests
	{
		[Fact]
		public async Task LoginWithoutSecondFactorGivesTheCustomersAccounts()
		{
			Assert.True(await ModelFixture.LoginAsync("amina", "Amina#2024"));

			Assert.Equal(AccountHolderAuthentication.SecondFactorAuthenticationType.None, StateModel.Authentication.SecondFactorAuthentication);
			Assert.Equal("Amina", StateModel.AccountHolder.Name);
			// The type list is compared in order, so the portfolio must keep the order the gateway
			// sends, and the first entry is the one whose balance is checked.
			var accounts = StateModel.AccountHolder.Portfolio.ListAccounts<Account>();
			Assert.Equal(new[] { typeof(AccountTransactional), typeof(AccountTransactional), typeof(AccountCreditCard), typeof(AccountTermDeposit) },
				accounts.Select(account => account.GetType()));
			Assert.Equal((CurrencyCode.KES, 150340.50m), (accounts[0].AvailableBalance.Code, accounts[0].AvailableBalance.Amount));
		}

		[Fact]
		public async Task SecurityQuestionIsAskedAndOnlyTheRightAnswerSignsIn()
		{
			Assert.True(await ModelFixture.LoginAsync("chloe", "Chloe#2024"));
			Assert.Equal(AccountHolderAuthentication.SecondFactorAuthenticationType.SecurityQuestion, StateModel.Authentication.SecondFactorAuthentication);
			Assert.Equal("What was the name of your first pet?", StateModel.Authentication.SecurityQuestion);

			var refused = await Assert.ThrowsAsync<GatewayException>(() => StateModel.Authentication.VerifySecurityAnswerAsync("Rex"));
			Assert.Equal("The answer you entered is incorrect. Please try again.", refused.Message);

			var accountHolder = await StateModel.Authentication.VerifySecurityAnswerAsync("Simba");
			// Same instance, not an equal one: the verified holder is the object StateModel then
			// holds.
			Assert.Same(accountHolder, StateModel.AccountHolder);
			Assert.Equal(new[] { "2056789013", "2056789014" }, accountHolder.Portfolio.ListAccounts<Account>().Select(account => account.Number));
		}

		[Fact]
		public async Task LogoutSummarisesTheSessionFromTheGatewaysAnswer()
		{
			await ModelFixture.LoginAsync("amina", "Amina#2024");

			var summary = await StateModel.Authentication.Logout();

			Assert.NotNull(summary.LoginTime);
			// Only ranges are checked, since the times come from the clock: login to logout lasted
			// between zero and one minute.
			Assert.InRange(summary.LogoutTime.Value - summary.LoginTime.Value, TimeSpan.Zero, TimeSpan.FromMinutes(1));
			Assert.InRange(summary.Duration, TimeSpan.Zero, TimeSpan.FromMinutes(1));
			var activity = Assert.Single(summary.SessionActivityList);
			// The login is the one activity of this session, so the summary lists exactly one
			// entry.
			Assert.Equal(("Login", "Successful"), (activity.TransactionType, activity.TransactionStatus));
			Assert.False(string.IsNullOrEmpty(activity.TransactionReferenceNumber));
		}
	}
}
