/*
 * One biller entry with strings, four bools and RefLst, an array of BillerReference.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Payment
{
    public class Biller
    {
        public string BilNam { get; set; }
        public string BilId { get; set; }        
        public string Curr { get; set; }
        public string BilTyp { get; set; }
        /// <summary>
        /// The four bools default to false when unset, so an absent value and false look the same.
        /// </summary>
        public bool BilHolRed { get; set; }
        public bool PrFlg { get; set; }
        public string BilHpTxt { get; set; }
        public bool AmtEdtFlg { get; set; }
        public bool BundleFlg { get; set; }
        public BillerReference[] RefLst { get; set; }    
    }
}
