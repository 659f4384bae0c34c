/*
 * Details for one history entry, mixing reference strings with nested BillPayment, FundTransfer
 * and Transaction models, an approval plan, a PayType and initiation details.
 */
using System.Net.Http;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.BeneficiaryManagement;
using Newtonsoft.Json;
using Xamarin.Library.Analytics.AppDynamics;
using Obsato.DotNetStandard.DataTypes.Exceptions;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Json;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Http;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.TransactionAuthorisation;
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.TransactionHistory
{
    public class TransactionHistoryDetailsResponse
    {
        public PayType PayTyp { get; set; }
        public string TxnRefNo { get; set; }
        public string PayId { get; set; }
        public string NkNm { get; set; }
        public BillPayment BpJsonMod { get; set; }
        /// <summary>
        /// PaymentModel is typed Transaction from the TransactionAuthorisation namespace imported
        /// above, not the Transfer PaymentModel class, so it carries that list entry's fields.
        /// </summary>
        public Transaction PaymentModel { get; set; }
        public FundTransfer FtJsonMod { get; set; }
        public TransactionApprovalPlan ApprovalPlan { get; set; }
        public string PayeeNkNm { get; set; }
        public string ModeOfInitiation { get; set; }
        public string RecipientMobileNumber { get; set; }
    }
}
