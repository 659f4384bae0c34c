// Stand-in for the AppDynamics.Agent SDK's agent configuration: it only holds the values set on
// it, since the stand-in agent sends nothing anywhere.
namespace AppDynamics.Agent
{
	/// <summary>
	/// Settings the agent starts with; made by Create from the app key.
	/// </summary>
	public class AgentConfiguration
	{
		public string CollectorURL { get; set; }

		public LoggingLevel LoggingLevel { get; set; }

		public static AgentConfiguration Create(string appKey)
		{
			return new AgentConfiguration();
		}
	}

	public enum LoggingLevel
	{
		ALL
	}
}
