/*
 * Xamarin.Forms page typed by MvvmCross to FormGoalViewModel and tagged with the
 * PrimaryNavigationBar presentation style; the class itself only loads its XAML.
 */
using LorvoVio.Presentation.Attributes;
using LorvoVio.ViewModel.ViewModels.PurposeAccount.Form;
using MvvmCross.Forms.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LorvoVio.View.Views.PurposeAccount
{
    [PresentationStyleAttribute(PresentationStyle.PrimaryNavigationBar)]
    public partial class FormGoalPage : MvxContentPage<FormGoalViewModel>
    {
        public FormGoalPage()
        {
            // Builds the controls declared in the page's XAML.
            InitializeComponent();
        }
    }
}
