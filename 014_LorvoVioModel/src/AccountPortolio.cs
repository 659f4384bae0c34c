/*
 * Builds typed account objects from gateway account entries and lets callers pick the accounts of
 * one type. ListFromResponse maps each entry's Typ to an Account subclass through CreateAccount,
 * fills the account from the entry and collects it. AccountPortolio wraps the resulting list, and
 * ListAccounts filters it by runtime type.
 */
using System.Collections.Generic;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using LorvoVio.Model.Internals;


namespace LorvoVio.Model
{
    public class AccountPortolio
    {
        readonly List<Account> _accounts;

        public AccountPortolio(List<Account> accounts)
        {
            // A null list becomes an empty one, so ListAccounts always has a list to walk. A
            // non-null list is kept by reference.
            if(accounts == null)
                _accounts = new List<Account>();
            else
                _accounts = accounts;
        }

        public static List<Account> ListFromResponse(string accountResponseProperty, AccountLongForm[] accountsFromGateway)
        {
            var accountList = new List<Account>();

            if(accountsFromGateway != null && accountsFromGateway.Length > 0)
            {
                foreach(var accountFromGateway in accountsFromGateway)
                {
                    // Gateway entries with an unrecognised type are logged and skipped, so the
                    // list can be shorter than the input. Null or empty input gives an empty list.
                    // The gateway client reads such an entry as null.
                    var account = CreateAccount(accountFromGateway?.Typ);

                    if(account != null)
                    {
                        account.PopulateFromResponse(accountFromGateway);
                        accountList.Add(account);
                    }else
                    {
                        StateModel.Logger.LogGatewayDataError(accountResponseProperty, false, "AccountHolder.CreateAccount does not support an account with typ '"+accountFromGateway?.Typ+"'.");
                    }
                }
            }

            return accountList;
        }

        public List<T> ListAccounts<T>( ) where T : Account
        {
            var selection = new List<T>();

            foreach (var account in _accounts)
            {
                // The "as" test also matches subclasses, so asking for a base type returns every
                // account derived from it, in portfolio order.
                var tAccount = account as T;

                if (tAccount != null)
                    selection.Add(tAccount);
            }

            return selection;
        }

        static Account CreateAccount(string accountType)
        {
            // Type codes must match exactly and are case-sensitive. For example, "loan" or a null
            // type falls to default, and the caller skips that entry.
            switch (accountType)
            {
                case "CASA":
                    return new AccountTransactional();

                case "TMD":
                    return new AccountTermDeposit();

                case "CCD":
                    return new AccountCreditCard();

                case "LOAN":
                    return new AccountLoan();

                default:
                    return null;
            }
        }
    }
}
