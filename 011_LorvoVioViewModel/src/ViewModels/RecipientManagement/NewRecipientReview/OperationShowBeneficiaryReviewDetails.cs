/*
 * Fills the review screen's Recipient and Account blocks from the shared RecipientManagement. The
 * recipient starts with the nickname and the category label. The beneficiary type code then picks
 * a layout, which may fill the account block, move bank details into the recipient lines, or drop
 * the account block. Both results are written back to the view model at the end.
 */
using System.Linq;
using System.Threading.Tasks;
using LorvoVio.Presentation.ContentViewTransactionReview;
using LorvoVio.Presentation.Executables;

namespace LorvoVio.ViewModel.ViewModels.RecipientManagement.NewRecipientReview
{
    public class OperationShowBeneficiaryReviewDetails : OperationBaseSynchronous
    {
        readonly NewRecipientReviewViewModel _viewModel;

        public OperationShowBeneficiaryReviewDetails(NewRecipientReviewViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        public override void ExecuteImplementation(object parameter = null)
        {
            var recipient = new TransactionDetailRecipient
            {
                Label = Resources.RecipientDetailsRecipientLabel,
                Description = _viewModel.Parameter.RecipientManagement.Nickname,
                DetailsLine1 = _viewModel.Parameter.RecipientManagement.RecipientCategory.Label
            };

            TransactionDetailAccount account = new TransactionDetailAccount();
            // A code that matches no case leaves an empty TransactionDetailAccount, and the
            // recipient keeps its nickname and category label unchanged.
            switch (_viewModel.Parameter.RecipientManagement.BeneficiaryType)
            {
                case "BCP":
                    account.Label = Resources.NewRecipientReviewAccountLabelWhenBCP;
                    account.Account = _viewModel.Parameter.RecipientManagement.FundTransfer.BeneficiaryInformation.AccountNumber;
                    break;

                case "IAC":
                case "DAC":
                case "INT2":
                case "EFT":
                    recipient.DetailsLine1 = "";
                    account = null;

                    var beneficiaryBankInformation = _viewModel.Parameter.RecipientManagement.FundTransfer.BeneficiaryBankInformation;
                    recipient.DetailsLine1 = beneficiaryBankInformation?.BankName;
                    recipient.DetailsLine2 = _viewModel.Parameter.RecipientManagement.FundTransfer.BeneficiaryInformation.AccountNumber;
                    recipient.DetailsLine3 = GetBranchDetails(beneficiaryBankInformation); 
                    recipient.DetailsLine4 = _viewModel.Parameter.RecipientManagement.RecipientCategory.Label;
                    break;

                case "INTL":
                case "RTGS":
                    account.Label = Resources.NewRecipientReviewAccountLabelAccountNumberIBAN;
                    account.Account = _viewModel.Parameter.RecipientManagement.FundTransfer.BeneficiaryInformation.AccountNumber;
                    recipient.DetailsLine1 = _viewModel.Parameter.RecipientManagement.FundTransfer.BeneficiaryBankInformation.SWIFTCode;
                    recipient.DetailsLine2 = _viewModel.Parameter.RecipientManagement.RecipientCategory.Label;
                    break;

                // The last reference-number entry supplies the account block's label and value,
                // and the biller name fills its detail line.
                case "DB":
                case "BP":
                case "MW":
                case "PA":
                    account.Label = _viewModel.Parameter.RecipientManagement.BillPayment.ReferenceNumbers.LastOrDefault().DisplayLabel;
                    account.Account = _viewModel.Parameter.RecipientManagement.BillPayment.ReferenceNumbers.LastOrDefault().ReferenceNumber;
                    account.DetailsLine1 = _viewModel.Parameter.RecipientManagement.BillPayment.BillerName;
                    break;


                default:
                    Task.FromResult<object>(null);
                    break;
            }

            // Both properties are assigned once, after the switch, so each layout's changes are
            // applied together.
            _viewModel.Recipient = recipient;
            _viewModel.Account = account;
        }

        /// <summary>
        /// Returns "code - city" only when both the branch code and the city are non-blank. For
        /// example, branch code "B12" and city "Springfield" give "B12 - Springfield". A null info
        /// object, or either part blank, gives an empty string.
        /// </summary>
        private string GetBranchDetails(Model.RecipientManagement.BeneficiaryBankInformation beneficiaryBankInformation)
        {
            string branchDetails = string.Empty;

            if (!string.IsNullOrWhiteSpace(beneficiaryBankInformation?.BranchCode))
            {
                if (!string.IsNullOrWhiteSpace(beneficiaryBankInformation?.City))
                {
                    branchDetails = beneficiaryBankInformation.BranchCode + " - " + beneficiaryBankInformation.City; 
                }
            }

            return branchDetails;
        }
    }
}
