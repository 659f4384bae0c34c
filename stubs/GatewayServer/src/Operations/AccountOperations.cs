// Stand-in for the bank's gateway: the customer's accounts (OP0200), as the landing shows them.
namespace GatewayServer.Operations
{
	public static class AccountOperations
	{
		public static void Register(BankGateway gateway)
		{
			gateway.Handle("OP0200", AccountSummaryDetails);
		}

		/// <summary>
		/// The signed-in customer's portfolio as it stands now, in the form the login gives it.
		/// </summary>
		private static Reply AccountSummaryDetails(OperationContext context)
		{
			return Reply.Success(null, LogonOperations.AccountHolder(context.State, context.Customer));
		}
	}
}
