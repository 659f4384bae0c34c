/*
 * Request with two strings, ActNo and PriAcct; PriAcct also appears on the register validate
 * response, so a value can pass between them under the same name.
 */
using System.Net.Http;
using Newtonsoft.Json;
using Xamarin.Library.Analytics.AppDynamics;
using Obsato.DotNetStandard.DataTypes.Exceptions;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Json;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Http;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.PesaLink
{
    public class PesalinkRegisterValidateRequest
    {
        public string ActNo { get; set; }
        public string PriAcct { get; set; }
    }
}
