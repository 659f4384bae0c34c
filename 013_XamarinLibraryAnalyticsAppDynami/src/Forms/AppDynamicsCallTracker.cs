/*
 * Wraps an agent call tracker so that ending a call never throws, because any exception is caught
 * and discarded.
 */
using System;
using AppDynamics.Agent;

namespace Xamarin.Library.Analytics.AppDynamics.Forms
{
	public class AppDynamicsCallTracker : IAppDynamicsCallTracker
	{
		ICallTracker _callTracker;

		internal AppDynamicsCallTracker(ICallTracker callTracker)
		{
			_callTracker = callTracker;
		}

		public void ReportCallEnded()
		{
			try
			{
				_callTracker.ReportCallEnded();
			}
			catch (Exception)
			{

			}
		}
	}
}
