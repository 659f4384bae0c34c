// Stand-in for MvvmCross.Forms, written from the project's callers.
using MvvmCross.ViewModels;
using MvvmCross.Views;
using Xamarin.Forms;

namespace MvvmCross.Forms.Views
{
    /// <summary>A tabbed page whose binding context is its view model; the presenter adds the tabs.</summary>
    public class MvxTabbedPage : TabbedPage, IMvxView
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

    public class MvxTabbedPage<TViewModel> : MvxTabbedPage, IMvxView<TViewModel> where TViewModel : class, IMvxViewModel
    {
        public new TViewModel ViewModel
        {
            get => base.ViewModel as TViewModel;
            set => base.ViewModel = value;
        }
    }
}
