using System.Windows.Input;
using Obsato.DotNetStandard.ViewModel;
using Obsato.DotNetStandard.ViewModel.Input;

namespace LorvoVio.Presentation.BranchLookup
{
    /// <summary>
    /// A code the user types (e.g. a SWIFT or branch code) with a link to look it up instead. The
    /// validate command checks the typed code and sets IsValid.
    /// </summary>
    public class TextEntryAndLinkViewModel : NotifyPropertyChanged
    {
        private bool _isValid;

        public string Description { get; }

        public string LinkLabel { get; }

        public string Placeholder { get; }

        public FormField FormField { get; }

        /// <summary>
        /// Runs when the link is tapped.
        /// </summary>
        public ICommand CommandLink { get; }

        /// <summary>
        /// Runs when the user has finished typing the code.
        /// </summary>
        public ICommand CommandValidate { get; }

        public object Tag { get; }

        /// <summary>
        /// False until the validate command has found the code.
        /// </summary>
        public bool IsValid
        {
            get => _isValid;
            set => SetField(ref _isValid, value);
        }

        public TextEntryAndLinkViewModel(string description, string linkLabel, string placeholder, FormField formField,
            ICommand commandLink, ICommand commandValidate, object tag)
        {
            Description = description;
            LinkLabel = linkLabel;
            Placeholder = placeholder;
            FormField = formField;
            CommandLink = commandLink;
            CommandValidate = commandValidate;
            Tag = tag;
        }
    }
}
