using System.Windows.Input;
using Obsato.DotNetStandard.ViewModel.Input;
using LorvoVio.ViewModel.Resources;
using MvvmCross.ViewModels;

namespace LorvoVio.ViewModel.Shared.ViewModels.NewRecipient.CreditCard
{
    /// <summary>
    /// A new credit card recipient: the cardholder's name and the card number, handed back to the
    /// containing flow through the parameter's continue command.
    /// </summary>
    public class CreditCardBeneficiaryNewViewModel : MvxViewModel<ParameterNewRecipientCreditCard>
    {
        public Form Form { get; }

        public FormField Name { get; }

        public FormField CardNumber { get; }

        /// <summary>
        /// Whether to keep the card as a saved recipient (offered when paying it once).
        /// </summary>
        public bool Save { get; set; }

        public ParameterNewRecipientCreditCard Parameter { get; private set; }

        public ICommand ContinueCommand { get; }

        public CreditCardBeneficiaryNewViewModel()
        {
            Form = new Form();

            Name = new FormField(string.Empty);
            Name.AddValidation(new FormFieldValidationRequired(ViewModelResources.NewBeneficiaryNameRequiredMessage));
            Form.AddField(Name);

            CardNumber = new FormField(string.Empty);
            CardNumber.AddValidation(new FormFieldValidationRequired(ResourcesSharedViewModelsNewRecipient.CreditCardNumberRequiredMessage));
            Form.AddField(CardNumber);

            ContinueCommand = new CommandContinue(this);
        }

        public override void Prepare(ParameterNewRecipientCreditCard parameter)
        {
            Parameter = parameter;
        }
    }
}
