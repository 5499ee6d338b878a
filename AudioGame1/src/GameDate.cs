using System;

namespace AudioGame1
{
    /// <summary>
    /// A day on the game's calendar: twenty days to a month and five months (Months) to a year.
    /// It is a value type, so a copy taken from Calendar.Today can be changed without touching the
    /// calendar.
    /// </summary>
    [Serializable]
    public struct GameDate
    {
        const int DaysPerMonth = 20;
        const int MonthsPerYear = 5;

        int day;
        Months month;
        int year;

        public GameDate(int Day, Months Month, int Year)
        {
            day = Day;
            month = Month;
            year = Year;
        }

        public int Day
        {
            get { return day; }
            set { day = value; }
        }

        public Months Month
        {
            get { return month; }
            set { month = value; }
        }

        public int Year
        {
            get { return year; }
            set { year = value; }
        }

        /// <summary>
        /// Days counted from day 1 of the first month of year 0.
        /// </summary>
        int TotalDays
        {
            get { return (year * MonthsPerYear + (int)month) * DaysPerMonth + (day - 1); }
        }

        /// <summary>
        /// Whole years from this date (a birthday) to Calendar.Today.
        /// </summary>
        public int Age()
        {
            GameDate today = Calendar.Today;
            int age = today.year - year;
            if ((int)today.month < (int)month || (today.month == month && today.day < day))
                age--;
            return age;
        }

        /// <summary>
        /// Describes the time from this date to the later one, for example "1 year, 2 months and 3
        /// days". An end date before this one is measured the other way round.
        /// </summary>
        public string TimeElapsed(GameDate end)
        {
            int elapsed = Math.Abs(end.TotalDays - TotalDays);
            if (elapsed == 0)
                return "less than a day";

            int years = elapsed / (DaysPerMonth * MonthsPerYear);
            int months = (elapsed / DaysPerMonth) % MonthsPerYear;
            int days = elapsed % DaysPerMonth;

            var parts = new System.Collections.Generic.List<string>();
            if (years > 0) parts.Add(years + (years == 1 ? " year" : " years"));
            if (months > 0) parts.Add(months + (months == 1 ? " month" : " months"));
            if (days > 0) parts.Add(days + (days == 1 ? " day" : " days"));

            if (parts.Count == 1)
                return parts[0];
            return string.Join(", ", parts.GetRange(0, parts.Count - 1).ToArray()) + " and " + parts[parts.Count - 1];
        }
    }
}
