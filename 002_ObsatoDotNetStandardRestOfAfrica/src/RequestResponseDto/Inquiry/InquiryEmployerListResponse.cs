/*
 * Wraps EmpLst, a List of Employer entries that stays null until assigned.
 */
using System.Collections.Generic;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Inquiry
{
    public class InquiryEmployerListResponse
    {
        public List<Employer> EmpLst { get; set; }
    }
}
