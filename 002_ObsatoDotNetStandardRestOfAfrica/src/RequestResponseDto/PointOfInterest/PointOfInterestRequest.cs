/*
 * Location request whose only constructor takes both coordinates, so no instance can be made
 * without supplying them.
 */
using System.Net.Http;
using Newtonsoft.Json;
using Xamarin.Library.Analytics.AppDynamics;
using Obsato.DotNetStandard.DataTypes.Exceptions;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Json;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Http;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.PointOfInterest
{
	public class PointOfInterestRequest
	{
		public double Lati { get; set; }
		public double Longi { get; set; }

		/// <summary>
		/// The arguments are stored unchanged, with no range check on latitude or longitude.
		/// </summary>
		public PointOfInterestRequest(double latitude, double longitude)
		{
			Lati = latitude;
			Longi = longitude;
		}
	}
}
