/*
 * Carries one PesaLink transfer, to a phone number or to an account, through initiate, validate
 * and execute. InitiatePesalinkTransaction fixes the transaction type and loads source accounts
 * and recipient banks; for phone transfers VerifyMobileNumber looks up the recipient and replaces
 * the bank list with that recipient's banks. Validate sends the amount from SelectedAccount and
 * stores the result, whose reference number Execute then sends to complete the transfer. Each step
 * checks its preconditions and returns false or null instead of calling the gateway when they are
 * not met.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Obsato.DotNetStandard.DataTypes;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.PesaLink;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services;
using LorvoVio.Model.Internals;

namespace LorvoVio.Model.Pesalink
{
    public class PesalinkTransaction
    {
        public PesalinkTransactionType TransactionType { get; private set; }

        public TransactionValidateResult ValidateTransactionResult { get; private set; }

        public Authorization Authorization { get; private set; }

        public Account SelectedAccount { get; set; }

        public List<Account> SourceAccounts { get; private set; }

        public List<PesalinkBank> RecipientBanks { get; private set; }

        public string ExecuteTransactionReferenceNumber { get; private set; }

        public string TransactionMessage { get; private set; }

        /// <summary>
        /// Starts as NotSet so Validate and Execute refuse to run until a type has been initiated.
        /// </summary>
        public PesalinkTransaction()
        {
            this.TransactionType = PesalinkTransactionType.NotSet;
        }

        /// <summary>
        /// The type is stored even when it is NotSet, which returns false without a gateway call;
        /// accounts and banks are rebuilt only on a successful response, so a failure keeps the
        /// earlier lists.
        /// </summary>
        public async Task<bool> InitiatePesalinkTransaction(PesalinkTransactionType transactionType)
        {
            this.TransactionType = transactionType;

            if (this.TransactionType == PesalinkTransactionType.NotSet)
            {
                return false;
            }

            var response = await StateGatewayClient.DependencyContainer.Resolve<IPesalink>().TransactionInitiate(new PesalinkInitiateTransactionRequest
            {
                TxnTyp = this.GetTransactionType(this.TransactionType),
            });

            if (response.IsSuccessful)
            {
                this.PopulateFromResponse(response.Content);
            }

            return response.IsSuccessful;
        }

        /// <summary>
        /// Returns null for any non-phone transaction and for an unsuccessful lookup; on success
        /// RecipientBanks is replaced by the banks listed for that number.
        /// </summary>
        public async Task<RecipientWithMobileNumber> VerifyMobileNumber(string mobileNumber)
        {
            if (this.TransactionType == PesalinkTransactionType.Phone)
            {
                var response = await StateGatewayClient.DependencyContainer.Resolve<IPesalink>().TransactionMobileNumberVerify(
                    new PesalinkMobileNumberVerifyRequest
                    {
                        PhNo = mobileNumber
                    });

                if (response.IsSuccessful)
                {
                    var recipientWithMobileNumber = new RecipientWithMobileNumber();
                    recipientWithMobileNumber.PopulateFromResponse(response.Content);

                    this.RecipientBanks = recipientWithMobileNumber.CellPhoneValidation.RecipientBanks;

                    return recipientWithMobileNumber;
                }
            }

            return null;
        }

        /// <summary>
        /// Needs an initiated type and a selected account. The amount is wrapped in Money with the
        /// account's currency, so 1500 becomes 1500 in that currency and is sent with the same
        /// currency code; a missing sort code is sent as an empty string.
        /// </summary>
        public async Task<bool> Validate(decimal amount, string paymentReason, PesalinkBank bank, string identifier)
        {
            if (this.TransactionType == PesalinkTransactionType.NotSet || this.SelectedAccount == null)
            {
                return false;
            }

            var pesalinkReceivingAccountStartRequest = new PesalinkTransactionValidateRequest()
            {
                Amt = GatewayDataConversionsFromModel.FromMoney(new Money(this.SelectedAccount.CurrencyCode, amount)),
                Curr = this.SelectedAccount.CurrencyCode.ToString(),
                FrActNo = this.SelectedAccount.Number,
                BnkNm = (bank.BankName),
                PayRsn = (paymentReason),
                BnkSrtCd = bank.SortCode ?? string.Empty,
                RefNo = identifier
            };

            var response = await StateGatewayClient.DependencyContainer.Resolve<IPesalink>().TransactionValidate(pesalinkReceivingAccountStartRequest);
            // An unsuccessful validation leaves any earlier result in place.
            if (response.IsSuccessful)
            {
                this.ValidateTransactionResult = new TransactionValidateResult();
                this.ValidateTransactionResult.PopulateFromResponse(response.Content);
            }

            return response.IsSuccessful;
        }

        /// <summary>
        /// Needs an initiated type and a non-blank reference number from a successful Validate; the
        /// returned reference and message are stored before the success flag is returned.
        /// </summary>
        public async Task<bool> Execute()
        {
            if (this.TransactionType == PesalinkTransactionType.NotSet || string.IsNullOrWhiteSpace(this.ValidateTransactionResult?.ReferenceNumber))
            {
                return false;
            }

            var response = await StateGatewayClient.DependencyContainer.Resolve<IPesalink>().TransactionExecute(new PesalinkTransactionExecuteRequest
            {
                TxnRefNo = this.ValidateTransactionResult.ReferenceNumber
            });

            this.ExecuteTransactionReferenceNumber = response.Content.TxnRefNo;
            this.TransactionMessage = response.Content.TxnMsg;

            return response.IsSuccessful;
        }

        /// <summary>
        /// Phone and account types map to their gateway codes; NotSet or any other value maps to an
        /// empty string, though InitiatePesalinkTransaction returns before sending NotSet.
        /// </summary>
        private string GetTransactionType(PesalinkTransactionType pesalinkTransactionType)
        {
            if (pesalinkTransactionType == PesalinkTransactionType.Phone)
            {
                return "PSTP";
            }
            else if (pesalinkTransactionType == PesalinkTransactionType.Account)
            {
                return "PSTA";
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Both lists are created empty first, so a response without a source or bank list yields
        /// empty lists rather than null.
        /// </summary>
        private void PopulateFromResponse(PesalinkInitiateTransactionResponse response)
        {
            this.SourceAccounts = new List<Account>();
            this.RecipientBanks = new List<PesalinkBank>();

            if (response.SrcLst != null)
            {
                foreach (var sourceAccount in response.SrcLst)
                {
                    Account account = new Account();
                    account.PopulateFromResponse(sourceAccount);

                    this.SourceAccounts.Add(account);
                }
            }

            if (response.BnkLst != null)
            {
                foreach (var bank in response.BnkLst)
                {
                    PesalinkBank pesalinkBank = new PesalinkBank();
                    pesalinkBank.PopulateFromResponse(bank);

                    this.RecipientBanks.Add(pesalinkBank);
                }
            }
        }
    }
}
