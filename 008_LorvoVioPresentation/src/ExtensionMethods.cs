using System.Globalization;
using System.Linq;
using Xamarin.Forms;

namespace LorvoVio.Presentation
{
	public static class ExtensionMethods
	{
		/// <summary>
		/// Counts the characters after the invariant decimal point, keeping trailing zeros: 1.250m
		/// gives 3, and 5m gives 0.
		/// </summary>
		public static int DecimalDigits(this decimal n)
		{
			string s = n.ToString(CultureInfo.InvariantCulture);
			return s.SkipWhile(c => c != '.').Skip(1).Count();
		}

		/// <summary>
		/// A null new text counts as length 0, so clearing non-empty text counts as a deletion.
		/// </summary>
		public static bool IsDeletion(this TextChangedEventArgs e) =>
			!string.IsNullOrEmpty(e.OldTextValue) && e.OldTextValue.Length > (e.NewTextValue?.Length ?? 0);
	}
}
