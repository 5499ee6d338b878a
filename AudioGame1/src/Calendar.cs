namespace AudioGame1
{
    internal static class Calendar
    {
        static int year;
        static Months month;
        static int day;
        /// <summary>
        /// The calendar starts at year 0, month FrostCrow, day 1.
        /// </summary>
        static Calendar()
        {
            year = 0;
            month = Months.FrostCrow;
            day = 01;
        }

        /// <summary>
        /// The fields are assigned directly, so a day above 20 is stored as given and does not
        /// advance the month.
        /// </summary>
        public static void SetDate(GameDate date)
        {
            year = date.Year;
            month = date.Month;
            day = date.Day;
        }

        public static int Year
        {
            get { return year; }
            set { year = value; }
        }

        /// <summary>
        /// This day is effectively the "week" in game terms. If the day value is higher than 20, the month is advanced, Day resets to 1
        /// </summary>
        public static int Day
        {
            get { return day; }
            // The excess past 20 is not carried over: setting 25 gives day 1 of the following
            // month.
            set { day = value; 
                if (day > 20) AdvanceMonth();
            }
            
        }

        public static Months Month
        {
            get { return month; }
            set { month = value; }
        }

        /// <summary>
        /// Advances the game's calendar by one month - used for advancing, not for setting.
        /// </summary>
        public static void AdvanceMonth()
        {
            day = 1;
            month = month + 1;  
            // Once the month's text reads "5", it wraps to month 0 and the year goes up by one.
            if (month.ToString() == "5") 
            { 
                month = 0; 
                year++;
            }
        }

        public static GameDate Today 
        {
            get { return new GameDate(day, month, year); }
            // Like SetDate, this skips the rollover check in Day.
            set { day = value.Day; year = value.Year; month = value.Month; }
        }

        /// <summary>
        /// Advances the year by a random amount and randomizes the day and month.
        /// </summary>
        public static void AdvanceRandom()
        {
            year += MyMath.RandomInt(G.Minimum_Year_Elapse, G.Maximum_Year_Elapse);
            RandomizeMonthDay();
        }

        /// <summary>
        /// Assigns a random day and month to the calendar and updates it.
        /// </summary>
        public static void RandomizeMonthDay()
        {
            day = MyMath.RandomInt(1, 20);
            month = (Months)MyMath.RandomInt(0, 5);
        }

        /// <summary>
        /// Builds a date for the current year and does not change the calendar.
        /// </summary>
        public static GameDate GetRandomizedMonthDay()
        {
            return new GameDate(MyMath.RandomInt(1, 20), (Months)(MyMath.RandomInt(0, 5)) , year);
        }

        public static GameDate GetRandomizedMonthDay(int year)
        {
            return new GameDate(MyMath.RandomInt(1, 20), (Months)(MyMath.RandomInt(0, 5)), year);
        }
    }
}
