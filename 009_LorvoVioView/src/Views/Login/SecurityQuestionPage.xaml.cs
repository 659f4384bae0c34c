/*
 * Code-behind for a XAML page typed to SecurityQuestionViewModel, tagged with the
 * PrimaryNavigationBar style and holding no logic of its own.
 */
using LorvoVio.Presentation.Attributes;
using LorvoVio.View.Resources;
using LorvoVio.ViewModel.ViewModels.Login;
using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.Forms.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LorvoVio.View.Views.Login
{
    [PresentationStyle("PrimaryNavigationBar")]
    public partial class SecurityQuestionPage : MvxContentPage<SecurityQuestionViewModel>
    {
        public SecurityQuestionPage()
        {
            // Builds the controls declared in the paired XAML file.
            InitializeComponent();
        }
    }
}
