/*
 * Declares an MvvmCross Forms page typed to RegistrationAccountViewModel and tagged with the
 * "PrimaryNavigationBar" presentation style; its layout comes from the paired XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using LorvoVio.ViewModel.ViewModels.RegistrationPesalink.RegistrationAccount;
using MvvmCross.Forms.Views;
using LorvoVio.Presentation.Attributes;

namespace LorvoVio.View.Views.RegistrationPesalink.RegistrationAccount
{
    [PresentationStyle("PrimaryNavigationBar")]
    public partial class RegistrationAccountPage : MvxContentPage<RegistrationAccountViewModel>
    {
        public RegistrationAccountPage()
        {
            // Builds the XAML-defined controls; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
