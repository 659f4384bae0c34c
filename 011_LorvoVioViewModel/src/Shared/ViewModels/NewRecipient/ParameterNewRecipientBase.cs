using LorvoVio.Presentation.Executables;

namespace LorvoVio.ViewModel.Shared.ViewModels.NewRecipient
{
    /// <summary>
    /// What every new-recipient flow is handed: the flow it runs in and the command that takes the
    /// captured recipient back to it.
    /// </summary>
    public abstract class ParameterNewRecipientBase
    {
        public ContainingFlow ContainingFlow { get; }

        /// <summary>
        /// Run with the parameter itself once the recipient is captured.
        /// </summary>
        public CommandBase ContinueCommand { get; }

        /// <summary>
        /// Set by the capture screen when the customer asks to keep the recipient.
        /// </summary>
        public bool MustSaveRecipient { get; set; }

        protected ParameterNewRecipientBase(ContainingFlow containingFlow, CommandBase continueCommand)
        {
            ContainingFlow = containingFlow;
            ContinueCommand = continueCommand;
        }
    }
}
