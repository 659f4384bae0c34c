/*
 * Immutable request for an approval action, filled only through its constructor.
 */
using System;
using System.Net.Http;
using Newtonsoft.Json;
using Xamarin.Library.Analytics.AppDynamics;
using Obsato.DotNetStandard.DataTypes.Exceptions;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Json;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Http;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.TransactionAuthorisation
{
    public class TransactionAuthorisationActionRequest
    {
        public string TxnRefNo { get; }
        public string Action { get; }

       public string Popup {get;}

        public string Remarks { get; }

        /// <summary>
        /// Popup becomes the text yes or no from showPopup, so new
        /// TransactionAuthorisationActionRequest(r, a) sends Remarks as an empty string and Popup
        /// as no; getter-only properties still serialize.
        /// </summary>
        public TransactionAuthorisationActionRequest(string txnRef, string action, string note = "", bool showPopup = false)
        {
            TxnRefNo = txnRef;
            Action = action;
            Popup = showPopup ? "yes" : "no";
            Remarks = note;
        }
    }
}
