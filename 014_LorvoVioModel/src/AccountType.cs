namespace LorvoVio.Model
{
    /// <summary>
    /// Account type.
    /// </summary>
    public class AccountType
    {
        /// <summary>
        /// Gets the code.
        /// </summary>
        /// <value>The code.</value>
        public string Code { get; private set; }

        /// <summary>
        /// Gets the value.
        /// </summary>
        /// <value>The value.</value>
        public string Value { get; private set; }

        /// <summary>
        /// Populates from response.
        /// </summary>
        /// <param name="accountType">Account type.</param>
        public void PopulateFromResponse(global::Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.AccountType accountType)
        {
            // Copies the gateway Cde and Val fields unchanged; accountType must not be null.
            Code = accountType.Cde;
            Value = accountType.Val;
        }
    }
}
