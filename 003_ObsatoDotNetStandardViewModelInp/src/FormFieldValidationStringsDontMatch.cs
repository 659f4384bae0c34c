using System;
namespace Obsato.DotNetStandard.ViewModel.Input
{
	/// <summary>
	/// Passes only when the other field has a non-blank string value that equals this value.
	/// </summary>
	public class FormFieldValidationStringsDontMatch : FormFieldValidation
	{
		#region Private Fields
		private readonly FormField _otherFormField;
		#endregion

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="T:Obsato.DotNetStandard.ViewModel.Input.FormFieldValidationStringsDontMatch"/> class.
		/// </summary>
		/// <param name="otherFormField">Other form field.</param>
		/// <param name="message">Message.</param>
		public FormFieldValidationStringsDontMatch(FormField otherFormField, string message) : base(message)
		{
			_otherFormField = otherFormField;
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
			bool hasValue()
			{
				return _otherFormField != null && !string.IsNullOrWhiteSpace(_otherFormField.GetValueAsString ());
			}

			bool valuesMatch()
			{
				// Equals(object) fails for a non-string value, and the comparison is ordinal and
				// case-sensitive.
				return _otherFormField.GetValueAsString ().Equals (formFieldValue);
			}

			return hasValue () && valuesMatch ();
		}
		#endregion 
	}
}
