/*
 * Sends open, close and top-up requests for purpose accounts through the gateway's IPurposeAccount
 * service and keeps the message and reference that come back. Top-up depends on stored state:
 * FromAccountSelected and ToAccountSelected must be called before Topup, because Topup sends the
 * account numbers they store. Each request overwrites TransactionMessage, so it only ever reflects
 * the latest call.
 */
using System.Threading.Tasks;
using Obsato.DotNetStandard.DataTypes;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.InterAccountTransfer;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.PurposeAccount;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services;
using LorvoVio.Model.Internals;
using LorvoVio.Model.Customisation;


namespace LorvoVio.Model.PurposeAccount
{
    public class PurposeAccountService
    {
        public string TransactionMessage { get; private set; }
        public string FromAccountNumber { get; private set; }
        public string ToAccountNumber { get; private set; }
        public string TransactionReferenceNumber { get; private set; }

        public async Task Open(string goalTitle, Money totalGoalAmount, System.DateTime goalTargetDate, GoalCategoryType goalCategory, string accountNumber,
            InstallmentFrequencyType frequency, string debitDay,  Money goalSiAmount, System.DateTime goalSiStartDate, int numberOfPayments, string kYcUptoDate)
        {
            // The category is sent as its integer text, which PurposeAccount parses back into the
            // enum. Both dates are sent month first (MM-dd-yyyy). Any frequency other than Monthly
            // is sent as "W", and numberOfPayments is sent as plain decimal text.
            var request = new CreatePurposeAccountRequest
            {
                ImageId = ((int)goalCategory).ToString(),
                GoalTitle = goalTitle,
                TotGoalAmt = GatewayDataConversionsFromModel.FromMoney(totalGoalAmount),
                GoalTargetDate = GatewayDataConversionsFromModel.ToDateTimeWithFormat(goalTargetDate, "MM-dd-yyyy"),
                DebitDayFreq = frequency == InstallmentFrequencyType.Monthly ? "MF" : "W",
                DebitDay = debitDay,
                AccNo = accountNumber,
                GoalPaymentNum = numberOfPayments.ToString(),
                SIAmount = GatewayDataConversionsFromModel.FromMoney(goalSiAmount),
                SIStartDate = GatewayDataConversionsFromModel.ToDateTimeWithFormat(goalSiStartDate, "MM-dd-yyyy"),
                KYCUptodate = kYcUptoDate
            };

            var response = await StateGatewayClient.DependencyContainer.Resolve<IPurposeAccount>().Open(request);

            // A null response sets the message to null rather than keeping an older one.
            TransactionMessage = response?.Content.TxnMsg;
        }

        public async Task Close(string accountNumber, bool toAccount, bool isMature)
        {
            // The two flags are sent as the text "Y" or "N".
            var request = new ClosePurposeAccountRequest
            {
                AccNo = accountNumber,
                ToAcc = toAccount ? "Y" : "N",
                IsMature = isMature ? "Y" : "N"
            };

            var response = await StateGatewayClient.DependencyContainer.Resolve<IPurposeAccount>().Close(request);

            TransactionMessage = response?.Content.TxnMsg;
        }

        public void FromAccountSelected(string fromAccount)
        {
            FromAccountNumber = fromAccount;
        }

        public void ToAccountSelected(string toAccount)
        {
            ToAccountNumber = toAccount;
        }

        /// <summary>
        /// The account numbers come from the earlier selection calls, so an unselected side is sent
        /// as null. The transaction date is the current local date, written day first (dd/MM/yyyy).
        /// </summary>
        public async Task Topup(Money amount, string reference)
        {
            var request = new InterAccountValidateRequest
            {
                FrActNo = FromAccountNumber,
                ToActNo = ToAccountNumber,
                TxnAmt = GatewayDataConversionsFromModel.FromMoney(amount),
                TxnDt = GatewayDataConversionsFromModel.ToDateTimeWithFormat(System.DateTime.Now, "dd/MM/yyyy"),
                TxnNot = reference
            };

            var response = await StateGatewayClient.DependencyContainer.Resolve<IPurposeAccount>().Topup(request);

            // Both values come from the same response, so a null response clears both.
            TransactionReferenceNumber = response?.Content.RefNo;
            TransactionMessage = response?.Content.TxnMsg;
        }        
    }
}
