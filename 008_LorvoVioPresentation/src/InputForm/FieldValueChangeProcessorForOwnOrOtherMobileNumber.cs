namespace LorvoVio.Presentation.InputForm
{
    /// <summary>
    /// Handles the own/other choice before a mobile number field: choosing own fills in the
    /// user's own number and locks the field; choosing other clears the own number again and
    /// lets the user type one.
    /// </summary>
    public class FieldValueChangeProcessorForOwnOrOtherMobileNumber : IInputFormFieldValueChangeProcessor
    {
        private readonly string _ownNumber;

        public FieldValueChangeProcessorForOwnOrOtherMobileNumber(string ownNumber)
        {
            _ownNumber = ownNumber;
        }

        public virtual void ProcessValueChanged(InputFormFieldCollection fieldCollection, InputFormField updatedField)
        {
            if (fieldCollection.GetFieldIndex(updatedField) != fieldCollection.GetOwnOtherSelectionFieldIndex())
            {
                return;
            }

            var mobileNumberField = fieldCollection.GetMobileNumberField();
            if (mobileNumberField == null)
            {
                return;
            }

            if (updatedField.GetValue() == InputFormFieldCollection.OwnOtherMobileNumberSelectionOwnValue)
            {
                mobileNumberField.Value = _ownNumber;
                mobileNumberField.IsEnabled = false;
            }
            else
            {
                // A number the user typed before stays; only the own number is taken out.
                if (mobileNumberField.GetValue() == _ownNumber)
                {
                    mobileNumberField.Value = null;
                }
                mobileNumberField.IsEnabled = true;
            }
        }
    }
}
