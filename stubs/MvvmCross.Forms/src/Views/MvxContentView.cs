// Stand-in for MvvmCross.Forms, written from the project's callers.
using MvvmCross.ViewModels;
using MvvmCross.Views;
using Xamarin.Forms;

namespace MvvmCross.Forms.Views
{
    /// <summary>A content view whose binding context is its view model.</summary>
    public class MvxContentView : ContentView, IMvxView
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
    }

    public class MvxContentView<TViewModel> : MvxContentView, IMvxView<TViewModel> where TViewModel : class, IMvxViewModel
    {
        public new TViewModel ViewModel
        {
            get => base.ViewModel as TViewModel;
            set => base.ViewModel = value;
        }
    }
}
