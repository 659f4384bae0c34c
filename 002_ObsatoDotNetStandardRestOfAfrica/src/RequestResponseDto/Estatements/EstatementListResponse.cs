/*
 * Wraps DocumentInfoList, a List of DocumentInfo entries that stays null until assigned.
 */
using System.Collections.Generic;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Estatements
{
    public class EstatementListResponse
    {
        public List<DocumentInfo> DocumentInfoList { get; set; }
    }
}
