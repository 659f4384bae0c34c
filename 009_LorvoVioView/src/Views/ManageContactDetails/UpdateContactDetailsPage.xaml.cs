/*
 * Code-behind for an MvvmCross Forms page typed to UpdateContactDetailsViewModel and tagged with
 * the "PrimaryNavigationBar" presentation style.
 */
using LorvoVio.Presentation.Attributes;
using LorvoVio.ViewModel.ViewModels.ManageContactDetails.UpdateContactDetails;
using MvvmCross.Forms.Views;

namespace LorvoVio.View.Views.ManageContactDetails
{
    [PresentationStyle("PrimaryNavigationBar")]
    public partial class UpdateContactDetailsPage : MvxContentPage<UpdateContactDetailsViewModel>
    {
        /// <summary>
        /// InitializeComponent builds the controls declared in the page's XAML.
        /// </summary>
        public UpdateContactDetailsPage() => InitializeComponent();
    }
}
