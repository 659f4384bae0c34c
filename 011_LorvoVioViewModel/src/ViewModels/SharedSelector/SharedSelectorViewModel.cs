using System.Collections.Generic;
using System.Windows.Input;
using LorvoVio.Presentation.Executables;
using MvvmCross.ViewModels;

namespace LorvoVio.ViewModel.ViewModels.SharedSelector
{
    /// <summary>
    /// A titled list of items to choose from (each shows its Title and Caption); a choice runs the
    /// parameter's command with the item, and the search term is handed to its search operation,
    /// which sets the items shown.
    /// </summary>
    public class SharedSelectorViewModel : MvxViewModel<ParameterSharedSelector>
    {
        private IReadOnlyList<object> _items;
        private string _searchTerm;

        public string PageTitle { get; private set; }

        public string HeaderText { get; private set; }

        /// <summary>
        /// The items as the parameter gave them.
        /// </summary>
        public IReadOnlyList<object> OriginalItems { get; private set; }

        public IReadOnlyList<object> Items
        {
            get => _items;
            set => SetProperty(ref _items, value);
        }

        public bool IsSearchEnabled => SearchItemsOperation != null;

        public string SearchTerm
        {
            get => _searchTerm;
            set
            {
                if (SetProperty(ref _searchTerm, value))
                {
                    SearchItemsOperation?.Execute(this);
                }
            }
        }

        public ICommand ItemSelectedCommand { get; private set; }

        private OperationBaseSynchronous SearchItemsOperation { get; set; }

        public override void Prepare(ParameterSharedSelector parameter)
        {
            PageTitle = parameter.PageTitle;
            HeaderText = parameter.HeaderText;
            OriginalItems = parameter.Items ?? new List<object>();
            Items = OriginalItems;
            ItemSelectedCommand = parameter.ItemSelectedCommand;
            SearchItemsOperation = parameter.SearchItemsOperation;
        }
    }
}
