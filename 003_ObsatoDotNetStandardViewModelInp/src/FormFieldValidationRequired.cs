namespace Obsato.DotNetStandard.ViewModel.Input
{
	/// <summary>
	/// Fails on null and on blank strings. Any non-string value that is not null passes.
	/// </summary>
	public class FormFieldValidationRequired : FormFieldValidation
	{
		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="T:Obsato.DotNetStandard.ViewModel.Input.FormFieldValidationRequired"/> class.
		/// </summary>
		/// <param name="message">Message.</param>
		public FormFieldValidationRequired(string message) : base(message)
		{
		}
		#endregion

		#region Protected Methods
		/// <summary>
		/// Performs the input validation based on checking the input for "not empty-ness"
		/// and for null nes
		/// </summary>
		/// <returns><c>true</c>, if input validation was performed, <c>false</c> otherwise.</returns>
		/// <param name="formFieldValue">Form field value.</param>
		protected override bool PerformInputValidation(object formFieldValue)
		{
			if (formFieldValue == null)
			{
				return false;
			}
			
			if (formFieldValue is string stringValue)
			{
				// ensure that the formfield has not been filled with remotes or, null characters
				return !string.IsNullOrWhiteSpace(stringValue);
			} 

			return true;
		}
		#endregion 
	}
}
