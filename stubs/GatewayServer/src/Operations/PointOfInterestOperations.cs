// Stand-in for the bank's gateway: the branches and ATMs near the phone (OP0800, on the
// geolocation environment's path), which the app asks for before login too.
using System;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace GatewayServer.Operations
{
	public static class PointOfInterestOperations
	{
		/// <summary>
		/// How far from the phone a branch or ATM is listed.
		/// </summary>
		public const double NearbyKilometres = 50;

		private const double EarthRadiusKilometres = 6371;

		public static void Register(BankGateway gateway)
		{
			gateway.Handle("OP0800", GetPointsOfInterest, requiresLogin: false);
		}

		/// <summary>
		/// The branches and ATMs within NearbyKilometres of lati, longi, nearest first; none near
		/// gives an empty list. A position that does not read as one is refused.
		/// </summary>
		private static Reply GetPointsOfInterest(OperationContext context)
		{
			if (!double.TryParse(context["lati"], NumberStyles.Float, CultureInfo.InvariantCulture, out var latitude)
			    || !double.TryParse(context["longi"], NumberStyles.Float, CultureInfo.InvariantCulture, out var longitude))
			{
				return Reply.Error("BMB0800", "Your location could not be read. Please try again.");
			}

			var nearby = context.State.PointsOfInterest
				.Select(place => (Place: place, Distance: Kilometres(latitude, longitude, place.Latitude, place.Longitude)))
				.Where(item => item.Distance <= NearbyKilometres)
				.OrderBy(item => item.Distance)
				.Select(item => new JObject
				{
					["id"] = item.Place.Id,
					["typ"] = item.Place.Type,
					["nam"] = item.Place.Name,
					["add"] = item.Place.Address,
					["phNo"] = item.Place.Phone,
					["serv"] = new JArray(item.Place.Services),
					["openHrs"] = JObject.FromObject(item.Place.OpeningHours),
					["lati"] = item.Place.Latitude,
					["longi"] = item.Place.Longitude
				});
			return Reply.Success(null, new JObject { ["imgUrlPrefix"] = "", ["poiList"] = new JArray(nearby) });
		}

		/// <summary>
		/// The great-circle distance between two positions (haversine).
		/// </summary>
		private static double Kilometres(double latitude1, double longitude1, double latitude2, double longitude2)
		{
			double Radians(double degrees) => degrees * Math.PI / 180;
			var a = Math.Pow(Math.Sin(Radians(latitude2 - latitude1) / 2), 2)
			        + Math.Cos(Radians(latitude1)) * Math.Cos(Radians(latitude2)) * Math.Pow(Math.Sin(Radians(longitude2 - longitude1) / 2), 2);
			return 2 * EarthRadiusKilometres * Math.Asin(Math.Sqrt(a));
		}
	}
}
