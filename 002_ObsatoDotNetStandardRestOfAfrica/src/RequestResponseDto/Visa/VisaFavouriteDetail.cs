/*
 * One entry in RetrieveVisaFavouriteListResponse.VisaDetailsList, holding AliasID,
 * BeneficiaryName, AliasType, CustID, EntityCIF and FavoriteID as strings.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Visa
{
    public class VisaFavouriteDetail
    {
        public string AliasID { get; set; }

        public string BeneficiaryName { get; set; }

        public string AliasType { get; set; }

        public string CustID { get; set; }

        public string EntityCIF { get; set; }

        public string FavoriteID { get; set; }
    }
}
