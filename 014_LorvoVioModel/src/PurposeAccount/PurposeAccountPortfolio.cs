/*
 * Keeps a list of purpose accounts built from gateway list entries and hands out the ones of a
 * requested subtype. ListFromResponse turns each entry into a populated PurposeAccountDetails. The
 * constructor stores that list, and ListPurposeAccounts<T> filters it by runtime type.
 */
using System.Collections.Generic;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.PurposeAccount;
using LorvoVio.Model.Internals;

namespace LorvoVio.Model.PurposeAccount
{
    public class PurposeAccountPortfolio
    {
        private readonly List<PurposeAccount> _purposeAccounts;

        public PurposeAccountPortfolio(List<PurposeAccount> purposeAccounts)
        {
            // Null or empty input is replaced with a new list, so ListPurposeAccounts never
            // enumerates null.
            _purposeAccounts = purposeAccounts.IsNullOrEmpty() ? new List<PurposeAccount>() : purposeAccounts;
        }

        public static List<PurposeAccount> ListFromResponse(string accountResponseProperty, List<PurposeAccountLongForm> purposeAccountsFromGateway)
        {
            List<PurposeAccount> purposeAccounts = new List<PurposeAccount>();
            if (purposeAccountsFromGateway.IsNullOrEmpty())
            {
                return purposeAccounts;
            }

            foreach (PurposeAccountLongForm longForm in purposeAccountsFromGateway)
            {
                // Each entry is built as PurposeAccountDetails, so callers can later call
                // GetDetail on it, and ListPurposeAccounts<PurposeAccountDetails>() returns every
                // entry.
                PurposeAccount purposeAccount = new PurposeAccountDetails();
                if (purposeAccount != null)
                {
                    purposeAccount.PopulateFromResponse(longForm);
                    purposeAccounts.Add(purposeAccount);
                }
                else
                {
                    StateModel.Logger.LogGatewayDataError(accountResponseProperty, false, "AccountHolder.CreateAccount does not support purpose account'.");
                }
            }

            return purposeAccounts;
        }

        public List<T> ListPurposeAccounts<T>() where T : PurposeAccount
        {
            List<T> accountsOfType = new List<T>();
            foreach (PurposeAccount purposeAccount in _purposeAccounts)
            {
                // The as cast yields null for accounts that are not a T, and those are skipped.
                // With T = PurposeAccount, every stored account is returned.
                T thisAccount = purposeAccount as T;
                if (thisAccount != null)
                {
                    accountsOfType.Add(thisAccount);
                }
            }

            return accountsOfType;
        }
    }
}
