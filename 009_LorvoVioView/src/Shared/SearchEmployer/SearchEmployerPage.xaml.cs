namespace LorvoVio.View.Shared.SearchEmployer
{
    using LorvoVio.ViewModel.Shared.ViewModels.SearchEmployer;
    using MvvmCross.Forms.Views;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    /// <summary>
    /// Page for employers.
    /// </summary>
    public partial class SearchEmployerPage : MvxContentPage<SearchEmployerViewModel>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SearchEmployerPage" /> class.
        /// </summary>
        public SearchEmployerPage()
        {
            // InitializeComponent loads the XAML, creating the controls and bindings; the view
            // model is attached as binding context by MvvmCross, not here.
            this.InitializeComponent();
        }
    }
}
