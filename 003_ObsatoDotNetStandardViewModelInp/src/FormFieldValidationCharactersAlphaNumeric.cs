using System.Linq;
namespace Obsato.DotNetStandard.ViewModel.Input
{
	/// <summary>
	/// Accepts null, and strings made only of letters or digits in any script. An empty string
	/// passes.
	/// </summary>
	public class FormFieldValidationCharactersAlphaNumeric : FormFieldValidation
	{
		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="T:Obsato.DotNetStandard.ViewModel.Input.FormFieldValidationCharactersAlphaNumeric"/> class.
		/// </summary>
		/// <param name="invalidMessage">Invalid message.</param>
		public FormFieldValidationCharactersAlphaNumeric(string invalidMessage) : base(invalidMessage)
		{
		}
		#endregion 

		#region Protected Methods
		/// <summary>
		/// Performs the input validation, which is specific to this shape of validator;
		/// alpha numeric characters allowed only
		/// </summary>
		/// <returns><c>true</c>, if input validation was performed, <c>false</c> otherwise.</returns>
		/// <param name="formFieldValue">Form field value.</param>
		protected override bool PerformInputValidation(object formFieldValue)
		{
			var mustShowAlert = true;
			if (formFieldValue != null)
			{
				// A non-null value that is not a string always fails this rule.
				mustShowAlert = formFieldValue is string value && value.All(c => char.IsLetterOrDigit(c));
			}
			return mustShowAlert;
		}
		#endregion 
	}
}
