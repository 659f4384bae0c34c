using System;
using LorvoVio.Model.PurposeAccount;
using Obsato.DotNetStandard.DataTypes;

namespace LorvoVio.ViewModel.ViewModels.PurposeAccount.Form
{
    /// <summary>
    /// The contributions that save a goal's amount by its target date: each on the debit day from
    /// the next one on (today included), a day past the end of a month falling on its last day.
    /// Each contribution is the amount shared out over them, rounded up to the cent; a target
    /// date before the first contribution leaves that one contribution.
    /// </summary>
    public class InstallmentPlan
    {
        public DateTime NextInstallmentDate { get; private set; }
        public int NumberOfDebits { get; private set; }
        public Money InstallmentAmount { get; private set; }

        /// <summary>
        /// debitDay is the day of the month (1 to 31) of a monthly plan, and the day of the week
        /// (0 Sunday to 6 Saturday, as WeekDay.Id) of a weekly one.
        /// </summary>
        public static InstallmentPlan Create(Money goalAmount, DateTime targetDate, InstallmentFrequencyType frequency, int debitDay, DateTime today)
        {
            DateTime first;
            if (frequency == InstallmentFrequencyType.Weekly)
            {
                first = today.AddDays((debitDay - (int)today.DayOfWeek + 7) % 7);
            }
            else
            {
                first = DayOfMonth(today, debitDay);
                if (first < today)
                {
                    first = DayOfMonth(today.AddMonths(1), debitDay);
                }
            }

            int numberOfDebits = 0;
            for (var date = first; date <= targetDate.Date; date = frequency == InstallmentFrequencyType.Weekly ? date.AddDays(7) : DayOfMonth(date.AddMonths(1), debitDay))
            {
                numberOfDebits++;
            }

            numberOfDebits = Math.Max(1, numberOfDebits);
            return new InstallmentPlan
            {
                NextInstallmentDate = first,
                NumberOfDebits = numberOfDebits,
                InstallmentAmount = new Money(goalAmount.Code, Math.Ceiling(goalAmount.Amount * 100 / numberOfDebits) / 100)
            };
        }

        private static DateTime DayOfMonth(DateTime month, int day)
        {
            return new DateTime(month.Year, month.Month, Math.Min(day, DateTime.DaysInMonth(month.Year, month.Month)));
        }
    }
}
