using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LorvoVio.Model;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.MerchantManagement;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services;

namespace LorvoVio.ViewModel.ViewModels.MerchantManagement
{
    /// <summary>
    /// The customer's merchant as the gateway gives it (its QR code, cashiers and notification
    /// numbers), or, for a customer who is not one yet, the accounts and categories a
    /// registration needs. The merchant screens read it and send their changes through Service.
    /// </summary>
    public class Merchant
    {
        public const string Active = "ACTIVE";

        public MerchantInitializeResponse Response { get; }

        public Merchant(MerchantInitializeResponse response)
        {
            Response = response;
        }

        public static IMerchantManagement Service => StateGatewayClient.DependencyContainer.Resolve<IMerchantManagement>();

        public static async Task<Merchant> LoadAsync()
        {
            return new Merchant((await Service.Initialize()).Content);
        }

        public QRDetail Qr => Response.QrList?.FirstOrDefault();

        public bool IsRegistered => Qr != null;

        /// <summary>
        /// A registration the bank has not approved yet has no QR code to show.
        /// </summary>
        public bool IsApproved => Qr?.RegistrationStatus == Active;

        public string TradingName => Response.MerchantName;

        /// <summary>
        /// The current and savings accounts payments may be received into.
        /// </summary>
        public List<Account> Accounts => AccountPortolio.ListFromResponse("custActs", Response.CustActs);

        public Account ReceivingAccount => Accounts.FirstOrDefault(account => account.Number == Qr?.AccountNumber);
    }
}
