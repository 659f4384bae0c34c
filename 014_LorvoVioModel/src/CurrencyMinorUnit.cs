using Obsato.DotNetStandard.DataTypes;
using LorvoVio.Model.Internals;

namespace LorvoVio.Model
{
    /// <summary>
    /// A currency the customer may choose, with the country it belongs to.
    /// </summary>
    public class CurrencyMinorUnit
    {
        public CurrencyCode Currency { get; private set; }

        public string CountryName { get; private set; }

        internal void PopulateFromResponse(Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.CurrencyMinorUnit response)
        {
            Currency = GatewayDataConversionsToModel.CurrencyCode("countryMinorUnitDTOs.currencyCode", response.CurrencyCode);
            CountryName = response.CountryName;
        }
    }
}
