/*
 * Turns gateway point-of-interest records into model objects, mapping the type text to an enum and
 * copying the other fields unchanged. The list overload maps each record through the single-record
 * factory and then drops every result whose type is NotAvailable. All setters are private, so only
 * the factories fill an instance; one made with new keeps default values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.PointOfInterest;

namespace LorvoVio.Model.PointOfInterest
{
    public class PointOfInterest
    {
        public PointOfInterestType Type { get; private set; }
        public string Name { get; private set; }
        public string Address { get; private set; }
        public string Phone { get; private set; }
        public string Fax { get; private set; }
        public string CustHelp { get; private set; }
        public string ImgFileNam { get; private set; }
        public IEnumerable<string> Services { get; private set; }
        public IDictionary<string, string> OpenHours { get; private set; }
        public int Id { get; private set; }
        public double Latitude { get; private set; }
        public double Longitude { get; private set; }

        public static PointOfInterest FromResponse(Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.PointOfInterest.PointOfInterest response)
        {
            var pointOfInterest = new PointOfInterest();
            pointOfInterest.PopulateFromResponse(response);
            return pointOfInterest;
        }

        /// <summary>
        /// Filtering happens after mapping. For example, records typed "ATM", "Kiosk" and "branch"
        /// give two results, because "Kiosk" maps to NotAvailable. A null input sequence throws
        /// from Select.
        /// </summary>
        public static List<PointOfInterest> FromResponse(IEnumerable<Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.PointOfInterest.PointOfInterest> response)
        {
            return response.Select(FromResponse).Where(s => s.Type != PointOfInterestType.NotAvailable)
                .ToList();
        }
        
        private void PopulateFromResponse(Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.PointOfInterest.PointOfInterest response)
        {
            // A null record leaves every property at its default instead of throwing.
            if (response == null)
            {
                return;
            }

            Type = PointOfInterestTypeFromString(response.Typ);
            Name = response.Nam;
            Address = response.Add;
            Phone = response.PhNo;
            Fax = response.Fax;
            CustHelp = response.CustHelp;
            ImgFileNam = response.ImgFileNam;
            Services = response.Serv;
            OpenHours = response.OpenHrs;
            Id = response.Id;
            Latitude = response.Lati;
            Longitude = response.Longi;
        }

        /// <summary>
        /// Matching ignores case, so "atm" or "Branch" also match. Null, empty or any other text
        /// gives NotAvailable.
        /// </summary>
        private static PointOfInterestType PointOfInterestTypeFromString(string poi)
        {
            if ("ATM".Equals(poi, StringComparison.OrdinalIgnoreCase))
            {
                return PointOfInterestType.ATM;
            }

            if ("BRANCH".Equals(poi, StringComparison.OrdinalIgnoreCase))
            {
                return PointOfInterestType.Branch;
            }

            return PointOfInterestType.NotAvailable;

        }
    }
}
