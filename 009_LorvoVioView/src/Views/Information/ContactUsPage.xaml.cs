using Obsato.Xamarin.Forms.View;
using Xamarin.Forms;
using LorvoVio.View.Resources;
using LorvoVio.Presentation.Attributes;
using MvvmCross.Forms.Views;
using LorvoVio.ViewModel.ViewModels.Information.ContactUs;
using Xamarin.Forms.Xaml;

namespace LorvoVio.View.Views.Information
{
    /// <summary>
    /// Contact us page
    /// </summary>
    [PresentationStyleAttribute(nameof(PresentationStyle.PrimaryNavigationBar))]
    public partial class ContactUsPage : MvxContentPage<ContactUsViewModel>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="T:LorvoVio.View.Views.Information.ContactUsPage"/> class.
        /// </summary>
        public ContactUsPage()
        {
            // Loads the XAML, which creates the list named ContantUsListView; phone links reach
            // ContactCommand through that name, so renaming the list means updating the reference
            // in the template.
            InitializeComponent();
        }
    }
}
