namespace Obsato.DotNetStandard.ViewModel.Input
{
	/// <summary>
	/// Integer upper bound. Text that is not blank, fails int.TryParse or overflows Int32 passes.
	/// </summary>
	public class FormFieldValidationIntegerMaximum : FormFieldValidation
	{
		#region Constants
		private int _maximumValue;
		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="T:Obsato.DotNetStandard.ViewModel.Input.FormFieldValidationIntegerMaximum"/> class.
		/// </summary>
		/// <param name="maximumValue">Maximum value.</param>
		/// <param name="message">Message.</param>
		public FormFieldValidationIntegerMaximum(int maximumValue, string message):base(message)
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
					if (int.TryParse (value, out var intValue))
					{
						// For example, with a maximum of 10, "11" fails and "99999999999" passes,
						// because it overflows and is not parsed.
						validValue = intValue <= _maximumValue;	
					} 
				}

				return validValue;
			}

			return true;
		}
		#endregion 
	}
}
