/*
 * Contract for verification field creators: each holds the view model, decides through MustCreate
 * whether its fields apply, and builds or clears them in Create and Destroy.
 */
using LorvoVio.Model.Customisation;

namespace LorvoVio.ViewModel.ViewModels.UserAuthorization.Verification {
    internal abstract class FieldCreatorBase {
        protected VerificationViewModel ViewModel { get; }
        public abstract bool MustCreate(AccountIdentificationType? accountIdentificationType, CountryCustomisation countryCustomisation);
        public abstract void Create();
        public abstract void Destroy();

        protected FieldCreatorBase(VerificationViewModel viewMode) {
            ViewModel = viewMode;
        }
    }
}
