/*
 * Holds the JSON request and response shapes for the gateway client, most of them plain property
 * bags that Newtonsoft.Json fills. Account payloads are polymorphic.
 * AccountLongFormCustomConverter.DeserializeAccount loads each object into a JObject, reads its
 * "typ" value and populates the matching AccountLongForm subclass, and
 * AccountLongFormCustomConverterArray calls it once for each array element.
 * AccountShortFormCustomConverterArray does the same for short-form accounts, but it picks the
 * subclass by whether a "crdNo" key is present. The converters only read JSON: writing throws
 * NotSupportedException.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto
{
    /// <summary>
    /// Holds the fields shared by every long-form account kind. Because the class is abstract, JSON
    /// can only be read into it through a converter that creates a concrete subclass from the "typ"
    /// value.
    /// </summary>
    public abstract class AccountLongForm
    {
        public string ActHlds { get; set; }

        public string Typ { get; set; }

        public string MkdActNo { get; set; }

        public string ActNo { get; set; }

        public string Desc { get; set; }

        public string Curr { get; set; }

        /// <summary>
        /// This is the default for account kinds that have no single available balance.
        /// AccountLongFormLoan and the term-deposit classes do not override it, so for them it
        /// returns null, and callers must handle that.
        /// </summary>
        public virtual GatewayMoney GetAvailableBalance()
        {
            return null;
        }
    }

    public class AccountLongFormCASA : AccountLongForm
    {
        public GatewayMoney CurBal { get; set; }

        public GatewayMoney AvblBal { get; set; }

        public GatewayMoney AmtOnHld { get; set; }

        public GatewayMoney UnclFnd { get; set; }

        public GatewayMoney OdLmt { get; set; }

        public GatewayMoney MinBal { get; set; }

        public GatewayMoney WdBal { get; set; }

        public string IBanNo { get; set; }

        public string BrnCde { get; set; }

        public string BrnNam { get; set; }

        public string Nib { get; set; }

        /// <summary>
        /// A "CASA" account reports AvblBal. CurBal, AmtOnHld and the other money fields play no
        /// part in the result.
        /// </summary>
        public override GatewayMoney GetAvailableBalance()
        {
            return AvblBal;
        }
    }

    public class AccountLongFormCCD : AccountLongForm
    {
        public string CrdNo { get; set; }

        public GatewayMoney CrLmt { get; set; }

        public GatewayMoney AvlCrLmt { get; set; }

        public GatewayMoney CurBal { get; set; }

        public GatewayMoney CshLmt { get; set; }

        public GatewayMoney AvlCshLmt { get; set; }

        public GatewayMoney AmtOvrDue { get; set; }

        public GatewayMoney MinDueAmt { get; set; }

        public string PmtDueDt { get; set; }

        public string MkdCrdNo { get; set; }

        /// <summary>
        /// A "CCD" account reports its available credit limit AvlCrLmt as the available balance,
        /// not CurBal.
        /// </summary>
        public override GatewayMoney GetAvailableBalance()
        {
            return AvlCrLmt;
        }
    }

    public class AccountLongFormCustomConverter : JsonConverter
    {
        /// <summary>
        /// Accepts every type, so the converter acts wherever it is attached, with no further
        /// filtering by type.
        /// </summary>
        public override bool CanConvert(System.Type objectType)
        {
            return true;
        }

        public override object ReadJson(JsonReader reader, System.Type objectType, object existingValue,
            JsonSerializer serializer)
        {
            AccountLongForm accountLongForm = null;
            // Only an object start is handled. Any other token, such as a JSON null, yields null
            // and nothing more is read.
            if (reader.TokenType == JsonToken.StartObject)
            {
                accountLongForm = DeserializeAccount(reader, serializer);
            }

            return accountLongForm;
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Expects the reader to be on a StartObject token. JObject.Load consumes the whole object
        /// and leaves the reader on its EndObject, so the caller must advance past it. The "typ"
        /// value selects "CASA", "CCD", "TMD" or "LOAN"; any other value returns null.
        /// </summary>
        internal static AccountLongForm DeserializeAccount(JsonReader reader, JsonSerializer serializer)
        {
            AccountLongForm accountLongForm = null;

            var jsonObject = JObject.Load(reader);
            // The JObject indexer matches the key exactly, so a missing "typ" key or one spelled
            // with different letter case gives a null type and a null result.
            var type = jsonObject["typ"]?.ToString();
            if (type == "CASA")
            {
                var account = new AccountLongFormCASA();
                // Populate fills the already created subclass from a fresh reader over the
                // buffered object. That way subclass-only fields such as AvblBal are read, and the
                // serializer's own settings still apply.
                serializer.Populate(jsonObject.CreateReader(), account);
                accountLongForm = account;
            }
            else if (type == "CCD")
            {
                var account = new AccountLongFormCCD();
                serializer.Populate(jsonObject.CreateReader(), account);
                accountLongForm = account;
            }
            else if (type == "TMD")
            {
                // A "TMD" object becomes AccountSummarizedTMD. Fields declared only on
                // AccountLongFormTMD, such as MatInstr and Tenure, are not filled by this path.
                var account = new AccountSummarizedTMD();
                serializer.Populate(jsonObject.CreateReader(), account);
                accountLongForm = account;
            }
            else if (type == "LOAN")
            {
                var account = new AccountLongFormLoan();
                serializer.Populate(jsonObject.CreateReader(), account);
                accountLongForm = account;
            }

            // The null returned for an unknown kind goes back to ReadJson, or is added as a null
            // element by the array converter.
            return accountLongForm;
        }
    }

    /// <summary>
    /// Reads a JSON array of long-form accounts into an AccountLongForm[]. It is attached to
    /// AliasAndQRMerchantDetailsResponse.CustomerAccounts.
    /// </summary>
    public class AccountLongFormCustomConverterArray : JsonConverter
    {
        public override bool CanConvert(System.Type objectType)
        {
            return true;
        }

        public override object ReadJson(JsonReader reader, System.Type objectType, object existingValue,
            JsonSerializer serializer)
        {
            List<AccountLongForm> accounts = new List<AccountLongForm>();

            // Any token other than an array start, including JSON null, gives an empty array
            // rather than null.
            if (reader.TokenType == JsonToken.StartArray)
            {
                var arrayDepth = reader.Depth;
                reader.Read();
                // The loop reads elements while they are objects. DeserializeAccount leaves the
                // reader on each element's EndObject, and the Read that follows moves to the next
                // element or to EndArray. Example: [{"typ":"CASA"},{"typ":"X"}] yields two
                // entries, an AccountLongFormCASA and a null.
                while (reader.TokenType == JsonToken.StartObject)
                {
                    var account = AccountLongFormCustomConverter.DeserializeAccount(reader, serializer);
                    accounts.Add(account);
                    reader.Read();
                }

                // If the loop stopped on a non-object element such as a null or a number, that
                // token sits one level deeper than the array. This line then reads on to the
                // EndArray, whose depth equals the array's, and the remaining elements are
                // dropped. After a normal end the reader is already on EndArray and this does
                // nothing.
                while (reader.Depth > arrayDepth && reader.Read()) { }
            }

            return accounts.ToArray();
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            throw new System.NotSupportedException();
        }
    }

    public class AccountLongFormLoan : AccountLongForm
    {
        public GatewayMoney Amt { get; set; }

        public string MatDt { get; set; }

        public string NickName { get; set; }

        public bool LoanTopup { get; set; }
    }

    public abstract class AccountShortForm
    {
        public string ActNo { get; set; }

        public string MkdActNo { get; set; }

        public string PrdTyp { get; set; }

        public string Curr { get; set; }

        public string BankCode { get; set; }
    }

    public class AccountShortFormCreditCard : AccountShortForm
    {
        public string CrdNo { get; set; }

        public string MkdCrdNo { get; set; }

        public GatewayMoney CurBal { get; set; }

        public GatewayMoney AvlCrLmt { get; set; }
    }

    /// <summary>
    /// Walks the array the same way as AccountLongFormCustomConverterArray. That includes the empty
    /// result for a non-array token and the skip to EndArray after a non-object element.
    /// </summary>
    public class AccountShortFormCustomConverterArray : JsonConverter
    {
        public override bool CanConvert(System.Type objectType)
        {
            return true;
        }

        public override object ReadJson(JsonReader reader, System.Type objectType, object existingValue,
            JsonSerializer serializer)
        {
            List<AccountShortForm> accounts = new List<AccountShortForm>();

            if (reader.TokenType == JsonToken.StartArray)
            {
                var arrayDepth = reader.Depth;
                reader.Read();
                while (reader.TokenType == JsonToken.StartObject)
                {
                    var jsonObject = JObject.Load(reader);
                    // Only the presence of the "crdNo" key matters, not its value, so
                    // {"crdNo":null} still becomes AccountShortFormCreditCard. Every object
                    // without the key becomes AccountShortFormTransactional, so unlike the
                    // long-form reader, no element ends up null.
                    if (jsonObject.ContainsKey("crdNo"))
                    {
                        var account = new AccountShortFormCreditCard();
                        serializer.Populate(jsonObject.CreateReader(), account);
                        accounts.Add(account);
                    }
                    else
                    {
                        var account = new AccountShortFormTransactional();
                        serializer.Populate(jsonObject.CreateReader(), account);
                        accounts.Add(account);
                    }

                    reader.Read();
                }

                while (reader.Depth > arrayDepth && reader.Read()) { }
            }

            return accounts.ToArray();
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            throw new System.NotSupportedException();
        }
    }

    public class AccountShortFormTransactional : AccountShortForm
    {
        public GatewayMoney AvlbBal { get; set; }
    }

    /// <summary>
    /// Holds the shared term-deposit fields. AccountSummarizedTMD extends this class and is what
    /// DeserializeAccount creates for "TMD"; AccountLongFormTMD adds nested maturity and tenure
    /// objects.
    /// </summary>
    public class AccountTermDeposit : AccountLongForm
    {
        public string DepDt { get; set; }
        public string MatDt { get; set; }
        public string IntRt { get; set; }
        public string MatInst { get; set; }
        public GatewayMoney MatAmt { get; set; }
    }

    public class AccountSummarizedTMD : AccountTermDeposit
    {
        public string DepNo { get; set; }

        public string Tnr { get; set; }
        public GatewayMoney CurBal { get; set; }
        public GatewayMoney PrnAmt { get; set; }
    }

    public class AccountLongFormTMD : AccountTermDeposit
    {
        public MatInstr MatInstr { get; set; }
        public string ModNam { get; set; }
        public GatewayMoney PriAmt { get; set; }
        public Tenure Tenure { get; set; }
    }

    public class MatInstr
    {
        public string Intrst { get; set; }
        public string Pri { get; set; }
    }

    public class Tenure
    {
        public string Days { get; set; }
        public string Mnth { get; set; }
        public string Year { get; set; }
    }

    public class AccountType
    {
        public string Cde { get; set; }
        public string Val { get; set; }
    }

    public class AddFavouriteRequest
    {
        public string QRcode { get; set; }
    }

    public class AddFavouriteResponse
    {
        public string Desc { get; set; }
    }

    public class AliasAndQRMerchantDetailsResponse : QRPay.QRCodeValidateResponse
    {
        public Visa.ResolveAliases ResolveAliasList { get; set; }

        /// <summary>
        /// With this converter, each element becomes the subclass named by its "typ" value. Unknown
        /// kinds appear as null entries, and a non-array value gives an empty array.
        /// </summary>
        [JsonConverter(typeof(AccountLongFormCustomConverterArray))]
        public AccountLongForm[] CustomerAccounts { get; set; }

        public Visa.QrMerchantDetails QrMerchantDetailsDTO { get; set; }

        public string ErrorCode { get; set; }

        public string ErrorDesc { get; set; }

        public string ErrorSource { get; set; }

        public string MinorUnit { get; set; }

        public List<CurrencyMinorUnit> CountryMinorUnitDTOs { get; set; }

        public string DefaultCurrencyCode { get; set; }

        public bool RestrictedCountry { get; set; }

        public string QrIndicator { get; set; }

    }

    public class BankBranch
    {
        public string BnkNam { get; set; }
        public string Cty { get; set; }
        public string SwftCde { get; set; }
        public string Cnt { get; set; }
        public string BnkCde { get; set; }
        public string BrnNam { get; set; }
        public string BrnCde { get; set; }
        public string Add { get; set; }
    }

    public class BankBranchListResponse
    {
        public BankBranch[] BrnLst { get; set; }
        public string[] CityList { get; set; }
        public string[] BnkList { get; set; }

        public InstantPaymentsBankItem[] InstantPayBnkList { get; set; }

        public string InstantPayTxnLmt { get; set; }

        public string Fees { get; set; }
    }



    public class BeneficiaryBankInformation
    {

        public string BnkNam { get; set; }
        public string SwftCde { get; set; }
        public string Addr { get; set; }
        public string Cntry { get; set; }
        public string BrnchNam { get; set; }
        public string ClrCode { get; set; }
        public string ClrNetCode { get; set; }
        public string TrnsferChanl { get; set; }
        public string CtrCde { get; set; }
        public string City { get; set; }
        public string BrnchCde { get; set; }
        public string BnkCde { get; set; }

    }

    public class BeneficiaryList
    {
        public string PayCat { get; set; }
        public BeneficiarySummary[] BnfLst { get; set; }
    }

    public class BeneficiarySummary
    {
        public string DisLbl { get; set; }
        public string PayId { get; set; }
        public string ActNo { get; set; }
        public string TxnTyp { get; set; }
    }

    public class CardPaymentExistingOwnDetails
    {
        public string ToAcctDisName { get; set; }
        public string ToAcct { get; set; }
        public long PymntDueDt { get; set; }
        public string Curr { get; set; }
        public GatewayMoney MinPayAmt { get; set; }
        public GatewayMoney OutStndBal { get; set; }
        public GatewayMoney CurBal { get; set; }
    }

    public class ChargeDescription
    {
        public string Key { get; set; }
        public string Desc { get; set; }
    }

    public class ClearingNetwork
    {
        public string NetCde { get; set; }
        public string NetNam { get; set; }
    }

    public class Country
    {
        public string CntrCde { get; set; }
        public string CntrNam { get; set; }
    }

    public class CurrencyMinorUnit
    {
        public string CurrencyCode { get; set; }

        public string MinorUnit { get; set; }

        public string CountryName { get; set; }
    }

    public class Currency
    {
        public string Key { get; set; }
        public string Label { get; set; }
    }

    public class CurrencyCodeValue
    {
        public string Curr { get; set; }
    }
}
