using Obsato.DotNetStandard.DataTypes;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Transfer;
using LorvoVio.Model.Internals;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LorvoVio.Model.Transfer
{
    /// Base transfer function support many different types of transfers
    /// It implements basic concept how to make transfer from one account to other account
    /// More advanced different transfers types (like once off, on you account, ...) could be implemnted as inheritance class
    /// or could have his own root class for some specific support. 
    public abstract class Transfer
    {
        /// <summary>
        /// Starts as an empty list so callers can enumerate before Initialize has run.
        /// </summary>
        public IReadOnlyList<Account> FromAccounts { get; internal set; } 
        public Account FromAccount { get; protected set; }
        public Money TransactionLimit { get; protected set; }
        public Money Amount { get; protected set; }
        public string Reference { get; protected set; }

        /// <summary>
        /// Set by Validate and sent back by Execute, so Execute must follow a successful Validate.
        /// </summary>
        public string ValidateTransactionReferenceNumber { get; set; }
        public string ExecuteTransactionReferenceNumber { get; protected set; }

        public Transfer()
        {
            FromAccounts = new List<Account>();
        }
        
        /// <summary>
        /// Replaces the whole source account list with the one from the response.
        /// </summary>
        protected void PopulateFromResponse(AccountLongForm[] accounts)
        {
            FromAccounts = AccountPortolio.ListFromResponse("srcLst", accounts);
        }

        /// <summary>
        /// A null limit keeps the previous TransactionLimit, which stays null if never set.
        /// </summary>
        protected void PopulateFromResponse(GatewayMoney transactionLimit)
        {
            if (transactionLimit == null)
                return;

            TransactionLimit = GatewayDataConversionsToModel.Money("txnLmt", transactionLimit);
        }

        /// <summary>
        /// Validate records amount and reference; Execute then runs the validated transaction.
        /// </summary>
        public abstract Task Validate(Money amount, string reference);

        public abstract Task Execute();
    }
}
