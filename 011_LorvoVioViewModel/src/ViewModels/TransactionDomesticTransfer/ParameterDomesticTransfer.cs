using LorvoVio.Model.Transfer;

namespace LorvoVio.ViewModel.ViewModels.TransactionDomesticTransfer
{
    /// <summary>
    /// Shared by the beneficiary, form, review and success screens of a domestic transfer, so
    /// what one screen sets on the controller the next one reads.
    /// </summary>
    public class ParameterDomesticTransfer
    {
        public TransferController TransferController { get; }

        /// <summary>
        /// The flow the post-login menu's "FT_DAC" opens: to a recipient at a bank in the country.
        /// </summary>
        public ParameterDomesticTransfer() : this(new TransferController(TransferDomesticOnceOffType.NotOnUs, "DAC"))
        {
        }

        public ParameterDomesticTransfer(TransferController transferController)
        {
            TransferController = transferController;
        }
    }
}
