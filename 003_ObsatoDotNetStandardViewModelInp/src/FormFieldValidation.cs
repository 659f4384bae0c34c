namespace Obsato.DotNetStandard.ViewModel.Input
{
	/// <summary>
	/// Base for a single rule. It adds a latch that hides failures until the input has once been
	/// valid or a validation was forced.
	/// </summary>
	public abstract class FormFieldValidation
	{
		#region Private Fields
		/// <summary>
		/// The _must show error message if invalid input.
		/// </summary>
		private bool _mustShowErrorMessageIfInvalidInput;
		#endregion

		#region Protected Methods
		/// <summary>
		/// Performs the input validation.
		/// </summary>
		/// <returns><c>true</c>, if input validation was performed, <c>false</c> otherwise.</returns>
		/// <param name="formFieldValue">Form field value.</param>
		protected abstract bool PerformInputValidation(object formFieldValue);
		#endregion 

		#region ConstructorS
		/// <summary>
		/// Initializes a new instance of the <see cref="T:Obsato.DotNetStandard.ViewModel.Input.FormFieldValidation"/> class.
		/// </summary>
		/// <param name="invalidMessage">Invalid message.</param>
		protected FormFieldValidation(string invalidMessage)
		{
			InvalidMessage = invalidMessage;
		}
		#endregion

		#region Properties
		/// <summary>
		/// Gets the invalid message (read-only).
		/// </summary>
		/// <value>The invalid message.</value>
		public string InvalidMessage { get; }

		/// <summary>
		/// Gets a value indicating whether this instance must display invalid message.
		/// Do not display error message immediately - wait until the user has attempted to enter data
		/// </summary>
		/// <value><c>true</c> if this instance must display invalid message; otherwise, <c>false</c>.</value>
		public bool MustDisplayInvalidMessage
		{
			get;
			protected set;
		}

		/// <summary>
		/// Gets or sets the form field being validated.
		/// </summary>
		/// <value>The form field being validated.</value>
		public FormField FormFieldBeingValidated
		{
			get;
			set;
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Validate the specified input and forceValidation.
		/// </summary>
		/// <returns>The validate.</returns>
		/// <param name="formFieldValue">Form field value.</param>
		/// <param name="forceValidation">If set to <c>true</c> force validation.</param>
		public bool Validate(object formFieldValue, bool forceValidation)
		{
			// Subclasses decide validity. This method only manages when a failure becomes visible.
			var result = PerformInputValidation(formFieldValue);

			if(result || forceValidation)
			{
				// The latch never clears here, only in Reset. Once the input has been valid or
				// forced, every later failure is shown.
				_mustShowErrorMessageIfInvalidInput = true;
			}

			// now decide if we should display a message based on user interaction with the form
			// set that here - intresting valid is that we set the the false state with the error message.
			// hence the need to set this in both the alid and invalid code block.
			if (!result && _mustShowErrorMessageIfInvalidInput)
			{
				// Set in both branches so the flag always reflects the latest result.
				MustDisplayInvalidMessage = true;
			} 
			else
			{
				MustDisplayInvalidMessage = false;
			}

			return result;
		}

		/// <summary>
		/// Detaches the validation from the item being validated.
		/// Not mandatory to implement - used in limted cases.
		/// </summary>
		public virtual void DetachValidation()
		{
		}
		#endregion 

		#region Public Methods
		/// <summary>
		/// Reset this instance.
		/// <remarks>
		/// Note that we only have to reset state flips that occur in Validate() above.
		/// </remarks>
		/// </summary>
		public void Reset()
		{
			// Clears the latch, so the field goes back to hiding errors until the next valid input
			// or forced validation.
			MustDisplayInvalidMessage = false;
			_mustShowErrorMessageIfInvalidInput = false;
		}
		#endregion
	}

}
