namespace LorvoVio.ViewModel.ViewModels.TransactionDomesticTransfer.MIPSTariffDetails
{
    /// <summary>
    /// What the instant payment (MIPS) tariff screen shows: the charges the bank gave for the
    /// transfer, as it gave them.
    /// </summary>
    public class ParameterShowTariffInformation
    {
        public string InstantPaymentCharges { get; }

        public ParameterShowTariffInformation(string instantPaymentCharges)
        {
            InstantPaymentCharges = instantPaymentCharges;
        }
    }
}
