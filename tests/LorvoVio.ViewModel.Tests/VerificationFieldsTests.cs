/*
 * Runs VerificationViewModel through each verification type against the country's data
 * requirement. The static country customisation is swapped for the test's values and put back in a
 * finally block, since StateModel.CountryCustomisation is shared by every test in the collection.
 * A navigation double plays the item selector and returns the entry tagged with the wanted type.
 * The test then collects the form fields that are not null, compares their names with the expected
 * list, and fills them one at a time. The form is validated before each fill and must stay invalid
 * until the last field has a value.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using LorvoVio.Model;
using LorvoVio.Model.Customisation;
using LorvoVio.Model.UserAuthorization;
using LorvoVio.Presentation;
using LorvoVio.ViewModel.Shared.ViewModels.SharedItemSelector;
using LorvoVio.ViewModel.ViewModels.UserAuthorization;
using LorvoVio.ViewModel.ViewModels.UserAuthorization.Verification;
using MvvmCross.Navigation;
using MvvmCross.Presenters.Hints;
using MvvmCross.ViewModels;
using Obsato.DotNetStandard.ViewModel.Input;
using Xunit;

namespace LorvoVio.ViewModel.Tests
{
	/// <summary>
	/// Shares the collection so the swapped customisation is never seen by a test running at the
	/// same time.
	/// </summary>
	[Collection(AppCollection.Name)]
	public class VerificationFieldsTests
	{
		/// <summary>
		/// The customer picks the verification type in the item selector; the field creators then
		/// build the fields that type and the country's requirement ask for, and the form stays
		/// invalid until every one of them is filled.
		/// </summary>
		[Theory]
		[InlineData(AccountIdentificationType.Account, AccountIdentificationDataRequirement.BranchCodeAndCardExpiryDateAndCVV, "AccountNumber,Branch")]
		[InlineData(AccountIdentificationType.Account, AccountIdentificationDataRequirement.AccountNumber, "AccountNumber")]
		[InlineData(AccountIdentificationType.Card, AccountIdentificationDataRequirement.BranchCodeAndCardExpiryDateAndCVV, "CardNumber")]
		public void EachTypeAsksForItsFieldsAndTheFormIsInvalidUntilAllAreFilled(AccountIdentificationType type, AccountIdentificationDataRequirement requirement, string expectedFields)
		{
			var country = StateModel.CountryCustomisation;
			// Keeps the country's own values so the finally block can restore them whatever fails.
			var (types, oldRequirement) = (country.SecurityAccountIdentificationTypes, country.AccountIdentificationDataRequirement);
			(country.SecurityAccountIdentificationTypes, country.AccountIdentificationDataRequirement) = (new[] { AccountIdentificationType.Account, AccountIdentificationType.Card }, requirement);
			try
			{
				// The double decides the outcome of SelectVerificationTypeCommand, standing in for
				// the customer's tap.
				var viewModel = new VerificationViewModel(new SelectorChoosing(type));
				viewModel.Prepare(new ParameterUserAuthorization { Flow = Flow.UserAuthorizationRegistration, VerificationStep = 1, TotalSteps = 4, UserAuthorisation = new UserAuthorization(UserAuthorizationType.Registration) });

				// The command opens the item selector through navigation, and the double's
				// Navigate returns the entry for the wanted type.
				viewModel.SelectVerificationTypeCommand.Execute(null);

				// Only the fields the view model created are non-null, so the Where leaves exactly
				// the fields asked for. For example, Account with the AccountNumber requirement
				// leaves only AccountNumber.
				var fields = new Dictionary<string, FormField>
				{
					["AccountNumber"] = viewModel.AccountNumber,
					["Branch"] = viewModel.Branch,
					["CardExpiryDate"] = viewModel.CardExpiryDate,
					["CardVerificationValue"] = viewModel.CardVerificationValue,
					["CardNumber"] = viewModel.CardNumber
				}.Where(field => field.Value != null).ToList();
				// The chosen mechanism's Tag carries the verification type, which is how the
				// double picked it.
				Assert.Equal(type, (AccountIdentificationType)((ListItem)viewModel.AccountIdentificationMechanism.Value).Tag);
				Assert.Equal(expectedFields, string.Join(",", fields.Select(field => field.Key)));

				// Validating before each fill proves the form is invalid while that field and all
				// later ones are empty. With "AccountNumber,Branch" the form fails once with both
				// empty and once with only Branch empty, then passes at the final check.
				foreach (var field in fields)
				{
					viewModel.Form.Validate(out _);
					Assert.False(viewModel.Form.IsValid);
					// Branch is a selection and takes a ListItem. The other fields take strings:
					// CardNumber gets its own value, and every other field gets the same digits.
					field.Value.Value = field.Key == "Branch" ? new ListItem("Main - 001", null) : (object)(field.Key == "CardNumber" ? "123456" : "2056789013");
				}

				viewModel.Form.Validate(out _);
				Assert.True(viewModel.Form.IsValid);
			}
			finally
			{
				(country.SecurityAccountIdentificationTypes, country.AccountIdentificationDataRequirement) = (types, oldRequirement);
			}
		}

		/// <summary>
		/// Plays the item selector: closes with the offered entry of the given type.
		/// </summary>
		private class SelectorChoosing : IMvxNavigationService
		{
			private readonly AccountIdentificationType _type;

			public SelectorChoosing(AccountIdentificationType type) => _type = type;

			public Task<TResult> Navigate<TViewModel, TParameter, TResult>(TParameter param, IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default)
				where TViewModel : IMvxViewModel<TParameter, TResult> where TResult : class
			{
				// The double reads the entries the view model offered, so the test passes only if
				// the wanted type was actually among them.
				var offered = ((ParameterSharedItemSelector)(object)param).Items.Cast<ListItem>();
				// FirstOrDefault yields null when no entry carries the type, and the view model
				// then receives no choice.
				return Task.FromResult((TResult)(object)offered.FirstOrDefault(item => Equals(item.Tag, _type)));
			}

			/// <summary>
			/// Every navigation other than the result-returning one throws, so the view model must
			/// not open further screens during these steps.
			/// </summary>
			public Task<bool> Navigate<TViewModel>(IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default) where TViewModel : IMvxViewModel => throw new System.NotSupportedException();
			public Task<bool> Navigate<TViewModel, TParameter>(TParameter param, IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default) where TViewModel : IMvxViewModel<TParameter> => throw new System.NotSupportedException();
			public Task<bool> Close(IMvxViewModel viewModel, CancellationToken cancellationToken = default) => throw new System.NotSupportedException();
			public Task<bool> Close<TResult>(IMvxViewModelResult<TResult> viewModel, TResult result, CancellationToken cancellationToken = default) where TResult : class => throw new System.NotSupportedException();
			public Task<bool> ChangePresentation(MvxPresentationHint hint, CancellationToken cancellationToken = default) => throw new System.NotSupportedException();
		}
	}
}
