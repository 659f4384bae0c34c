using MvvmCross.ViewModels;

namespace LorvoVio.ViewModel.ViewModels.TransactionDomesticTransfer.MIPSTariffDetails
{
    /// <summary>
    /// Shows the instant payment tariff at the address the bank gave with the charges.
    /// </summary>
    public class MIPSTariffDetailsViewModel : MvxViewModel<ParameterShowTariffInformation>
    {
        public string SourceURL { get; private set; }

        public override void Prepare(ParameterShowTariffInformation parameter)
        {
            SourceURL = parameter.InstantPaymentCharges;
        }
    }
}
