/*
 * Builds the list of weekdays offered as choices, pairing each day's name with a numeric Id.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace LorvoVio.Model.PurposeAccount
{
    public class WeekDay
    {
        public string Day { get; set; }
        public int Id { get; set; }
    }

    public class WeekDaysList
    {
        private static Dictionary<int, string> _weekDays;
        public List<WeekDay> WeekDays { get; private set; }

        public WeekDaysList()
        {
            // The Ids follow System.DayOfWeek numbering, with Sunday as 0 and Saturday as 6, even
            // though Sunday is added last. Id therefore equals the day's integer value, and Day
            // holds the enum name, such as "Monday".
            _weekDays = new Dictionary<int, string>
            {
                {1, System.DayOfWeek.Monday.ToString()},
                {2, System.DayOfWeek.Tuesday.ToString()},
                {3, System.DayOfWeek.Wednesday.ToString()},
                {4, System.DayOfWeek.Thursday.ToString()},
                {5, System.DayOfWeek.Friday.ToString()},
                {6, System.DayOfWeek.Saturday.ToString()},
                {0, System.DayOfWeek.Sunday.ToString()}
            };
            WeekDays = _weekDays.Select(x => new WeekDay { Id = x.Key, Day = x.Value }).ToList();
        }
    }
}
