using System;

namespace Obsato.DotNetStandard.ViewModel.Input
{
	/// <summary>
	/// Fails if any two adjacent characters appear again later without overlapping. For example,
	/// "1212" and "12312" fail and "1213" passes.
	/// </summary>
	public class FormFieldValidationNoNumberPairRepeated : FormFieldValidation
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="T:Obsato.DotNetStandard.ViewModel.Input.FormFieldValidationNoNumberPairRepeated"/> class.
		/// </summary>
		/// <param name="message">Message.</param>
		public FormFieldValidationNoNumberPairRepeated(string message) : base(message)
		{
		}
		#endregion

		#region Protected Methods
		/// <summary>
		/// Performs the input validation, which is specific to this shape of validator;
		/// the string being validated must must have no repeated numerical pairs
		/// </summary>
		/// <returns><c>true</c>, if input validation was performed, <c>false</c> otherwise.</returns>
		/// <param name="formFieldValue">Form field value.</param>
		protected override bool PerformInputValidation(object formFieldValue)
		{
			if (formFieldValue is string stringValue)
			{
				if (stringValue.Length >= 4)
				{
					// The loop stops at Length - 3, so each pair always has a remainder of at
					// least two characters to search.
					for (var i = 0; i < stringValue.Length - 3; i++)
					{
						var numberPair = stringValue.Substring(i, 2);
						var remainder = stringValue.Substring(i + 2);

						if (remainder.Contains(numberPair))
						{
							return false;
						}
					}
				}
					
				return true;
			} 

			// Unlike the other rules, null and non-string values fail here.
			return false;
		}
		#endregion 
	}
}
