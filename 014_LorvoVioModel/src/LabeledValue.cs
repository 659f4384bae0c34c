namespace LorvoVio.Model
{
    /// <summary>
    /// A value with the label it is shown under.
    /// </summary>
    public class LabeledValue
    {
        public string Label { get; set; }

        public string Value { get; set; }
    }
}
