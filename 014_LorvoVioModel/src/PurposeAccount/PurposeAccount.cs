/*
 * Maps purpose-account (savings goal) records from the gateway into model objects whose properties
 * can only be set through their own methods. PurposeAccount copies the summary fields of one list
 * entry. PurposeAccountDetails adds the contribution plan, the debit account and the transactions,
 * which GetDetail fetches by Number. Number must therefore already be set, normally by populating
 * the object from a list entry before GetDetail is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Obsato.DotNetStandard.DataTypes;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.PurposeAccount;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services;
using LorvoVio.Model.Internals;

namespace LorvoVio.Model.PurposeAccount
{
    public class PurposeAccount
    {
        public string Name { get; private set; }
        public string Number { get; private set; }
        public string DueDate { get; private set; }
        public GoalCategoryType Category { get; private set; }
        public PurposeAccountStatusType Status { get; private set; }
        public Money TotalSiAmount { get; private set; }
        public Money CurrentBalance { get; private set; }

        public void PopulateFromResponse(PurposeAccountLongForm purposeAccount)
        {
            Name = purposeAccount.ActNm;
            Number = purposeAccount.ActNo;
            DueDate = purposeAccount.DueDate;

            // Enum.TryParse accepts member names or numeric text. Open sends the category as its
            // integer text, so a member with value 3 goes out as "3" and parses back to that
            // member. Text that cannot be parsed leaves Category as it was.
            if (Enum.TryParse(purposeAccount.ActImg, out GoalCategoryType goalImg))
            {
                Category = goalImg;
            }

            EnumDescriptionDictionary<PurposeAccountStatusType> statusLookup = new EnumDescriptionDictionary<PurposeAccountStatusType>();
            // This is a reverse lookup: it finds the enum member whose mapped text equals the
            // gateway status. When nothing matches, FirstOrDefault yields a default pair, so
            // Status becomes the enum's zero value.
            Status = statusLookup.FirstOrDefault(x => x.Value == purposeAccount.Status).Key;

            TotalSiAmount = GatewayDataConversionsToModel.Money(nameof(purposeAccount.TotalSIAmt), purposeAccount.TotalSIAmt);
            CurrentBalance = GatewayDataConversionsToModel.Money(nameof(purposeAccount.CurBal), purposeAccount.CurBal);
        }
    }

    public class PurposeAccountDetails : PurposeAccount
    {
        public Money InstallmentAmount { get; private set; }
        public InstallmentFrequencyType Frequency { get; private set; }
        public DateTime? NextInstallmentDate { get; private set; }
        public string DebitsRemaining { get; private set; }
        public TransactionAccount DebitAccount { get; private set; }
        public List<TransactionSummary> Transactions { get; private set; }

        /// <summary>
        /// The request is keyed on the inherited Number. The response content fills the detail
        /// fields first and the transaction list afterwards. A null transaction list skips the
        /// Select and goes straight to ToListNullSafe.
        /// </summary>
        public async Task GetDetail()
        {
            GatewayClientResponse<PurposeAccountDetailResponse> response = await StateGatewayClient.DependencyContainer
                .Resolve<IPurposeAccount>().GetDetailsAndTransactions(new PurposeAccountDetailRequest { AccNo = Number });

            PopulateFromResponse(response.Content);
            Transactions = response.Content.CasaAccountTransactionList?.Select(x =>
            {
                var transactionSummary = new TransactionSummary();
                transactionSummary.PopulateFromResponse(x);
                return transactionSummary;

            }).ToListNullSafe();
        }

        private void PopulateFromResponse(PurposeAccountDetailLongForm purposeAccount)
        {
            // InstallmentAmount stays null when the contribution or its amount text is missing or
            // blank, so no conversion is attempted on an empty value.
            if (purposeAccount.ContributionAmount != null && !string.IsNullOrWhiteSpace(purposeAccount.ContributionAmount.Amt))
            {
                InstallmentAmount = GatewayDataConversionsToModel.Money(nameof(purposeAccount.ContributionAmount), purposeAccount.ContributionAmount);
            }

            // The codes match what Open sends: "MF" means monthly and "W" means weekly, compared
            // case-insensitively through ToUpper. Any other code leaves Frequency unchanged.
            switch (purposeAccount.Frequency.ToUpper())
            {
                case "MF":
                    Frequency = InstallmentFrequencyType.Monthly;
                    break;
                case "W":
                    Frequency = InstallmentFrequencyType.Weekly;
                    break;
            }
            // The next contribution date is parsed day first (dd/MM/yyyy), unlike the month-first
            // format that Open sends.
            NextInstallmentDate = GatewayDataConversionsToModel.DateTime(nameof(purposeAccount.NextContributionDate), purposeAccount.NextContributionDate, null, "dd/MM/yyyy");
            DebitsRemaining = purposeAccount.DbtRem;

            TransactionAccount transactionAccount = new TransactionAccount();
            // A TransactionAccount is always created, even when the gateway names no debit
            // account, in which case its fields stay null.
            transactionAccount.PopulateFromResponse(purposeAccount.DebitAccounts);
            DebitAccount = transactionAccount;
        }
    }
}
