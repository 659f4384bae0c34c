using System;
using Obsato.DotNetStandard.DataTypes;

namespace LorvoVio.Presentation
{
	public static class MoneyConverter
	{
		/// <summary>
		/// Convert the given values to a Money object.
		/// </summary>
		/// <returns>The money object.</returns>
		/// <param name="currencyCode">Currency code.</param>
		/// <param name="value">Value.</param>
		public static Money ToMoney(string currencyCode, string value)
		{
			CurrencyCode curr;
			// Enum.TryParse is case-sensitive here and also accepts numeric strings, such as "5",
			// even when no member has that value.
			if (!Enum.TryParse(currencyCode, out curr))
			{
				throw new Exception($"MoneyConverter.ToMoney cannot convert '{currencyCode}' to a CurrencyCode value");
			}
			decimal decVal;
			// Parsing uses the current culture, so "1,50" and "1.50" can give different results on
			// different devices; null or empty input fails.
			if (!decimal.TryParse(value, out decVal))
			{
				throw new Exception($"MoneyConverter.ToMoney cannot convert {value} to a decimal value");
			}

			return new Money(curr, decVal);
		}

		/// <summary>
		/// Convert the given value to a Money object.
		/// </summary>
		/// <returns>The money.</returns>
		/// <param name="currencyCode">Currency code.</param>
		/// <param name="value">Value.</param>
		public static Money ToMoney(CurrencyCode currencyCode, string value)
		{
			// The same culture-dependent parsing as in the string overload applies here.
			decimal decVal;
			if (!decimal.TryParse(value, out decVal))
			{
				throw new Exception($"MoneyConverter.ToMoney cannot convert {value} to a decimal value");
			}

			return new Money(currencyCode, decVal);
		}
	}
}
