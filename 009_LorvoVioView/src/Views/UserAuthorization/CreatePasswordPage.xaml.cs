/*
 * An MvvmCross Xamarin.Forms page bound to CreatePasswordViewModel and tagged with the
 * PrimaryNavigationBar presentation style; its layout comes from the partial class's XAML.
 */
using System.CodeDom.Compiler;
using LorvoVio.Presentation.Attributes;
using LorvoVio.ViewModel.ViewModels.UserAuthorization.CreatePassword;
using MvvmCross.Forms.Views;
using Xamarin.Forms.Xaml;

namespace LorvoVio.View.Views.UserAuthorization
{
    [PresentationStyle("PrimaryNavigationBar")]
    public partial class CreatePasswordPage : MvxContentPage<CreatePasswordViewModel>
    {
        public CreatePasswordPage()
        {
            // Builds the controls declared in XAML, so they cannot be used in the constructor
            // before this call.
            InitializeComponent();
        }
    }
}
