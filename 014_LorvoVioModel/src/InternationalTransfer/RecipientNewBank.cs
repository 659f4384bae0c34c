namespace LorvoVio.Model.InternationalTransfer
{
    /// <summary>
    /// Bank details entered by user when adding a new recipient
    /// </summary>
    public class RecipientNewBank
    {
        public string Name { get; set; }

        public string Code { get; set; }

        public string BranchName { get; set; }

        public string BranchCode { get; set; }

        public string Address1 { get; set; }

        public string Address2 { get; set; }

        public string Country { get; set; }

        public string SWIFT { get; set; }
    }
}
