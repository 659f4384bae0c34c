using System.Threading.Tasks;
using Obsato.DotNetStandard.DataTypes;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Inquiry;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services;
using LorvoVio.Model.Internals;

namespace LorvoVio.Model.InternationalTransfer
{
    /// <summary>
    /// A foreign exchange rate negotiated with the bank for one international transfer: the rate
    /// the bank currently quotes, and the rate and reference the customer agreed.
    /// </summary>
    public class NegotiatedRateDetail
    {
        /// <summary>
        /// The bank's current rate, in the destination currency; null when unreadable.
        /// </summary>
        public Money CurrentRate { get; private set; }

        /// <summary>
        /// True when the customer may enter a negotiated rate of their own.
        /// </summary>
        public bool IsRateEditable { get; private set; }

        public Money EnteredNegotiatedRate { get; set; }

        /// <summary>
        /// The reference the bank gave with the negotiated rate; sent with the transfer.
        /// </summary>
        public string EnteredNegotiatedRateReference { get; set; }

        /// <summary>
        /// Asks the gateway for the current rate between the two currencies for the account.
        /// </summary>
        public async Task Load(CurrencyCode sourceCurrency, CurrencyCode destinationCurrency, string accountNumber)
        {
            var request = new InquiryNegotiatedRateRequest
            {
                SrcCurr = sourceCurrency.ToString(),
                DesCurr = destinationCurrency.ToString(),
                actNo = accountNumber
            };
            var response = await StateGatewayClient.DependencyContainer.Resolve<IInquiry>().GetNegotiatedRate(request);

            CurrentRate = GatewayDataConversionsToModel.ConvertFxRateToMoney(response.Content.CurrentFXRate, destinationCurrency);
            IsRateEditable = response.Content.NegoRateEditable;
        }
    }
}
