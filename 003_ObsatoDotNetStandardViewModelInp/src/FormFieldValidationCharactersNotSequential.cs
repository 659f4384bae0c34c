using System;
namespace Obsato.DotNetStandard.ViewModel.Input
{
	/// <summary>
	/// Rejects any run of three characters whose codes step by exactly one in the same or opposite
	/// direction.
	/// </summary>
	public class FormFieldValidationCharactersNotSequential : FormFieldValidation
	{
		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="T:Obsato.DotNetStandard.ViewModel.Input.FormFieldValidationCharactersNotSequential"/> class.
		/// </summary>
		/// <param name="message">Message.</param>
		public FormFieldValidationCharactersNotSequential(string message) : base(message)
		{
		}
		#endregion 

		#region Protected Methods
		/// <summary>
		/// Performs the input validation, which is specific to this shape of validator;
		/// the string being validated must contain no sequential charactersalphas.
		/// </summary>
		/// <returns><c>true</c>, if input validation was performed, <c>false</c> otherwise.</returns>
		/// <param name="formFieldValue">Form field value.</param>
		protected override bool PerformInputValidation(object formFieldValue)
		{
			//international character points
			if (formFieldValue is string value)
			{
				// Strings shorter than three characters never enter the loop and pass.
				for (var i = 0; i < value.Length - 2; i++)
				{
					var currentChar = value[i];
					var nextChar = value[i + 1];
					var nextNextChar = value[i + 2];

					// Each step is checked separately, so "121" also fails, since its codes go up
					// then down by one.
					if (Math.Abs (currentChar - nextChar) == 1 && Math.Abs (nextChar - nextNextChar) == 1)
					{
						return false;
					}
				}
				return true;
			}

			return true;
		}
		#endregion 
	}
}
