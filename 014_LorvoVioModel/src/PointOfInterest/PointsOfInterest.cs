/*
 * Loads points of interest near a coordinate from the gateway and serves them either whole or
 * filtered to branches or ATMs. GetPointsOfInterest replaces the held list only on a successful,
 * non-empty reply, and then resets the two cached filters. The Branches and Atms getters rebuild
 * those filters on their next use. Before any successful load the list is empty, so every query
 * returns nothing.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.PointOfInterest;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services;

namespace LorvoVio.Model.PointOfInterest
{
    public class PointsOfInterest
    {
        private IEnumerable<PointOfInterest> _pointsOfInterest = new List<PointOfInterest>();
        private IEnumerable<PointOfInterest> _branches;
        private IEnumerable<PointOfInterest> _atms;

        /// <summary>
        /// The filter is built once and cached until GetPointsOfInterest loads new data.
        /// </summary>
        protected IEnumerable<PointOfInterest> Branches
        {
            get
            {
                if (_branches == null)
                {
                    _branches = PointsOfInterestFromType(PointOfInterestType.Branch);
                }

                return _branches;
            }
        }

        protected IEnumerable<PointOfInterest> Atms
        {
            get
            {
                if (_atms == null)
                {
                    _atms = PointsOfInterestFromType(PointOfInterestType.ATM);
                }

                return _atms;
            }
        }

        /// <summary>
        /// Returns false and keeps the earlier points when the call fails or finds none, so
        /// previous results stay available.
        /// </summary>
        public async Task<bool> GetPointsOfInterest(double latitude, double longitude)
        {
            var request = new PointOfInterestRequest(latitude, longitude);

            var response = await StateGatewayClient.DependencyContainer.Resolve<IPointsOfInterest>()
                .RetrievePointsOfInterest(request);

            if (response.IsSuccessful && response.Content.PoiList.Any())
            {
                _pointsOfInterest = PointOfInterest.FromResponse(response.Content.PoiList);
                _branches = null;
                _atms = null;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Reads the type as flags. A value with both the ATM and Branch bits returns the full
        /// list, one with only Branch returns the cached branch filter, and one with only ATM
        /// returns the cached ATM filter.
        /// </summary>
        public IEnumerable<PointOfInterest> GetFilteredPointsOfInterest(PointOfInterestType poiType)
        {
            if (poiType.HasFlag(PointOfInterestType.ATM) && poiType.HasFlag(PointOfInterestType.Branch))
            {
                return _pointsOfInterest;
            }

            if (poiType.HasFlag(PointOfInterestType.Branch))
            {
                return Branches;
            }

            if (poiType.HasFlag(PointOfInterestType.ATM))
            {
                return Atms;
            }

            // When no flag matches, a new empty list is returned rather than null.
            return new List<PointOfInterest>();
        }

        private IEnumerable<PointOfInterest> PointsOfInterestFromType(PointOfInterestType poiType)
        {
            // The query is deferred over the list the field holds now, which is why
            // GetPointsOfInterest drops the cached filters when it loads new points.
            return _pointsOfInterest.Where(x => x.Type == poiType);
        }
    }
}
