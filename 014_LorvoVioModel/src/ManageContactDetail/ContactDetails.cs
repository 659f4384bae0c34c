/*
 * Loads and updates the user's contact details through the gateway's contact service, resolved
 * from StateGatewayClient.DependencyContainer on each call. GetContactDetails fills the plain and
 * masked email and mobile number, the regex formats and the country list. UpdateContactDetails
 * sends back the current Email and MobileNumber, so callers must set those properties first. It
 * then keeps the service's message in TransactionMessage.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.ManageContactDetails;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace LorvoVio.Model.ManageContactDetail
{
    public class ContactDetails
    {
        public List<Country> Countries { get; private set; }

        public string MaskedEmail { get; set; }

        public string MaskedMobileNumber { get; set; }

        public string Email { get; set; }

        public string MobileNumber { get; set; }

        public string EmailRegexFormat { get; set; }

        public string MobileRegexFormat { get; set; }

        public string TransactionMessage { get; set; }

        public ContactDetails()
        {
            Countries = new List<Country>();
        }

        public async Task GetContactDetails()
        {
            var response = await StateGatewayClient.DependencyContainer.Resolve<IContactDetails>().RetrieveContactDetails();

            MobileNumber = response.Content.MobileNo;
            Email = response.Content.Email;

            Countries = response.Content.CntrLst
                .Select(item=> 
                {
                    var country = new Country(null, null);
                    country.PopulateFromResponse(item);
                    return country;
                }).ToListNullSafe();

            // Only a RefId of exactly "email" counts as the email entry; every other entry is
            // taken as the mobile one, so with several such entries the last one wins. A null
            // RefVal keeps the earlier masked value, but the format is still overwritten.
            foreach (var payee in response.Content.RefLst)
            {
                if (payee.RefId == "email")
                {
                    if (payee.RefVal != null)
                    {
                        MaskedEmail = payee.RefVal.ToString();
                    }

                    EmailRegexFormat = payee.Format;
                }
                else
                {
                    if (payee.RefVal != null)
                    {
                        MaskedMobileNumber = payee.RefVal.ToString();
                    }

                    MobileRegexFormat = payee.Format;
                }

                var paymentDetailsModel = new PayeeReference();
                paymentDetailsModel.PopulateFromResponse(payee);
            }
        }

        public async Task UpdateContactDetails(string prefix, bool shouldUpdateEmailField, bool shouldUpdateMobileNoField)
        {
            var request = new ContactDetailsUpdateRequest();

            // Fields whose flag is false stay unset on the request.
            if (shouldUpdateEmailField)
            {
                request.Email = Email;
            }

            if (shouldUpdateMobileNoField)
            {
                // prefix must not be null here; every "+" is removed, so "+44" is sent as "44".
                request.Prefix = prefix.Replace("+", "");
                request.MobileNo = MobileNumber;
            }

            var response = await StateGatewayClient.DependencyContainer.Resolve<IContactDetails>().UpdateContactDetails(request);

            TransactionMessage = response.Content.TxnMsg;
        }
    }
}
