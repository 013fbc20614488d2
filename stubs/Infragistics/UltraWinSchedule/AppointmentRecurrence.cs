// Stands in for Infragistics.Win.UltraWinSchedule.AppointmentRecurrence and its enumerations: the
// rule of a recurring appointment (every N days, or every N weeks on chosen week days; without an
// end, for a number of occurrences or up to a date), which expands the series into occurrences.
using System;
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinSchedule
{
    public enum RecurrencePatternFrequency
    {
        Daily,
        Weekly
    }

    [Flags]
    public enum RecurrencePatternDaysOfWeek
    {
        None = 0,
        Sunday = 1,
        Monday = 2,
        Tuesday = 4,
        Wednesday = 8,
        Thursday = 16,
        Friday = 32,
        Saturday = 64
    }

    public enum RecurrenceRangeLimit
    {
        NoEndDate,
        MaxOccurrences,
        EndByDate
    }

    public class AppointmentRecurrence
    {
        private RecurrencePatternFrequency patternFrequency;
        private RecurrencePatternDaysOfWeek patternDaysOfWeek;
        private int patternInterval = 1;
        private RecurrenceRangeLimit rangeLimit;
        private int rangeMaxOccurrences;
        private DateTime rangeEndDate;
        internal Appointment owner;

        public RecurrencePatternFrequency PatternFrequency
        {
            get { return patternFrequency; }
            set { patternFrequency = value; Changed(); }
        }

        public RecurrencePatternDaysOfWeek PatternDaysOfWeek
        {
            get { return patternDaysOfWeek; }
            set { patternDaysOfWeek = value; Changed(); }
        }

        public int PatternInterval
        {
            get { return patternInterval; }
            set { patternInterval = value; Changed(); }
        }

        public RecurrenceRangeLimit RangeLimit
        {
            get { return rangeLimit; }
            set { rangeLimit = value; Changed(); }
        }

        public int RangeMaxOccurrences
        {
            get { return rangeMaxOccurrences; }
            set { rangeMaxOccurrences = value; Changed(); }
        }

        public DateTime RangeEndDate
        {
            get { return rangeEndDate; }
            set { rangeEndDate = value; Changed(); }
        }

        private void Changed()
        {
            if (owner != null)
                owner.NotifyChanged();
        }

        /// <summary>
        /// The start times of the occurrences of a series beginning at seriesStart that start in
        /// [from, to). Days are walked from the series' first day, so the occurrence count limit
        /// counts every earlier occurrence.
        /// </summary>
        internal List<DateTime> GetOccurrenceStarts(DateTime seriesStart, DateTime from, DateTime to)
        {
            List<DateTime> starts = new List<DateTime>();
            int interval = Math.Max(1, patternInterval);
            DateTime firstDay = seriesStart.Date;
            DateTime firstSunday = firstDay.AddDays(-(int)firstDay.DayOfWeek);
            int count = 0;
            for (DateTime day = firstDay; day + seriesStart.TimeOfDay < to; day = day.AddDays(1))
            {
                bool occurs;
                if (patternFrequency == RecurrencePatternFrequency.Daily)
                {
                    occurs = (day - firstDay).Days % interval == 0;
                }
                else
                {
                    int week = (day - firstSunday).Days / 7;
                    RecurrencePatternDaysOfWeek dayFlag = (RecurrencePatternDaysOfWeek)(1 << (int)day.DayOfWeek);
                    occurs = week % interval == 0 && (patternDaysOfWeek & dayFlag) != 0;
                }
                if (!occurs)
                    continue;
                if (rangeLimit == RecurrenceRangeLimit.MaxOccurrences && count >= rangeMaxOccurrences)
                    break;
                if (rangeLimit == RecurrenceRangeLimit.EndByDate && day > rangeEndDate.Date)
                    break;
                count++;
                DateTime start = day + seriesStart.TimeOfDay;
                if (start >= from)
                    starts.Add(start);
            }
            return starts;
        }
    }
}
