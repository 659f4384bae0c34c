/*
 * Models a loan account. PopulateFromResponse maps the summary entry, GetDetail fetches the loan
 * detail, and the top-up calls run in order: ValidateLoanTopup, then ExecuteLoanTopup. GetDetail
 * must run first, because both top-up methods use LoanDetail, and only GetDetail creates it.
 * Validation stores the gateway's answer in LoanDetail.LoanTopupViewDetail. Execution sends the
 * destination account held in LoanDetail and keeps the reference number and message that come
 * back.
 */
using System;
using System.Threading.Tasks;
using LorvoVio.Model.Internals;
using Obsato.DotNetStandard.DataTypes;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Account;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services;
using LorvoVio.Model.Loan;

namespace LorvoVio.Model
{
    public class AccountLoan : AccountDetail
    {

        public Money Amount { get; private set; }
        public LoanDetail LoanDetail { get; private set; }
        public ProductTopupRequestType LoanTopupFlow { get; set; }
        public string ApplicationReferenceNumber { get; private set; }
        public string TransactionMessage { get; private set; }
        public bool IsLoanTopupAvailable { get; private set; }

        public override void PopulateFromResponse(AccountLongForm account)
        {
            // The entry must be an AccountLongFormLoan. The top-up flag is read from it before the
            // base mapping runs.
            var accountLoan = account as AccountLongFormLoan;
            IsLoanTopupAvailable = accountLoan.LoanTopup;
            base.PopulateFromResponse(account);

            Amount = GatewayDataConversionsToModel.Money("custActs.amt", accountLoan.Amt);
        }

        public override async Task GetDetail()
        {
            var request = new AccountNumberRequest
            {
                ActNo = Number
            };

            var response = await StateGatewayClient.DependencyContainer
                .Resolve<IAccount>()
                .LoanDetail(request);

            // The account part of the detail response refreshes the base fields, so they may
            // differ from the summary values.
            base.PopulateFromResponse(response.Content.ActDetls);

            LoanDetail = new LoanDetail();
            LoanDetail.PopulateFromResponse(response.Content);
        }

        public async Task ValidateLoanTopup(Money amount, int numberOfPayments, bool isPrequalifiedWithAdditionalFunds, byte[] fileByteArray = null, string fileName = null, string fileContentType = null, string fileSize = null, string employerName = null ,string employeIdentifier = null)
        {
            string fileData = null;

            if (fileByteArray != null)
            {
                // The file is Base64-encoded and then escaped by StringHelper before it goes into
                // the request. With no bytes, FileData stays null.
                fileData = Convert.ToBase64String(fileByteArray);
                fileData = StringHelper.GetEscapedString(fileData);
            }
                
            // Amount, payment count and currency code are sent as strings, and the
            // prequalification flag as "Y" or "N".
            var request = new LoanTopupValidateRequest
            {
                FileContentType = fileContentType,
                FileName = fileName,
                FileData = fileData,
                FileSize = fileSize,
                Amt = amount.Amount.ToString(),
                NoOfPmts = numberOfPayments.ToString(),
                Curr = amount.Code.ToString(),
                IsMrPreQ = isPrequalifiedWithAdditionalFunds ? "Y" : "N",
                EmployerID = employeIdentifier,
                EmployerNm = employerName
            };

            var response = await StateGatewayClient.DependencyContainer
                .Resolve<IAccount>()
                .LoanTopupValidate(request);

            // A fresh view detail replaces any from an earlier validation, and
            // IsAlreadySubmittedApplicationDetail is set false before the new content is mapped.
            LoanDetail.LoanTopupViewDetail = new LoanTopupViewDetail();
            LoanDetail.IsAlreadySubmittedApplicationDetail = false;
            LoanDetail.LoanTopupViewDetail.PopulateFromResponse(response.Content);
        }

        public async Task ExecuteLoanTopup()
        {
            var request = new LoanTopupExecuteRequest
            {
                DestAcct = LoanDetail.DestinationAccount.Number.ToString(),
            };

            var response = await StateGatewayClient.DependencyContainer
                .Resolve<IAccount>()
                .LoanTopupExecute(request);

            ApplicationReferenceNumber = response.Content.ApplicationRefNo;
            TransactionMessage = response.Content.TxnMsg;
        }
    }
}
