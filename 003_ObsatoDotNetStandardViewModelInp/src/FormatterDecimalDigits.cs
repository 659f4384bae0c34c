using System;
using System.Globalization;

namespace Obsato.DotNetStandard.ViewModel.Input
{
	/// <summary>
	/// Truncates, never rounds, the fractional part to a fixed number of digits, using the current
	/// culture's decimal separator.
	/// </summary>
	public class FormatterDecimalDigits : IFormInputFormatter
	{
		#region Constants
		private readonly char _decimalSeparator;
		#endregion

		#region Private Fields
		private readonly int _numberOfDecimalDigits;
		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="T:Obsato.DotNetStandard.ViewModel.Input.FormatterDecimalDigits"/> class.
		/// </summary>
		/// <param name="numberOfDecimalPoints">Number of decimal digits.</param>
		public FormatterDecimalDigits(int numberOfDecimalPoints)
		{
			// Only the first character of the separator is used, and the culture is fixed when the
			// object is constructed.
			_decimalSeparator = NumberFormatInfo.CurrentInfo.NumberDecimalSeparator[0];
			_numberOfDecimalDigits = numberOfDecimalPoints;
		}
		#endregion 

		#region Public Methods
		/// <summary>
		/// Format the supplied string parameter.
		/// Here we are going to limit the number of decimal places if the string contains a decimal place
		/// </summary>
		/// <returns>The string value.</returns>
		/// <param name="value">String value.</param>
		public string Format(string value)
		{
			// input value could be null in certain IOS cut and paste situations
			if (value != null)
			{
				if (_numberOfDecimalDigits >= 0)
				{
					// The limit of 2 keeps any further separators in the second part. For example,
					// with 2 digits, "1.2345" becomes "1.23".
					var strings = value.Split(new[] {_decimalSeparator}, 2);
					if (strings.Length == 2 && strings[1].Length > _numberOfDecimalDigits)
					{
						return $"{strings[0]}{_decimalSeparator}{strings[1].Substring(0, _numberOfDecimalDigits)}";
					}
				}
				else
				{
					// A negative digit count is only caught on the first non-null Format call, not
					// in the constructor.
					throw new ArgumentException($"Decimal digits {_numberOfDecimalDigits} should be greater than or equal to 0");
				}
			}

			return value;
		}
		#endregion 
	}
}
