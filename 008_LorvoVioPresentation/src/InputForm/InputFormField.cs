using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Obsato.DotNetStandard.ViewModel;
using Obsato.DotNetStandard.ViewModel.Input;
using LorvoVio.Presentation.Resources;
using Xamarin.Forms;

namespace LorvoVio.Presentation.InputForm
{
    /// <summary>
    /// The InputFormField class represents a single field within an input form. The field can either be
    /// a standard field for capturing text or an optionset field that allows the user to select an option
    /// from a list.
    /// </summary>
    public class InputFormField : NotifyPropertyChanged
    {
        private string _prompt;
        private bool _isEnabled;
        private object _value;

        #region Properties

        /// <summary>
        /// The label for the field. This is used as the placeholder in the standard field and will be
        /// displayed as the title for the optionset fields.
        /// </summary>
        /// <value>The label.</value>
        public string Label { get; }

        /// <summary>
        /// A hint about the format of the field. This is displayed in the standard field under the actual input field.
        /// </summary>
        /// <value>The prompt.</value>
        public string Prompt
        {
            get => _prompt;
            set => SetField(ref _prompt, value, nameof(Prompt));
        }

        /// <summary>
        /// A regular expression that constrains the value allowed in the as the user types. Only applied in
        /// standard fields.
        /// </summary>
        /// <value>The reg ex format.</value>
        public string RegExFormat { get; set; }

        /// <summary>
        /// When supplied will be used to constrain the amount of characters the user is allowed to capture in
        /// the standard field.
        /// </summary>
        /// <value>The length.</value>
        public int? Length { get; set; }

        /// <summary>
        /// Set to true to allow the user to view the field. Set to false to hide it.
        /// </summary>
        /// <value><c>true</c> if this instance is visible; otherwise, <c>false</c>.</value>
        public bool IsVisible { get; set; }

        /// <summary>
        /// Set to true to allow the user change the value and false to constrain the field so that the
        /// user can't change the value.
        /// </summary>
        /// <value><c>true</c> if this instance is enabled; otherwise, <c>false</c>.</value>
        public bool IsEnabled
        {
            get => _isEnabled;
            set => SetField(ref _isEnabled, value, nameof(IsEnabled));
        }

        /// <summary>
        /// A message that will be displayed to the user when they don't enter a value for this field and the
        /// field is marked as required.
        /// </summary>
        /// <value>The validation message required.</value>
        public string ValidationMessageRequired { get; set; }

        /// <summary>
        /// A message that will be displayed to the user when the value they have entered dos not match the
        /// regular expression defined in the RegExFormat property.
        /// </summary>
        /// <value>The validation message format.</value>
        public string ValidationMessageFormat { get; set; }

        /// <summary>
        /// A message that will be displayed to the user when the length of the value they typed does not
        /// match the value defined in the Length property.
        /// </summary>
        /// <value>The validation message length.</value>
        public string ValidationMessageLength { get; set; }

        /// <summary>
        /// A list of values to display to the user. Applies only when the field is an optionset field. One of
        /// these will ultimately become the Value property when the user clicks on one of them.
        /// </summary>
        /// <value>The values.</value>
        public List<InputFormFieldValue> Values { get; set; }

        /// <summary>
        /// The value captured in the field. Depending on the field type this will either be a string or an instance of
        /// InputFormFieldValue.
        /// </summary>
        /// <value>The value.</value>
        public object Value
        {
            get => _value;
            set => SetField(ref _value, value, nameof(Value));
        }

        /// <summary>
        /// Place a command here to execute when the user clicks on a button or an image displayed on the right
        /// hand side of the standard field.
        /// </summary>
        /// <value>The right action command.</value>
        public ICommand RightActionCommand { get; set; }

        /// <summary>
        /// The icon displayed on the right hand side of the standard field.
        /// </summary>
        /// <value>The right action icon.</value>
        public string RightActionIcon { get; set; }

        /// <summary>
        /// Applies only to standard fields. Sets the type of keyboard to form that will be displayed to the
        /// user when they capture a value in the field.
        /// </summary>
        /// <value>The keyboard.</value>
        public Keyboard Keyboard { get; set; }

        /// <value>The tag.</value>
        public object Tag { get; }

        /// <summary>
        /// Gets the form field to which the container is attached.
        /// </summary>
        public FormField AttachedFormField { get; private set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="label">Label</param>
        /// <param name="tag">Tag</param>
        /// <param name="inputType">Input type</param>
        /// <param name="isRequired">True if the field is mandatory, otherwise false</param>
        public InputFormField(string label, object tag= null, string inputType = null, bool isRequired = false)
        {
            Label = label;
            // Required fields keep the label as given; optional fields get the localized optional
            // suffix appended, so the assignment above is always overwritten.
            Label = isRequired ? label : label + Resources.Resources.OptionalText;
            Values = new List<InputFormFieldValue>();
            IsVisible = true;
            // The backing field is set directly, so no PropertyChanged event is raised while the
            // object is still being built.
            _isEnabled = true;
            // Only the input type "EMAIL" selects the email keyboard; null or any other value
            // gives the default keyboard.
            SetKeyboard(inputType);
            Tag = tag;
        }

        #endregion

        /// <summary>
        /// Attempt to set the field to the value supplied. The field can only have the value
        /// assigned when the Values property contains 1 or more instances and one of them
        /// matches the value supplied.
        /// </summary>
        /// <param name="value"></param>
        public void SetValue(string value)
        {
            // Matching is an exact, case-sensitive comparison against the option values. If
            // nothing matches, or Values is empty, Value becomes null and the field is cleared.
            Value = Values.FirstOrDefault(v => v.Value == value);
        }

        /// <summary>
        /// Returns the value captured in the field as a string. Regardless whether the
        /// field is a standard field or an optionset field.
        /// </summary>
        /// <returns>Field Value</returns>
        public string GetValue()
        {
            // Optionset fields hold an InputFormFieldValue, so its code is returned rather than
            // ToString, which would give the display label.
            if (Value is InputFormFieldValue field) return field.Value;

            // Standard fields return their text; an unset field returns null.
            return Value?.ToString();
        }

        private void SetKeyboard(string inputType = null)
        {
            if (inputType == "EMAIL")
            {
                Keyboard = Keyboard.Email;
                return;
            }

            Keyboard = Keyboard.Default;
        }

        internal void AttachFormField(FormField formField)
        {
            // A later call replaces the earlier attachment.
            AttachedFormField = formField;            
        }
    }
}
