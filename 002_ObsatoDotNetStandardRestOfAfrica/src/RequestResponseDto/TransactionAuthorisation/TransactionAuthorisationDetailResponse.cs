/*
 * Detail view of one transaction: amount, approval plan, source account, beneficiary, reference,
 * type, date, status, initiator, an eligibility flag and per-type limits.
 */
using System.Collections.Generic;
using System.Net.Http;
using Newtonsoft.Json;
using Xamarin.Library.Analytics.AppDynamics;
using Obsato.DotNetStandard.DataTypes.Exceptions;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Json;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Http;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.TransactionAuthorisation
{
    public class TransactionAuthorisationDetailResponse
    {
        public GatewayMoney TxnAmt { get; set; }
        public TransactionApprovalPlan ApprovalPlan { get; set; }
        public AccountShortFormTransactional FromAcct { get; set; }
        public string BenActNo { get; set; }
        public string BenNm { get; set; }
        public string TxnRefNo { get; set; }
        public string TxnType { get; set; }
        public string PayDesc { get; set; }
        public string TxnDt { get; set; }
        public string Stat { get; set; }
        public string BenRef { get; set; }
        public string InitiatedBy { get; set; }
        /// <summary>
        /// ApprovalEligible reads as false when the reply omits it, so a missing key and an
        /// explicit false look the same.
        /// </summary>
        public bool ApprovalEligible { get; set; }
        /// <summary>
        /// TxnLimitList stays null when absent, so callers check it before iterating.
        /// </summary>
        public List<TransactionLimitDetail> TxnLimitList { get; set; }
    }
}
