/*
 * Holds the outcome of a PesaLink validation: recipient details, reference number, charge text and
 * the converted amount and fee, which PesalinkTransaction keeps for Execute.
 */
using Obsato.DotNetStandard.DataTypes;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.PesaLink;
using LorvoVio.Model.Internals;

namespace LorvoVio.Model.Pesalink
{
    public class TransactionValidateResult
    {
        public string RecipientAccountPhoneNumber { get; private set; }

        public string ReferenceNumber { get; private set; }

        public string ChargesDescription { get; private set; }

        public string RecipientName { get; private set; }

        public Money Amount { get; private set; }

        public Money Fee { get; private set; }

        public string PaymentReason { get; private set; }

        public string BankName { get; private set; }

        public bool IsTransactionFeeApplicable { get; private set; }

        /// <summary>
        /// Overwrites every property from the response each time it is called.
        /// </summary>
        internal void PopulateFromResponse(PesalinkTransactionValidateResponse response)
        {
            RecipientAccountPhoneNumber = response.BenAccPhNo;
            ReferenceNumber = response.TxnRefNo;
            ChargesDescription = response.ChrgMsg;
            RecipientName = response.BenNm;
            PaymentReason = response.PayReason;
            BankName = response.BenBnkNm;

            // Each money value is converted with its gateway field name passed alongside it.
            Amount = GatewayDataConversionsToModel.Money("Amt", response.Amt);
            Fee = GatewayDataConversionsToModel.Money("Fee", response.Fee);

            // A fee is flagged only when there is charge text; a null or empty message gives
            // false.
            this.IsTransactionFeeApplicable = !string.IsNullOrEmpty(this.ChargesDescription);
        }
    }
}
