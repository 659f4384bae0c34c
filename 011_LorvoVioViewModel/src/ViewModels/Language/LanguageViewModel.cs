using System.Collections.Generic;
using System.Windows.Input;
using LorvoVio.ViewModel.Shared.ViewModels.Language;
using LorvoVio.ViewModel.ViewModels.Shared.Menu;
using MvvmCross.ViewModels;

namespace LorvoVio.ViewModel.ViewModels.Language
{
    /// <summary>
    /// The app's languages (English and the country's others), with the one in use selected.
    /// </summary>
    [MenuNavigation("LANGUAGE")]
    public class LanguageViewModel : MvxViewModel
    {
        private int _selectedIndex;

        public List<ListItemLanguage> Languages { get; }

        /// <summary>
        /// -1 while the language in use is none of the list's.
        /// </summary>
        public int SelectedIndex
        {
            get => _selectedIndex;
            set => SetProperty(ref _selectedIndex, value);
        }

        /// <summary>
        /// Takes the picked ListItemLanguage.
        /// </summary>
        public ICommand LanguageChangeCommand { get; }

        public LanguageViewModel()
        {
            Languages = LanguageCoordinator.GetLanguages();
            _selectedIndex = LanguageCoordinator.GetSelectedIndex(Languages);
            LanguageChangeCommand = new CommandLanguageChange();
        }
    }
}
