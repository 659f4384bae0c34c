using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;

namespace LorvoVio.Model.PurposeAccount
{
    /// <summary>
    /// Account number and name copied from a gateway debit account entry.
    /// </summary>
    public class TransactionAccount
    {
        public string Number { get; private set; }
        public string Name { get; private set; }

        /// <summary>
        /// A null account, such as a goal transaction that names none, leaves both unset; callers
        /// pass gateway fields without checking.
        /// </summary>
        public void PopulateFromResponse(DebitAccount account)
        {
            Number = account?.ActNo;
            Name = account?.ActNm;
        }
    }
}
