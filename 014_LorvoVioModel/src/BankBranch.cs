/*
 * Holds one bank branch as a read-only model filled from gateway DTOs. Two instance overloads copy
 * from either a gateway branch record or a beneficiary bank record, and each sets a different
 * subset of properties. A static overload maps a whole array and sorts the result by Name. The
 * private setters mean only these methods can fill an instance.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using System;
using System.Collections.Generic;

namespace LorvoVio.Model
{
    public class BankBranch
    {
        public string BankName { get; private set; }

        public string BankCode { get; private set; }

        public string SWIFTCode { get; private set; }

        public string City { get; private set; }

        public string Country { get; private set; }

        public string Name { get; private set; }

        public string Code { get; private set; }

        public string Address { get; private set; }

        public string ClearingCode { get; private set; }

        public string ClearingNetwork { get; private set; }

        /// <summary>
        /// City becomes empty instead of null. Both clearing fields are always reset to empty,
        /// because the gateway branch record has none.
        /// </summary>
        internal void PopulateFromResponse(Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.BankBranch branch)
        {
            BankName = branch.BnkNam;
            SWIFTCode = branch.SwftCde;
            City = branch.Cty ?? String.Empty;
            Country = branch.Cnt;
            BankCode = branch.BnkCde;
            Name = branch.BrnNam;
            Code = branch.BrnCde;
            Address = branch.Add;
            ClearingCode = String.Empty;
            ClearingNetwork = String.Empty;
        }

        /// <summary>
        /// Leaves BankCode, Code and Address untouched, so they stay null on a new instance. City
        /// is not defaulted here and may be null.
        /// </summary>
        internal void PopulateFromResponse(Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.BeneficiaryBankInformation bankInfo)
        {
            SWIFTCode = bankInfo.SwftCde;
            BankName = bankInfo.BnkNam;
            City = bankInfo.City;
            Name = bankInfo.BrnchNam;
            Country = bankInfo.Cntry;
            ClearingCode = bankInfo.ClrCode;
            ClearingNetwork = bankInfo.ClrNetCode;
        }

        /// <summary>
        /// A null or empty array yields an empty list. For example, names "Zeta", null and "Alpha"
        /// come out as null, "Alpha", "Zeta".
        /// </summary>
        internal static List<BankBranch> PopulateFromResponse(Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.BankBranch[] branchesFromGateway)
        {
            var branches = new List<BankBranch>();

            if (!branchesFromGateway.IsNullOrEmpty())
                foreach (var item in branchesFromGateway)
                {
                    var branch = new BankBranch();
                    branch.PopulateFromResponse(item);

                    branches.Add(branch);
                }

            branches.Sort(BankBranchComparer);

            return branches;
        }

        /// <summary>
        /// A null Name sorts before any non-null Name.
        /// </summary>
        private static int BankBranchComparer(BankBranch a, BankBranch b)
        {
            // String.Compare uses the current culture's comparison rules, not ordinal ordering.
            return String.Compare(a.Name, b.Name);
        }
    }
}
