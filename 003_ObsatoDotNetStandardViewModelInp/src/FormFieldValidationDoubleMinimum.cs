namespace Obsato.DotNetStandard.ViewModel.Input
{
	/// <summary>
	/// Lower bound checked only on text that parses as a double with the current culture. Blank
	/// text passes.
	/// </summary>
	public class FormFieldValidationDoubleMinimum : FormFieldValidation
	{
		#region Constants
		private double _minimumValue;
		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="T:Obsato.DotNetStandard.ViewModel.Input.FormFieldValidationDoubleMinimum"/> class.
		/// </summary>
		/// <param name="minimumValue">Minimum value.</param>
		/// <param name="message">Message.</param>
		public FormFieldValidationDoubleMinimum(double minimumValue, string message):base(message)
		{
			_minimumValue = minimumValue;
		}
		#endregion 

		#region Protected Methods
		/// <summary>
		/// Performs the input validation, which is specific to this shape of validator;
		/// the value being validated must be larger or equal to the specifed minimum value.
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
					// For example, with a minimum of 1.5, "1.4" fails and "x" passes, since a
					// failed parse leaves the value valid.
					if (double.TryParse (value, out var inputValue))
					{
						validValue = inputValue >= _minimumValue;
					} 
				}

				return validValue;
			}

			return true;
		}
		#endregion 
	}
}
