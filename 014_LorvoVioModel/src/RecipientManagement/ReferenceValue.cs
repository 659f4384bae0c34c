/*
 * Holds one biller reference key/value pair copied from the gateway record. PopulateFromResponse
 * copies Key and Val and returns true. On null it logs a gateway data error tagged with
 * responseProperty and returns false, keeping any earlier values.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient;
using GtwReferenceValue = Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Payment.ReferenceValue;
using LorvoVio.Model.Internals;

namespace LorvoVio.Model.RecipientManagement
{
    public class ReferenceValue
    {
        public string Key { get; private set; }

        public string Value { get; private set; }

        internal bool PopulateFromResponse(string responseProperty, GtwReferenceValue referenceValue)
        {

            if (referenceValue != null)
            {
                Key = referenceValue.Key;
                Value = referenceValue.Val;
                return true;
            }
            else
            {
                StateModel.Logger.LogGatewayDataError(responseProperty, true, "No Biller reference was returned with beneficiary details");
                return false;
            }
        }
    }
}
