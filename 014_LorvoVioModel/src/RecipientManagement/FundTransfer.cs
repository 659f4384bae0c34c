/*
 * Builds a fund-transfer model from the gateway object: a country list, a clearing-network list,
 * the beneficiary's details, their bank details and any intermediary banks. Each list element is
 * turned into its own model object, which fills itself from that element. The three lists are
 * replaced before the null check, so after any call they are non-null, and they are empty when the
 * input is null.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using System.Collections.Generic;

namespace LorvoVio.Model.RecipientManagement
{
    public class FundTransfer
    {
        #region Public Properties
        public List<Country> Countries { get; private set; }
        public List<ClearingNetworkDetails> ClearingNetworks { get; private set; }
        public RecipientInformation BeneficiaryInformation { get; private set; }
        public BeneficiaryBankInformation BeneficiaryBankInformation { get; private set; }
        public List<BeneficiaryBankInformation> BeneficiaryIntermediaryBankInformationList { get; private set; }
        #endregion

        #region Public Methods
        internal void PopulateFromResponse(Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.FundTransfer fundTransfer)
        {
            // These are reset even for a null input, which clears results left over from an
            // earlier call.
            Countries = new List<Country>();
            ClearingNetworks = new List<ClearingNetworkDetails>();
            BeneficiaryIntermediaryBankInformationList = new List<BeneficiaryBankInformation>();

            if (fundTransfer != null)
            {
                var countries = fundTransfer.CnrLst;
                var clearingNetworks = fundTransfer.CleNetLst;

                if (!countries.IsNullOrEmpty())
                {
                    // The full name picks the gateway Country type, because the model's own
                    // Country type has the same short name.
                    foreach (Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Country country in countries)
                    {
                        Country obsatoCountry = new Country(null, null);
                        obsatoCountry.PopulateFromResponse(country);
                        Countries.Add(obsatoCountry);
                    }
                }
                if (!clearingNetworks.IsNullOrEmpty())
                {
                    foreach (ClearingNetwork clearingNetworkNetwork in clearingNetworks)
                    {
                        ClearingNetworkDetails obsatoClearingNetwork = new ClearingNetworkDetails();
                        // The label is passed to ClearingNetworkDetails for its handling of this
                        // element.
                        obsatoClearingNetwork.PopulateFromResponse("RecipientListResponse", clearingNetworkNetwork);
                        ClearingNetworks.Add(obsatoClearingNetwork);
                    }
                }

                // This object is created on every call but stored only when BenInfo is present.
                // Otherwise BeneficiaryInformation keeps its earlier value, which is null on a new
                // instance.
                var recipientInformation = new RecipientInformation();

                if (fundTransfer.BenInfo != null)
                {
                    recipientInformation.PopulateFromResponse(fundTransfer.BenInfo);
                    BeneficiaryInformation = recipientInformation;
                }

                // Same pattern: BeneficiaryBankInformation is replaced only when BnkInfo is not
                // null.
                var beneficiaryBankInformation = new BeneficiaryBankInformation();

                if (fundTransfer.BnkInfo != null)
                {
                    beneficiaryBankInformation.PopulateFromResponse(fundTransfer.BnkInfo);
                    BeneficiaryBankInformation = beneficiaryBankInformation;
                }

                // Only null is checked here. An empty list adds nothing. A null element still adds
                // a model whose twelve properties are all null, because that model ignores null
                // input.
                if (fundTransfer.IntBnkInfoLst != null)
                {
                    foreach (var bankInformation in fundTransfer.IntBnkInfoLst)
                    {
                        var bankInfo = new BeneficiaryBankInformation();
                        bankInfo.PopulateFromResponse(bankInformation);

                        BeneficiaryIntermediaryBankInformationList.Add(bankInfo);
                    }
                }
            }
        }
        #endregion
    }
}
