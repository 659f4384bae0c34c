/*
 * Extends RetrieveFavouritesListResponse from the QRPay namespace with a VisaDetailsList of
 * VisaFavouriteDetail entries.
 */
using System.Collections.Generic;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.QRPay;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Visa
{
    public class RetrieveVisaFavouriteListResponse : RetrieveFavouritesListResponse
    {
        public List<VisaFavouriteDetail> VisaDetailsList { get; set; }
    }
}
