/*
 * Holds a clearing network code and name copied from a gateway record.
 */
using LorvoVio.Model;

namespace LorvoVio.Model
{
    public class ClearingNetworkDetails
    {
        public string NetworkCode { get; private set; }
        public string NetworkName { get; private set; }

        /// <summary>
        /// Fills both values and returns true when a record is given. When it is null, it logs a
        /// gateway data error under responseProperty, returns false and keeps any earlier values.
        /// </summary>
        public bool PopulateFromResponse(string responseProperty, Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.ClearingNetwork clearingNetwork)
        {
            if (clearingNetwork != null)
            {
                NetworkCode = clearingNetwork.NetCde;
                NetworkName = clearingNetwork.NetNam;
                return true;
            }

            StateModel.Logger.LogGatewayDataError(responseProperty, true, "No Clearing network list was returned with beneficiary details");
            return false;
        }
    }
}
