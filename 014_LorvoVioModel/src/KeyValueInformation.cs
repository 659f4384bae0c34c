namespace LorvoVio.Model
{
    /// <summary>
    /// A gateway option: the key sent back to the gateway and the text shown for it.
    /// </summary>
    public class KeyValueInformation
    {
        public string Key { get; set; }

        public string Value { get; set; }
    }
}
