using System;

namespace LorvoVio.Model.PointOfInterest
{
    /// <summary>
    /// PointOfInterestType is the custom structure for the PointOfInterest item.
    /// </summary>
    [Flags]
    public enum PointOfInterestType
    {
        /// <summary>
        /// Flag bits; no member is 0, so the default value matches none of them.
        /// </summary>
        NotAvailable = 1 << 0,


        ATM = 1 << 1,


        /// <summary>
        /// Combine with |, such as ATM | Branch for 6.
        /// </summary>
        Branch = 1 << 2
    }
}
