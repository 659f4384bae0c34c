using System.Windows.Input;

namespace LorvoVio.ViewModel.ViewModels.MerchantManagement.Landing
{
    /// <summary>
    /// One of the merchant screen's buttons: its label and the screen it opens.
    /// </summary>
    public class MerchantMenuItem
    {
        public string Label { get; }
        public ICommand NavigateCommand { get; }
        public bool IsVisible { get; }

        public MerchantMenuItem(string label, ICommand navigateCommand, bool isVisible = true)
        {
            Label = label;
            NavigateCommand = navigateCommand;
            IsVisible = isVisible;
        }
    }
}
