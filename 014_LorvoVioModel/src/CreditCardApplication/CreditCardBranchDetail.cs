using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;

namespace LorvoVio.Model.CreditCardApplication
{
    /// <summary>
    /// Represents a branch class
    /// </summary>
    public class CreditCardBranchDetail
    {
        /// <summary>
        /// The key is parsed with Convert.ToInt32, so null gives 0 and non-numeric text throws.
        /// </summary>
        internal void PopulateFromResponse(KeyValueDto branch)
        {
            BranchCode = System.Convert.ToInt32(branch.Key);
            BranchName = branch.Val;
        }

        /// <summary>
        /// Gets the branch code.
        /// </summary>
        public int BranchCode { get; private set; }

        /// <summary>
        /// Gets the branch name
        /// </summary>
        public string BranchName { get; private set; }
    }
}
