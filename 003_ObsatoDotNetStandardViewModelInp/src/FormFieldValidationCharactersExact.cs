namespace Obsato.DotNetStandard.ViewModel.Input
{
	/// <summary>
	/// An exact length applies only to text that is not blank. Null, whitespace-only and non-string
	/// values pass, so pair this rule with Required.
	/// </summary>
	public class FormFieldValidationCharactersExact : FormFieldValidation
	{
		#region Private Fields
		private readonly int _numberOfCharacters;
		#endregion

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="T:Obsato.DotNetStandard.ViewModel.Input.FormFieldValidationCharactersExact"/> class.
		/// </summary>
		/// <param name="numberOfCharacters">Number of characters.</param>
		/// <param name="message">Message.</param>
		public FormFieldValidationCharactersExact(int numberOfCharacters, string message) : base(message)
		{
			_numberOfCharacters = numberOfCharacters;
		}
		#endregion 

		#region Protected Methods
		/// <summary>
		/// Performs the input validation.
		/// </summary>
		/// <returns><c>true</c>, if input validation was performed, <c>false</c> otherwise.</returns>
		/// <param name="formFieldValue">Form field value.</param>
		protected override bool PerformInputValidation(object formFieldValue)
		{
			if (formFieldValue is string validation)
			{
				if (!string.IsNullOrWhiteSpace(validation))
				{
					// Length counts UTF-16 code units, so a surrogate pair counts as two.
					return validation.Length == _numberOfCharacters;
				}
			} 


			return true;
		}
		#endregion 
	}
}
