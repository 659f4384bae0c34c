/*
 * Copies one gateway account record into a read-only model. Number, masked number, description,
 * type and currency are always copied; the available balance only when the gateway supplies one;
 * and the branch code only for CASA-form accounts. Properties can only be set through
 * PopulateFromResponse, so a new instance stays empty until that call.
 */
using Obsato.DotNetStandard.DataTypes;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services;
using LorvoVio.Model.Internals;

namespace LorvoVio.Model.QRPay
{
    public class AccountDetails
    {
        public string Number { get; private set; }
        public string MaskedNumber { get; private set; }
        public string Description { get; private set; }
        public CurrencyCode CurrencyCode { get; private set; }
        public Money AvailableBalance { get; private set; }
        public string BranchCode { get; private set; }
        public string AccountType { get; private set; }

        public virtual void PopulateFromResponse(AccountLongForm account)
        {
            Number = account.ActNo;
            MaskedNumber = account.MkdActNo;
            Description = account.Desc;
            AccountType = account.Typ;
            CurrencyCode = GatewayDataConversionsToModel.CurrencyCode("custActs.curr", account.Curr);
            GatewayMoney availableBalance = account.GetAvailableBalance();
            // A null balance is not converted, so AvailableBalance keeps its earlier value, which
            // is null on a new instance.
            if (availableBalance != null)
            {
                AvailableBalance = GatewayDataConversionsToModel.Money("frmAct.avblBal", availableBalance);
            }
            // Only the CASA subtype carries a branch code; other account forms leave BranchCode
            // unchanged.
            if (account is AccountLongFormCASA)
                BranchCode = ((AccountLongFormCASA)account).BrnCde;
        }
    }
}
