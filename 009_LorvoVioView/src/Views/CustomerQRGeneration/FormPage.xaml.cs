/*
 * Code-behind for a content page bound to FormViewModel and shown with the PrimaryNavigationBar
 * presentation style. It only loads its XAML.
 */
using LorvoVio.Presentation.Attributes;
using LorvoVio.ViewModel.ViewModels.CustomerQRGeneration.Form;
using MvvmCross.Forms.Views;
using MvvmCross.Logging;
using Xamarin.Forms;

namespace LorvoVio.View.Views.CustomerQRGeneration
{
    [PresentationStyle("PrimaryNavigationBar")]
    public partial class FormPage : MvxContentPage<FormViewModel>
    {
        public FormPage()
        {
            InitializeComponent();
        }
    }
}
