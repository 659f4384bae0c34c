/*
 * Copies a recipient's address, country, account number, biller name and city from the response.
 * TransactionDetails calls this only after checking that the recipient section is not null,
 * because the fields here are read without a check.
 */
using Client = Obsato.DotNetStandard.RestOfAfrica.GatewayClient;

namespace LorvoVio.Model.TransactionHistory
{
    public class TransactionRecipientDetails
    {
        public string Address { get; private set; }
        public string Country { get; private set; }
        public string AccountNumber { get; private set; }
        public string BillerName { get; private set; }
        public string City { get; private set; }

        internal void PopulateFromResponse(Client.RequestResponseDto.RecipientInformation response)
        {
            Address = response.Addr;
            Country = response.Cntry;
            BillerName = response.BilNm;
            AccountNumber = response.ActNo;
            City = response.City;
        }
    }
}
