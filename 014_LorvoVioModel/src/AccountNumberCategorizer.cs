/*
 * Sorts an account number by its trimmed length: 22 or more is IBAN, exactly 21 is NIB, 7 to 20 is
 * Issuer, and anything shorter, null or blank is Unknown. For example, " 1234567 " trims to 7
 * characters and is Issuer.
 */
namespace LorvoVio.Model
{
    public static class AccountNumberCategorizer
    {
        public const int MinimumAccountNumberLength = 7;

        public static AccountNumberCategory DetermineCategory(string accountNumber)
        {
            if (!string.IsNullOrWhiteSpace(accountNumber))
            {
                if (accountNumber.Trim().Length >=22)
                {
                    return AccountNumberCategory.IBAN;
                }
                    
                if (accountNumber.Trim().Length == 21)
                {
                    return AccountNumberCategory.NIB;
                }
                    
                if (accountNumber.Trim().Length >= MinimumAccountNumberLength && accountNumber.Trim().Length <= 20)
                {
                    return AccountNumberCategory.Issuer;
                }
            }
                
            return AccountNumberCategory.Unknown;
        }
    }
}
