using System.Collections.Generic;
using System.Windows.Input;
using LorvoVio.Presentation.Executables;

namespace LorvoVio.ViewModel.ViewModels.SharedSelector
{
    /// <summary>
    /// What the shared selector shows; choosing an item runs ItemSelectedCommand with the item,
    /// and a search runs SearchItemsOperation with the selector's view model.
    /// </summary>
    public class ParameterSharedSelector
    {
        public List<object> Items { get; set; }
        public string PageTitle { get; set; }

        /// <summary>
        /// Null when the selector has no header.
        /// </summary>
        public string HeaderText { get; set; }

        public ICommand ItemSelectedCommand { get; set; }

        /// <summary>
        /// Null when the selector offers no search.
        /// </summary>
        public OperationBaseSynchronous SearchItemsOperation { get; set; }
    }
}
