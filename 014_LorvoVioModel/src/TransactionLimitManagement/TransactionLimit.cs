/*
 * Turns one transaction type's limit entry into a type id, a name, the full list of limit details
 * and the two details picked out as the per-transaction and daily limits. With no limits in the
 * response, all three limit properties stay null.
 */
using LorvoVio.Model.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using Client = Obsato.DotNetStandard.RestOfAfrica.GatewayClient;

namespace LorvoVio.Model.TransactionLimitManagement
{
    public class TransactionLimit
    {
        public string Type { get; private set; }
        public string Name { get; private set; }
        public List<LimitDetail> Limits { get; private set; }
        public LimitDetail TransactLimit { get; private set; }
        public LimitDetail DailyLimit { get; private set; }

        public void PopulateFromResponse(Client.RequestResponseDto.TransactionLimitManagement.TransactionLimit transactionLimit)
        {
            Type = transactionLimit.TxnId;
            Name = transactionLimit.TxnNm;
            if (!transactionLimit.Limits.IsNullOrEmpty())
            {
                // limitDetails is deferred, so each FirstOrDefault below runs the Select again and
                // builds fresh LimitDetail objects. For each identifier, the first matching detail
                // is the one kept.
                IEnumerable<LimitDetail> limitDetails = transactionLimit.Limits.Select(item =>
                {
                    var limit = new LimitDetail();
                    limit.PopulateFromResponse(item);
                    return limit;
                });

                TransactLimit = limitDetails.FirstOrDefault(x => x.TransactionLimitIdentifier == TransactionLimitIdentifier.LimitMaximumTransaction);
                DailyLimit = limitDetails.FirstOrDefault(x => x.TransactionLimitIdentifier == TransactionLimitIdentifier.LimitDaily);
                Limits = limitDetails.ToListNullSafe();
            }
        }
    }
}
