/*
 * Holds a biller category's key and label taken from a gateway category. With a null category it
 * logs a gateway data error under the given response property name, returns false and leaves Key
 * and Label unchanged.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Payment;

namespace LorvoVio.Model.RecipientManagement
{
    public class BillerCategoryDetails
    {
        #region public Properties
        public string Key { get; private set; }
        public string Label { get; private set; }
        #endregion

        #region private Methods
        internal bool PopulateFromResponse(string responseProperty, BillerCategory category)
        {
            if (category != null)
            {
                Key = category.TypKey;
                Label = category.TypLabl;
                // True means both values were copied, even when they are themselves null.
                return true;
            }
            else
            {
                StateModel.Logger.LogGatewayDataError(
                    responseProperty,
                    true,
                    "No Biller category was returned with beneficiary details"
                );
                return false;
            }
        }
        #endregion
    }
}
