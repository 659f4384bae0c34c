namespace Obsato.DotNetStandard.ViewModel.Input
{
	/// <summary>
	/// A minimum length is enforced only on text that is not blank. For example, with a minimum of
	/// 3, "ab" fails but an empty or whitespace-only string passes.
	/// </summary>
	public class FormFieldValidationCharactersMinimum : FormFieldValidation
	{
		#region Private Fields
		private readonly int _minimumCharacters;
		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="T:Obsato.DotNetStandard.ViewModel.Input.FormFieldValidationCharactersMinimum"/> class.
		/// </summary>
		/// <param name="minimumCharacters">Minimum characters.</param>
		/// <param name="message">Message.</param>
		public FormFieldValidationCharactersMinimum(int minimumCharacters, string message):base(message)
		{
			_minimumCharacters = minimumCharacters;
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
			if (formFieldValue is string value)
			{
				if (!string.IsNullOrWhiteSpace(value))
				{
					return value.Length >= _minimumCharacters;
				}
			} 


			return true;
		}
		#endregion 
	}
}
