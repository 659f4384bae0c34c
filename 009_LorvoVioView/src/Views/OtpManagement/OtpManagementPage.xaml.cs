using LorvoVio.Presentation.Attributes;
using LorvoVio.ViewModel.ViewModels.OtpManagement;
using MvvmCross.Forms.Views;

namespace LorvoVio.View.Views.OtpManagement
{
    /// <summary>
    /// Used as an entry point for user to select and specify the selected
    /// OTP delivery method.
    /// </summary>
    [PresentationStyle("PrimaryNavigationBar")]
    public partial class OtpManagementPage : MvxContentPage<OtpManagementViewModel>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OtpManagementPage"/> class.
        /// </summary>
        public OtpManagementPage()
        {
            // Builds the radio buttons, labels and update button declared in the XAML; their named
            // fields stay null until this runs.
            InitializeComponent();
        }
    }
}
