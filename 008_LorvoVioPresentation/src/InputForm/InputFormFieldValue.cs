namespace LorvoVio.Presentation.InputForm
{
    /// <summary>
    /// The InputFormFieldValue class represents instances that are assigned to the
    /// Values property of an instance of the InputFormField class.
    /// </summary>
    public class InputFormFieldValue
    {
        /// <summary>
        ///  The label to display to the user in an optionset.
        /// </summary>
        /// <value>The label.</value>
        public string Label { get; }

        /// <summary>
        /// The value to assign to the Value property of the InputFormField.
        /// </summary>
        /// <value>The value.</value>
        public string Value { get; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="label"></param>
        /// <param name="value"></param>
        public InputFormFieldValue(string label, string value)
        {
            Label = label;
            Value = value;
        }

        public override string ToString()
        {
            // Returning the label lets pickers and bindings display the option text without a
            // converter.
            return Label;
        }
    }
}
