/*
 * Country code and name, set through the constructor (both optional, null by default) or copied
 * from a gateway country record.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient;

namespace LorvoVio.Model
{
    public class Country
    {
        public string Code { get; private set; }
        public string Name { get; private set; }

        public Country(string code = null, string name = null)
        {
            Code = code;
            Name = name;
        }

        /// <summary>
        /// Overwrites both values, including any passed to the constructor.
        /// </summary>
        public void PopulateFromResponse(Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Country country)
        {
            Code = country.CntrCde;
            Name = country.CntrNam;
        }
    }
}
