using System.Text.RegularExpressions;
namespace Obsato.DotNetStandard.ViewModel.Input
{
	/// <summary>
	/// Checks text that is not empty against a pattern. Null, empty and non-string values pass, and
	/// whitespace is still tested.
	/// </summary>
	public class FormFieldValidationRegexMatch : FormFieldValidation
	{
		#region Private Fields
		private readonly string _regexPattern;
		#endregion 

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="T:Obsato.DotNetStandard.ViewModel.Input.FormFieldValidationRegexMatch"/> class.
		/// </summary>
		/// <param name="regexPattern">Regex pattern.</param>
		/// <param name="invalidMessage">Invalid message.</param>
		public FormFieldValidationRegexMatch(string regexPattern, string invalidMessage) : base(invalidMessage)
		{
			_regexPattern = regexPattern;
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
			var mustShowAlert = true;
			if (formFieldValue is string value)
			{
				// An unanchored pattern passes when any substring matches. The pattern is parsed
				// on every call, and an invalid one throws ArgumentException.
				if (!string.IsNullOrEmpty(value))
				{
					// Test RegEx pattern cause we are parsing a formFieldValue.
					mustShowAlert = Regex.IsMatch(value, _regexPattern);
				}
			}

			return mustShowAlert;
		}
		#endregion 
	}
}
