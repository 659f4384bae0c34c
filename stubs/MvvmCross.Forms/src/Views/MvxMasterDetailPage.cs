// Stand-in for MvvmCross.Forms, written from the project's callers.
using MvvmCross.ViewModels;
using MvvmCross.Views;
using Xamarin.Forms;

namespace MvvmCross.Forms.Views
{
    /// <summary>
    /// A master-detail page whose binding context is its view model; the presenter sets the
    /// master and the detail.
    /// </summary>
    public class MvxMasterDetailPage : MasterDetailPage, IMvxView
    {
        public IMvxViewModel ViewModel
        {
            get => BindingContext as IMvxViewModel;
            set => BindingContext = value;
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            OnPropertyChanged(nameof(ViewModel));
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            ViewModel?.ViewAppearing();
        }
    }

    public class MvxMasterDetailPage<TViewModel> : MvxMasterDetailPage, IMvxView<TViewModel> where TViewModel : class, IMvxViewModel
    {
        public new TViewModel ViewModel
        {
            get => base.ViewModel as TViewModel;
            set => base.ViewModel = value;
        }
    }
}
