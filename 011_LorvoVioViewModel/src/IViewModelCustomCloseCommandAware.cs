using System.Windows.Input;

namespace LorvoVio.ViewModels
{
    /// <summary>
    /// A view model whose page gets a Close toolbar item that runs the view model's own command.
    /// </summary>
    public interface IViewModelCustomCloseCommandAware
    {
        ICommand CloseCommand { get; }
    }
}
