namespace Obsato.DotNetStandard.ViewModel.Input
{
	/// <summary>
	/// Accepts only text made of digit characters. Blank and non-string values pass.
	/// </summary>
	public class FormFieldValidationDigits : FormFieldValidation
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="T:Obsato.DotNetStandard.ViewModel.Input.FormFieldValidationDigits"/> class.
		/// </summary>
		/// <param name="message">Message.</param>
		public FormFieldValidationDigits(string message) : base(message)
		{
		}
		#endregion

		#region Protected Methods
		/// <summary>
		/// Performs the input validation, which is specific to this shape of validator;
		/// the string being validated must contain only digits.
		/// </summary>
		/// <returns><c>true</c>, if input validation was performed, <c>false</c> otherwise.</returns>
		/// <param name="formFieldValue">Form field value.</param>
		protected override bool PerformInputValidation(object formFieldValue)
		{
			if (formFieldValue is string value)
			{
				if (string.IsNullOrWhiteSpace(value))
				{
					return true;
				}
				else
				{
					return StringContainsOnlyDigits(value);
				}
			} 
			return true;
		}
		#endregion 

		#region Private Methods
		/// <summary>
		/// Strings the contains only digits.
		/// </summary>
		/// <returns><c>true</c>, if contains only digits was stringed, <c>false</c> otherwise.</returns>
		/// <param name="value">Value.</param>
		bool StringContainsOnlyDigits(string value)
		{
			foreach(var ch in value)
			{
				// char.IsDigit accepts Unicode decimal digits from any script, not just 0-9. Signs
				// and separators fail.
				if (!char.IsDigit(ch))
				{
					return false;
				}
			}

			return true;
		}
		#endregion 
	}
}
