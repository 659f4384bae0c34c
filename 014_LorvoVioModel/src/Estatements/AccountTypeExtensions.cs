/*
 * Maps an AccountType to its gateway code, giving an empty string for any value without a case.
 */
namespace LorvoVio.Model.Estatements
{
    public static class AccountTypeExtensions
    {
        /// <summary>
        /// Enum's own ToString hides this extension, so it must be called as
        /// AccountTypeExtensions.ToString(value).
        /// </summary>
        public static string ToString(this AccountType accountType)
        {
            var type = string.Empty;

            switch (accountType)
            {
                case AccountType.CASA:
                    type = "CASA";
                    break;
                case AccountType.CreditCard:
                    type = "CCD";
                    break;
                case AccountType.KYC:
                    type = "KYC";
                    break;
            }

            return type;
        }
    }
}
