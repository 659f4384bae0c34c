/*
 * Holds the state of a recipient (beneficiary) session and fills it from the gateway beneficiary
 * service. It lists recipients and categories, loads one recipient's details, deletes recipients
 * and runs a multi-step add flow. Adding runs in order: AddNewRecipient loads the lookup data for
 * a payment type, the caller sets BeneficiaryType, a Review method builds a type-specific request
 * and keeps the returned details and TransactionReferenceNumber, and SaveNewBeneficiary activates
 * by that reference. Type keys decide both which lookup lists are filled and which review request
 * is built.
 */
using Obsato.DotNetStandard.DataTypes;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.BeneficiaryManagement;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Inquiry;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services;
using LorvoVio.Model.Internals;
using LorvoVio.Model.Customisation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BillPaymentResponse = Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.BeneficiaryManagement.BillPayment;
using GtwcClearingNetwork = Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.ClearingNetwork;
using FundTransferResponse = Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.FundTransfer;
using Payment = Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Payment;

namespace LorvoVio.Model.RecipientManagement
{
    public class RecipientManagement
    {
        public List<RecipientData> Recipients { get; private set; }

        public List<RecipientCategory> Categories { get; private set; }

        /// <summary>
        /// Filled by AddNewRecipient for fund-transfer type keys; each entry is converted from the
        /// gateway clearing network list.
        /// </summary>
        public IReadOnlyList<ClearingNetworkDetails> ClearingNetworks { get; private set; }

        public List<Country> Countries { get; private set; }

        public IReadOnlyList<Payee> Billers { get; private set; }

        /// <summary>
        /// Category of the recipient last loaded or reviewed, rebuilt on every
        /// PopulateRecipientDetails call.
        /// </summary>
        public RecipientCategory RecipientCategory { get; private set; }

        public BillPayment BillPayment { get; private set; }

        public OneTimePassword OneTimePassword { get; private set; }

        public FundTransfer FundTransfer { get; private set; }

        /// <summary>
        /// Set only from outside this class. It selects which Review method builds a request; when
        /// it does not match that method's keys, the request passed on stays null.
        /// </summary>
        public string BeneficiaryType { get; set; }

        public string Nickname { get; private set; }

        /// <summary>
        /// Reference returned by the last review; SaveNewBeneficiary sends it, so a review must run
        /// before saving.
        /// </summary>
        public string TransactionReferenceNumber { get; private set; }

        public string Message { get; private set; }

        public string BeneficiaryNickname { get; private set; }

        public string AccountHolderName { get; private set; }

        /// <summary>
        /// Set only when GetRecipientDetails gets a successful response.
        /// </summary>
        public string PayeeId { get; private set; }
        /// <summary>
        /// Filled by AddNewRecipient for the bill-type keys DB, MW, PA, BP and BCP when the
        /// bill-payment module is present.
        /// </summary>
        public string OwnMobileNumber { get; private set; }
        /// <summary>
        /// Not set in the constructor, so it stays null until AddNewRecipient runs for DB, MW or
        /// PA.
        /// </summary>
        public List<Payee> ServiceProviders { get; private set; }

        /// <summary>
        /// Starts the four lists empty so they can be read before any fetch. Billers,
        /// ServiceProviders and the detail objects stay null until their calls run.
        /// </summary>
        public RecipientManagement()
        {
            Recipients = new List<RecipientData>();
            Categories = new List<RecipientCategory>();
            ClearingNetworks = new List<ClearingNetworkDetails>();
            Countries = new List<Country>();
        }

        /// <summary>
        /// Replaces Recipients with one RecipientData per beneficiary. Each recipient also receives
        /// the full category list from the same response so it can resolve its category.
        /// </summary>
        public async Task GetRecipientList()
        {
            GatewayClientResponse<BeneficiaryListResponse> response = await StateGatewayClient.DependencyContainer.Resolve<IBeneficiaryManagement>().GetRecipientList();

            Recipients = response.Content.BnfLst.Select(x =>
            {
                RecipientData recipient = new RecipientData();
                recipient.PopulateFromResponse("RecipientListResponse", x, response.Content.CatLst);
                return recipient;
            }).ToListNullSafe();
        }
        /// <summary>
        /// Calls the recipient type detail endpoint, which returns the same response shape as the
        /// list; only its category list is read here.
        /// </summary>
        public async Task GetRecipientTypeList()
        {
            GatewayClientResponse<BeneficiaryListResponse> response = await StateGatewayClient.DependencyContainer.Resolve<IBeneficiaryManagement>().GetRecipientTypeDetail();

            Categories = response.Content.CatLst.Select(y =>
            {
                RecipientCategory category = new RecipientCategory();
                category.PopulateFromResponse("RecipientListResponse", y);
                return category;
            }).ToListNullSafe();
        }
        /// <summary>
        /// Does nothing unless the recipient has both a pay category type and an identifier. An
        /// unsuccessful response leaves the earlier details and PayeeId unchanged.
        /// </summary>
        public async Task GetRecipientDetails(RecipientData recipient)
        {
            if (recipient != null)
                if (!string.IsNullOrEmpty(recipient.PayCategoryType) && !string.IsNullOrEmpty(recipient.Identifier))
                {
                    GatewayClientResponse<RecipientDetailResponse> response = await StateGatewayClient.DependencyContainer.Resolve<IBeneficiaryManagement>().GetRecipientDetail(new RecipientDetailsRequest()
                    {
                        PayId = recipient.Identifier,
                        PaySer = recipient.PayCategoryType
                    });

                    if (response.IsSuccessful)
                    {
                        PopulateRecipientDetails(response);
                        PayeeId = response.Content.PayId;
                    }
                }
        }
        /// <summary>
        /// The response is not inspected and Recipients is not touched, so the list shows the
        /// removal only after GetRecipientList runs again.
        /// </summary>
        public async Task DeleteRecipient(string payeeId)
        {
            await StateGatewayClient.DependencyContainer.Resolve<IBeneficiaryManagement>().DeleteBeneficiary(new BeneficiaryDeleteRequest() { PayId = payeeId });
        }

        /// <summary>
        /// Asks the gateway to start adding a beneficiary of the given pay type, then fills the
        /// lookup lists that type needs. The switch reads the type key echoed in the response, not
        /// the payType argument.
        /// </summary>
        public async Task AddNewRecipient(string payType)
        {
            GatewayClientResponse<BeneficiaryAddResponse> response = await StateGatewayClient.DependencyContainer.Resolve<IBeneficiaryManagement>().AddNewBeneficiary(new BeneficiaryAddRequest()
            {
                PayTyp = payType
            });

            // Transfer keys fill ClearingNetworks and Countries from the fund-transfer module. DB,
            // MW and PA fill ServiceProviders, while BP and BCP fill Billers grouped by category.
            // Any other key changes no state.
            switch (response.Content.PayTyp.TypKey)
            {
                case "DAC":
                case "IAC":
                case "INTL":
                case "RTGS":
                case "INT2":
                case "EFT":
                case "RT":
                    if (response.Content.FtJsonMod != null)
                    {
                        ClearingNetworks = response.Content.FtJsonMod.CleNetLst?.Select(item =>
                        {
                            ClearingNetworkDetails cn = new ClearingNetworkDetails();
                            cn.PopulateFromResponse("BeneficiaryAddResponse", item);
                            return cn;
                        }).ToListNullSafe();

                        Countries = response.Content.FtJsonMod.CnrLst?.Select(item =>
                        {
                            // Built with empty arguments and then filled from the gateway country
                            // item.
                            Country country = new Country(null, null);
                            country.PopulateFromResponse(item);
                            return country;
                        }).ToListNullSafe();
                    }
                    break;
                case "DB":
                case "MW":
                case "PA":
                    if (response.Content.BpJsonMod != null)
                    {
                        ServiceProviders = response.Content.BpJsonMod.BillLst?.Select((item) => {
                            return  Payee.FromResponse(item);
                        }).ToListNullSafe();
                        OwnMobileNumber = response.Content.BpJsonMod.OwnMobNum;
                    }
                    break;
                case "BP":
                case "BCP":
                    if (response.Content.BpJsonMod != null)
                    {
                        BillPaymentResponse responseBillPayment = response.Content.BpJsonMod;
                        // Combines the biller category list with the biller list to produce the
                        // Billers list.
                        Billers = PayeeCollection.PopulateFromResponse(responseBillPayment.BillCatLst, responseBillPayment.BillLst);
                        OwnMobileNumber = response.Content.BpJsonMod.OwnMobNum;
                    }
                    // For BP only, Billers still being null after this step raises
                    // TechnicalException; BCP carries on without billers. A Billers value left by
                    // an earlier call also passes this check.
                    if (response.Content.PayTyp.TypKey == "BP" && Billers == null)
                        throw new TechnicalException(this.GetCodeContext("AddNewRecipient"), null, "No billers returned when trying to add a new beneficiary.");
                    break;
                default:
                    await Task.FromResult<string>(null);
                    break;
            }
        }

        /// <summary>
        /// Builds a bill-payment review request only when BeneficiaryType is DB, MW, PA, BP or BCP;
        /// for any other type the request stays null and is still passed on.
        /// </summary>
        public async Task ReviewNewBeneficiaryBillPaymentAsync(string billID, string referenceNumber, string billHolderName, string billHolderAddress, string nickname)
        {
            BeneficiaryReviewRequest request = null;
            switch (BeneficiaryType)
            {
                case "DB":
                case "MW":
                case "PA":
                case "BP":
                case "BCP":
                    request = new BeneficiaryReviewBillPaymentRequest()
                    {
                        BilId = billID,
                        RefNo = referenceNumber,
                        BlHodNm = billHolderName,
                        BlHodAd = billHolderAddress,
                        NkNm = nickname
                    };
                    break;
                default:
                    await Task.FromResult<string>(null);
                    break;
            }

            await ReviewNewBeneficiary(request);
        }

        /// <summary>
        /// Builds the full international transfer request, with bank and intermediary-bank address,
        /// clearing and SWIFT fields, only for INTL and RTGS. The accountType enum is converted to
        /// its gateway code with FromAccountNumberCategory.
        /// </summary>
        public async Task ReviewNewBeneficiaryFundTransferINTLAsync(string payeeName, AccountNumberCategory accountType, string accountNo, string nickname, string bankAddress1, string country, string bankClearingCode, string bankClearingNetwork,
            string bankCountry, string branchName, string intermediaryBankAddress2, string bankSWIFTCode, string address2, string intermediaryBankCode, string intermediaryBankCountry, string intermediaryBankName,
            string intermediaryBankClearningCode, string intermediaryBankSWIFTCode, string intermediaryBankClearningNetwork, string bankAddress2, string address3, string intermediaryBranchCode, string intermediaryBankAddress1,
            string branchCode, string bankName, string address1)
        {
            BeneficiaryReviewRequest request = null;
            switch (BeneficiaryType)
            {
                case "INTL":
                case "RTGS":
                    request = new BeneficiaryReviewFundTransferRequest()
                    {
                        PayNm = payeeName,
                        AcctTyp = accountType.FromAccountNumberCategory(),
                        AcctNo = accountNo,
                        NkNm = nickname,
                        BnkAd1 = bankAddress1,
                        Cnt = country,
                        BnkClCd = bankClearingCode,
                        BnkClNt = bankClearingNetwork,
                        BnkCnt = bankCountry,
                        BrnNm = branchName,
                        IntBnkAd2 = intermediaryBankAddress2,
                        BnkSwCd = bankSWIFTCode,
                        Add2 = address2,
                        IntBnkCde = intermediaryBankCode,
                        IntBnkCnt = intermediaryBankCountry,
                        IntBnkNm = intermediaryBankName,
                        IntBnkClCd = intermediaryBankClearningCode,
                        IntBnkSwCd = intermediaryBankSWIFTCode,
                        IntBnkClNt = intermediaryBankClearningNetwork,
                        BnkAd2 = bankAddress2,
                        Add3 = address3,
                        IntBrnCde = intermediaryBranchCode,
                        IntBnkAd1 = intermediaryBankAddress1,
                        BrnCde = branchCode,
                        BnkNm = bankName,
                        Add1 = address1
                    };
                    break;
                default:
                    await Task.FromResult<string>(null);
                    break;
            }
            await ReviewNewBeneficiary(request);
        }

        /// <summary>
        /// Covers the domestic keys DAC, IAC, INT2, EFT and RT. The optional bank and address
        /// fields default to null and are sent as null.
        /// </summary>
        public async Task ReviewNewBeneficiaryFundTransferDomesticAsync(string payeeName, AccountNumberCategory accountType, string accountNo, string nickname, string branchCode, string bankCode, string bankSwiftCode = null, string bankAddress = null, string bankName = null,
            string bankCountry = null, string country = null, string address1 = null, string address2 = null)
        {
            BeneficiaryReviewRequest request = null;
            switch (BeneficiaryType)
            {
                case "DAC":
                case "IAC":
                case "INT2":
                case "EFT":
                case "RT":
                    request = new BeneficiaryReviewFundTransferRequest()
                    {
                        PayNm = payeeName,
                        AcctTyp = accountType.FromAccountNumberCategory(),
                        AcctNo = accountNo,
                        NkNm = nickname,
                        BrnCde = branchCode,
                        BnkCde = bankCode,
                        BnkSwCd = bankSwiftCode,
                        BnkAd1 = bankAddress,
                        BnkNm = bankName,
                        BnkCnt = bankCountry,
                        Cnt = country,
                        Add1 = address1,
                        Add2 = address2
                    };
                    break;
                default:
                    await Task.FromResult<string>(null);
                    break;
            }
            await ReviewNewBeneficiary(request);
            // For IAC, when the country customisation asks for the owner name, the account is
            // looked up after the review and its holder is stored in AccountHolderName. A failed
            // lookup leaves the earlier value in place.
            if (BeneficiaryType == "IAC" && StateModel.CountryCustomisation.DomesticTransferOnUsBeneficiaryName == CountryCustomisationBeneficiaryName.ProvideAccountOwnerName)
            {
                InquiryObsatoAccountLookupRequest requestObsatoAccountLookup = new InquiryObsatoAccountLookupRequest()
                {
                    ActNo = accountNo
                };
                GatewayClientResponse<InquiryObsatoAccountLookupResponse> accountLookupResponse = await StateGatewayClient.DependencyContainer.Resolve<IInquiry>().ObsatoAccountLookup(requestObsatoAccountLookup);
                if (accountLookupResponse.IsSuccessful)
                    AccountHolderName = accountLookupResponse.Content.ActDetls.ActHlds;
            }
        }

        /// <summary>
        /// Handles only BCP, sending just the four basic fields with accountType as a raw string.
        /// BCP is also accepted by the bill-payment review, so the caller chooses which request
        /// shape to send.
        /// </summary>
        public async Task ReviewNewBeneficiaryFundTransferAsync(string payeeName, string accountType, string accountNo, string nickname)
        {
            BeneficiaryReviewRequest request = null;
            switch (BeneficiaryType)
            {
                case "BCP":
                    request = new BeneficiaryReviewFundTransferRequest()
                    {
                        PayNm = payeeName,
                        AcctTyp = accountType,
                        AcctNo = accountNo,
                        NkNm = nickname
                    };
                    break;
                default:
                    await Task.FromResult<string>(null);
                    break;
            }
            await ReviewNewBeneficiary(request);
        }

        /// <summary>
        /// Always asks the gateway to activate the beneficiary reviewed last, by the reference its
        /// review gave.
        /// </summary>
        public async Task SaveNewBeneficiary()
        {
            // With no earlier review, TransactionReferenceNumber is null and is sent that way.
            BeneficiarySaveRequest request = new BeneficiarySaveRequest()
            {
                Activate = "true",
                TxnRefNo = TransactionReferenceNumber
            };

            GatewayClientResponse<BeneficiarySaveResponse> response = await StateGatewayClient.DependencyContainer.Resolve<IBeneficiaryManagement>().SaveNewBeneficiary(request);
            // Overwrites Message and BeneficiaryNickname with the gateway's reply on every save.
            Message = response.Content.Msg;
            BeneficiaryNickname = response.Content.BenNickName;
        }

        /// <summary>
        /// Shared by detail loading and review. It always sets Nickname and RecipientCategory. It
        /// then fills FundTransfer for transfer keys or BillPayment for MW, PA, BP and DB, but only
        /// when the matching module is present; otherwise the earlier object stays. BCP goes to
        /// FundTransfer here even though AddNewRecipient loads billers for it.
        /// </summary>
        private void PopulateRecipientDetails(GatewayClientResponse<RecipientDetailResponse> response)
        {
            Nickname = response.Content.NkNm;
            RecipientCategory = new RecipientCategory();
            RecipientCategory.PopulateFromResponse("", response.Content.PayTyp);

            if (response.Content.PayTyp.TypKey == "DAC"
                || response.Content.PayTyp.TypKey == "IAC"
                || response.Content.PayTyp.TypKey == "INTL"
                || response.Content.PayTyp.TypKey == "RTGS"
                || response.Content.PayTyp.TypKey == "BCP"
                || response.Content.PayTyp.TypKey == "INT2"
                || response.Content.PayTyp.TypKey == "EFT"
                || response.Content.PayTyp.TypKey == "RT")
            {
                FundTransfer fundTransfer = new FundTransfer();
                if (response.Content.FtJsonMod != null)
                {
                    fundTransfer.PopulateFromResponse(response.Content.FtJsonMod);
                    FundTransfer = fundTransfer;
                }
            }
            else if (response.Content.PayTyp.TypKey == "MW" || response.Content.PayTyp.TypKey == "PA" || response.Content.PayTyp.TypKey == "BP" || response.Content.PayTyp.TypKey == "DB")
            {
                BillPayment billPayment = new BillPayment();
                if (response.Content.BpJsonMod != null)
                {
                    billPayment.PopulateFromResponse(response.Content.BpJsonMod);
                    BillPayment = billPayment;
                }
            }
        }

        /// <summary>
        /// Sends the review, stores the returned details through PopulateRecipientDetails, then
        /// keeps TxnRefNo so SaveNewBeneficiary can activate the reviewed beneficiary.
        /// </summary>
        private async Task ReviewNewBeneficiary(BeneficiaryReviewRequest request)
        {
            GatewayClientResponse<RecipientDetailResponse> response = await StateGatewayClient.DependencyContainer.Resolve<IBeneficiaryManagement>().ReviewNewBeneficiary(request);
            PopulateRecipientDetails(response);
            TransactionReferenceNumber = response.Content.TxnRefNo;
        }
    }
}
