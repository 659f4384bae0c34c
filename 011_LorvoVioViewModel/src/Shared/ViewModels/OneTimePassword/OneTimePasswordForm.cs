using Obsato.DotNetStandard.ViewModel.Input;
using LorvoVio.ViewModel.Resources;

namespace LorvoVio.ViewModel.Shared.ViewModels.OneTimePassword
{
    /// <summary>
    /// The code's entry field with the bank's texts around it: the two header lines and the
    /// prefix shown before the code.
    /// </summary>
    public class OneTimePasswordForm : Form
    {
        private string _headerLine1;
        private string _headerLine2;
        private string _prefix;

        public FormField OneTimePassword { get; }

        public string HeaderLine1
        {
            get => _headerLine1;
            private set => SetField(ref _headerLine1, value);
        }

        public string HeaderLine2
        {
            get => _headerLine2;
            private set => SetField(ref _headerLine2, value);
        }

        public string Prefix
        {
            get => _prefix;
            private set => SetField(ref _prefix, value);
        }

        public OneTimePasswordForm()
        {
            OneTimePassword = new FormField();
            OneTimePassword.AddValidation(new FormFieldValidationRequired(ViewModelResources.RequiredMessage));
            AddField(OneTimePassword);
        }

        /// <summary>
        /// Shows the texts of the code the bank sent last; a resent code comes with its own.
        /// </summary>
        public void Show(Model.OneTimePassword oneTimePassword)
        {
            HeaderLine1 = oneTimePassword?.HeaderLine1;
            HeaderLine2 = oneTimePassword?.HeaderLine2;
            Prefix = oneTimePassword?.Prefix;
        }
    }
}
