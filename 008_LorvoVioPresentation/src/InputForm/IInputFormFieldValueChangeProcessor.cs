namespace LorvoVio.Presentation.InputForm
{
    /// <summary>
    /// Reacts when the value of a field in the collection changes, e.g. by filling in another field.
    /// </summary>
    public interface IInputFormFieldValueChangeProcessor
    {
        void ProcessValueChanged(InputFormFieldCollection fieldCollection, InputFormField updatedField);
    }
}
