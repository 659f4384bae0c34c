using System.Windows.Input;

namespace Obsato.Xamarin.Platform
{
    /// <summary>
    /// The view model of content shown in a searchable bottom sheet: the sheet's close button runs
    /// CloseCommand, and its search bar runs SearchCommand with the text typed.
    /// </summary>
    public interface ISearchable
    {
        ICommand CloseCommand { get; }

        ICommand SearchCommand { get; }
    }
}
