/*
 * Employer name and identifier pair, set by the constructor or overwritten from a gateway employer
 * record.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Inquiry;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services;

namespace LorvoVio.Model
{
    public class Employer
    {
        public string Name { get; private set; }

        public string Identifier { get; private set; }

        public Employer(string name, string identifier)
        {
            Name = name;
            Identifier = identifier;
        }

        /// <summary>
        /// Maps the same two gateway fields that EmployerDetail passes to the constructor.
        /// </summary>
        internal void PopulateFromResponse(Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Employer employer)
        {
            Name = employer.EmployerNm;
            Identifier = employer.EmployerID;
        }
    }
}
