using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;

namespace Obsato.DotNetStandard.ViewModel.Input
{
	/// <summary>
	/// Holds a set of fields and keeps IsValid equal to "every field valid", re-evaluated whenever
	/// any field's IsValid changes. FormValid fires each time the form moves from invalid to valid.
	/// </summary>
	public class Form : NotifyPropertyChanged
	{
		#region Private Fields
		/// <summary>
		/// The _fields.
		/// </summary>
		private readonly List<FormField> _fields;
		
		/// <summary>
		/// The _is valid.
		/// </summary>
		private bool _isValid;
		#endregion

		#region Properties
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
				// FormValid fires only on a real change to true, so setting true while already
				// valid raises nothing.
				if (SetField(ref _isValid, value) && _isValid)
				{
					FormValid?.Invoke(this, EventArgs.Empty);
				}
			}
		}
		#endregion

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="T:Obsato.DotNetStandard.ViewModel.Input.Form"/> class.
		/// </summary>
		public Form()
		{
			_fields = new List<FormField>();
			// Starts valid, so an empty form reports valid. _isValid is already false here, so
			// this first assignment does raise FormValid, though no handler can be attached yet.
			IsValid = true;
		}
		#endregion
		
		#region Events
		/// <summary>
		/// Occurs when form valid.
		/// </summary>
		public event EventHandler FormValid;
		#endregion
		
		#region Public Methods
		/// <summary>
		/// Reset this instance.
		/// </summary>
		public void Reset()
		{
			IsValid = true;
			// IsValid is set before the fields reset. Each field going back to valid then re-runs
			// the TrueForAll check, which stays true.
			_fields.ForEach(field => field.Reset());
		}

		/// <summary>
		/// Clears the fields.
		/// </summary>
		public void ClearFields()
		{
			// Handlers stay subscribed to the removed fields, and IsValid is not recomputed, so a
			// field cleared here can still change the form's IsValid.
			_fields.Clear();
		}

		/// <summary>
		/// Adds the field.
		/// </summary>
		/// <param name="formField">Field.</param>
		/// <param name="validateWhenAddingField">If set to <c>true</c> validate when adding field.
		/// This performs a single field validation if there are no invalid fields in the form</param>
		public void AddField(FormField formField, bool validateWhenAddingField = false)
		{
			_fields.Add(formField);
			// The subscription keeps the form in step with later field changes. Adding the same
			// field twice subscribes twice.
			formField.PropertyChanged += OnFormFieldPropertyChanged;

			if (validateWhenAddingField)
			{
				// With false, the check stops at the first invalid field, so fields after it are
				// not re-validated.
				DetermineIfFormIsValid(false);
			}

		}
		
		/// <summary>
		/// Removes the field from list.
		/// </summary>
		/// <param name="field">Field.</param>
		public void RemoveField(FormField field)
		{
			if (_fields.Remove(field))
			{
				field.PropertyChanged -= OnFormFieldPropertyChanged;
				DetermineIfFormIsValid(false);
			}
		}

		/// <summary>
		/// Validate the form fields
		/// </summary>
		/// <param name="invalidMessage">Invalid message.</param>
		public void Validate(out string invalidMessage)
		{
			var allInvalidMessages = new StringBuilder();
			var isValid = true;
			foreach(var field in _fields)
			{
				// Forced validation shows messages even on untouched fields, because Validate sets
				// the "show error" latch in each validation.
				field.ValidateValue(true);
				if (!field.IsValid)
				{
					if (allInvalidMessages.Length > 0)
					{
						// Prompts are joined with single spaces. For example, prompts "Name
						// required" and "Too short" give "Name required Too short". An empty
						// result means no field failed.
						allInvalidMessages.Append(' ');
					}
					allInvalidMessages.Append(field.Prompt);
					isValid = false;
				}
			}

			invalidMessage = allInvalidMessages.ToString();
			IsValid = isValid;
		}
		#endregion 

		#region Private Methods

		/// <summary>
		/// Raises notify property changed when validation for the edit field is changed.
		/// Will trigger property changed messge when _all_ the fields are valid
		/// </summary>
		/// <param name="sender">Sender.</param>
		/// <param name="arguments">Arguments.</param>
		void OnFormFieldPropertyChanged(object sender, PropertyChangedEventArgs arguments)
		{
			if (arguments.PropertyName == nameof(FormField.IsValid))
			{
				// Runs after every individual field change, so IsValid can flip several times
				// during a single Validate pass.
				IsValid = _fields.TrueForAll(field => field.IsValid);
			}

		}

		/// <summary>
		/// Determines the if fields are all valid. 
		/// If any one field is invalid we'll return false
		/// This will force field invalid states to be re-aligned.
		/// </summary>
		/// <param name="validateAllFields">If set to <c>true</c> validate all fields even if the form is invalid.</param>
		void DetermineIfFormIsValid(bool validateAllFields)
		{
			var isFormValid = true;
			foreach (var field in _fields)
			{
				// Each field is forced to validate before its IsValid is read, so an untouched
				// field can show its error here.
				field.ValidateValue(true);
				if (!field.IsValid)
				{
					isFormValid = false;
					if (!validateAllFields)
					{
						break;
					}
				}
			}
			IsValid = isFormValid;
		}
		#endregion 
		
	}
}
