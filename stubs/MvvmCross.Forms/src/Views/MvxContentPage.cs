// Stand-in for MvvmCross.Forms, written from the project's callers.
using MvvmCross.Binding.BindingContext;
using MvvmCross.ViewModels;
using MvvmCross.Views;
using Xamarin.Forms;

namespace MvvmCross.Forms.Views
{
    /// <summary>
    /// A content page whose binding context is its view model; the view model is told when the
    /// page appears.
    /// </summary>
    public class MvxContentPage : ContentPage, IMvxView, IMvxBindingContextOwner
    {
        public IMvxViewModel ViewModel
        {
            get => BindingContext as IMvxViewModel;
            set => BindingContext = value;
        }

        object IMvxBindingContextOwner.DataContext => BindingContext;

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // Bindings with the path "ViewModel.X" and this page as source follow the new view model.
            OnPropertyChanged(nameof(ViewModel));
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            ViewModel?.ViewAppearing();
        }
    }

    public class MvxContentPage<TViewModel> : MvxContentPage, IMvxView<TViewModel> where TViewModel : class, IMvxViewModel
    {
        public new TViewModel ViewModel
        {
            get => base.ViewModel as TViewModel;
            set => base.ViewModel = value;
        }
    }
}
