/*
 * Response with three strings, TxnTyp, PhNo and PriAcct, each null if absent; PhNo and PriAcct
 * reuse names from the verify and register validate requests.
 */
using System.Net.Http;
using Newtonsoft.Json;
using Xamarin.Library.Analytics.AppDynamics;
using Obsato.DotNetStandard.DataTypes.Exceptions;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Json;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Http;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.PesaLink
{
    public class PesalinkRegisterValidateResponse
    {
       public string TxnTyp { get; set; }

       public string PhNo { get; set; }

	   public string PriAcct { get; set; }
    }
}
