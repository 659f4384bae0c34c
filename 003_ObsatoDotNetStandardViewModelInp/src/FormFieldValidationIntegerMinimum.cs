namespace Obsato.DotNetStandard.ViewModel.Input
{
	/// <summary>
	/// Integer lower bound. Blank, non-string and unparsable values, including ones that overflow
	/// Int32, pass.
	/// </summary>
	public class FormFieldValidationIntegerMinimum : FormFieldValidation
	{
		#region Constants
		private int _minimumValue;
		#endregion

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="T:Obsato.DotNetStandard.ViewModel.Input.FormFieldValidationIntegerMinimum"/> class.
		/// </summary>
		/// <param name="minimumValue">Minimum value.</param>
		/// <param name="message">Message.</param>
		public FormFieldValidationIntegerMinimum(int minimumValue, string message):base(message)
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
					if (int.TryParse (value, out var intValue))
					{
						// For example, with a minimum of 3, "2" fails, while "2.5" passes because
						// int.TryParse rejects it.
						validValue = intValue >= _minimumValue;
					} 
				}

				return validValue;
			}

			return true;
		}
		#endregion 
	}
}
