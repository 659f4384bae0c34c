/*
 * Holds strings, a ReferenceValue array in RefValLst, and three loosely typed values.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Payment
{
    public class BillerReference
    {
        public string RefLbl { get; set; }        
        public string RefHpTxt { get; set; }
        public ReferenceValue[] RefValLst { get; set; }
        public string Format { get; set; }
        /// <summary>
        /// Length and Required are nullable, so null means unset and is distinct from 0 or false.
        /// </summary>
        public int? Length { get; set; }
        public string RefId { get; set; }
        /// <summary>
        /// RefVal is typed object, so it can hold any value, and callers must check its runtime
        /// type before use.
        /// </summary>
        public object RefVal { get; set; }
        public string RefType { get; set; }
        public bool? Required { get; set; }            
    }
}
