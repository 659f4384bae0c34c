using LorvoVio.Model.Pesalink;

namespace LorvoVio.ViewModel.ViewModels.RegistrationPesalink
{
    /// <summary>
    /// Carries the customer's PesaLink registration through the registration and deregistration
    /// screens; each screen reads the accounts from it and records the chosen one on it.
    /// </summary>
    public class ParameterRegistrationPesalink
    {
        public PesalinkRegistration Model { get; }

        public ParameterRegistrationPesalink(PesalinkRegistration model)
        {
            Model = model;
        }
    }
}
