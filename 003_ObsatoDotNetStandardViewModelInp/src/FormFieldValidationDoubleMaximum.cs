namespace Obsato.DotNetStandard.ViewModel.Input
{
	/// <summary>
	/// Upper bound checked only on text that parses as a double with the current culture.
	/// Unparsable text passes.
	/// </summary>
	public class FormFieldValidationDoubleMaximum : FormFieldValidation
	{
		#region Constants
		private double _maximumValue;
		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="T:Obsato.DotNetStandard.ViewModel.Input.FormFieldValidationDoubleMaximum"/> class.
		/// </summary>
		/// <param name="maximumValue">Maximum value.</param>
		/// <param name="message">Message.</param>
		public FormFieldValidationDoubleMaximum(double maximumValue, string message):base(message)
		{
			_maximumValue = maximumValue;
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
				var validValue = true;
				if (!string.IsNullOrWhiteSpace(value))
				{
					// If parsing fails the value stays valid, so "abc" passes. Pair this rule with
					// a digits or regex check.
					if (double.TryParse (value, out var inputValue))
					{
						validValue = inputValue <= _maximumValue;	
					} 
				}

				return validValue;
			}

			return true;
		}
		#endregion 
	}
}
