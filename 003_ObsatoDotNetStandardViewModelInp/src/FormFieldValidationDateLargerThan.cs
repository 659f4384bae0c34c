using System;

namespace Obsato.DotNetStandard.ViewModel.Input
{
	/// <summary>
	/// The value must be on or after the date held by another field. A change to that field
	/// re-validates this one.
	/// </summary>
	public class FormFieldValidationDateLargerThan : FormFieldValidation
	{
		#region Private Fields
		private FormField _date;
		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="T:Obsato.DotNetStandard.ViewModel.Input.FormFieldValidationDateLargerThan"/> class.
		/// </summary>
		/// <param name="date">Date.</param>
		/// <param name="message">Message.</param>
		public FormFieldValidationDateLargerThan(FormField date, string message) : base(message)
		{
			_date = date;
			// The handler stays attached until DetachValidation runs, which FormField does on
			// removal or clear.
			_date.PropertyChanged += OnDatePropertyChanged;
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Detaches the validation from the item being validated.
		/// </summary>
		public override void DetachValidation()
		{
			_date.PropertyChanged -= OnDatePropertyChanged;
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
			// has date two been set?
			if (_date.Value != null && formFieldValue != null)
			{
				// Both values must be DateTime or null. Any other type throws
				// InvalidCastException.
				var date = (DateTime)_date.Value;
				var dateTime = (DateTime)formFieldValue;
				// The full DateTime is compared, time of day included, unlike
				// FormFieldValidationMaxDate.
				return date <= dateTime; 
			}
			return true;
		}
		#endregion

		#region Private Methods
		/// <summary>
		/// Raises notify property changed when validation for the edit field is changed.
		/// 
		/// </summary>
		/// <param name="sender">Sender.</param>
		/// <param name="e">E.</param>
		void OnDatePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			// Needs AddValidation to have run first. Any property change on the other field,
			// Prompt included, triggers this.
			FormFieldBeingValidated.ValidateValue(false);
		}
		#endregion 
	}
}
