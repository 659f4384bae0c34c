/*
 * Adds the credit card application commands to the shared ones from ICommonUtilities. Each
 * selection command takes the form field the choice goes into and the choices to pick from.
 */
using System.Collections.Generic;
using System.Windows.Input;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Obsato.DotNetStandard.ViewModel.Input;
using Obsato.Xamarin.Platform;

namespace LorvoVio.Presentation.Interfaces
{
    /// <summary>
    /// The shared commands plus those of the credit card application screens.
    /// </summary>
    public interface ICreditCardOffersUtilities : ICommonUtilities
    {
        /// <summary>
        /// Unlike the selection commands, it takes the view model and an alert along with the
        /// field. CommandResetUpload takes that same view model and field, but no navigation
        /// service.
        /// </summary>
        ICommand CommandDocumentUpload(MvxViewModel viewModel, IMvxNavigationService navigationService, IAlert alert, FormField documentUpload);

        ICommand CommandSelectDebitDate(FormField selectedField, IEnumerable<object> debitDates, IMvxNavigationService navigationService);

        ICommand CommandSelectBranch(FormField selectedField, IEnumerable<object> branches, IMvxNavigationService navigationService);

        ICommand CommandResetUpload(MvxViewModel viewModel, FormField documentUpload);
    }
}
