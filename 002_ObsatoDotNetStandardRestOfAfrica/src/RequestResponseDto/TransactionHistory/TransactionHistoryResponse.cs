/*
 * Response with three lists plus TypSel and BenLbl strings; TxLst holds TransactionList items, not
 * the Transaction class of the authorisation list, and each list is null when its key is absent.
 */
using System.Collections.Generic;
using System.Net.Http;
using Newtonsoft.Json;
using Xamarin.Library.Analytics.AppDynamics;
using Obsato.DotNetStandard.DataTypes.Exceptions;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Json;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Http;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.TransactionHistory
{
    public class TransactionHistoryResponse 
    {
        public List<TransactionTypeList> TxTypLst { get; set; }
        public List<TransactionList> TxLst { get; set; }
        public List<BeneficiaryList> BenLst { get; set; }
        public string TypSel { get; set; }
        public string BenLbl { get; set; }
    }
}
