namespace Xamarin.Library.Analytics.AppDynamics
{
	/// <summary>
	/// A call being timed since IAppDynamics.LogBeginCall.
	/// </summary>
	public interface IAppDynamicsCallTracker
	{
		void ReportCallEnded();
	}
}
