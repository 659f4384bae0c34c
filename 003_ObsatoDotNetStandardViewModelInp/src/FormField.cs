using System.Collections.Generic;

namespace Obsato.DotNetStandard.ViewModel.Input
{
	/// <summary>
	/// One input with a label and value. Its prompt is replaced by the first displayable invalid
	/// message while in error and restored afterwards.
	/// </summary>
	public class FormField : NotifyPropertyChanged 
	{
		#region Private Fields
		private string _label;
		private object _value;
		private string _prompt;
		private bool _isValid;
		private bool _isEnabled;
		private readonly List <FormFieldValidation> _validations;
		private bool _isInErrorState;
		private string _originalPrompt;
		#endregion

		#region Properties
		/// <summary>
		/// Gets or sets the Field label.
		/// </summary>
		/// <value>The label.</value>
		public string Label
		{
			get
			{
				return _label;
			}
			set
			{
				SetField(ref _label, value);
			}
		}

		/// <summary>
		/// Gets or sets the field value.
		/// </summary>
		/// <value>The value.</value>
		public object Value
		{
			get
			{
				return _value;
			}
			set
			{
				// Equals compares by value, so assigning an equal value neither validates nor
				// notifies.
				if (!Equals(_value, value))
				{
					_value = value;
					// Validation runs before Value notifies, so listeners see IsValid and Prompt
					// already updated.
					ValidateValue(false);
					RaisePropertyChanged (nameof (Value));
				}
			}
		}

		/// <summary>
		/// Gets or sets the prompt.
		/// </summary>
		/// <value>The prompt.</value>
		public string Prompt
		{
			get
			{
				return _prompt;
			}
			set
			{
				SetField (ref _prompt, value);
				// Only a prompt set while valid is remembered as the original, so an error message
				// does not overwrite it.
				if (IsValid)
				{
					_originalPrompt = _prompt;
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether this instance is valid.
		/// </summary>
		/// <value><c>true</c> if this instance is valid; otherwise, <c>false</c>.</value>
		public bool IsValid
		{
			get
			{
				return _isValid;
			}
			set
			{
				SetField(ref _isValid, value);
			}	
		}

		/// <summary>
		/// Gets or sets a value indicating whether this instance is enabled.
		/// </summary>
		/// <value><c>true</c> if this instance is enabled; otherwise, <c>false</c>.</value>
		public bool IsEnabled
		{
			get
			{
				return _isEnabled;
			}
			set
			{
				if (SetField (ref _isEnabled, value))
				{
					// Enabling or disabling forces validation. A disabled field always counts as
					// valid with its original prompt.
					ValidateValue(true);
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether [validate new value].
		/// </summary>
		/// <value><c>true</c> if [validate new value]; otherwise, <c>false</c>.</value>
		public bool ValidateOnValueChanged
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the tag.
		/// </summary>
		/// <value>The tag.</value>
		public object Tag
		{
			get;
			set;
		}
		#endregion

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="T:Obsato.DotNetStandard.ViewModel.Input.FormField"/> class.
		/// </summary>
		/// <param name="label">Label.</param>
		/// <param name="value">Value.</param>
		/// <param name="prompt">Prompt.</param>
		public FormField(string label="", object value = null, string prompt="")
		{
			Label = label;
			_value = value;
			// The backing fields are set directly, so construction neither validates nor notifies.
			_originalPrompt = _prompt = prompt;
			_validations = new List <FormFieldValidation>();
			ValidateOnValueChanged = true;
			IsValid = true;
			_isEnabled = true;
		}
		#endregion
		
		#region Public Methods
		/// <summary>
		/// Reset this instance.
		/// </summary>
		public void Reset()
		{
			IsValid = true;
			_isInErrorState = false;
			// Runs after IsValid is true so that Prompt's setter keeps _originalPrompt.
			Prompt = _originalPrompt;
			_validations.ForEach(validation => validation.Reset());
		}

		/// <summary>
		/// Adds the validation.
		/// </summary>
		/// <param name="validation">Validation.</param>
		public void AddValidation(FormFieldValidation validation)
		{
			// Validations that watch other fields call back through this reference, so it must be
			// set before they fire.
			validation.FormFieldBeingValidated = this;
			_validations.Add(validation);
		}

		/// <summary>
		/// Removes the validation from the validation list.
		/// </summary>
		/// <param name="validation">Validation.</param>
		public void RemoveValidation(FormFieldValidation validation)
		{
			// Detaching first removes handlers on other fields that would otherwise call
			// ValidateValue on a null field.
			validation.DetachValidation();
			validation.FormFieldBeingValidated = null;
			_validations.Remove(validation);
		}

		/// <summary>
		/// Clears all validations in the validation list.
		/// </summary>
		public void ClearValidations()
		{
			_validations.ForEach(validation =>
			{
				validation.DetachValidation();
				validation.FormFieldBeingValidated = null;
			});
			_validations.Clear();
		}

		/// <summary>
		/// Validates the value of the edit field.
		/// </summary>
		/// <param name="forceValidation">If set to <c>true</c> force validation even when ValidateOnValueChanged is false.</param>
		public void ValidateValue(bool forceValidation)
		{
			if (IsEnabled)
			{
				if (_validations.Count > 0)
				{
					var formFieldIsValid = true;
					var mustDisplayInvalidMessage = false;
					string invalidMessage = string.Empty;

					// iterate throught all field validation
					foreach (var validation in _validations)
					{
						// take the "False only" - we'll test for "True" later on
						formFieldIsValid &= validation.Validate(Value, forceValidation);
						if (!mustDisplayInvalidMessage && !formFieldIsValid)
						{
							// this will render the form invalid and trigget the error message
							if (validation.MustDisplayInvalidMessage)
							{
								invalidMessage = validation.InvalidMessage;
								mustDisplayInvalidMessage = true;
							}
						}
					}

					// The error state changes only when forced, already in error, or
					// ValidateOnValueChanged is set. Otherwise a new error is hidden until a
					// forced validation, though an existing one can still clear.
					if ((_isInErrorState || ValidateOnValueChanged) | forceValidation)
					{
						_isInErrorState = mustDisplayInvalidMessage;
					}

					// IsValid follows the displayed error state, not formFieldIsValid, so a
					// failing rule whose message is not yet shown still leaves the field valid.
					if (_isInErrorState)
					{
						IsValid = false;
						Prompt = invalidMessage;
					}
					else
					{
						IsValid = true;
						Prompt = _originalPrompt;
					}
				}
				else
				{
					_isInErrorState = false;
					IsValid = true;
					Prompt = _originalPrompt;
				}
			}
			else
			{
				IsValid = true;
				Prompt = _originalPrompt;
			}

		}

		/// <summary>
		/// Sets the value safe - raise notify property only (do not force new validation of form field)
		/// This is a tricky situation where we want a null value rather than an empty string when field is empty
		/// when that value arises via the UI - where this is a C# object coming from an Xamarin Entry control
		/// but where we want to display no prompt and field is valid for specific herustics within the app.
		/// To raise value changed without ValidateValue (and raising a new invalid message) we'll call this method
		/// </summary>
		/// <param name="value">Value.</param>
		public void SetValueSafe(object value)
		{
			// Goes through SetField, so it notifies without validating and leaves IsValid and
			// Prompt unchanged.
			SetField (ref _value, value, nameof (Value));
		}

		/// <summary>
		/// Gets the value as string.
		/// </summary>
		/// <returns>The value as string.</returns>
		public string GetValueAsString()
		{
			return Value?.ToString();
		}
		#endregion 
	}
}
