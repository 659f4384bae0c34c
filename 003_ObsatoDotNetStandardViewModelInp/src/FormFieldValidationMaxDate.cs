using System;
namespace Obsato.DotNetStandard.ViewModel.Input
{
	/// <summary>
	/// Compares calendar dates only, so any time on the maximum day passes. Non-DateTime values,
	/// null included, pass.
	/// </summary>
	public class FormFieldValidationMaxDate : FormFieldValidation
	{
		#region Private Fields
		private readonly DateTime _maxDate;
		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="T:Obsato.DotNetStandard.ViewModel.Input.FormFieldValidationMaxDate"/> class.
		/// </summary>
		/// <param name="message">Message.</param>
		/// <param name="maxDate">Max date.</param>
		public FormFieldValidationMaxDate(string message, DateTime maxDate) : base(message)
		{
			_maxDate = maxDate;
		}
		#endregion 	

	    #region Protected Methods
		/// <summary>
		/// Performs the input validation supplied data parameter.
		/// </summary>
		/// <returns><c>true</c>, if input validation was performed, <c>false</c> otherwise.</returns>
		/// <param name="formFieldValue">Form field value.</param>
		protected override bool PerformInputValidation(object formFieldValue)
		{
			if (formFieldValue is DateTime dateValue)
			{
				return dateValue.Date <= _maxDate.Date;
			}

			return true;
		}
		#endregion 
	}
}
