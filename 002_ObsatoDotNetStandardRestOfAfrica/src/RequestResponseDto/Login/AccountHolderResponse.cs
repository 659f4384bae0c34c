/*
 * Extends OneTimePasswordResponse with profile, offer, account, menu and purpose-account data; the
 * using aliases below let short names such as RefAccountOffer and MenuList stand for types in
 * other namespaces.
 */
using Newtonsoft.Json;
using RefAccountOffer = Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Account.CreditCardApplicationOffer;
using MenuList = Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Menu.MenuResponse;
using PurposeAccountInformation = Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.PurposeAccount.PurposeAccountInformation;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Login
{
    public class AccountHolderResponse : OneTimePasswordResponse
    {
        public string SqaQues { get; set; }

        public string TermsAnCond { get; set; }

        public AccountHolderResponseProfile CustProf { get; set; }

        public RefAccountOffer[] CcOfferDetails { get; set; }

        /// <summary>
        /// Json.NET routes CustActs through AccountLongFormCustomConverterArray rather than its
        /// default array handling.
        /// </summary>
        [JsonConverter(typeof(AccountLongFormCustomConverterArray))]
        public AccountLongForm[] CustActs { get; set; }

        /// <summary>
        /// MenuList is an alias for MenuResponse, so MenuLst carries its three MenuItem lists and
        /// its ExploreItem list.
        /// </summary>
        public MenuList MenuLst { get; set; }

        /// <summary>
        /// A plain bool, so an absent value reads as false and cannot be told apart from an
        /// explicit false.
        /// </summary>
        public bool FingerprintRegistered { get; set; }

        public string UserTyp { get; set; }

        public string UserRole { get; set; }

        public PurposeAccountInformation PurposeAcct { get; set; }
    }
}
