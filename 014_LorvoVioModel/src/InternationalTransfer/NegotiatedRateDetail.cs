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
        /// The bank's current rate: units of the source currency for one unit of the destination
        /// currency (as a transfer's quoted rate); null when unreadable.
        /// </summary>
        public Money CurrentRate { get; private set; }

        /// <summary>
        /// The currency the transfer is paid in, one unit of which the rates price.
        /// </summary>
        public CurrencyCode DestinationCurrency { get; private set; }

        /// <summary>
        /// True when the customer may enter a negotiated rate of their own.
        /// </summary>
        public bool IsRateEditable { get; private set; }

        /// <summary>
        /// The agreed rate, priced as CurrentRate.
        /// </summary>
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

            DestinationCurrency = destinationCurrency;
            CurrentRate = GatewayDataConversionsToModel.ConvertFxRateToMoney(response.Content.CurrentFXRate, sourceCurrency);
            IsRateEditable = response.Content.NegoRateEditable;
        }
    }
}
