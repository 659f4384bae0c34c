/*
 * Copies a gateway recipient object into a model with ten read-only string properties, one field
 * per property, including null values. A null input changes nothing, so earlier values, or nulls
 * on a new instance, remain.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;

namespace LorvoVio.Model.RecipientManagement
{
    public class RecipientInformation
    {
        #region Public Properties
        public string BranchCode { get; private set; }
        public string Address { get; private set; }
        public string Country { get; private set; }
        public string DisplayLabel { get; private set; }
        public string PayeeId { get; private set; }
        public string AccountNumber { get; private set; }
        public string PayeeCategory { get; private set; }
        public string PayeeStatus { get; private set; }
        public string BillerName { get; private set; }
        public string City { get; private set; }
        #endregion

        #region Public Methods
        internal void PopulateFromResponse(Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.RecipientInformation recipientInformation)
        {
            if (recipientInformation != null)
            {
                // BranchCode keeps the gateway name. The other properties map from abbreviated
                // fields, for example Addr to Address and ActNo to AccountNumber.
                BranchCode = recipientInformation.BranchCode;
                Address = recipientInformation.Addr;
                Country = recipientInformation.Cntry;
                DisplayLabel = recipientInformation.DisLbl;
                PayeeId = recipientInformation.PayId;
                AccountNumber = recipientInformation.ActNo;
                PayeeCategory = recipientInformation.PayCat;
                PayeeStatus = recipientInformation.PayStat;
                BillerName = recipientInformation.BilNm;
                City = recipientInformation.City;
            }
        }
        #endregion
    }
}
