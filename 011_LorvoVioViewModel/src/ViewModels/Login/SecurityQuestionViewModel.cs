using System.Windows.Input;
using Obsato.DotNetStandard.ViewModel.Input;
using LorvoVio.Model;
using LorvoVio.ViewModel.Resources;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace LorvoVio.ViewModel.ViewModels.Login
{
    /// <summary>
    /// The login's security question, which the bank asked for after the password: the question is
    /// the answer field's label.
    /// </summary>
    public class SecurityQuestionViewModel : MvxViewModel
    {
        public FormField Answer { get; }

        public Form Form { get; }

        public ICommand VerifyCommand { get; }

        public SecurityQuestionViewModel(IMvxNavigationService navigationService)
        {
            Answer = new FormField(StateModel.Authentication.SecurityQuestion);
            Answer.AddValidation(new FormFieldValidationRequired(ViewModelResources.RequiredMessage));

            Form = new Form();
            Form.AddField(Answer);

            VerifyCommand = new CommandVerify(this, navigationService);
        }
    }
}
