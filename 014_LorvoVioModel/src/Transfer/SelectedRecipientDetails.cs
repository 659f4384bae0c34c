/*
 * Holds the recipient chosen for a transfer, filled either field by field by the transfer classes
 * or from a gateway PayInfo record, and turns it into short text for review screens and labels.
 * Only Name, AccountNumber and BankName feed the review list, ToString and PopulateFromResponse;
 * none of this class's methods read the other bank fields.
 */
using System.Collections.Generic;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;

namespace LorvoVio.Model.Transfer
{
    public class SelectedRecipientDetails
    {
        //Common
        public string Identifier { get; set; }
        public string Name { get; set; }
        public string AccountNumber { get; set; }
        public string Address { get; set; }
        public string Country { get; set; }
        
        //Bank
        public string BankName { get; set; }
        public string BankBranchName { get; set; }
        public string BankBranchCode { get; set; }
        public string BankAddress { get; set; }
        public string BankCountry { get; set; }
        public string BankSwiftCode { get; set; }
        public string ClearingCode { get; set; }
        public string ClearingNetworkCode { get; set; }

        /// <summary>
        /// Builds the review lines in the fixed order name, account number, bank name, leaving out
        /// any that are null or empty. For example, Name "A", AccountNumber "" and BankName null
        /// give just ["A"].
        /// </summary>
        public List<string> GenerateReviewDetails()
        {
            var details = new List<string>
            {
                Name,
                AccountNumber,
                BankName
            };

            var finalDetails = new List<string>();

            foreach (var detail in details)
                if (!string.IsNullOrEmpty(detail))
                    finalDetails.Add(detail);

            return finalDetails;
        }
        
        /// <summary>
        /// Uses a whitespace check, unlike GenerateReviewDetails, so a Name of " " shows up in the
        /// review list while ToString falls back to AccountNumber, which may itself be null.
        /// </summary>
        public override string ToString()
        {
            if (!string.IsNullOrWhiteSpace(Name))
            {
                return Name;
            }

            return AccountNumber;
        }

        /// <summary>
        /// Sets only these four fields. BankName becomes null when the record has no BeneBank.
        /// </summary>
        internal void PopulateFromResponse(PayInfo payInfo)
        {
            Identifier = payInfo.PayId;
            Name = payInfo.PayNckNam;
            AccountNumber = payInfo.ActNo;
            BankName = payInfo.BeneBank?.BnkNam;
        }
    }
}
