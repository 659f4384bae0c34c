using System.Linq;

namespace LorvoVio.ViewModel.Shared.ViewModels.DebitCard
{
    /// <summary>
    /// How card numbers are shown.
    /// </summary>
    public static class UtilitiesBankCard
    {
        /// <summary>
        /// The number in groups of four, as printed on the card: "412345******6789" gives
        /// "4123 45** **** 6789".
        /// </summary>
        public static string FormatCardNumber(string cardNumber)
        {
            var characters = cardNumber.Replace(" ", string.Empty);
            return string.Join(" ", Enumerable.Range(0, (characters.Length + 3) / 4)
                .Select(group => characters.Substring(group * 4, System.Math.Min(4, characters.Length - group * 4))));
        }
    }
}
