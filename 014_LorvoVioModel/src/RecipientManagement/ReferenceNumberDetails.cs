/*
 * Copies a biller reference number record, made up of landline, phone and mobile numbers, a
 * display label and the reference itself, from the gateway into a read-only model.
 * PopulateFromResponse returns true after copying. Given null, it logs a gateway data error under
 * the supplied property name, returns false and leaves the properties unchanged.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using LorvoVio.Model.Internals;

namespace LorvoVio.Model.RecipientManagement
{
    public class ReferenceNumberDetails
    {
        public string LandLineNumber { get; private set; }

        public string PhoneNumber { get; private set; }

        public string MobileNumber { get; private set; }

        public string DisplayLabel { get; private set; }

        public string ReferenceNumber { get; private set; }

        /// <summary>
        /// responseProperty only labels the log entry; nothing else reads it.
        /// </summary>
        internal bool PopulateFromResponse(string responseProperty, ReferenceNumber referenceNumber)
        {

            if (referenceNumber != null)
            {
                LandLineNumber = referenceNumber.LndLnNo;
                PhoneNumber = referenceNumber.PhNo;
                MobileNumber = referenceNumber.MobNo;
                DisplayLabel = referenceNumber.DisplayLabel;
                ReferenceNumber = referenceNumber.RefNo;
                return true;
            }
            else
            {
                StateModel.Logger.LogGatewayDataError(responseProperty, true, "No Biller reference number was returned with beneficiary details");
                return false;
            }
        }
    }
}
