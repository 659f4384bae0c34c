namespace Obsato.DotNetStandard.ViewModel.Input
{
	/// <summary>
	/// A maximum length applies only to text that is not blank. Blank and non-string values always
	/// pass.
	/// </summary>
	public class FormFieldValidationCharactersMaximum : FormFieldValidation
	{
		#region Private Fields
		private readonly int _maximumCharacters;
		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="T:Obsato.DotNetStandard.ViewModel.Input.FormFieldValidationCharactersMaximum"/> class.
		/// </summary>
		/// <param name="maximumCharacters">Maximum characters.</param>
		/// <param name="message">Message.</param>
		public FormFieldValidationCharactersMaximum(int maximumCharacters, string message):base(message)
		{
			_maximumCharacters = maximumCharacters;
		}
		#endregion 

		#region Protected Methods
		/// <summary>
		/// Performs the input validation, which is specific to this shape of validator;
		/// a maximum number of characters is allowable.
		/// </summary>
		/// <returns><c>true</c>, if input validation was performed, <c>false</c> otherwise.</returns>
		/// <param name="formFieldValue">Form field value.</param>
		protected override bool PerformInputValidation(object formFieldValue)
		{
			if (formFieldValue is string value)
			{
				if (!string.IsNullOrWhiteSpace(value))
				{
					// Counts UTF-16 code units. For example, with a maximum of 5, "abcdef" fails,
					// but "      " passes because it is blank.
					return value.Length <= _maximumCharacters;
				}
			} 

			return true;
		}
		#endregion 
	}
}
