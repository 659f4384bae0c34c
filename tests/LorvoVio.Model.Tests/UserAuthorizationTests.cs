/*
 * Runs the model's username flows on one gateway session, in order. A registration for a holder
 * who already has a login is refused. A forgotten-username retrieval returns the login name once
 * the right SMS code is given. A new registration goes through the code, a username check, a
 * password and security answers, and ends with a login using the new credentials.
 */
using System;
using System.Threading.Tasks;
using LorvoVio.Model.Customisation;
using LorvoVio.Model.UserAuthorization;
using UserAuthorisationModel = LorvoVio.Model.UserAuthorization.UserAuthorization;
using Obsato.DotNetStandard.DataTypes;
using Xunit;

namespace LorvoVio.Model.Tests
{
	/// <summary>
	/// Registering and retrieving a username through UserAuthorization against the gateway
	/// stand-in: the holder's details, the SMS code, then the login.
	/// </summary>
	[Collection(ModelCollection.Name)]
	public class UserAuthorizationTests
	{
		private readonly ModelFixture _fixture;

		public UserAuthorizationTests(ModelFixture fixture)
		{
			_fixture = fixture;
		}

		[Fact]
		public async Task OnlyAnUnregisteredHolderRegistersAndAForgottenUsernameComesWithTheSmsCode()
		{
			// Only a gateway session is opened and no one logs in, as these flows run before a
			// login.
			await StateModel.Application.EstablishGatewaySessionAsync();

			var registered = new UserAuthorisationModel(UserAuthorizationType.Registration);
			registered.SetAccountHolderDetails(AccountHolderIdentificationType.NationalIdCard, "27845120", new DateTime(1990, 4, 12));
			var refused = await Assert.ThrowsAsync<GatewayException>(() => registered.VerifyDetails("345678"));
			Assert.StartsWith("You are already registered", refused.Message);

			var retrieval = new UserAuthorisationModel(UserAuthorizationType.ForgotUsername);
			retrieval.SetAccountHolderDetails(AccountHolderIdentificationType.PassportNumber, "AK0456789", new DateTime(1995, 7, 21));
			await retrieval.VerifyDetails("2056789013", null, null, null);
			await retrieval.VerifyOneTimePassword();
			// A wrong code raises GatewayException before the right one is tried.
			await Assert.ThrowsAsync<GatewayException>(() => retrieval.ConfirmOneTimePasswordForgotUsername("12345"));
			// LastSmsCode reads the newest SMS line, which is the code VerifyOneTimePassword just
			// caused the gateway to send.
			await retrieval.ConfirmOneTimePasswordForgotUsername(_fixture.LastSmsCode);
			Assert.Equal("chloe", retrieval.LoginName);

			var registration = new UserAuthorisationModel(UserAuthorizationType.Registration);
			registration.SetAccountHolderDetails(AccountHolderIdentificationType.NationalIdCard, "31567890", new DateTime(1997, 9, 30));
			await registration.VerifyDetails("2089012346", null, null, null);
			await registration.VerifyOneTimePassword();
			Assert.True(registration.RequireOneTimePassword);
			await registration.ConfirmOneTimePassword(_fixture.LastSmsCode);
			// A name already in use is refused; a new one passes.
			await Assert.ThrowsAsync<GatewayException>(() => registration.CheckUsername("Amina"));
			await registration.CheckUsername("esther01");
			await registration.SetPassword("esther01", "Esther#2025");
			Assert.Equal(5, registration.SecurityQuestions.Count);
			// Five questions are offered; two answers are refused and three accepted, written as
			// number:answer pairs joined by semicolons.
			await Assert.ThrowsAsync<GatewayException>(() => registration.SetSecurityQuestionsAnswers("1:Rex;2:Achieng"));
			await registration.SetSecurityQuestionsAnswers("1:Rex;2:Achieng;4:Kisumu");

			Assert.True(await ModelFixture.LoginAsync("esther01", "Esther#2025"));
		}
	}
}
